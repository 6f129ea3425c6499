/*
 * Tests how the decisions about production conditions turn into points and then into a tolerance
 * series. It covers the point sum, the point thresholds of GetResult, the rule that extended
 * testing is needed only without usual testing, and Reset. It also covers checking a size against
 * a range text and the readable names of the series. Lowest builds a set of decisions that is
 * complete at minimum points, and the tests change single decisions from there.
 */
using PolTolerances.DataModel;
using PolTolerances.Definitions;
using Xunit;
using E = PolTolerances.DataModel.EntscheidungenRealisierbareTolReihe;

namespace PolSelec.Tests
{
    public class PolTolerancesTests
    {
        /// <summary>
        /// Every choice at its lowest option with usual testing on; this adds up to 9 points and
        /// counts as complete.
        /// </summary>
        private static E Lowest() => new E
        {
            QsUeblichePruefungen = true, TypWare = E.E_Typware.Formmasse, FertBedMasch = E.E_FertBedingungenMasch.Standard,
            FertBedFertigung = E.E_FertBedingungenFert.Normal, Personal = E.E_Personal.Angelernt, EinlegeTeile = E.E_EinlegeTeile.Keine,
            WkzAnforderung = E.E_Werkzeug.Normal, Verpackung = E.E_Verpackung.Ueblich
        };

        [Fact]
        public void PointsAddUpEveryDecision()
        {
            var e = Lowest();
            Assert.Equal(9, e.GetPoints());

            e.Personal = E.E_Personal.Ausgebildet;
            e.QsUeblichePruefungen = false;
            e.QsErweitertePruefung = E.E_QsPruefung.EngMaschig;
            // Trained staff and close-meshed extended testing in place of usual testing together
            // add 2 points to the 9.
            Assert.Equal(11, e.GetPoints());

            e = new E
            {
                FtkMitComputerunterstuetzung = true, FtkGeringeAnzahlEngTolMasze = true, FrmMaszhaltigRelEigenschaften = true,
                KeinRecyclatZusatz = true, HandlingsGeraete = true, TypWare = E.E_Typware.Spezifizierte,
                FertBedMasch = E.E_FertBedingungenMasch.Geregelt, FertBedFertigung = E.E_FertBedingungenFert.Eingeschraenkt,
                Personal = E.E_Personal.BesondersGeschult, EinlegeTeile = E.E_EinlegeTeile.MitReduziertenToleranzen,
                WkzAnforderung = E.E_Werkzeug.Hoch, QsErweitertePruefung = E.E_QsPruefung.SpeziellProzessueberwacht,
                Verpackung = E.E_Verpackung.Speziell
            };
            Assert.Equal(26, e.GetPoints()); // every decision at its highest
        }

        [Theory]
        [InlineData(null, null)]
        [InlineData(9, null)]
        [InlineData(10, ETypeOfToleranzreihe.Normalfertigung)]
        [InlineData(16, ETypeOfToleranzreihe.Normalfertigung)]
        [InlineData(17, ETypeOfToleranzreihe.Genaufertigung)]
        [InlineData(22, ETypeOfToleranzreihe.Genaufertigung)]
        [InlineData(23, ETypeOfToleranzreihe.Praezisionsfertigung)]
        [InlineData(24, ETypeOfToleranzreihe.Praezisionsfertigung)]
        [InlineData(25, ETypeOfToleranzreihe.PraezisionsSonderfertigung)]
        public void ResultFollowsThePointThresholds(int? points, ETypeOfToleranzreihe? expected)
        {
            // The points are passed in, so the instance's own decisions play no part: null or
            // below 10 gives no series, 10–16 Normal, 17–22 Genau, 23–24 Präzision and 25 and up
            // Präzisions-Sonderfertigung.
            Assert.Equal(expected, new E().GetResult(points));
        }

        [Fact]
        public void ExtendedTestingMustBeChosenOnlyWithoutUsualTesting()
        {
            var e = Lowest();
            Assert.True(e.AlleEntscheidungenGetroffen());

            e.QsUeblichePruefungen = false;
            // Switching off usual testing leaves the decisions incomplete until an extended test
            // is chosen.
            Assert.False(e.AlleEntscheidungenGetroffen());

            e.QsErweitertePruefung = E.E_QsPruefung.EngMaschig;
            Assert.True(e.AlleEntscheidungenGetroffen());
        }

        [Fact]
        public void ResetClearsTheChoicesButKeepsTheChecks()
        {
            var e = Lowest();
            e.QsErweitertePruefung = E.E_QsPruefung.EngMaschig;
            e.HandlingsGeraete = true;

            e.Reset();

            Assert.False(e.AlleEntscheidungenGetroffen());
            // An array of eight nulls: all choice properties are nullable and Reset clears them.
            Assert.Equal(new object[8], new object[] { e.TypWare, e.FertBedMasch, e.FertBedFertigung, e.Personal, e.EinlegeTeile, e.WkzAnforderung, e.Verpackung, e.QsErweitertePruefung });
            // The boolean checks survive Reset unchanged.
            Assert.True(e.HandlingsGeraete && e.QsUeblichePruefungen);
        }

        [Theory]
        [InlineData("≥ 6 bis ≤ 30", 6.0, true)]
        [InlineData("≥ 6 bis ≤ 30", 30.0, true)]
        [InlineData("≥ 6 bis ≤ 30", 5.9, false)]
        [InlineData("≥ 6 bis ≤ 30", 30.1, false)]
        [InlineData("> 6 bis < 30", 6.0, false)]
        [InlineData("> 6 bis < 30", 29.9, true)]
        [InlineData("> 400", 400.0, false)]
        [InlineData("> 400", 400.5, true)]
        [InlineData("≤ 3", 3.0, true)]
        [InlineData("≥ 0,5 bis ≤ 3", 0.5, true)]
        [InlineData("über 400", 500.0, false)]
        [InlineData("≥ 6 bis ≤ 30", null, null)]
        public void SizeIsCheckedAgainstTheRangeText(string bereich, double? masz, bool? expected)
        {
            // "≥"/"≤" include the bound and ">"/"<" exclude it, a single bound is open on the
            // other side, and "0,5" is read with a decimal comma. Text such as "über 400" does not
            // match and gives false, and a null size gives null.
            Assert.Equal(expected, new Tolerance().IstDasMaßImBereich(bereich, masz));
        }

        [Theory]
        [InlineData(ETypeOfToleranzreihe.Normalfertigung, "Normalfertigung")]
        [InlineData(ETypeOfToleranzreihe.Genaufertigung, "Genaufertigung")]
        [InlineData(ETypeOfToleranzreihe.Praezisionsfertigung, "Präzisionsfertigung")]
        [InlineData(ETypeOfToleranzreihe.PraezisionsSonderfertigung, "Präzisions-Sonderfertigung")]
        public void ToleranzreiheHasAReadableName(ETypeOfToleranzreihe typ, string expected)
        {
            Assert.Equal(expected, ToleranzReihe.GetTypeAsReadableText(typ));
        }
    }
}
