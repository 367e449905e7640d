/*
 * Activity feed entry that adds the Node it concerns to the inherited type, name and date.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class ActivityNodeItem : ActivityFeedItem
    {
        [JsonProperty("node")]
        public Node Node { get; set; }
    }
}
