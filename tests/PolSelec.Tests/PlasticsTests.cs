/*
 * Tests the plastics data model. It covers splitting a complete short name into polymer and
 * additive shares and joining it back, localized names and property lookups, and the
 * temperature-dependent modulus. It also covers converting mass shares to volume shares, parsing
 * dependency rows, and the text for the polymer structure. The model objects are built directly or
 * with FormStoff.CreateByKomplettesKurzzeichen, and the results are compared as strings or
 * numbers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Telvibex.Datamodel.Common;
using Telvibex.Datamodel.Plastics;
using Xunit;

namespace PolSelec.Tests
{
    public class PlasticsTests
    {
        /// <summary>
        /// The key serves as both Key and Name, so lookups by name such as "Dichte" find the value;
        /// WertBis stays null unless given.
        /// </summary>
        private static StoffEigenschaftsWert Wert(string key, string von, string bis = null) =>
            new StoffEigenschaftsWert { Eigenschaft = new Stoffeigenschaft { Key = key, Name = key }, WertVon = von, WertBis = bis };

        /// <summary>
        /// Each share is written as short name plus lower percentage, invariant culture, joined by
        /// ";", e.g. "GF20;MD10"; a null list gives "".
        /// </summary>
        private static string Anteile(IEnumerable<ZusatzStoffAnteil> anteile) =>
            anteile == null ? "" : string.Join(";", anteile.Select(a => a.FormmasseZusatzStoff.Kuerzel + a.ProzentVon.ToString(CultureInfo.InvariantCulture)));

        /// <summary>
        /// "PA66-(GF20+MD10) FR(40)": the group in parentheses holds several additives joined by
        /// "+", and the trailing " FR(40)" stays with the polymer, so the polymer is "PA66 FR(40)".
        /// </summary>
        [Theory]
        [InlineData("PA66-(GF20+MD10) FR(40)", "PA66 FR(40)", "GF20;MD10")]
        [InlineData("PA6-GF30", "PA6", "GF30")]
        [InlineData("PP-H-GF20", "PP-H", "GF20")]
        [InlineData("PC", "PC", "")]
        public void KurzzeichenIsSplitIntoPolymerAndAdditivesAndPutBackTogether(string kurzzeichen, string polymer, string anteile)
        {
            var formStoff = FormStoff.CreateByKomplettesKurzzeichen(kurzzeichen);

            Assert.Equal(polymer, formStoff.Polymer.Kuerzel);
            Assert.Equal(anteile, Anteile(formStoff.ZusatzStoffAnteile));
            // The round trip must give back the exact input text.
            Assert.Equal(kurzzeichen, formStoff.GetKurzzeichenKomplett("de"));
        }

        [Fact]
        public void KurzzeichenKomplettUsesEnglishPolymerShortNameWhenGiven()
        {
            var formStoff = new FormStoff { Polymer = new Polymer { Kuerzel = "PA66", KuerzelEn = "PA 66" } };
            formStoff.ZusatzStoffAnteile = FormmasseZusatzStoff.CreateAnteileListeVonKurzeichenTeil("GF30");

            Assert.Equal("PA 66-GF30", formStoff.GetKurzzeichenKomplett("en"));
            Assert.Equal("PA66-GF30", formStoff.GetKurzzeichenKomplett("de"));
            // A short English name of only whitespace counts as missing, so the German one is
            // used.
            formStoff.Polymer.KuerzelEn = " ";
            Assert.Equal("PA66-GF30", formStoff.GetKurzzeichenKomplett("en"));
        }

        [Fact]
        public void AnteileListeReadsEveryAdditiveWithoutParentheses()
        {
            // Without parentheses the "+" still separates the additives.
            Assert.Equal("GF20;MD10", Anteile(FormmasseZusatzStoff.CreateAnteileListeVonKurzeichenTeil("GF20+MD10")));
        }

        [Fact]
        public void AdditiveWithoutWearFactorHasNoneAndStillSerializes()
        {
            var zusatzStoff = FormStoff.CreateByKomplettesKurzzeichen("PA6-GF30").ZusatzStoffAnteile[0].FormmasseZusatzStoff;

            Assert.Null(zusatzStoff.VerschleissFaktorMax);
            Assert.Null(zusatzStoff.VerschleissFaktorMin);
            // Indented formatting writes a space after the colon, so the property must appear with
            // an explicit null rather than be left out.
            Assert.Contains("\"VerschleissFaktorMax\": null", JsonConvert.SerializeObject(zusatzStoff, Formatting.Indented));
        }

        /// <summary>
        /// The indexer key is "property name.Min" or ".Max", giving WertVon or WertBis; an unknown
        /// property gives null.
        /// </summary>
        [Fact]
        public void IndexerGivesMinOrMaxOfTheNamedPropertyWithPointInEnglishUi()
        {
            var formStoff = new FormStoff();
            formStoff.StoffeigenschaftsWerte.Add(Wert("Dichte", "1,13", "1,15"));
            var ui = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                Assert.Equal("1,13", formStoff["Dichte.Min"]);
                Assert.Equal("1,15", formStoff["Dichte.Max"]);
                Assert.Null(formStoff["Schmelztemperatur.Min"]);

                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                // With an English UI culture the decimal comma is shown as a point.
                Assert.Equal("1.13", formStoff["Dichte.Min"]);
            }
            finally
            {
                // The UI culture is process-wide, so it is restored even when an assertion fails.
                CultureInfo.CurrentUICulture = ui;
            }
        }

        // E(T) = E0 * exp(-e * 0.001 * (T - 23)), e by band: <50: 23, 50..99: 18, 100..149: 13, 150..199: 8, >=200: 5
        [Theory]
        [InlineData(23, 1000.0)]
        [InlineData(49, 549.910)]
        [InlineData(50, 615.082)]
        [InlineData(100, 367.512)]
        [InlineData(150, 362.040)]
        [InlineData(200, 412.714)]
        public void EModulFollowsTheReductionFactorOfItsTemperatureBand(int temperatur, double expected)
        {
            // Example at 49 °C: e = 23, 1000·exp(-0.023·26) = 549.910; at 50 °C, e = 18 gives
            // 615.082, so the value rises at the band edge. The result is nullable, and three
            // decimals are compared.
            Assert.Equal(expected, FormStoff.CalcEModulTemperaturabhaengig(1000, temperatur).Value, 3);
        }

        [Fact]
        public void VolumenAnteileFollowFromMassShareDensityAndMeltVolume()
        {
            var formStoff = FormStoff.CreateByKomplettesKurzzeichen("PA66-(GF30+MD10)");
            formStoff.ZusatzStoffAnteile[0].FormmasseZusatzStoff.StoffEigenschaftsWerte.Add(Wert("Dichte", "2,54", "2,58"));
            formStoff.ZusatzStoffAnteile[1].FormmasseZusatzStoff.StoffEigenschaftsWerte.Add(Wert("Dichte", "2,7"));
            Assert.Null(formStoff.VolumenAnteileAusMassenAnteile()); // no melt volume yet
            formStoff.StoffeigenschaftsWerte.Add(Wert("SpezVolumenImSchmelzZustand", "0,9"));

            // denominator (1 - 0.4) * 0.9 + 0.30 / 2.54 + 0.10 / 2.7 = 0.695147
            var result = formStoff.VolumenAnteileAusMassenAnteile();

            Assert.Equal(new[] { "GF", "MD" }, result.Select(r => r.Key.Kuerzel));
            // GF: 0.30 / 2.54 = 0.118110 (the lower density 2.54 is used), divided by 0.695147
            // gives 16.9907 %; MD: 0.10 / 2.7 / 0.695147 = 5.3279 %.
            Assert.Equal(16.9907, result[0].Value.Value, 4);
            Assert.Equal(5.3279, result[1].Value.Value, 4);
        }

        [Fact]
        public void PropertyChangesGiveVonAndBisPerRowAsNumbers()
        {
            var changes = new PropertyChanges();
            changes.AbhaengigkeitsWerte.Add(new AbhaengigkeitsWerte { XWert = "1", YWertVon = "80", YWertBis = "82,5" });
            changes.AbhaengigkeitsWerte.Add(new AbhaengigkeitsWerte { XWert = "2", YWertVon = "77,25", YWertBis = "" });
            var de = new CultureInfo("de-DE");

            // Parsed with the German culture, so "82,5" is 82.5; an empty Bis gives null, and the
            // rows keep their order.
            Assert.Equal(new double?[] { 80, 77.25 }, changes.GetVonEigenschaftswerteAsDouble(de));
            Assert.Equal(new double?[] { 82.5, null }, changes.GetBisEigenschaftswerteAsDouble(de));
        }

        [Theory]
        [InlineData(Polymer.EPolymerStruktur.AmorpherThermoplast, "amorpher Thermoplast")]
        [InlineData(Polymer.EPolymerStruktur.TeilkristallinerThermoplast, "teilkristalliner Thermoplast")]
        [InlineData(Polymer.EPolymerStruktur.MesomorpherThermoplast, "mesomorpher Thermoplast")]
        [InlineData(Polymer.EPolymerStruktur.AmorpherThermoplastischerElastomer, "amorphes thermoplastisches Elastomer")]
        [InlineData(Polymer.EPolymerStruktur.TeilKristThermoplastischerElastomer, "teilkristallines thermoplastisches Elastomer")]
        [InlineData(Polymer.EPolymerStruktur.DuroplastAmorph, "amorpher Duroplast")]
        [InlineData(Polymer.EPolymerStruktur.Undef, null)]
        public void PolymerStrukturIsShownAsItsResourceText(Polymer.EPolymerStruktur struktur, string expected)
        {
            var formStoff = new FormStoff { Polymer = new Polymer { PolymerStruktur = struktur } };

            // Each known structure maps to a German resource text; Undef has none and gives null.
            Assert.Equal(expected, formStoff.GetPolymerStrukturAsText());
        }
    }
}
