/*
 * Status record of one component: its type, the command it carries, the machine it runs on, its
 * name and its version.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class ComponentStatus
    {
        /// <summary>
        /// Gets or sets the id of the component
        /// </summary>
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("type")]
        public ComponentTypeEnum Type { get; set; }

        [JsonProperty("command")]
        public ComponentCommandEnum Command { get; set; }

        [JsonProperty("machineName")]
        public string MachineName { get; set; }

        [JsonProperty("machineIdentifier")]
        public string MachineIdentifier { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The C# name ComponentVersion is serialized as "version", so JSON producers and consumers
        /// must use that key.
        /// </summary>
        [JsonProperty("version")]
        public string ComponentVersion { get; set; }
    }
}
