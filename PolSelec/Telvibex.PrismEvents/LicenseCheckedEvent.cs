using Prism.Events;

namespace Telvibex.PrismEvents
{
    /// <summary>
    /// Wird veröffentlicht, sobald die Lizenz geprüft wurde
    /// </summary>
    public class LicenseCheckedEvent : PubSubEvent<LicenseCheckedPayload>
    {
    }

    /// <summary>
    /// KlimakartenViewModel reloads its image assignments on every publication, whatever
    /// FullVersion holds.
    /// </summary>
    public class LicenseCheckedPayload
    {
        /// <summary>
        /// true: Vollversion; false oder null: Demoversion
        /// </summary>
        public bool? FullVersion { get; set; }
    }
}
