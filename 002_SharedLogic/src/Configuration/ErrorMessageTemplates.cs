/*
 * Holds the keys used to look up error messages shown to the user. Each constant's value is the
 * same text as its name, so a key can be matched either by the constant or by its literal string.
 */
namespace SharedLogic.Configuration
{
    /// <summary>
    /// This class contains the error messages that are displayed to the user
    /// </summary>
    public static class ErrorMessageTemplates
    {
        //Keys should always contain Error at the end
        public const string CHECK_IN_FAILED_UNKNOWN_ERROR = "CHECK_IN_FAILED_UNKNOWN_ERROR";

        public const string CHECK_OUT_FILE_ERROR = "CHECK_OUT_FILE_ERROR";

        public const string CHECKED_OUT_FILE_WATCHER_ERROR = "CHECKED_OUT_FILE_WATCHER_ERROR";

        public const string FILE_DOWNLOAD_ERROR = "FILE_DOWNLOAD_ERROR";

        public const string FILE_UPLOAD_ERROR = "FILE_UPLOAD_ERROR";

        public const string INVALID_QUICK_LINK_ERROR = "INVALID_QUICK_LINK_ERROR";
        /// <summary>
        /// This value uses SETTING while the save key uses SETTINGS, so lookups must use the exact
        /// text of each constant.
        /// </summary>
        public const string LOAD_SETTING_ERROR = "LOAD_SETTING_ERROR";
        public const string SAVE_SETTINGS_ERROR = "SAVE_SETTINGS_ERROR";
        public const string SESSION_MANAGER_NOT_AUTHENTICATED_ERROR = "SESSION_MANAGER_NOT_AUTHENTICATED_ERROR";

        public const string WATCH_FOLDER_FILE_WATCHING_ERROR = "WATCH_FOLDER_FILE_WATCHING_ERROR";

        public const string WATCH_FOLDER_ON_FILE_UPLOAD_COMPLETE_ERROR = "WATCH_FOLDER_ON_FILE_UPLOAD_COMPLETE_ERROR";

        public const string WATCH_FOLDER_TRY_QUEUE_FOR_UPLOAD_ERROR = "WATCH_FOLDER_TRY_QUEUE_FOR_UPLOAD_ERROR";
        /// <summary>
        /// Being const, these values are compiled into calling code, so changing one needs those
        /// callers rebuilt.
        /// </summary>
        public const string ZIP_FILE_DOWNLOAD_ERROR = "ZIP_FILE_DOWNLOAD_ERROR";
    }
}
