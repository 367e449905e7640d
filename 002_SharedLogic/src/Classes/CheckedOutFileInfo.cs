/*
 * Record of one checked-out file, with the timestamps used to decide when a notification is due.
 */
using System;

namespace SharedLogic.Classes
{
	public class CheckedOutFileInfo
	{
		public DateTime CheckedOutOn { get; set; }

		public string FilePath { get; set; }

		public DateTime? FileReleasedTime { get; set; }

		public bool IsReleased { get; set; }

		public DateTime LastModified { get; set; }

		public DateTime LastModifiedForNotification { get; set; }

		public NodeModel Node { get; set; }

		/// <summary>
		/// True only once the file is released, modified since checkout, and not yet notified for
		/// this modification time.
		/// </summary>
		public bool ShouldSendNotification => IsReleased
												&& LastModified != CheckedOutOn
												&& LastModified != LastModifiedForNotification;
	}
}
