using System;
using Foundation;

namespace BellaTo.Utilities
{
    /// <summary>
    /// Version.Parse needs two to four numeric parts, such as "2.3.1", and throws otherwise.
    /// </summary>
    public static class ConfigurationUtilities
    {
        /// <summary>
        /// Get the current version from the Info.plist file
        /// </summary>
        public static Version GetCurrentVersion()
        {
            // parse the version from the Info.plist file
            return Version.Parse(NSBundle.MainBundle.ObjectForInfoDictionary("CFBundleShortVersionString").ToString());
        }
    }
}
