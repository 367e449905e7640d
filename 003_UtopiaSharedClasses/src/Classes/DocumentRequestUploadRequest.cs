/*
 * Groups the files a client wants to upload into one document request; each file is described by
 * its container, name and declared length.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class DocumentRequestUploadRequest
    {
        [JsonProperty("documentRequestID")]
        public Guid DocumentRequestID { get; set; }

        [JsonProperty("uploadInfo")]
        public List<DocumentRequestUploadInfo> UploadInfo { get; set; }
    }

    /// <summary>
    /// One file in the upload batch. ContainerID ties it to a container, FileLength gives its size
    /// in bytes, and ClientIdentifier is a string the client supplies for that file.
    /// </summary>
    public class DocumentRequestUploadInfo
    {
        [JsonProperty("clientIdentifier")]
        public string ClientIdentifier { get; set; }

        [JsonProperty("containerID")]
        public long ContainerID { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("fileLength")]
        public long FileLength { get; set; }
    }
}
