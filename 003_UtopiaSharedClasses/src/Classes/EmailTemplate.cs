/*
 * Holds the content of one email template and the email kind it belongs to.
 */
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class EmailTemplate
    {
        public int Id { get; set; }
        public EmailEnum Type { get; set; }
        public string Content { get; set; }
    }
}
