/*
 * Watermark settings: font size, hex color, position, transparency, type and account.
 * WatermarkRequest builds on them and adds a target node ID and a password.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class WatermarkOptions
    {
        [JsonProperty("fontSize")]
        public int FontSize { get; set; }

        [JsonProperty("hexColorCode")]
        public string HexColorCode { get; set; }

        [JsonProperty("position")]
        public WatermarkPositionEnum Position { get; set; }

        /// <summary>
        /// A plain int; nothing here keeps it within 0 to 100.
        /// </summary>
        [JsonProperty("transparencyPercentage")]
        public int TransparencyPercentage { get; set; }

        [JsonProperty("type")]
        public WatermarkTypeEnum Type { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }
    }

    /// <summary>
    /// Inherits every option key, so a single JSON object carries the settings together with the
    /// node and the password.
    /// </summary>
    public class WatermarkRequest : WatermarkOptions
    {
        /// <summary>
        /// The node ID is a string here, while other classes in this namespace use long node IDs.
        /// </summary>
        [JsonProperty("nodeID")]
        public string NodeID { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
