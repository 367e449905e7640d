using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Queued outgoing email. There are no JsonProperty names here, so the JSON keys are the member
    /// names as written ("AccountID", "TryCountRemaining"), unlike the camelCase keys in the other
    /// classes.
    /// </summary>
    public class EmailQueueItem
    {
        /// <summary>
        /// Starting value for TryCountRemaining. With 3, an item gets three send attempts.
        /// </summary>
        private const int TryCount = 3;     // Maximum number of attempts to send the email

        /// <summary>
        /// Json.NET uses this public constructor before filling in members. The lists start empty
        /// so Add works at once; deserialised values replace these defaults. DateQueued is taken in
        /// UTC.
        /// </summary>
        public EmailQueueItem()
        {
            DateQueued = DateTime.UtcNow;
            TryCountRemaining = TryCount;
            EmailRecipients = new List<EmailRecipient>();
            FileAttachmentNodeIDs = new List<long>();
        }

        /// <summary>
        /// Chains to this() so every constructed item also gets the queue date, try count and empty
        /// lists.
        /// </summary>
        private EmailQueueItem(int accountId, EmailEnum type, string subject, string content)
            : this()
        {
            AccountID = accountId;
            EmailType = type;
            Subject = subject;
            Content = content;
        }

        /// <summary>
        /// Send an email to any one recipient
        /// </summary>
        public EmailQueueItem(int accountId, EmailRecipient emailRecipient, EmailEnum type, string subject, string contents)
            : this(accountId, type, subject, contents)
        {
            EmailRecipients.Add(emailRecipient);
        }

        /// <summary>
        /// Send an email to any group of recipients (e.g. Workflow)
        /// </summary>
        public EmailQueueItem(int accountId, string subject, string content, IEnumerable<EmailRecipient> emailRecipients, IEnumerable<long> fileAttachmentNodeIDs)
            : this(accountId, EmailEnum.Workflow, subject, content)
        {
            // AddRange throws on a null sequence, so emailRecipients must not be null, even though
            // attachments may be.
            EmailRecipients.AddRange(emailRecipients);
            // A null attachment list leaves FileAttachmentNodeIDs empty rather than null.
            if (fileAttachmentNodeIDs != null) FileAttachmentNodeIDs.AddRange(fileAttachmentNodeIDs);
        }

        /// <summary>
        /// Database ID of this particular item
        /// </summary>
        public long Id
        {
            get;
            set;
        }

        /// <summary>
        /// The account from which we are sending email (also references Email_Setting.AccountID).
        /// </summary>
        public int AccountID
        {
            get;
            set;
        }

        /// <summary>
        /// The Email_Setting row to use for the email (this is how a non-default email address can be specified).
        /// </summary>
        public int? EmailSettingId
        {
            get;
            set;
        }

        /// <summary>
        /// When the email item was QUEUED via a WebService call
        /// </summary>
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime DateQueued
        {
            get;
            set;
        }

        /// <summary>
        /// The kind of email we are sending
        /// </summary>
        public EmailEnum EmailType
        {
            get;
            set;
        }

        /// <summary>
        /// Contents of Email to be sent
        /// </summary>
        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// Number of times to attempt sending this email
        /// </summary>
        public int TryCountRemaining
        {
            get;
            set;
        }

        /// <summary>
        /// Filled in by the sender service if the process fails
        /// </summary>
        public string ErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// The summary of the email
        /// </summary>
        public string Subject
        {
            get;
            set;
        }

        /// <summary>
        /// Any extra recipients for this email
        /// </summary>
        public List<EmailRecipient> EmailRecipients
        {
            get;
            set;
        }

        /// <summary>
        /// Any extra files which should be sent along with the email
        /// </summary>
        public List<long> FileAttachmentNodeIDs
        {
            get;
            set;
        }
    }
}
