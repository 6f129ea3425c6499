/*
 * Turns PropertyChanges rows that depend on the number of processing cycles into recycling
 * measurement series. CreateAll keeps only rows of dependency type VerarbeitungsZahl, builds each
 * series with Create, and sets Useable from the demo ID set parsed by
 * DmPolSelecFormStoff.ParseDemoMenge. Create fills the labels in the UI language, turns the text
 * values into numeric points sorted by cycle, and reads an optional addition rule from ZusatzInfo.
 * GetKurzzeichen builds the material short code from the polymer code and its additive shares.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PolSelec.DataModel.Core;
using PolSelec.Definitions.Core;
using PolSelec.Domain.Tuples;
using PlasticsPropertyChanges = Telvibex.Datamodel.Plastics.PropertyChanges;

namespace PolSelec.Domain
{
    /// <summary>
    /// Messreihe einer Eigenschaft über die Zahl der Verarbeitungszyklen (Recycling)
    /// </summary>
    public class DmRecyclingMessreihe : DmBase
    {
        public string FormstoffKürzel { get; set; }

        public string Eigenschaft { get; set; }

        public string Einheit { get; set; }

        public string Fertigungsverfahren { get; set; }

        /// <summary>
        /// X: Zyklus, Y1: Wert von, Y2: Wert bis (oder null)
        /// </summary>
        public List<XY1Y2<double>> Messwerte { get; set; }

        public EnumDefinitions.ETypeOfAdditionsRegel? TypeOfAdditionsRegel { get; set; }

        /// <summary>
        /// Messreihe gehört zur Demo-Menge (SystemConfigurations "Demo"/"RecyclingMessreihen")
        /// </summary>
        public bool Useable { get; set; }

        /// <summary>
        /// Die Messreihen aus den PropertyChanges vom Typ VerarbeitungsZahl; Useable nach der Demo-Menge
        /// (Wert von "Demo"/"RecyclingMessreihen").
        /// </summary>
        public static List<DmRecyclingMessreihe> CreateAll(IEnumerable<PropertyChanges> propertyChanges, string demoMenge)
        {
            // A null or empty demo string gives an empty set, so then no series is Useable.
            var demo = DmPolSelecFormStoff.ParseDemoMenge(demoMenge);
            return (propertyChanges ?? Enumerable.Empty<PropertyChanges>())
                .Where(m => m.TypeOfAbhaengigkeit == (int)PlasticsPropertyChanges.ETypeOfAbhaengigkeit.VerarbeitungsZahl)
                .Select(m =>
                {
                    var messreihe = Create(m);
                    // Demo membership is matched on the PropertyChanges row Id, not on the
                    // material.
                    messreihe.Useable = demo.Contains(m.Id);
                    return messreihe;
                })
                .ToList();
        }

        /// <summary>
        /// Messreihe aus einer PropertyChanges-Zeile
        /// </summary>
        public static DmRecyclingMessreihe Create(PropertyChanges propertyChange)
        {
            var messreihe = new DmRecyclingMessreihe();
            var stoffeigenschaft = propertyChange.Stoffeigenschaften;
            var verarbeitungsEigenschaft = propertyChange.VerarbeitungsEigenschafts;

            messreihe.FormstoffKürzel = GetKurzzeichen(propertyChange.FormStoffe);
            // The material property wins; only without it the processing property names the
            // series, and with neither the name is null.
            messreihe.Eigenschaft = stoffeigenschaft != null
                ? messreihe.InSprache(stoffeigenschaft.Name, stoffeigenschaft.NameEn)
                : messreihe.InSprache(verarbeitungsEigenschaft?.Bezeichnung, verarbeitungsEigenschaft?.BezeichnungEn);
            messreihe.Einheit = stoffeigenschaft?.Einheiten?.Kuerzel ?? verarbeitungsEigenschaft?.Einheiten?.Kuerzel;
            messreihe.Fertigungsverfahren = messreihe.InSprache(propertyChange.Ferigungsverfahrens?.Bezeichnung,
                propertyChange.Ferigungsverfahrens?.BezeichnungEn);

            // Points whose X or Y1 text is not a number are dropped, while Y2 may stay null; for
            // example XWert "2", YWertVon "45,5" and an empty YWertBis give X = 2, Y1 = 45.5 and
            // Y2 = null.
            messreihe.Messwerte = (propertyChange.AbhaengigkeitsWertes ?? Enumerable.Empty<AbhaengigkeitsWertes>())
                .Select(m => new { X = ToDouble(m.XWert), Y1 = ToDouble(m.YWertVon), Y2 = ToDouble(m.YWertBis) })
                .Where(m => m.X != null && m.Y1 != null)
                .OrderBy(m => m.X)
                .Select(m => new XY1Y2<double> { X = m.X.Value, Y1 = m.Y1.Value, Y2 = m.Y2 })
                .ToList();

            // Enum.TryParse also accepts numeric text such as "7", so IsDefined rejects numbers
            // outside the enum; in every other case TypeOfAdditionsRegel stays null.
            if (propertyChange.TypeOfZusatzInfo ==
                (int)PlasticsPropertyChanges.ETypeOfZusatzInfo.AdditionsModel &&
                Enum.TryParse(propertyChange.ZusatzInfo?.Trim(), true, out EnumDefinitions.ETypeOfAdditionsRegel regel) &&
                Enum.IsDefined(typeof(EnumDefinitions.ETypeOfAdditionsRegel), regel))
            {
                messreihe.TypeOfAdditionsRegel = regel;
            }

            return messreihe;
        }

        /// <summary>
        /// Kurzzeichen des Formstoffs: Polymer-Kürzel und Zusatzstoffe, z. B. "PA66-GF30" oder "PA6-(GF30+MD10)"
        /// </summary>
        private static string GetKurzzeichen(FormStoffe formStoff)
        {
            var kuerzel = formStoff?.Polymere?.Kuerzel;
            // Shares without an additive record are skipped; percentages use invariant formatting,
            // so shares of 30 and 10 give "GF30" and "MD10", and a ProzentBis of 35 turns the
            // first into "GF30/35".
            var anteile = (formStoff?.ZusatzStoffAnteils ?? Enumerable.Empty<ZusatzStoffAnteils>())
                .Where(m => m.FormmasseZusatzStoffs != null)
                .OrderBy(m => m.Id)
                .Select(m => m.FormmasseZusatzStoffs.Kuerzel + m.ProzentVon.ToString(CultureInfo.InvariantCulture) +
                             (m.ProzentBis.HasValue ? "/" + m.ProzentBis.Value.ToString(CultureInfo.InvariantCulture) : string.Empty))
                .ToList();

            // Without additive shares only the polymer code is returned, which is null when the
            // polymer is missing.
            if (anteile.Count == 0)
                return kuerzel;

            // Several shares are bracketed and joined with '+', for example "PA6-(GF30+MD10)",
            // while a single share such as "PA66-GF30" is not bracketed.
            var zusatzStoffe = anteile.Count > 1 ? "(" + string.Join("+", anteile) + ")" : anteile[0];
            return kuerzel + "-" + zusatzStoffe;
        }
    }
}
