using System;
using System.Collections.Generic;
using System.Linq;
using PolSelec.Definitions.Core;
using PolSelec.Domain.Tuples;

namespace PolSelec.Domain
{
    /// <summary>
    /// Eigenschaften bei Verarbeitung mit Regeneratanteil
    /// </summary>
    public static class Recycling
    {
        /// <summary>
        /// Berechnet die Werte je Zyklus bei einem Regeneratanteil: mit p = prozent/100 besteht das Material im Zyklus k
        /// zum Anteil (1−p)·p^(i−1) aus Material, das i Zyklen (i &lt; k) durchlaufen hat, und zum Anteil p^(k−1) aus
        /// Material, das k Zyklen durchlaufen hat. Linear addiert die Werte mit ihren Anteilen, Logarithmisch
        /// multipliziert die Werte hoch ihren Anteilen. Y1 und Y2 je für sich; ein fehlender Y2-Wert (Messreihe mit
        /// nur einem Wert) zählt als Y1, so hat jedes Ergebnis ein Y2.
        /// </summary>
        /// <param name="messwerte">Werte der Messreihe je Zyklus (Zyklus 1 zuerst)</param>
        public static List<Y1Y2> CalculateValuesByRegeneratAnteil(List<Y1Y2> messwerte,
            EnumDefinitions.ETypeOfAdditionsRegel typeOfAdditionsRegel, int prozent)
        {
            // Null gives null; an empty list gives an empty result.
            if (messwerte == null)
                return null;

            // Example: 30 gives p = 0.3.
            var p = prozent / 100d;
            var result = new List<Y1Y2>();
            for (var k = 1; k <= messwerte.Count; k++)
            {
                // Example with p = 0.3 and k = 3: shares 0.7, 0.21, 0.09. The shares always sum to
                // 1. p = 0 uses only cycle 1; p = 1 uses only cycle k.
                var anteile = new double[k];
                for (var i = 1; i < k; i++)
                    anteile[i - 1] = (1 - p) * Math.Pow(p, i - 1);
                anteile[k - 1] = Math.Pow(p, k - 1);

                // Takes the first k entries by position, not by X.
                var werte = messwerte.Take(k).ToList();
                result.Add(new Y1Y2
                {
                    Y1 = Kombiniere(werte.Select(m => m.Y1).ToList(), anteile, typeOfAdditionsRegel),
                    Y2 = Kombiniere(werte.Select(m => m.Y2 ?? m.Y1).ToList(), anteile, typeOfAdditionsRegel)
                });
            }

            return result;
        }

        private static double Kombiniere(List<double> werte, double[] anteile,
            EnumDefinitions.ETypeOfAdditionsRegel typeOfAdditionsRegel)
        {
            // Weighted geometric mean. Example: 100 and 50 with shares 0.7 and 0.3 give about
            // 81.2, while the linear rule gives 85. A negative value gives NaN; a zero with a
            // positive share gives 0.
            if (typeOfAdditionsRegel == EnumDefinitions.ETypeOfAdditionsRegel.Logarithmisch)
            {
                var produkt = 1d;
                for (var i = 0; i < werte.Count; i++)
                    produkt *= Math.Pow(werte[i], anteile[i]);
                return produkt;
            }

            // Every rule other than Logarithmisch adds linearly.
            var summe = 0d;
            for (var i = 0; i < werte.Count; i++)
                summe += werte[i] * anteile[i];
            return summe;
        }
    }
}
