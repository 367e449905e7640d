/*
 * Pairs an email address with a recipient type.
 */
namespace UtopiaSharedClasses.Classes
{
    public class EmailRecipient
    {
        public string Email { get; set; }
        public Enums.EmailRecipientType EmailRecipientType { get; set; }

        /// <summary>
        /// The parameterless constructor lets serializers and object initializers create an empty
        /// instance.
        /// </summary>
        public EmailRecipient() { }

        public EmailRecipient(string email, Enums.EmailRecipientType emailRecipientType)
        {
            Email = email;
            EmailRecipientType = emailRecipientType;
        }
    }
}
