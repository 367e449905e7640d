/*
 * Account-level data contracts mapped to camelCase JSON names through JsonProperty. They cover the
 * account itself, its settings, its usage counts, per-feature usage, and a request listing
 * cabinet, group, template library, profile and Salesforce mapping IDs with a file name. Only
 * Account carries logic: it works out whether it is disabled from its status and expiration date.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class Account
    {

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("identifier")]
        public Guid Identifier { get; set; }

        [JsonProperty("instanceId")]
        public Guid InstanceId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("status")]
        public AccountStatusEnum Status { get; set; }

        [JsonProperty("accountType")]
        public AccountTypeEnum AccountType { get; set; }

        /// <summary>
        /// The C# name StorageType differs from the JSON name accountStorageType, so renaming the
        /// property does not change the wire format, and the JSON name must be edited separately.
        /// </summary>
        [JsonProperty("accountStorageType")]
        public PermanentFileStorageTypeEnum StorageType { get; set; }

        /// <summary>
        /// Nullable, so an account can be stored with no partner.
        /// </summary>
        [JsonProperty("partnerId")]
        public int? PartnerId { get; set; }

        [JsonProperty("initialContactEmail")]
        public string InitialContactEmail { get; set; }

        [JsonProperty("sendInitialUserEmail")]
        public bool SendInitialUserEmail { get; set; }

        [JsonProperty("accountFeatures")]
        public List<AccountFeature> AccountFeatures { get; set; }

        [JsonProperty("accountInitializationTemplateType")]
        public AccountInitializationTemplateEnum AccountInitializationTemplateType { get; set; }

        /// <summary>
        /// IsDisabled below returns true when Status is Disabled, or when this value is set and
        /// earlier than DateTime.UtcNow. Because &amp;&amp; binds tighter than ||, an account with
        /// any status and an expiration one second in the past counts as disabled, while a null
        /// expiration never does.
        /// </summary>
        [JsonProperty("expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [JsonProperty("isTest")]
        public bool IsTest { get; set; }

        //patterned as a method rather than a readonly property so model binding does not interpret it as a property to bind
        public bool IsDisabled() => Status == AccountStatusEnum.Disabled || ExpirationDate.HasValue && ExpirationDate.Value < DateTime.UtcNow;
    }

    /// <summary>
    /// Nullable members here deserialize to null when their JSON property is absent.
    /// </summary>
    public class AccountSettings
    {
        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Only an integer, kept next to the EmailSettings list; nothing in this class checks that
        /// it matches an entry in that list.
        /// </summary>
        [JsonProperty("activeEmailSettingID")]
        public int? ActiveEmailSettingID { get; set; }

        [JsonProperty("emailSettings")]
        public List<EmailSetting> EmailSettings { get; set; }

        [JsonProperty("overrideUserEmailSettings")]
        public bool OverrideUserEmailSettings { get; set; }

        [JsonProperty("timeZoneId")]
        public string TimeZoneId { get; set; }

        [JsonProperty("overrideUsersTimeZoneSettings")]
        public bool OverrideUsersTimeZoneSettings { get; set; }

        [JsonProperty("defaultGuestSecurityPolicyID")]
        public int? DefaultGuestSecurityPolicyID { get; set; }

        [JsonProperty("defaultUserSecurityPolicyID")]
        public int? DefaultUserSecurityPolicyID { get; set; }

        [JsonProperty("fileVersionCommentRequired")]
        public bool FileVersionCommentRequired { get; set; }

        [JsonProperty("allowEmailFiles")]
        public bool AllowEmailFiles { get; set; }

        /// <summary>
        /// The JSON name ocrCreatesNewFileVersion is set explicitly because the C# casing OCR
        /// differs from it.
        /// </summary>
        [JsonProperty("ocrCreatesNewFileVersion")]
        public bool OCRCreatesNewFileVersion { get; set; }

        [JsonProperty("defaultAccessLinkExpirationInDays")]
        public int? DefaultAccessLinkExpirationInDays { get; set; }

        [JsonProperty("defaultFormFillTemplateLocationNodeName")]
        public string DefaultFormFillTemplateLocationNodeName { get; set; }

        /// <summary>
        /// A string, unlike the integer IDs elsewhere in this class, so it is written as a JSON
        /// string.
        /// </summary>
        [JsonProperty("defaultFormFillTemplateLocationNodeId")]
        public string DefaultFormFillTemplateLocationNodeId { get; set; }
    }

    /// <summary>
    /// Files and Data are long while every other counter is int, so only those two can hold values
    /// above 2,147,483,647.
    /// </summary>
    public class AccountUsage
    {
        [JsonProperty("users")]
        public int Users { get; set; }

        [JsonProperty("guests")]
        public int Guests { get; set; }

        [JsonProperty("files")]
        public long Files { get; set; }

        [JsonProperty("data")]
        public long Data { get; set; }

        [JsonProperty("cabinets")]
        public int Cabinets { get; set; }

        [JsonProperty("drawers")]
        public int Drawers { get; set; }

        [JsonProperty("folders")]
        public int Folders { get; set; }

        [JsonProperty("groups")]
        public int Groups { get; set; }

        [JsonProperty("profiles")]
        public int Profiles { get; set; }

        [JsonProperty("profileItems")]
        public int ProfileItems { get; set; }

        [JsonProperty("templates")]
        public int Templates { get; set; }

        [JsonProperty("comments")]
        public int Comments { get; set; }

        [JsonProperty("permissions")]
        public int Permissions { get; set; }

        [JsonProperty("triggers")]
        public int Triggers { get; set; }

        [JsonProperty("nodes")]
        public int Nodes { get; set; }
    }

    public class AccountFeatureUsage
    {
        [JsonProperty("accountId")]
        public int AccountId { get; set; }

        [JsonProperty("featureType")]
        public AccountFeatureEnum FeatureType { get; set; }

        [JsonProperty("numberUsed")]
        public long NumberUsed { get; set; }

        /// <summary>
        /// JsonIgnore means Newtonsoft.Json neither writes nor reads this member, so after
        /// deserialization it keeps its default of 0 unless code sets it.
        /// </summary>
        [JsonIgnore]
        public long MaxCount { get; set; }

        /// <summary>
        /// Also JsonIgnore, so it stays false after deserialization until code assigns it.
        /// </summary>
        [JsonIgnore]
        public bool HashesAreValid { get; set; }
    }

    public class AccountTemplateFileRequest
    {
        [JsonProperty("identifier")]
        public string Identifier { get; set; }

        [JsonProperty("cabinetIds")]
        public List<long> CabinetIds { get; set; }

        [JsonProperty("groupIds")]
        public List<long> GroupIds { get; set; }

        [JsonProperty("templateLibraryIds")]
        public List<long> TemplateLibraryIds { get; set; }

        /// <summary>
        /// List&lt;int&gt;, while the other ID lists in this request are List&lt;long&gt;.
        /// </summary>
        [JsonProperty("profileIds")]
        public List<int> ProfileIds { get; set; }

        /// <summary>
        /// The C# name uses SalesForce casing, while the JSON name is salesforceMappingIds.
        /// </summary>
        [JsonProperty("salesforceMappingIds")]
        public List<long> SalesForceMappingIds { get; set; }

        [JsonProperty("filename")]
        public string Filename { get; set; }
    }
}
