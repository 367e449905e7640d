/*
 * Carries a node ID and whether local changes are uploaded on check-in.
 */
namespace SharedLogic.Classes
{
	public class CheckInRequest
	{
		public string NodeID { get; set; }

		public bool UploadChanges { get; set; }
	}
}
