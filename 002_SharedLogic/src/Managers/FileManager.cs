/*
 * Platform hook, installed through Setup, that decides whether a file may be watched.
 */
namespace SharedLogic.Managers
{
	public abstract class FileManager
	{
		public static FileManager Instance { get; private set; }

		public static void Setup(FileManager fileManager)
		{
			Instance = fileManager;
		}

		public abstract bool IsWatchableFileOnPlatform(string filePath);
	}
}
