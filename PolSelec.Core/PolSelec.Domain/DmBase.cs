using System;
using System.Globalization;
using System.Linq;
using PolSelec.DataModel.Core;
using Telvibex.MVVM;

namespace PolSelec.Domain
{
    /// <summary>
    /// Basis der Domänenklassen
    /// </summary>
    public abstract class DmBase : BaseViewmodel
    {
        /// <summary>
        /// Liefert die Rohdaten eines Dokumentes: RawData1 bis RawData8 aneinandergehängt und auf RawDataLength gekürzt.
        /// </summary>
        public static byte[] GetAllRawData(Dokumente dokument)
        {
            // Null document gives null, not an empty array.
            if (dokument == null)
                return null;

            var teile = new[]
            {
                dokument.RawData1, dokument.RawData2, dokument.RawData3, dokument.RawData4,
                dokument.RawData5, dokument.RawData6, dokument.RawData7, dokument.RawData8
            };

            // Null parts are skipped and later ones move up. Example: 10 bytes, null, 5 bytes
            // gives 15 bytes.
            var alle = teile.Where(m => m != null).SelectMany(m => m).ToArray();
            // Clamped to 0..total, so a negative length gives an empty array and an excessive one
            // gives all bytes. The int cast cannot overflow because the value is at most
            // alle.Length.
            var laenge = (int)Math.Min(Math.Max(dokument.RawDataLength, 0), alle.Length);
            return alle.Take(laenge).ToArray();
        }

        /// <summary>
        /// true, wenn die Oberfläche deutsch ist
        /// </summary>
        protected bool IstDeutsch => Language == "de";

        /// <summary>
        /// Text in der Sprache der Oberfläche; fehlt der englische, gilt der deutsche.
        /// </summary>
        protected string InSprache(string deutsch, string englisch)
        {
            // Falls back to German when English is blank. The German text may itself be null.
            return IstDeutsch || string.IsNullOrWhiteSpace(englisch) ? deutsch : englisch;
        }

        /// <summary>
        /// Liest eine Zahl mit Dezimalkomma oder -punkt; null, wenn keine Zahl.
        /// </summary>
        protected internal static double? ToDouble(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;

            // Every comma becomes a point, so "1,5" gives 1.5. "1.000,5" becomes "1.000.5" and
            // gives null.
            return double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture,
                out var value)
                ? value
                : (double?)null;
        }
    }
}
