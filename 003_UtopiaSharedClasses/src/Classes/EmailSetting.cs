using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// SMTP sending settings, either for one account or for site admins. ExceededFailureLimit is
    /// stored, not computed from FailureCount here, so whoever changes one must update the other.
    /// </summary>
    public class EmailSetting
    {
        /// <summary>
        /// The ID which identifies this particular NETWORK email setting
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// The email address from which the emails are to be sent
        /// </summary>
        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// The SMTP server on which the email is located
        /// </summary>
        [JsonProperty("serverAddress")]
        public string ServerAddress { get; set; }

        /// <summary>
        /// The port on the SMTP server at which the service is located
        /// </summary>
        [JsonProperty("serverPort")]
        public int ServerPort { get; set; }

        /// <summary>
        /// User name for signing in to the SMTP server.
        /// </summary>
        [JsonProperty("userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Sent and received as a plain JSON string, like every other member.
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// Whether the SMTP connection uses SSL.
        /// </summary>
        [JsonProperty("enableSSL")]
        public bool EnableSSL { get; set; }

        /// <summary>
        /// Specifies the type of email sent (e.g. – general information, notifications, etc.)
        /// </summary>
        [JsonProperty("settingType")]
        public EmailSettingTypeEnum SettingType { get; set; }

        /// <summary>
        /// This flag is used to designate whether a currently set email is for specific account type or for site admins
        /// </summary>
        [JsonProperty("isAccountSetting")]
        public bool IsAccountSetting { get; set; }

        /// <summary>
        /// Number of times in the past we've tried sending email unsuccessfully
        /// </summary>
        [JsonProperty("failureCount")]
        public int FailureCount { get; set; }

        /// <summary>
        /// The last email failure message we received
        /// </summary>
        [JsonProperty("lastFailureMessage")]
        public string LastFailureMessage { get; set; }

        /// <summary>
        /// If FailureCount is currently > the failure limit for sending emails
        /// </summary>
        [JsonProperty("exceededFailureLimit")]
        public bool ExceededFailureLimit { get; set; }
    }
}
