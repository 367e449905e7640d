/*
 * JSON types for an account security policy. SecurityPolicy holds password rules, MFA and SSO
 * settings and session limits. It also holds two switch-and-list pairs: SpecificLoginTimes with
 * LoginTimes, and SpecificIpAddresses with IpAddresses. Each list entry points back to its policy
 * through SecurityPolicyID and repeats the AccountID.
 */
using UtopiaSharedClasses.Enums;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class SecurityPolicy
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("accountID")]
        public int AccountID { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("passwordLowerCase")]
        public bool PasswordLowerCase { get; set; }

        [Newtonsoft.Json.JsonProperty("passwordUpperCase")]
        public bool PasswordUpperCase { get; set; }

        [Newtonsoft.Json.JsonProperty("passwordNumbers")]
        public bool PasswordNumbers { get; set; }

        [Newtonsoft.Json.JsonProperty("passwordSpecialCharacters")]
        public bool PasswordSpecialCharacters { get; set; }

        [Newtonsoft.Json.JsonProperty("minimumPasswordLength")]
        public int MinimumPasswordLength { get; set; }

        /// <summary>
        /// Nullable, so a policy can leave password change frequency unset. MfaRequiredDays and
        /// MaxSessionTimeout below work the same way.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("passwordChangeFrequency")]
        public int? PasswordChangeFrequency { get; set; }

        [Newtonsoft.Json.JsonProperty("mfaIsRequired")]
        public bool MfaIsRequired { get; set; }

        /// <summary>
        /// Nullable even though MfaIsRequired is a separate bool. Nothing in this class ties the
        /// two together.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mfaType")]
        public MfaTypeEnum? MfaType { get; set; }

        [Newtonsoft.Json.JsonProperty("mfaRequiredDays")]
        public int? MfaRequiredDays { get; set; }

        /// <summary>
        /// These flags travel apart from LoginTimes and IpAddresses. Nothing here keeps a flag and
        /// its list in agreement, and both lists are null unless the JSON supplies them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("specificLoginTimes")]
        public bool SpecificLoginTimes { get; set; }

        [Newtonsoft.Json.JsonProperty("specificIpAddresses")]
        public bool SpecificIpAddresses { get; set; }

        [Newtonsoft.Json.JsonProperty("loginTimes")]
        public List<SecurityPolicyLoginTime> LoginTimes { get; set; }

        [Newtonsoft.Json.JsonProperty("ipAddresses")]
        public List<SecurityPolicyIpAddress> IpAddresses { get; set; }

        [Newtonsoft.Json.JsonProperty("ssoIsRequired")]
        public bool SsoIsRequired { get; set; }

        [Newtonsoft.Json.JsonProperty("maxSessionTimeout")]
        public int? MaxSessionTimeout { get; set; }
    }

    public class SecurityPolicyLoginTime
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("securityPolicyID")]
        public int SecurityPolicyID { get; set; }

        /// <summary>
        /// A list of allowed weekdays that shares one start and end time.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("daysOfWeekAllowed")]
        public List<DaysOfWeekEnum> DaysOfWeekAllowed { get; set; }

        /// <summary>
        /// Start and end are plain ints, with no range or ordering check in this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("startTimeMinutes")]
        public int StartTimeMinutes { get; set; }

        [Newtonsoft.Json.JsonProperty("endTimeMinutes")]
        public int EndTimeMinutes { get; set; }

        [Newtonsoft.Json.JsonProperty("accountID")]
        public int AccountID { get; set; }
    }

    /// <summary>
    /// The address is kept as a raw string and is not parsed or validated here.
    /// </summary>
    public class SecurityPolicyIpAddress
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("securityPolicyID")]
        public int SecurityPolicyID { get; set; }

        [Newtonsoft.Json.JsonProperty("ipAddress")]
        public string IpAddress { get; set; }

        [Newtonsoft.Json.JsonProperty("accountID")]
        public int AccountID { get; set; }
    }
}
