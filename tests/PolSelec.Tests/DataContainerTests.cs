/*
 * Checks saved data containers: reading the data version straight from JSON text, a full JSON
 * round trip of a tolerance container with materials and tolerances, and the rule that decides
 * whether update information is usable. Serialization goes through Newtonsoft.Json, as the program
 * does.
 */
using System;
using Newtonsoft.Json;
using PolTolerances.DataModel;
using PolTolerances.Definitions;
using Telvibex.Common.App.DataExchange;
using Telvibex.Datamodel.Common;
using Telvibex.Datamodel.Plastics;
using Telvibex.DataContainer;
using Xunit;

namespace PolSelec.Tests
{
    public class DataContainerTests
    {
        /// <summary>
        /// GetDataVersion returns the DataVersion property of the JSON. It returns null when that
        /// property is missing, and also for truncated JSON or an empty string, so broken input
        /// gives null rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("{\"DataVersion\":\"3.5\",\"SaveDateTime\":\"2024-05-01T10:00:00\"}", "3.5")]
        [InlineData("{\"SaveDateTime\":\"2024-05-01T10:00:00\"}", null)]
        [InlineData("{\"DataVersion\":\"3.5\"", null)]
        [InlineData("", null)]
        public void DataVersionIsReadFromTheSerializedContainer(string json, string expected)
        {
            Assert.Equal(expected, DataContainer.GetDataVersion(json));
        }

        [Fact]
        public void PolTolerancesContainerSurvivesAJsonRoundTrip()
        {
            // The material is built from its complete short code. The test relies on that code
            // producing at least one additive share at index 0.
            var formStoff = FormStoff.CreateByKomplettesKurzzeichen("PA66-GF30");
            formStoff.ZusatzStoffAnteile[0].FormmasseZusatzStoff.StoffEigenschaftsWerte.Add(new StoffEigenschaftsWert
            { Eigenschaft = new Stoffeigenschaft { Key = "WerkzeugVerschleissFator" }, WertVon = "1", WertBis = "3" });
            formStoff.VerarbeitEigenschaftsWerte.Add(new VerarbeitungsEigenschaftsWert
            { VerarbeitungsEigenschaft = new VerarbeitungsEigenschaft { Bezeichnung = "Verarbeitungsschwindung" }, WertVon = "0,5", WertBis = "0,7" });
            var saved = new DataContainerPolTolerances { DataVersion = "2.1", SaveDateTime = new DateTime(2024, 5, 1, 10, 30, 0) };
            saved.FormstoffeMitVerarbSchwindungsWerten.Add(formStoff);
            saved.Toleranzen.Add(new Tolerance
            {
                Id = 7, Norm = ETypeOfToleranzNorm.ISO20457, Wert = 0.12, MaszBereich = new MaszBereich { Designation = "> 6 bis ≤ 30" },
                GroupOfTolerance = new GroupOfTolerance { Designation = "TG 3" }, ToleranceContext = ETypeOfToleranzKontext.PositionsToleranz,
                MaszKontext = ETypeOfMaszKontext.nichtWerkzeuggebunden
            });

            // Writes the container to JSON and reads it back into a new object, so every assertion
            // below checks data that went through serialization.
            var json = JsonConvert.SerializeObject(saved);
            var loaded = JsonConvert.DeserializeObject<DataContainerPolTolerances>(json);

            Assert.Equal("2.1", DataContainer.GetDataVersion(json));
            Assert.Equal(saved.SaveDateTime, loaded.SaveDateTime);
            var t = Assert.Single(loaded.Toleranzen);
            // Comparing all tolerance fields as one tuple reports every mismatch together. The
            // cast to a nullable enum makes the element types of both tuples match.
            Assert.Equal((7L, ETypeOfToleranzNorm.ISO20457, 0.12, "> 6 bis ≤ 30", "TG 3", ETypeOfToleranzKontext.PositionsToleranz, (ETypeOfMaszKontext?)ETypeOfMaszKontext.nichtWerkzeuggebunden),
                (t.Id, t.Norm, t.Wert, t.MaszBereich.Designation, t.GroupOfTolerance.Designation, t.ToleranceContext, t.MaszKontext));
            var f = Assert.Single(loaded.FormstoffeMitVerarbSchwindungsWerten);
            Assert.Equal("PA66-GF30", f.GetKurzzeichenKomplett("de"));
            double von = 0, bis = 0;
            // The method returns 0 here and fills von and bis through its ref parameters.
            Assert.Equal(0, f.GetVerarbeitungsschwindungswerte(ref von, ref bis));
            Assert.Equal((0.5, 0.7), (von, bis));
        }

        /// <summary>
        /// The first row is valid, and each row after it breaks exactly one input. A
        /// whitespace-only name, a null version, a missing date or a missing zip file each make the
        /// update invalid.
        /// </summary>
        [Theory]
        [InlineData("PolSelec", "4.3.1", true, true, true)]
        [InlineData(" ", "4.3.1", true, true, false)]
        [InlineData("PolSelec", null, true, true, false)]
        [InlineData("PolSelec", "4.3.1", false, true, false)]
        [InlineData("PolSelec", "4.3.1", true, false, false)]
        public void UpdateIsValidOnlyWithNameVersionDateAndZipFile(string name, string version, bool withDate, bool zip, bool expected)
        {
            // default(DateTime) stands for "no release date".
            var info = new UpdateInfo { SoftwareName = name, ReleaseVersion = version, ZipFileExists = zip, ReleaseDate = withDate ? new DateTime(2024, 5, 1) : default };

            Assert.Equal(expected, info.ValidForUpdate());
        }
    }
}
