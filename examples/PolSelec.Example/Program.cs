/*
 * Runs a console demo of the libraries in a fixed order. It splits a plastics short designation
 * into polymer and additive shares and rebuilds it, computes a temperature-dependent modulus, and
 * parses Campus "dry / conditioned" texts. It then checks sizes against a tolerance range text and
 * scores a set of decisions into a tolerance series. Last, it filters the materials read from the
 * data service by two criteria ticked in a criteria tree, where that same tree carries the ticks
 * into the selection.
 */
using System;
using System.Globalization;
using System.Linq;
using PolSelec.Domain;
using PolSelecNet48.DataService;
using PolTolerances.DataModel;
using Telvibex.Datamodel.Campus;
using Telvibex.Datamodel.Plastics;
using E = PolTolerances.DataModel.EntscheidungenRealisierbareTolReihe;

namespace PolSelec.Example
{
    /// <summary>
    /// Ruft einige Jobs der Bibliotheken auf und gibt ihre Ergebnisse aus.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Formats an optional number with at most two decimals and a point as separator, or "-"
        /// when there is no value: 3.14159 gives "3.14", 2.0 gives "2", null gives "-".
        /// </summary>
        private static string Zahl(double? wert) => wert?.ToString("0.##", CultureInfo.InvariantCulture) ?? "-";

        private static void Main()
        {
            // Set before the first library call, so every call below runs under the German UI
            // culture.
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");

            // Kurzzeichen zerlegen und wieder zusammensetzen
            var formStoff = FormStoff.CreateByKomplettesKurzzeichen("PA66-(GF20+MD10) FR(40)");
            // The designation is rebuilt from the parsed parts, so this line shows whether
            // splitting and joining keep the text intact.
            Console.WriteLine("Kurzzeichen: " + formStoff.GetKurzzeichenKomplett("de") + "  (Polymer " + formStoff.Polymer.Kuerzel + ")");
            foreach (var anteil in formStoff.ZusatzStoffAnteile)
                Console.WriteLine("  Zusatzstoff " + anteil.FormmasseZusatzStoff.Kuerzel + ": " + anteil.ProzentVon + " %");
            Console.WriteLine("E-Modul 3000 MPa bei 80 °C: " + Zahl(FormStoff.CalcEModulTemperaturabhaengig(3000, 80)) + " MPa");

            // Campus-Wert "trocken / konditioniert"
            foreach (var text in new[] { "8 / 12", ">160", "-" })
            {
                // Both outputs are nullable doubles, and any side without a value prints as "-"
                // through Zahl.
                CampusPropertyValue.ParseTrockenUndKonditioniertValues(text, out var trocken, out var konditioniert);
                Console.WriteLine($"Campus \"{text}\": trocken {Zahl(trocken)}, konditioniert {Zahl(konditioniert)}");
            }

            // Liegt ein Maß im Maßbereich der Toleranz?
            var toleranz = new Tolerance();
            // 5 lies below the lower bound 6 and 12 lies inside, so each side of the range is
            // tried once.
            foreach (var masz in new[] { 5.0, 12.0 })
                Console.WriteLine($"Maß {masz} mm in \"≥ 6 bis ≤ 30\": {toleranz.IstDasMaßImBereich("≥ 6 bis ≤ 30", masz)}");

            // Welche Toleranzreihe ist realisierbar?
            var entscheidungen = new E
            {
                FtkMitComputerunterstuetzung = true, KeinRecyclatZusatz = true, TypWare = E.E_Typware.Spezifizierte,
                FertBedMasch = E.E_FertBedingungenMasch.Geregelt, FertBedFertigung = E.E_FertBedingungenFert.Normal,
                Personal = E.E_Personal.Ausgebildet, EinlegeTeile = E.E_EinlegeTeile.Keine, WkzAnforderung = E.E_Werkzeug.Hoch,
                QsUeblichePruefungen = false, QsErweitertePruefung = E.E_QsPruefung.EngMaschig, Verpackung = E.E_Verpackung.Ueblich
            };
            // Points and series are computed only when every decision is set; otherwise this
            // section prints nothing.
            if (entscheidungen.AlleEntscheidungenGetroffen())
            {
                var punkte = entscheidungen.GetPoints();
                // The series is nullable, and no series is printed as "keine".
                var reihe = entscheidungen.GetResult(punkte);
                Console.WriteLine($"Toleranzreihe: {punkte} Punkte -> {(reihe.HasValue ? ToleranzReihe.GetTypeAsReadableText(reihe.Value) : "keine")}");
            }

            // Werkstoffauswahl auf PolSelec.db: zwei Kriterien verschiedener Gruppen ankreuzen
            var dataService = new PolSelecNet48DataService();
            // Runs before every read below.
            dataService.Init(null);
            var root = DmAuswahlKriterium.CreateTree(dataService.ReadAuswahlkriterien());
            // When the system configuration entry is absent, the ?. passes null as the second
            // argument.
            var formStoffe = DmPolSelecFormStoff.CreateAll(dataService.ReadPolSelecFormstoffe(),
                dataService.ReadSystemConfiguration("Demo", "PolSelecFormStoffe")?.Value);
            foreach (var id in new long[] { 13, 64 })
            {
                // Each criterion is looked up in the tree built from the read criteria, so the
                // tick set on it is seen when the selection later walks that same root.
                var kriterium = DmAuswahlKriterium.FindTreeItemById(root, id);
                kriterium.FürWstAuswahlSelected = true;
                Console.WriteLine("Kriterium: " + kriterium.GetPfad());
            }
            // The selection gets the ticked tree, the full material list and the read assignments;
            // its result is a subset counted against the full list on the next line.
            var ergebnis = DmPolSelecFormStoff.AuswahlAnwenden(formStoffe, root, dataService.ReadZuordnungen());
            Console.WriteLine($"Ergebnis ({ergebnis.Count} von {formStoffe.Count}): " + string.Join(", ", ergebnis.Select(m => m.PolSelecFormStoff_Bezeichnung)));
        }
    }
}
