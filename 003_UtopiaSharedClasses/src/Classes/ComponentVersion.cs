namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Used to check if a newer version of a Utopia application is available.
    /// </summary>
    public class ComponentVersion
    {
        public string CurrentVersion { get; set; }
        public string CurrentVersionInfo { get; set; }

        public string LatestVersion { get; set; }
        public string LatestVersionInfo { get; set; }
        public string DownloadUrl { get; set; }

        public bool IsLatestVersionInstalled
        {
            get
            {
                // Exact string comparison, so "1.2" and "1.2.0" differ, and two null versions
                // count as installed.
                return CurrentVersion == LatestVersion;
            }
        }
    }
}
