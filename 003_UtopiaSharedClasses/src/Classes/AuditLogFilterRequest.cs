/*
 * Filter and paging criteria for querying audit logs: an optional window given by start and count,
 * an optional date range, a sort order, and lists that narrow results by display names, actions,
 * item types, node types and role types. A flag asks for full details.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class AuditLogFilterRequest
    {
        /// <summary>
        /// Both paging values are nullable, so a request can leave either one unset and the
        /// receiver must allow for that.
        /// </summary>
        [JsonProperty("start")]
        public int? Start { get; set; }

        [JsonProperty("count")]
        public int? Count { get; set; }

        [JsonProperty("startDate")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime? StartDate { get; set; }

        [JsonProperty("endDate")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime? EndDate { get; set; }

        [JsonProperty("orderBy")]
        public AuditLogOrderEnum OrderBy { get; set; }

        [JsonProperty("displayNames")]
        public List<string> DisplayNames { get; set; }

        [JsonProperty("ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// These filters are plain integer lists rather than enum lists, so deserialization accepts
        /// any integer without checking it against an enum.
        /// </summary>
        [JsonProperty("actions")]
        public List<int> Actions { get; set; }

        [JsonProperty("itemTypes")]
        public List<int> ItemTypes { get; set; }

        [JsonProperty("nodeTypes")]
        public List<int> NodeTypes { get; set; }

        [JsonProperty("roleTypes")]
        public List<int> RoleTypes { get; set; }

        [JsonProperty("includeFullDetails")]
        public bool IncludeFullDetails { get; set; }
    }
}
