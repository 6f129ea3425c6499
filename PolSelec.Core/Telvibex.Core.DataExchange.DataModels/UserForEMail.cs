/*
 * Bundles per-user text fields and two flags in one flat object with no logic, so each property is
 * set and read on its own.
 */
namespace Telvibex.Core.DataExchange.DataModels
{
    public class UserForEMail
    {
        public string Language { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Nullable, so an instance can carry no value here, unlike the two bool flags below, which
        /// default to false.
        /// </summary>
        public long? NeukundenId { get; set; }
        public string Anrede { get; set; }
        public string KundenNummer { get; set; }
        public string SwUserEMail { get; set; }
        public bool MailUnsubscribe { get; set; }
        public bool BestellungenVorhanden { get; set; }
        public string SoftwareName { get; set; }
    }
}
