/*
 * Links an email folder to a node so that mail can be imported there. It records the email
 * setting, when the folder was last checked, the store type, where imported mappings go, and the
 * node path. Every property has a camelCase JSON name.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class EmailImportMapping
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("createdByUserID")]
        public long CreatedByUserID { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("nodeID")]
        public long NodeID { get; set; }

        [JsonProperty("emailSetting")]
        public EmailSetting EmailSetting { get; set; }

        /// <summary>
        /// Not nullable, so an unset value is DateTime.MinValue rather than null; it is written and
        /// read through DateUtcConverter.
        /// </summary>
        [JsonProperty("lastCheckedOn")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime LastCheckedOn { get; set; }

        [JsonProperty("emailFolderPath")]
        public string EmailFolderPath { get; set; }

        [JsonProperty("storeType")]
        public EmailImportStoreTypeEnum StoreType { get; set; }

        [JsonProperty("importedMappingsDestination")]
        public ImportedMappingsDestinationEnum ImportedMappingsDestination { get; set; }

        [JsonProperty("nodePath")]
        public string NodePath { get; set; }

        /// <summary>
        /// IsAccountMapping is a plain flag beside the node-level NodeID; this class does not
        /// relate the two.
        /// </summary>
        [JsonProperty("isAccountMapping")]
        public bool IsAccountMapping { get; set; }
    }
}
