/*
 * A JSON-mapped row holding an integer id, its account ID and a free-text value.
 */
namespace UtopiaSharedClasses.Classes
{
    public class RetentionChangeReason
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("accountID")]
        public int AccountID { get; set; }

        [Newtonsoft.Json.JsonProperty("value")]
        public string Value { get; set; }
    }
}
