/*
 * Plain data holder of string fields for a license activation; it performs no checks or
 * conversions.
 */
namespace Telvibex.Common.App.DataExchange
{
    public class LicenseActivation
    {
        public string EMail { get; set; }
        public string KundenNummer { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }

        public string Lizenznehmer { get; set; }
    }
}
