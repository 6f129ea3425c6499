/*
 * Builds the domain layer from the shipped database and checks the material selection: the
 * criteria tree, applying selected criteria to materials, multiple selection and its deletion,
 * ranges taken from criterion names, material profiles, the tree of usage requirements, recycling
 * measurement series, heat ageing times, split raw document data and saving a project.
 * DomainDbFixture reads the database once for all tests in the class. The constructor then builds
 * a fresh tree and material list for each test, so selections made in one test never reach
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using PolSelec.DataModel.Core;
using PolSelec.DataModel.Core.NonDatabase;
using PolSelec.Definitions.Core;
using PolSelec.Domain;
using PolSelecNet48.DataService;
using Xunit;

namespace PolSelec.Tests
{
    /// <summary>Reads the shipped PolSelec.db once, as the program does.</summary>
    public class DomainDbFixture
    {
        /// <summary>
        /// xUnit creates this fixture once and hands the same instance to every test of
        /// DomainTests. The lists are only read from, never changed.
        /// </summary>
        public DomainDbFixture()
        {
            var service = new PolSelecNet48DataService();
            service.Init(null);
            Kriterien = service.ReadAuswahlkriterien();
            Zuordnungen = service.ReadZuordnungen();
            Formstoffe = service.ReadPolSelecFormstoffe();
            PropertyChanges = service.ReadAllePropertyChanges();
            EinsatzAnforderungen = service.ReadEinsatzAnforderungen();
            KlimaImages = service.ReadKlimaImageDocumentAssignments();
            // The demo configuration values are Id lists separated by semicolons. They decide
            // which materials and series are marked as usable.
            DemoFormstoffe = service.ReadSystemConfiguration("Demo", "PolSelecFormStoffe").Value;
            DemoMessreihen = service.ReadSystemConfiguration("Demo", "RecyclingMessreihen").Value;
        }

        public List<Auswahlkriterien> Kriterien { get; }
        public List<AuswahlFormstoffZuordnungen> Zuordnungen { get; }
        public List<PolSelecFormStoffe> Formstoffe { get; }
        public List<PropertyChanges> PropertyChanges { get; }
        public List<EinsatzAnforderungen> EinsatzAnforderungen { get; }
        public List<KlimaImageAssignments> KlimaImages { get; }
        public string DemoFormstoffe { get; }
        public string DemoMessreihen { get; }
    }

    public class DomainTests : IClassFixture<DomainDbFixture>
    {
        private readonly DomainDbFixture _db;
        private readonly DmAuswahlKriterium _root;
        private readonly List<DmPolSelecFormStoff> _formstoffe;

        /// <summary>
        /// This runs again for every test, so the tree and the materials start unselected each
        /// time.
        /// </summary>
        public DomainTests(DomainDbFixture db)
        {
            _db = db;
            // reversed, so the children must be sorted by Order, not by the order read
            _root = DmAuswahlKriterium.CreateTree(db.Kriterien.AsEnumerable().Reverse());
            // Together with the demo list this marks materials 1, 3, 5 and 7 as usable, as the
            // check at the end of Messreihen_FromPropertyChanges_WithDemoSets shows.
            _formstoffe = DmPolSelecFormStoff.CreateAll(db.Formstoffe, db.DemoFormstoffe);
        }

        private static long[] Ids(IEnumerable<DmAuswahlKriterium> knoten) => knoten.Select(m => m.CurrentKriterium.Id).ToArray();

        /// <summary>
        /// Applies the current selection of _root and returns the Ids of the chosen materials in
        /// ascending order.
        /// </summary>
        private long[] Anwenden() => DmPolSelecFormStoff.AuswahlAnwenden(_formstoffe, _root, _db.Zuordnungen)
            .Select(m => m.PolSelecFormStoff.Id).OrderBy(m => m).ToArray();

        [Fact]
        public void Tree_FromAuswahlkriterien_OrderedFindableWithIds()
        {
            Assert.Equal(1, _root.CurrentKriterium.Id);
            // The children come out ordered as 10 to 60 even though the rows were read in reverse.
            Assert.Equal(new long[] { 10, 20, 30, 40, 50, 60 }, Ids(_root.Childs));
            Assert.Equal(new long[] { 41, 42, 43, 44 }, Ids(_root.Childs[3].Childs));

            // The search goes through the whole tree, so it finds node 43 at the second level. For
            // an unknown Id it returns null.
            var knoten = DmAuswahlKriterium.FindTreeItemById(_root, 43);
            Assert.Equal(40, knoten.DomainParent.CurrentKriterium.Id);
            Assert.Null(DmAuswahlKriterium.FindTreeItemById(_root, 999));

            // Turning the Id display on appends " [Id]" to the short name, and turning it off
            // removes it again.
            _root.Recursiv_ShowIDs(true);
            Assert.EndsWith(" [43]", knoten.KurzBezeichnung);
            _root.Recursiv_ShowIDs(false);
            Assert.DoesNotContain("[", knoten.KurzBezeichnung);
        }

        /// <summary>
        /// Each row marks the given nodes as selected and compares the chosen materials, both as
        /// the returned list and as the flag on each material.
        /// </summary>
        [Theory]
        // two groups: every criterion must be met (PA66-GF30 meets only 13, PA6 only 64)
        [InlineData(new long[] { 13, 64 }, new long[] { 5, 7 })]
        // HandleChildsAsOr: one of transparent / transluzent is enough
        [InlineData(new long[] { 51, 52 }, new long[] { 1, 3, 4, 7 })]
        // Mehrfachauswahl: level 43 selects 41 and 42 too, their Formstoffe are in
        [InlineData(new long[] { 43 }, new long[] { 1, 2, 5, 6, 7, 8 })]
        // nothing selected: nothing in
        [InlineData(new long[0], new long[0])]
        public void AuswahlAnwenden_AppliesTheSelectionRule(long[] gewählt, long[] erwartet)
        {
            foreach (var id in gewählt)
                DmAuswahlKriterium.FindTreeItemById(_root, id).FürWstAuswahlSelected = true;

            Assert.Equal(erwartet, Anwenden());
            // Applying the selection also sets the result flag on each material, and that flag
            // must agree with the returned list.
            Assert.Equal(erwartet, _formstoffe.Where(m => m.IstTeilDesErgebnissesDerAktuellenAuswahl)
                .Select(m => m.PolSelecFormStoff.Id).OrderBy(m => m));
        }

        [Fact]
        public void Mehrfachauswahl_SelectRaisesTheLevelsAbove_DeleteClearsTheGroup()
        {
            var events = new List<(long, bool)>();
            // The callback is static, so it is reset in finally to keep it from affecting later
            // tests.
            DmAuswahlKriterium.OnFürAuswahlSelected = (k, selected) => events.Add((k.Id, selected));
            try
            {
                DmAuswahlKriterium.FindTreeItemById(_root, 43).FürWstAuswahlSelected = true;
                Assert.Equal(new long[] { 41, 42, 43 }, Ids(_root.GetAusgewählteKnoten()).OrderBy(m => m));
                // The event for the clicked node comes first, followed by the nodes it selects as
                // well.
                Assert.Equal(new[] { (43L, true), (41L, true), (42L, true) }, events);
                Assert.NotEmpty(Anwenden());

                // Deleting one node of the group clears the whole selection, the result list and
                // every material's result flag.
                DmAuswahlKriterium.AuswahlItemDeleted(_root, 42, true);
                Assert.Empty(_root.GetAusgewählteKnoten());
                Assert.Empty(Anwenden());
                Assert.DoesNotContain(_formstoffe, m => m.IstTeilDesErgebnissesDerAktuellenAuswahl);
            }
            finally
            {
                DmAuswahlKriterium.OnFürAuswahlSelected = null;
            }
        }

        /// <summary>
        /// The range is read from the name of the child criterion assigned to the material within
        /// the named group. An open end is null, and a material with no assignment in the group
        /// gets null for both values.
        /// </summary>
        [Theory]
        [InlineData(1, Constants.Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit, 80d, 100d)] // über 80 bis 100 °C
        [InlineData(8, Constants.Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit, 140d, null)] // über 140 °C
        [InlineData(4, Constants.Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit, null, 80d)] // bis 80 °C
        [InlineData(3, Constants.Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit, null, null)] // none assigned
        [InlineData(5, Constants.Auswahlkriterium_Bezeichner_WasseraufnahmeBisZurSaettigungNachWasserlagerung, 0.5, 1.5)] // über 0,5 bis 1,5 %
        public void VonBis_FromTheAssignedChildsName(long formstoffId, string gruppe, double? von, double? bis)
        {
            _formstoffe.Single(m => m.PolSelecFormStoff.Id == formstoffId)
                .GetVonBisValuesByAuswahlkriterium(_root, _db.Zuordnungen, gruppe, out var v, out var b);

            Assert.Equal(von, v);
            Assert.Equal(bis, b);
        }

        [Fact]
        public void WerkstoffProfil_PathsInTreeOrderWithStabilisierung()
        {
            // The profile of material 6 has one path for each assigned criterion, in tree order,
            // each with the stabilisation type of its assignment.
            var profil = ZuordnungPath.CreateWerkstoffProfil(_root, _db.Zuordnungen, 6);

            Assert.Equal(new long[] { 14, 25, 31, 42, 53, 62 }.Select(id => DmAuswahlKriterium.FindTreeItemById(_root, id).GetPfad()),
                profil.Select(m => m.Path));
            // The stabilisation types compared as ints: 0 for none, 10 and 20 for the two entries
            // that have one.
            Assert.Equal(new[] { 0, 10, 0, 0, 0, 20 }, profil.Select(m => (int)m.TypeOfStabilisierung));
            var gruppe = DmAuswahlKriterium.FindTreeItemById(_root, 10).KurzBezeichnung;
            // A path is the group's short name and the child's short name, joined by " / ".
            Assert.Equal($"{gruppe} / {DmAuswahlKriterium.FindTreeItemById(_root, 14).KurzBezeichnung}", profil[0].Path);
        }

        [Fact]
        public void EinsatzAnforderungen_TreeFromTheRoots_LeafSelectsItsCriteria()
        {
            // Only one root exists. The null argument means it has no parent.
            var root = new DmEinsatzAnforderung(DmEinsatzAnforderung.GetRoots(_db.EinsatzAnforderungen).Single(), null);

            Assert.Equal(new long[] { 2, 3 }, root.Childs.Select(m => m.CurrentEinsatzAnforderung.Id));
            var motorraum = root.Childs[0].Childs[0];
            Assert.Equal(new long[] { 7, 8 }, motorraum.Childs.Select(m => m.CurrentEinsatzAnforderung.Id));
            // The first child of the motor compartment node is a leaf.
            Assert.Empty(motorraum.Childs[0].Childs);

            // "Steckverbinder im Motorraum" übernehmen, wie AuswahlKriterienWindow es tut
            var service = new PolSelecNet48DataService();
            service.Init(null);
            foreach (var kriterium in service.ReadAuswahlKriterienDerEinsatzAnforderung(motorraum.Childs[1].CurrentEinsatzAnforderung.Id))
                DmAuswahlKriterium.FindTreeItemById(_root, kriterium.Id).FürWstAuswahlSelected = true;

            // The criteria taken over from the leaf leave nodes 14, 41 and 42 selected, and only
            // one material meets them.
            Assert.Equal(new long[] { 14, 41, 42 }, Ids(_root.GetAusgewählteKnoten()).OrderBy(m => m));
            Assert.Equal(new long[] { 6 }, Anwenden()); // PBT-GF30
        }

        [Fact]
        public void Messreihen_FromPropertyChanges_WithDemoSets()
        {
            // Builds one series per property change. The demo list decides which series are
            // usable.
            var reihen = DmRecyclingMessreihe.CreateAll(_db.PropertyChanges, _db.DemoMessreihen);

            Assert.Equal(new[] { "PA6-GF30", "PP", "PBT-GF28/32", "PC" }, reihen.Select(m => m.FormstoffKürzel));
            Assert.Equal(new[] { true, true, false, false }, reihen.Select(m => m.Useable));
            // The addition rule can be missing, and the last series has none.
            Assert.Equal(new EnumDefinitions.ETypeOfAdditionsRegel?[]
            {
                EnumDefinitions.ETypeOfAdditionsRegel.Linear, EnumDefinitions.ETypeOfAdditionsRegel.Logarithmisch,
                EnumDefinitions.ETypeOfAdditionsRegel.Linear, null
            }, reihen.Select(m => m.TypeOfAdditionsRegel));
            Assert.Equal("MPa", reihen[0].Einheit);
            // A measurement point has an X value, a Y1 value and an optional Y2 value. The first
            // point of series 1 has all three.
            Assert.Equal((1d, 9500d, (double?)9900d), (reihen[0].Messwerte[0].X, reihen[0].Messwerte[0].Y1, reihen[0].Messwerte[0].Y2));
            Assert.Equal(7, reihen[0].Messwerte.Count);
            // The text "19,0" is read with a decimal comma, and a missing second value becomes
            // null.
            Assert.Equal((6d, 19.0, (double?)null), (reihen[1].Messwerte[5].X, reihen[1].Messwerte[5].Y1, reihen[1].Messwerte[5].Y2)); // "19,0"
            // The text "10.5" is read with a decimal point, so both separators are accepted.
            Assert.Equal(10.5, reihen[2].Messwerte[0].Y1); // "10.5"

            // Usable materials are exactly the Ids in the demo list "1;3;5;7".
            Assert.Equal(new long[] { 1, 3, 5, 7 }, _formstoffe.Where(m => m.Useable).Select(m => m.PolSelecFormStoff.Id));
        }

        [Fact]
        public void WärmeAlterung_DoublesPerStepBelowTheDauerwärmebeständigkeit()
        {
            // 20000 hours expressed in years of 8760 hours, about 2.283 years: the lifetime at the
            // long-term heat resistance temperature.
            const double l0 = 20000d / 8760d;
            // Step 10 °C, starting at 100 °C, with a long-term heat resistance of 120 °C. This
            // gives one entry per degree from 100 to 120, 21 entries in all.
            var zeiten = new WärmeAlterung(10) { AnwendungsTempGradCVon = 100 }.AnwendungsZeitenJahre(120);

            Assert.Equal(Enumerable.Range(100, 21), zeiten.Select(m => m.Item1));
            Assert.Equal(l0, zeiten.Single(m => m.Item1 == 120).Item2, 9);
            // 110 °C is one step of 10 below 120, so the lifetime doubles to 2·l0.
            Assert.Equal(2 * l0, zeiten.Single(m => m.Item1 == 110).Item2, 9);
            // With a step of 20 °C, 100 °C is also just one step below 120, so it again gets 2·l0.
            Assert.Equal(2 * l0, new WärmeAlterung(20) { AnwendungsTempGradCVon = 100 }.AnwendungsZeitenJahre(120)[0].Item2, 9);
        }

        [Fact]
        public void GetAllRawData_JoinsTheColumnsAndCutsToRawDataLength()
        {
            // Document 1 holds its data whole, while document 2 also uses the second raw data
            // column.
            var ganz = _db.KlimaImages.Single(m => m.Dokumente.Id == 1).Dokumente;
            var geteilt = _db.KlimaImages.Single(m => m.Dokumente.Id == 2).Dokumente;

            Assert.NotNull(geteilt.RawData2);
            // GetAllRawData joins the columns and cuts the result to the stored length. The joined
            // data equals document 1's data.
            Assert.Equal(ganz.RawData1, DmBase.GetAllRawData(geteilt));
        }

        [Fact]
        public void DataContainerPolSelec_SavedAndReadBack()
        {
            // A project with a name and two selected criteria, inside a container with a version.
            var container = new DataContainerPolSelec
            {
                DataVersion = "3.5",
                Project = new Project { ProjectName = "Gehäuse", SelectedCriteriaList = new List<long> { 13, 64 } }
            };

            var json = JsonConvert.SerializeObject(container);
            var gelesen = JsonConvert.DeserializeObject<DataContainerPolSelec>(json);

            // The generic version reader also works on this container type's JSON.
            Assert.Equal("3.5", Telvibex.DataContainer.DataContainer.GetDataVersion(json));
            Assert.Equal("Gehäuse", gelesen.Project.ProjectName);
            // The selected criteria keep their values and their order through the round trip.
            Assert.Equal(new long[] { 13, 64 }, gelesen.Project.SelectedCriteriaList);
        }
    }
}
