/*
 * Holds the German labels of the selection criteria as fixed string constants: heat resistance
 * over years or hours, a stabilised variant of the long-term one, and water uptake at 23°C.
 */
namespace PolSelec.Definitions.Core
{
    /// <summary>
    /// Abstract and holding only constants, so it cannot be instantiated directly. Const values are
    /// copied into referencing assemblies at compile time, so a changed label reaches them only
    /// after they are rebuilt.
    /// </summary>
    public abstract class Constants
    {
        /// <summary>
        /// Attributbezeichnung
        /// Dauerwärme
        /// </summary>
        public const string Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit = "Dauerwärmebeständigkeit (Jahre)";

        /// <summary>
        /// Attributbezeichnung
        /// Kurzzeitwärme
        /// </summary>
        public const string Auswahlkriterium_Bezeichner_Kurzzeitwaermebestaendigkeit = "Kurzzeitwärmebeständigkeit (Stunden)";

        /// <summary>
        /// Attributbezeichnung
        /// Wasseraufnahme
        /// </summary>
        public const string Auswahlkriterium_Bezeichner_WasseraufnahmeBisZurSaettigungNachWasserlagerung = "Wasseraufnahme bis zur Sättigung nach Wasserlagerung bei 23°C";

        /// <summary>
        /// Attributbezeichnung
        /// Dauerwärme (stabilisiert)
        /// </summary>
        public const string Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit_Stabilisiert = "Dauerwärmebeständigkeit (Jahre, stabilisiert)";
    }
}
