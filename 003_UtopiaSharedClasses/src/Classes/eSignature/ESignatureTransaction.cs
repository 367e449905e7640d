using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes.eSignature
{
    /// <summary>
    /// A read-only snapshot of who submitted a transaction, whose values are set only through the
    /// constructor.
    /// </summary>
    public class ESignatureTransactionSubmitter
    {
        /// <summary>
        /// Has no setter, so Json.NET fills it through the constructor, matching the parameters
        /// roleName and userId to the JSON names by ignoring case.
        /// </summary>
        [JsonProperty("roleName")]
        public string RoleName { get; }

        [JsonProperty("userID")]
        public long UserID { get; }

        public ESignatureTransactionSubmitter(string roleName, long userId)
        {
            RoleName = roleName;
            UserID = userId;
        }
    }

    /// <summary>
    /// One signing request sent to an external provider, with the documents, signers and storage
    /// setup recorded as they were when it started.
    /// </summary>
    public class ESignatureTransaction
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>
        /// This is the Id of the eSignature that is returned from the eSignature endpoint. DC uses a guid, for example
        /// </summary>
        [JsonProperty("transactionIdentifier")]
        public string TransactionIdentifier { get; set; }

        /// <summary>
        /// Status in this service, which is separate from the provider's own state.
        /// </summary>
        [JsonProperty("status")]
        public ESignatureTransactionStatusEnum Status { get; set; }

        /// <summary>
        /// The external provider that handles this transaction.
        /// </summary>
        [JsonProperty("externalType")]
        public ESignatureProviderTypeEnum ExternalType { get; set; }

        /// <summary>
        /// Both dates go through DateUtcConverter so that LastUpdated ranges in
        /// ESignatureTransactionCriteria compare on a single time base.
        /// </summary>
        [JsonProperty("created")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime Created { get; set; }

        [JsonProperty("lastUpdated")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Has no parameterless constructor, so the JSON must include roleName and userID for it to
        /// deserialize.
        /// </summary>
        [JsonProperty("submitter")]
        public ESignatureTransactionSubmitter Submitter { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Null when no account applies to the transaction.
        /// </summary>
        [JsonProperty("accountID")]
        public int? AccountID { get; set; }

        //Entire set of documents that the user has requested to get signed
        [JsonProperty("documentsSet")]
        public List<ESignatureNodeAssociation> DocumentsSet { get; set; }

        //Entire set of template documents that the user has selected to start the eSignature transaction. 
        //This is so that we can track what actions were taken on this set of template documents
        [JsonProperty("templateDocumentsSet")]
        public List<ESignatureNodeAssociation> TemplateDocumentsSet { get; set; }



        /// <summary>
        /// The JSON name "signedDocumentStoreType" differs from the C# name and must stay as it is
        /// for clients.
        /// </summary>
        [JsonProperty("signedDocumentStoreType")]
        public ESignatureDocumentStoreConfiguration SignedDocumentStoreConfiguration { get; set; }


        //Track the path and ID of the Audit trail
        [JsonProperty("auditTrail")]
        public Node AuditTrail { get; set; }

        /// <summary>
        /// Where the audit trail document is stored, configured apart from the signed documents.
        /// </summary>
        [JsonProperty("auditTrailStoreType")]
        public ESignatureDocumentStoreConfiguration AuditTrailStoreConfiguration { get; set; }




        //Store a copy of all the signers when the call has been made. This way if we don't get a response from the provider
        //We at least know who may have been expecting it and who we can follow up with
        [JsonProperty("signers")]
        public List<ESignatureSigner> Signers { get; set; }

        //Same situation as documentsSet above, if it is a template we still need to track it and store it
        //Separate from the signers so that I don't have to remove information should someone be a template
        //That did not get used while signing
        [JsonProperty("templateSigners")]
        public List<ESignatureSigner> TemplateSigners { get; set; }


        /// <summary>
        /// Whether we should prevent the audit trail from being edited or not
        /// Will likely be a UI thing customer never can set this via endpoint
        /// </summary>        
        [JsonProperty("protectAuditTrailFromEditing")]
        public bool ProtectAuditTrailFromEditing { get; set; }

        /// <summary>
        /// Whether we should prevent the audit trail from being deleted or not
        /// Will likely be a UI thing customer never can set this via endpoint
        /// </summary>
        [JsonProperty("protectAuditTrailFromDeletion")]
        public bool ProtectAuditTrailFromDeletion { get; set; }

        /// <summary>
        /// Was this a template or not?
        /// </summary>
        [JsonProperty("isTemplate")]
        public bool IsTemplate { get; set; }

        /// <summary>
        /// Set only when IsTemplate is true, and TemplateTransactionId is the provider's id for
        /// that template.
        /// </summary>
        [JsonProperty("templateId")]
        public long? TemplateId { get; set; }

        [JsonProperty("templateTransactionId")]
        public string TemplateTransactionId { get; set; }
    }

    /// <summary>
    /// Ties each document to its template, the original and the signed result, and SignedNode is
    /// empty until signing ends.
    /// </summary>
    public class ESignatureNodeAssociation
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("templateNode")]
        public Node TemplateNode { get; set; }

        [JsonProperty("originalNode")]
        public Node OriginalNode { get; set; }

        [JsonProperty("signedNode")]
        public Node SignedNode { get; set; }
    }

    /// <summary>
    /// One signer on a transaction, and Order sets the sequence in which signers are asked to sign.
    /// </summary>
    public class ESignatureSigner
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("roleId")]
        public long? RoleId { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Signers are handled in the order given by this value.
        /// </summary>
        [JsonProperty("order")]
        public int Order { get; set; }

        /// <summary>
        /// When true, a guest account is created for a signer who has no user account.
        /// </summary>
        [JsonProperty("createGuest")]
        public bool CreateGuest { get; set; }

        [JsonProperty("authenticationType")]
        public ESignatureSignerAuthenticationTypeEnum AuthenticationType { get; set; }

        /// <summary>
        /// These two JSON names are in upper case, unlike the rest, and must stay as they are so
        /// they still bind.
        /// </summary>
        [JsonProperty("SSN")]
        public string SSN { get; set; }

        [JsonProperty("DOB")]
        public string DOB { get; set; }

        [JsonProperty("requireIntent")]
        public bool RequireIntent { get; set; }

        /// <summary>
        /// The number used for one-time passcode authentication, which can differ from any number
        /// stored on the user.
        /// </summary>
        [JsonProperty("oneTimePasscodeMobileNumber")]
        public string OneTimePasscodeMobileNumber { get; set; }

        [JsonProperty("roleName")]
        public string RoleName { get; set; }
    }

    /// <summary>
    /// Keeps track of what information we are going to use to store the signed documents and what the storage configuration was at the time the transaction was initiated
    /// </summary>
    public class ESignatureDocumentStoreConfiguration
    {
        /// <summary>
        /// Saved when the transaction starts so later settings changes do not redirect where its
        /// documents go.
        /// </summary>
        [JsonProperty("storeType")]
        public StoreTypeEnum StoreType { get; set; }

        /// <summary>
        /// Text added to signed document names.
        /// </summary>
        [JsonProperty("signedDocumentSuffix")]
        public string Suffix { get; set; }

        [JsonProperty("parentNode")]
        public Node ParentNode { get; set; }
    }

    /// <summary>
    /// Signature counts, where a null total means no limit.
    /// </summary>
    public class ESignatureUsageData
    {
        [JsonProperty("used")]
        public long Used { get; set; }

        /// <summary>
        /// Null means unlimited, and HasUnlimitedSignatures is derived from this.
        /// </summary>
        [JsonProperty("total")]
        public long? Total { get; set; }

        [JsonProperty("usedKBA")]
        public long UsedKBA { get; set; }

        [JsonProperty("totalKBA")]
        public long? TotalKBA { get; set; }

        [JsonProperty("hasKBA")]
        public bool HasKBA { get; set; }

        [JsonProperty("usedOTP")]
        public long UsedOTP { get; set; }
        [JsonProperty("totalOTP")]
        public long? TotalOTP { get; set; }
        [JsonProperty("hasOTP")]
        public bool HasOTP { get; set; }

        /// <summary>
        /// Computed only, so it is written to JSON and its value is taken from Total.
        /// </summary>
        [JsonProperty("hasUnlimitedSignatures")]
        public bool HasUnlimitedSignatures { get => Total == null; }

        /// <summary>
        /// Counts as unlimited only when KBA is enabled, so HasKBA false with TotalKBA null still
        /// gives false.
        /// </summary>
        [JsonProperty("hasUnlimitedKBA")]
        public bool HasUnlimitedKBA { get => HasKBA && TotalKBA == null; }

        /// <summary>
        /// The same rule applies to OTP, so HasOTP must be true for an unlimited OTP total.
        /// </summary>
        [JsonProperty("hasUnlimitedOTP")]
        public bool HasUnlimitedOTP { get => HasOTP && TotalOTP == null; }
    }

    /// <summary>
    /// Values needed to start a transaction with a given provider.
    /// </summary>
    public class ESignatureInitializationData
    {
        [JsonProperty("providerType")]
        public ESignatureProviderTypeEnum ProviderType { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// Link a user opens at the provider to act on a transaction.
    /// </summary>
    public class ESignatureAccessLink
    {
        [JsonProperty("providerType")]
        public ESignatureProviderTypeEnum ProviderType { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
