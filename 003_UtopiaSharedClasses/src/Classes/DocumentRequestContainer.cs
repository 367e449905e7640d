/*
 * Describes one slot within a document request. It holds the slot's name, whether it is required
 * or takes several files, its file-count limits, the files already uploaded, its display order and
 * optional form-fill data, all under camelCase JSON names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class DocumentRequestContainer
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("documentRequestID")]
        public Guid DocumentRequestID { get; set; }

        [JsonProperty("containerName")]
        public string ContainerName { get; set; }

        [JsonProperty("isMultiple")]
        public bool IsMultiple { get; set; }

        [JsonProperty("required")]
        public bool Required { get; set; }

        [JsonProperty("rename")]
        public bool Rename { get; set; }

        /// <summary>
        /// The minimum and maximum are stored as plain ints, and UploadedFileCount is a separate
        /// value that is not derived from the Files list.
        /// </summary>
        [JsonProperty("fileCountMinimum")]
        public int FileCountMinimum { get; set; }

        [JsonProperty("fileCountMaximum")]
        public int FileCountMaximum { get; set; }

        [JsonProperty("files")]
        public List<Node> Files { get; set; }

        [JsonProperty("uploadedFileCount")]
        public int UploadedFileCount { get; set; }

        [JsonProperty("order")]
        public int Order { get; set; }

        [JsonProperty("formFillDefinition")]
        public FormFillDefinition FormFillDefinition { get; set; }

        /// <summary>
        /// A nullable long, so a container can have no form-fill file info; FormFillDefinition and
        /// FormFillNode are references that may also be null.
        /// </summary>
        [JsonProperty("formFillFileInfoId")]
        public long? FormFillFileInfoId { get; set; }

        [JsonProperty("formFillNode")]
        public Node FormFillNode { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }
    }
}
