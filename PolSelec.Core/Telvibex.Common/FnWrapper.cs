namespace Telvibex.Common
{
    using System.Configuration;

    /// <summary>
    /// Schlüssel des Programms aus dessen Konfiguration (appSettings); ausgeliefert wird keiner.
    /// </summary>
    public static class FnWrapper
    {
        /// <summary>
        /// Passwort der Datenbank
        /// </summary>
        public static string GetT56ffgHm() => ConfigurationManager.AppSettings["DatabasePassword"];

        /// <summary>
        /// Lizenzschlüssel der Datenbank-Verschlüsselung
        /// </summary>
        public static string GetAXsdfrTTz7() => ConfigurationManager.AppSettings["EncryptionLicenseKey"];
    }
}
