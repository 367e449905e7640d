/*
 * JSON types for SAML single sign-on settings. SamlConfiguration holds one account's
 * identity-provider settings, certificate details and the rules for creating users and groups. The
 * export and import types move that configuration as a string blob with a file or configuration
 * name. SamlResponseValidationRequest carries a raw SAML response. SamlResponseValidationResult
 * returns one SamlValidationResult per check and combines them into a single Success flag.
 */
using UtopiaSharedClasses.Enums;
using System;

namespace UtopiaSharedClasses.Classes
{
    public class SamlConfiguration
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("accountID")]
        public int AccountID { get; set; }

        /// <summary>
        /// Deleted is a plain flag on the row, so a configuration marked deleted still deserializes
        /// like any other.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("deleted")]
        public bool Deleted { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("issuer")]
        public string Issuer { get; set; }

        [Newtonsoft.Json.JsonProperty("certificateData")]
        public string CertificateData { get; set; }

        [Newtonsoft.Json.JsonProperty("certificateFileName")]
        public string CertificateFileName { get; set; }

        [Newtonsoft.Json.JsonProperty("currentCertificateIssuer")]
        public string CurrentCertificateIssuer { get; set; }

        /// <summary>
        /// Non-nullable and without DateUtcConverter, unlike the dates in the other request types,
        /// so a missing value becomes DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("currentCertificateExpirationDate")]
        public DateTime CurrentCertificateExpirationDate { get; set; }

        [Newtonsoft.Json.JsonProperty("identityType")]
        public SamlIdentityTypeEnum IdentityType { get; set; }

        [Newtonsoft.Json.JsonProperty("identityLocationType")]
        public SamlIdentityLocationTypeEnum IdentityLocationType { get; set; }

        [Newtonsoft.Json.JsonProperty("attributeName")]
        public string AttributeName { get; set; }

        [Newtonsoft.Json.JsonProperty("loginUrl")]
        public string LoginUrl { get; set; }

        [Newtonsoft.Json.JsonProperty("signatureMethodType")]
        public SamlSignatureMethodTypeEnum SignatureMethodType { get; set; }

        [Newtonsoft.Json.JsonProperty("entityID")]
        public string EntityID { get; set; }

        [Newtonsoft.Json.JsonProperty("createNewUsers")]
        public bool CreateNewUsers { get; set; }

        [Newtonsoft.Json.JsonProperty("groupsAttributeName")]
        public string GroupsAttributeName { get; set; }

        /// <summary>
        /// Nullable, so a configuration can have no default group. Unlike AccountID, this is a
        /// long.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("defaultGroupID")]
        public long? DefaultGroupID { get; set; }

        [Newtonsoft.Json.JsonProperty("createNewGroups")]
        public bool CreateNewGroups { get; set; }

        [Newtonsoft.Json.JsonProperty("deleteFromGroups")]
        public bool DeleteFromGroups { get; set; }

        [Newtonsoft.Json.JsonProperty("samlEndpoint")]
        public string SamlEndpoint { get; set; }
    }

    public class SamlConfigurationExportResponse
    {
        [Newtonsoft.Json.JsonProperty("fileName")]
        public string FileName { get; set; }

        [Newtonsoft.Json.JsonProperty("configurationData")]
        public string ConfigurationData { get; set; }

        /// <summary>
        /// This is the class's only constructor. Newtonsoft.Json therefore builds the object
        /// through it, matching the JSON keys "fileName" and "configurationData" to the parameters
        /// by name.
        /// </summary>
        public SamlConfigurationExportResponse(string fileName, string configurationData)
        {
            FileName = fileName;
            ConfigurationData = configurationData;
        }
    }

    /// <summary>
    /// The JSON key here is "accountId", while SamlConfiguration uses "accountID". Newtonsoft.Json
    /// matches keys case-insensitively by default when reading, but it writes them exactly as
    /// declared.
    /// </summary>
    public class SamlConfigurationImportRequest
    {
        [Newtonsoft.Json.JsonProperty("accountId")]
        public int AccountID { get; set; }

        [Newtonsoft.Json.JsonProperty("configurationData")]
        public string ConfigurationData { get; set; }

        [Newtonsoft.Json.JsonProperty("configurationName")]
        public string ConfigurationName { get; set; }
    }

    public class SamlResponseValidationRequest
    {
        [Newtonsoft.Json.JsonProperty("samlResponse")]
        public string SamlResponse { get; set; }
    }

    /// <summary>
    /// Each property holds the outcome of one separate check on a SAML response, and each may be
    /// null if that check never produced a result.
    /// </summary>
    public class SamlResponseValidationResult
    {
        [Newtonsoft.Json.JsonProperty("responseIsValidBase64EncodedXml")]
        public SamlValidationResult ResponseIsValidBase64EncodedXml { get; set; }

        [Newtonsoft.Json.JsonProperty("responseXmlIsValidSamlResponse")]
        public SamlValidationResult ResponseXmlIsValidSamlResponse { get; set; }

        [Newtonsoft.Json.JsonProperty("assertionIsProvidedValidationResult")]
        public SamlValidationResult AssertionIsProvidedValidationResult { get; set; }

        [Newtonsoft.Json.JsonProperty("statusValidationResult")]
        public SamlValidationResult StatusValidationResult { get; set; }

        [Newtonsoft.Json.JsonProperty("issuerValidationResult")]
        public SamlValidationResult IssuerValidationResult { get; set; }

        [Newtonsoft.Json.JsonProperty("authnStatementValidationResult")]
        public SamlValidationResult AuthnStatementValidationResult { get; set; }

        [Newtonsoft.Json.JsonProperty("subjectConfirmationValidationResult")]
        public SamlValidationResult SubjectConfirmationValidationResult { get; set; }

        [Newtonsoft.Json.JsonProperty("conditionsValidationResult")]
        public SamlValidationResult ConditionsValidationResult { get; set; }

        [Newtonsoft.Json.JsonProperty("signatureValidationResult")]
        public SamlValidationResult SignatureValidationResult { get; set; }

        [Newtonsoft.Json.JsonProperty("identityValidationResult")]
        public SamlValidationResult IdentityValidationResult { get; set; }

        /// <summary>
        /// Read-only and computed on each access. It is written to JSON, but having no setter, it
        /// is ignored when reading. It is true only when all ten results are non-null and report
        /// Success. A null result counts as failure through ?? false. For example, if nine checks
        /// pass but SignatureValidationResult is null, Success is false. The &amp;&amp; chain stops
        /// at the first false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("success")]
        public bool Success => (ResponseIsValidBase64EncodedXml?.Success ?? false) && 
                               (ResponseXmlIsValidSamlResponse?.Success ?? false) && 
                               (AssertionIsProvidedValidationResult?.Success ?? false) && 
                               (StatusValidationResult?.Success ?? false) && 
                               (IssuerValidationResult?.Success ?? false) && 
                               (AuthnStatementValidationResult?.Success ?? false) && 
                               (SubjectConfirmationValidationResult?.Success ?? false) && 
                               (ConditionsValidationResult?.Success ?? false) && 
                               (SignatureValidationResult?.Success ?? false) && 
                               (IdentityValidationResult?.Success ?? false);
    }

    /// <summary>
    /// One check's outcome. ErrorMessages is never initialized here, so it can be null even when
    /// Success is false.
    /// </summary>
    public class SamlValidationResult
    {
        [Newtonsoft.Json.JsonProperty("success")]
        public bool Success { get; set; }

        [Newtonsoft.Json.JsonProperty("errorMessages")]
        public System.Collections.Generic.List<string> ErrorMessages { get; set; }
    }
}
