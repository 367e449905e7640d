/*
 * Records metadata for one stored file: its extension, size in bytes, creation time, upload status
 * and identifier, an optional check-out role and an optional form-fill definition.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class FileInfo
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("fileExtension")]
        public string FileExtension { get; set; }

        [JsonProperty("sizeInBytes")]
        public long SizeInBytes { get; set; }

        [JsonProperty("createdOn")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime CreatedOn { get; set; }

        [JsonProperty("uploadSuccessful")]
        public bool UploadSuccessful { get; set; }

        [JsonProperty("uploadIdentifier")]
        public string UploadIdentifier { get; set; }

        /// <summary>
        /// Nullable, so a null CheckedOutByRoleID means no role ID is set; FormFillDefinitionId
        /// below is nullable in the same way.
        /// </summary>
        [JsonProperty("checkedOutByRoleID")]
        public long? CheckedOutByRoleID { get; set; }

        [JsonProperty("formFillDefinitionId")]
        public int? FormFillDefinitionId { get; set; }
    }
}
