/*
 * Holds the identifier, node, file name and encryption version of one attachment file; none of its
 * properties has a JsonProperty name.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class AttachmentInfo
    {
        public string FileIdentitifer { get; set; }
        public long NodeID { get; set; }
        public string FileName { get; set; }
        public EncryptionVersionEnum EncryptionVersion { get; set; }
    }
}
