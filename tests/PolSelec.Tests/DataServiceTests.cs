/*
 * Runs the data service against the shipped database in the output folder, checking row counts,
 * names and the navigation links between loaded rows. Every test gets a fresh service and a
 * logging proxy. The constructor registers the proxy with the shared service manager before Init,
 * so error messages written by the service can be inspected. All tests here share one non-parallel
 * collection, because one of them changes the AppDomain-wide DataDirectory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PolSelec.Definitions.Core;
using PolSelecNet48.DataService;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using Xunit;

namespace PolSelec.Tests
{
    /// <summary>
    /// Tests that read PolSelec.db or change the AppDomain's "DataDirectory" belong to this collection:
    /// it runs alone, never in parallel with other tests.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class PolSelecDbCollection
    {
        /// <summary>
        /// The class name passed to [Collection] to join this group.
        /// </summary>
        public const string Name = "PolSelecDb";
    }

    /// <summary>The data service as the program uses it, on the shipped PolSelec.db in the output folder.</summary>
    [Collection(PolSelecDbCollection.Name)]
    public class DataServiceTests
    {
        /// <summary>
        /// The same object as the registered proxy, typed so that Errors can be read.
        /// </summary>
        private readonly RecordingLogger _log;
        private readonly PolSelecNet48DataService _service = new PolSelecNet48DataService();

        /// <summary>
        /// xUnit creates a new instance for each test, so each test has its own logger and service.
        /// </summary>
        public DataServiceTests()
        {
            // DispatchProxy.Create returns an object that implements ILoggingService and is itself
            // a RecordingLogger, which is why the cast on the next line succeeds.
            var logger = DispatchProxy.Create<ILoggingService, RecordingLogger>();
            _log = (RecordingLogger)(object)logger;
            // Registers the proxy as the logging service, so the service's error calls end up in
            // _log.Errors.
            PrismServiceManager.Instance.RegisterInstance(logger);
            _service.Init(null);
        }

        [Fact]
        public void ReadPolSelecFormstoffe_ReturnsTheEightFormstoffe()
        {
            // Ordering by Id makes the comparison independent of the order the rows are read in.
            var names = _service.ReadPolSelecFormstoffe().OrderBy(f => f.Id).Select(f => f.Bezeichnung);

            Assert.Equal(new[] { "PA6", "PA66-GF30", "PP", "PE-HD", "POM", "PBT-GF30", "PC", "PPS-GF40" }, names);
        }

        [Fact]
        public void ReadAuswahlkriterien_LinksParentsAndChildren()
        {
            var kriterien = _service.ReadAuswahlkriterien();

            // Exactly one criterion has no parent. Auswahlkriterien1 holds the children.
            var root = kriterien.Single(k => k.Parent_Id == null);
            var dauerwaerme = root.Auswahlkriterien1.Single(k => k.KurzBezeichnung == Constants.Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit);
            Assert.Equal(6, root.Auswahlkriterien1.Count);
            Assert.Contains(dauerwaerme.Auswahlkriterien1, k => k.KurzBezeichnung == "über 100 bis 120 °C");
            // Auswahlkriterien2 is the parent link. Criterion 13 points to the very same object
            // found through the root, so the loaded rows form one linked object graph rather than
            // separate copies.
            Assert.Same(dauerwaerme, kriterien.Single(k => k.Id == 13).Auswahlkriterien2);
        }

        [Fact]
        public void ReadZuordnungen_ReturnsTheAssignments()
        {
            var zuordnungen = _service.ReadZuordnungen();

            Assert.Equal(50, zuordnungen.Count);
            // The stabilisation type is stored as an int, so the enum is cast before comparing.
            Assert.Contains(zuordnungen, z => z.AuswahlKriterium_Id == 23 && z.FormStoff_Id == 1 &&
                                              z.TypeOfStabilisierung == (int)EnumDefinitions.ETypeOfStablisierung.WaermeStabilisiert);
        }

        [Fact]
        public void ReadEinsatzAnforderungen_ReturnsTheTree()
        {
            var anforderungen = _service.ReadEinsatzAnforderungen();

            Assert.Equal(12, anforderungen.Count);
            // Exactly one of the 12 requirements is a root, and it has two children.
            Assert.Equal(2, anforderungen.Single(a => a.Parent_Id == null).EinsatzAnforderungen1.Count);
        }

        [Fact]
        public void ReadAuswahlKriterienDerEinsatzAnforderung_ReturnsTheCriteriaOfALeaf()
        {
            var kriterien = _service.ReadAuswahlKriterienDerEinsatzAnforderung(10);

            // The Ids come back in no guaranteed order, so they are sorted before comparing.
            Assert.Equal(new long[] { 31, 64 }, kriterien.Select(k => k.Id).OrderBy(id => id));
        }

        [Fact]
        public void ReadAuswahlKriterienDerEinsatzAnforderung_UnknownId_ReturnsNull()
        {
            // An unknown requirement gives null, not an empty list.
            Assert.Null(_service.ReadAuswahlKriterienDerEinsatzAnforderung(999));
        }

        [Fact]
        public void ReadSystemConfiguration_FindsTheRow()
        {
            // A configuration row is looked up by section and key. The row's Value holds the text
            // stored there.
            Assert.Equal("1;3;5;7", _service.ReadSystemConfiguration("Demo", "PolSelecFormStoffe").Value);
        }

        [Fact]
        public void ReadSystemConfiguration_MissingRow_ReturnsNull()
        {
            // A key that does not exist returns null instead of throwing.
            Assert.Null(_service.ReadSystemConfiguration("Demo", "GibtEsNicht"));
        }

        [Fact]
        public void ReadAlleKlimaZonenDaten_ReturnsTheKoeppenZones()
        {
            var zonen = _service.ReadAlleKlimaZonenDaten();

            // Ordinal sorting compares by character code, which makes the expected order
            // independent of the current culture.
            Assert.Equal(new[] { "Af", "BWh", "Cfa", "Cfb", "Dfb", "ET" }, zonen.Select(z => z.KoeppenKlassifikationen).OrderBy(k => k, StringComparer.Ordinal));
        }

        [Fact]
        public void ReadKlimaImageDocumentAssignments_BringsThePngDokumente()
        {
            var assignments = _service.ReadKlimaImageDocumentAssignments();

            Assert.Equal(8, assignments.Count);
            // Each assignment comes with its document loaded, and every document is of type PNG.
            Assert.All(assignments, a => Assert.Equal((int)EnumDefinitions.ETypeOfDocumentData.ImagePng, a.Dokumente.TypeOfDocumentData));
            Assert.Contains(assignments, a => a.TypeOfRegion == (int)EnumDefinitions.ETypeOfRegion.Australien && a.Dokumente.RawData1 != null);
        }

        [Fact]
        public void ReadAllePropertyChanges_BringsTheIncludedNavigationProperties()
        {
            // The checks below follow the included navigation properties of series 1. They must be
            // filled without any further database access.
            var messreihe = _service.ReadAllePropertyChanges().Single(p => p.Id == 1);

            Assert.Equal(7, messreihe.AbhaengigkeitsWertes.Count);
            Assert.Equal("MPa", messreihe.Stoffeigenschaften.Einheiten.Kuerzel);
            Assert.Equal("DIN EN ISO 527-2", messreihe.Stoffeigenschaften.Normen.Kurzbezeichnung);
            Assert.Equal("Spritzgießen", messreihe.Ferigungsverfahrens.Bezeichnung);
            Assert.Equal("PA6", messreihe.FormStoffe.Polymere.Kuerzel);
            Assert.Equal("GF", messreihe.FormStoffe.ZusatzStoffAnteils.Single().FormmasseZusatzStoffs.Kuerzel);
        }

        [Fact]
        public void ReadAlleKlimaZonenDaten_NoDatabase_ReturnsNullAndLogs()
        {
            // A new, uniquely named and empty temporary folder, so no database can be found in it.
            var emptyFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PolSelecTests-" + Guid.NewGuid())).FullName;
            // The old value is saved so the finally block can restore it for the tests that
            // follow.
            var dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory");
            AppDomain.CurrentDomain.SetData("DataDirectory", emptyFolder);
            try
            {
                // When no database is found, the read returns null and logs an error whose message
                // starts with the method name.
                Assert.Null(_service.ReadAlleKlimaZonenDaten());
                Assert.Contains(_log.Errors, m => m.StartsWith("ReadAlleKlimaZonenDaten: "));
                // The folder must still be empty afterwards, which shows the failed read created
                // no database file.
                Assert.Empty(Directory.GetFiles(emptyFolder));
            }
            finally
            {
                // Restores DataDirectory before deleting the folder, so later tests use the
                // shipped database again.
                AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
                Directory.Delete(emptyFolder, true);
            }
        }

        /// <summary>An ILoggingService that records the messages of the Error… calls.</summary>
        public class RecordingLogger : DispatchProxy
        {
            /// <summary>
            /// Messages of the Error calls, in the order they were made.
            /// </summary>
            public List<string> Errors { get; } = new List<string>();

            /// <summary>
            /// Every call on the interface arrives here, and null is returned for all of them.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name.StartsWith("Error"))
                    Errors.Add(args[1] as string ?? args[2] as string);
                return null;
            }
        }
    }
}
