/*
 * Types for form fill: a stored definition with its data string and version, a set of fields
 * linked to profile items, and a request to copy a node's form fill into a template.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class FormFillDefinition
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("profileID")]
        public int? ProfileID { get; set; }

        [JsonProperty("isTemplate")]
        public bool IsTemplate { get; set; }
        
        [JsonProperty("definitionData")]
        public string DefinitionData { get; set; }

        /// <summary>
        /// A nullable bool, so it has three states: true, false or not given.
        /// </summary>
        [JsonProperty("override")]
        public bool? Override { get; set; }

        [JsonProperty("version")]
        public long Version { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }
    }

    /// <summary>
    /// FormFillJsonData and FormFillData have no JsonProperty names, so Newtonsoft uses their
    /// PascalCase property names, unlike the other classes in this file.
    /// </summary>
    public class FormFillJsonData
    {
        public List<FormFillData> FormData { get; set; }
        public int? ProfileId { get; set; }
    }

    public class FormFillCopyIntoTemplate
    {
        [JsonProperty("accountId")]
        public int AccountId { get; set; }

        [JsonProperty("nodeId")]
        public long NodeId { get; set; }

        /// <summary>
        /// DestinationId is a string, unlike the numeric AccountId and NodeId.
        /// </summary>
        [JsonProperty("destinationId")]
        public string DestinationId { get; set; }
    }

    public class FormFillData
    {
        public string FieldId { get; set; }
        public string DisplayName { get; set; }
        public long? ProfileItemId { get; set; }
        public string ProfileItemName { get; set; }
    }
}
