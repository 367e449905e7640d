/*
 * Extends EmailQueueItem with the account's Guid, the list of attachments and the permanent
 * storage type. These added properties have no JsonProperty names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class EmailQueueItemDetailed : EmailQueueItem
    {
        public Guid AccountIdentifier { get; set; }
        public List<AttachmentInfo> AttachmentInfoes { get; set; }
        public PermanentFileStorageTypeEnum StorageType { get; set; }
    }
}
