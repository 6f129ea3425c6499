/*
 * Carries one e-mail's subject, body and two address strings as plain, settable properties with no
 * validation.
 */
namespace Telvibex.Core.DataExchange.DataModels
{
    public class NewsEMail
    {
        public string SwUserEMail { get; set; }

        public string Body { get; set; }
        public string Subject { get; set; }
        public string BccEMail { get; set; }
    }
}
