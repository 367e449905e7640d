/*
 * Three flags that turn upload, download and delete notifications on or off for a CSV import, read
 * from and written to JSON under camelCase names.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class CsvImportNotificationSettings
    {
        [JsonProperty("uploadNotification")]
        public bool UploadNotification { get; set; }

        [JsonProperty("downloadNotification")]
        public bool DownloadNotification { get; set; }

        [JsonProperty("deleteNotification")]
        public bool DeleteNotification { get; set; }
    }
}
