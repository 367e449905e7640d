/*
 * Data contracts for access links, serialized with Newtonsoft.Json. Two AccessLink subtypes add
 * either a list of node permissions or a document request ID. A send request wraps a link together
 * with a message subject and content.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UtopiaSharedClasses.Classes;

namespace UtopiaSharedClasses.Classes
{
    public class NodeShareAccessLink : AccessLink
    {
        [JsonProperty("nodePermissions")]
        public List<Permission> NodePermissions { get; set; }
    }

    public class DocumentRequestAccessLink : AccessLink
    {
        [JsonProperty("documentRequestID")]
        public Guid DocumentRequestID { get; set; }
    }

    public class SendAccessLinkRequest
    {
        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("accessLink")]
        public AccessLink AccessLink { get; set; }
    }
}
