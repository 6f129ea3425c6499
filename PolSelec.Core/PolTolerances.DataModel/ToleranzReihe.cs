/*
 * Stores a tolerance-series type and maps each type to a German display name for message texts.
 */
using Telvibex.Datamodel.Common;
using PolTolerances.Definitions;


namespace PolTolerances.DataModel
{
    /// <summary>
    /// Früher ToleranceSeries
    /// WBA02-Toleranzreihe
    /// </summary>
    public class ToleranzReihe : ObjBase
    {
        private ETypeOfToleranzreihe _typ;

        public ETypeOfToleranzreihe Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }


        /// <summary>
        /// Hilfsfunktion, damit man einen besseren MessageBox - Text erhält 
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        public static string GetTypeAsReadableText(ETypeOfToleranzreihe typ)
        {
            // Each of the four series types is checked in turn. Any other value, such as an
            // integer cast outside them, returns null, so callers displaying the text must allow
            // for null.
            if (typ == ETypeOfToleranzreihe.Genaufertigung) return "Genaufertigung";
            if (typ == ETypeOfToleranzreihe.Normalfertigung) return "Normalfertigung";
            if (typ == ETypeOfToleranzreihe.Praezisionsfertigung) return "Präzisionsfertigung";
            if (typ == ETypeOfToleranzreihe.PraezisionsSonderfertigung) return "Präzisions-Sonderfertigung";

            return (null);
        }
    }
}
