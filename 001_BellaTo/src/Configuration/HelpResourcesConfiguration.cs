/*
 * Collects the support and documentation links as compile-time constants; because const strings
 * are copied into any assembly that references them at build time, changing a link requires
 * rebuilding the code that uses it.
 */
namespace BellaTo.Configuration
{
    /// <summary>
    /// A static class to save the links to help resources
    /// </summary>
    public static class HelpResourcesConfiguration
    {
        public const string CHAT_NOW_URL = "https://www.docvault.example/technical-support/";
        public const string COMPLETE_USER_GUIDE_URL = "http://support.docvault.example/customer/en/portal/articles/2378849-user-guide";
        public const string HELP_URL = "http://support.docvault.example";
        public const string QUICK_START_GUIDE_URL = "http://support.docvault.example/customer/portal/articles/2378845-quick-start-guide";
        public const string RELEASE_NOTES_URL = "https://www.docvault.example/teldarix-release-notes";
	}
}
