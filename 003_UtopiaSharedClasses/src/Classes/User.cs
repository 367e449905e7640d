/*
 * JSON data shapes for users and their sessions: the user with nested security settings,
 * preferences and email settings, plus separate types for password and session validation,
 * group-manager checks, user name and password pairs, per-account role choices and session
 * records. They are plain property bags with no behaviour of their own. None of the
 * reference-typed properties has an initializer, so any object or list missing from the JSON stays
 * null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// The user's profile as exchanged over JSON; SecuritySettings and Preferences are separate
    /// objects and are null unless the sender includes them.
    /// </summary>
    public class User
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("securitySettings")]
        public UserSecuritySettings SecuritySettings { get; set; }

        [JsonProperty("preferences")]
        public UserPreferences Preferences { get; set; }

        /// <summary>
        /// Stays null, not an empty list, when the JSON leaves out emailSettings.
        /// </summary>
        [JsonProperty("emailSettings")]
        public List<EmailSetting> EmailSettings { get; set; }
        [JsonProperty("isRightSignatureAuthenticated")]
        public bool IsRightSignatureAuthenticated { get; set; }
        /// <summary>
        /// Custom previewer stamps are carried as Node objects.
        /// </summary>
        [JsonProperty("customPreviewerStamps")]
        public List<Node> CustomPreviewerStamps { get; set; }
        [JsonProperty("userName")]
        public string UserName { get; set; }
        /// <summary>
        /// A plain int with no unit stated here; it defaults to 0 when the key is missing.
        /// </summary>
        [JsonProperty("sessionExpire")]
        public int SessionExpire { get; set; }
    }

    /// <summary>
    /// Holds both password fields and the MFA settings; MfaType and MfaRequiredDays are nullable so
    /// they can be left unset, which the plain bool MfaIsRequired cannot express.
    /// </summary>
    public class UserSecuritySettings
    {
        [JsonProperty("oldPassword")]
        public string OldPassword { get; set; }

        [JsonProperty("newPassword")]
        public string NewPassword { get; set; }

        [JsonProperty("mfaIsRequired")]
        public bool MfaIsRequired { get; set; }

        [JsonProperty("mfaType")]
        public Enums.MfaTypeEnum? MfaType { get; set; }

        [JsonProperty("mfaRequiredDays")]
        public int? MfaRequiredDays { get; set; }

        /// <summary>
        /// The phone number and its country code are kept as two separate strings.
        /// </summary>
        [JsonProperty("mobilePhoneNumber")]
        public string MobilePhoneNumber { get; set; }

        [JsonProperty("mobilePhoneCountryCode")]
        public string MobilePhoneCountryCode { get; set; }
    }

    /// <summary>
    /// Per-user preferences; CheckOutOnDoubleClick and the two ID fields are nullable so unset
    /// differs from false or zero, while every other bool defaults to false when absent.
    /// </summary>
    public class UserPreferences
    {
        [JsonProperty("activeEmailSettingID")]
        public int? ActiveEmailSettingID { get; set; }

        [JsonProperty("checkOutOnDoubleClick")]
        public bool? CheckOutOnDoubleClick { get; set; }

        [JsonProperty("alwaysConfirmAppend")]
        public bool AlwaysConfirmAppend { get; set; }

        [JsonProperty("deleteAppendedNode")]
        public bool DeleteAppendedNode { get; set; }

        [JsonProperty("defaultPortfolioID")]
        public long? DefaultPortfolioID { get; set; }

        /// <summary>
        /// Stored as a string ID rather than as an enum or a number.
        /// </summary>
        [JsonProperty("timeZoneId")]
        public string TimeZoneId { get; set; }

        [JsonProperty("useStoreArea")]
        public bool UseStoreArea { get; set; }

        /// <summary>
        /// This and the six search-default flags after it each fall back to false if the JSON omits
        /// them.
        /// </summary>
        [JsonProperty("searchDefaultByName")]
        public bool SearchDefaultByName { get; set; }

        [JsonProperty("searchDefaultByProfileValue")]
        public bool SearchDefaultByProfileValue { get; set; }

        [JsonProperty("searchDefaultByCreatedByName")]
        public bool SearchDefaultByCreatedByName { get; set; }

        [JsonProperty("searchDefaultByComment")]
        public bool SearchDefaultByComment { get; set; }

        [JsonProperty("searchDefaultByFullText")]
        public bool SearchDefaultByFullText { get; set; }

        [JsonProperty("searchDefaultByPath")]
        public bool SearchDefaultByPath { get; set; }

        [JsonProperty("searchDefaultUseContainsWordsIn")]
        public bool SearchDefaultUseContainsWordsIn { get; set; }
    }

    /// <summary>
    /// Pairs a nullable password expiration date with session limits; this date has no
    /// DateUtcConverter, unlike the dates in UserSession.
    /// </summary>
    public class UserSecurityValidation
    {
        [JsonProperty("passwordExpirationDate")]
        public DateTime? PasswordExpirationDate { get; set; }

        [JsonProperty("sessionSecurityValidation")]
        public SessionSecurityValidation SessionSecurityValidation { get; set; }
    }

    /// <summary>
    /// MaxSessionTimeout is nullable while CurrentSessionTimeout is not, so only the maximum can be
    /// absent.
    /// </summary>
    public class SessionSecurityValidation
    {
        [JsonProperty("maxSessionTimeout")]
        public int? MaxSessionTimeout { get; set; }

        [JsonProperty("currentSessionTimeout")]
        public int CurrentSessionTimeout { get; set; }

        [JsonProperty("roleId")]
        public long RoleId { get; set; }
    }

    /// <summary>
    /// Single-flag response to a group-manager check.
    /// </summary>
    public class IsGroupManagerResponse
    {
        [JsonProperty("isManager")]
        public bool IsManager { get; set; }
    }

    /// <summary>
    /// Carries a user name and password pair under the userName and password keys.
    /// </summary>
    public class SecurityPolciyCompliance
    {
        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }

    /// <summary>
    /// One role a user holds in one account, with the account name, the creator's email and a flag
    /// for hiding the account workspace.
    /// </summary>
    public class UserRolePreference
    {
        [JsonProperty("userID")]
        public long UserID { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("accountName")]
        public string AccountName { get; set; }

        [JsonProperty("createdByEmail")]
        public string CreatedByEmail { get; set; }

        [JsonProperty("roleID")]
        public long RoleID { get; set; }

        [JsonProperty("roleType")]
        public Enums.RoleEnum RoleType { get; set; }

        [JsonProperty("hideAccountWorkSpace")]
        public bool HideAccountWorkSpace { get; set; }
    }

    /// <summary>
    /// One login session record; RoleID and AccountID are nullable, so a session can carry neither.
    /// </summary>
    public class UserSession
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("userID")]
        public long UserID { get; set; }

        [JsonProperty("roleID")]
        public long? RoleID { get; set; }

        [JsonProperty("accountID")]
        public int? AccountID { get; set; }

        /// <summary>
        /// Both timestamps use DateUtcConverter, referenced here through the Utilities namespace
        /// prefix.
        /// </summary>
        [JsonProperty("createdOn")]
        [JsonConverter(typeof(Utilities.DateUtcConverter))]
        public DateTime CreatedOn { get; set; }

        [JsonProperty("lastAccessedOn")]
        [JsonConverter(typeof(Utilities.DateUtcConverter))]
        public DateTime LastAccessedOn { get; set; }

        [JsonProperty("signalRClientID")]
        public string SignalRClientID { get; set; }

        [JsonProperty("applicationID")]
        public string ApplicationID { get; set; }

        [JsonProperty("ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// OAuthenticationType is a free-form string, while AuthenticationType below is an enum.
        /// </summary>
        [JsonProperty("oAuthenticationType")]
        public string OAuthenticationType { get; set; }

        [JsonProperty("authenticationType")]
        public Enums.AuthenticationTypeEnum AuthenticationType { get; set; }
    }
}
