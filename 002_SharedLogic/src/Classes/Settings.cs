/*
 * Persisted user settings with their defaults: endpoint, client credentials, window state, zoom,
 * watch folder, update tracking and checked-out files.
 */
using System.Collections.Generic;

namespace SharedLogic.Classes
{
	public class Settings
	{
		private const int FILE_RELEASED_DELAY_IN_SECONDS = 4;

        public string ClientApplicationID { get; set; }

		public string ClientApplicationSecret { get; set; }

		public IEnumerable<CheckedOutFileInfo> CheckedOutFileInfo { get; set; }

		public string EndpointUrl { get; set; } = "https://account.example";

		public string MainWindowPlacement { get; set; } = string.Empty;

		public double Zoom { get; set; } = 1;

		public uint CheckInDelaySeconds { get; set; } = FILE_RELEASED_DELAY_IN_SECONDS;

		public string WatchFolderPath { get; set; }

		public string SkippedVersion { get; set; }

		public string LastClearedCacheVersion { get; set; }

        public Settings()
        {
			// Starts as an empty list rather than null, so callers can enumerate it without a null
			// check.
			CheckedOutFileInfo = new List<CheckedOutFileInfo>();
		}
	}
}
