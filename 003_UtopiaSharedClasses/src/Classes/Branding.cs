using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Branding object for whit eLabel items
    /// </summary>
    public class Branding
    {
        /// <summary>
        /// Get or set the URL used by chat now for the account
        /// </summary>
        [JsonProperty("chatNowUrl")]
        public string ChatNowUrl { get; set; }

        /// <summary>
        /// Get or set the color of the account
        /// </summary>
        [JsonProperty("color")]
        public string Color { get; set; }

        /// <summary>
        /// Get or set the CNAME for the account
        /// </summary>
        [JsonProperty("cname")]
        public string Cname { get; set; }

        /// <summary>
        /// Get or set the URL for the complete user guide for the account
        /// </summary>
        [JsonProperty("completeUserGuideUrl")]
        public string CompleteUserGuideUrl { get; set; }

        /// <summary>
        /// Get or set the URL for the CSS File for the account
        /// </summary>
        [JsonProperty("cssFile")]
        public string CssFile { get; set; }

        /// <summary>
        /// Get or set the ID for the account
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Get or set boolean representing if the account has white label
        /// </summary>
        [JsonProperty("isWhiteLabel")]
        public bool IsWhiteLabel { get; set; }

        /// <summary>
        /// Get or set the image URL for the account
        /// </summary>
        [JsonProperty("image")]
        public string Image { get; set; }

        /// <summary>
        /// Get or set the URL for the login image for the account
        /// </summary>
        [JsonProperty("loginImage")]
        public string LoginImage { get; set; }

        /// <summary>
        /// Get or set the URL of the primary advertising image for the account
        /// </summary>
        [JsonProperty("primaryAdvertisingImageUrl")]
        public string PrimaryAdvertisingImageUrl { get; set; }

        /// <summary>
        /// Get or set the on click URL of the primary advertising image for the account
        /// </summary>
        [JsonProperty("primaryAdvertisingImageOnClickUrl")]
        public string PrimaryAdvertisingImageOnClickUrl { get; set; }

        /// <summary>
        /// Get or set the amount of grayscale for the account
        /// </summary>
        [JsonProperty("grayscale")]
        public int Grayscale { get; set; }

        /// <summary>
        /// Get or set the URL for the help url for the account
        /// </summary>
        [JsonProperty("helpUrl")]
        public string HelpUrl { get; set; }

        /// <summary>
        /// Get or set the URL for the quick start guide for the account
        /// </summary>
        [JsonProperty("quickStartGuideUrl")]
        public string QuickStartGuideUrl { get; set; }


        /// <summary>
        /// Get or set the URL of the secondary advertising image for the account
        /// </summary>
        [JsonProperty("secondaryAdvertisingImageUrl")]
        public string SecondaryAdvertisingImageUrl { get; set; }

        /// <summary>
        /// Get or set the on click URL of the secondary advertising image for the account
        /// </summary>
        [JsonProperty("secondaryAdvertisingImageOnClickUrl")]
        public string SecondaryAdvertisingImageOnClickUrl { get; set; }
    }
}
