/*
 * Unit tests of AuswahlInteractor's static helpers: keeping a project's criteria list, ticking
 * tree nodes by id, deriving a material group from a name, and parsing the climate colour table.
 * The selection test uses a small tree and hooks the static selection event.
 */
using System.Collections.Generic;
using System.Linq;
using PolSelec.DataModel.Core;
using PolSelec.DataModel.Core.NonDatabase;
using PolSelec.Domain;
using Xunit;

namespace PolSelec.Tests
{
    public class AuswahlInteractorTests
    {
        /// <summary>
        /// Root 1 with children 2, 3 and 4 in that Order. Each call builds a new tree, so tests
        /// share no selection state.
        /// </summary>
        private static DmAuswahlKriterium Baum()
        {
            return DmAuswahlKriterium.CreateTree(new[]
            {
                new Auswahlkriterien { Id = 1, KurzBezeichnung = "Wurzel" },
                new Auswahlkriterien { Id = 2, Parent_Id = 1, Order = 1, KurzBezeichnung = "A" },
                new Auswahlkriterien { Id = 3, Parent_Id = 1, Order = 2, KurzBezeichnung = "B" },
                new Auswahlkriterien { Id = 4, Parent_Id = 1, Order = 3, KurzBezeichnung = "C" },
            });
        }

        [Fact]
        public void UpdateSelectedCriteriaList_AddsOnceAndRemoves()
        {
            // Starting from a null list shows the helper creates the list. Adding 5 twice keeps a
            // single entry, so the list ends as 5, 6.
            var project = new Project { SelectedCriteriaList = null };
            AuswahlInteractor.UpdateSelectedCriteriaList(project, 5, true);
            AuswahlInteractor.UpdateSelectedCriteriaList(project, 5, true);
            AuswahlInteractor.UpdateSelectedCriteriaList(project, 6, true);
            Assert.Equal(new List<long> { 5, 6 }, project.SelectedCriteriaList);

            AuswahlInteractor.UpdateSelectedCriteriaList(project, 5, false);
            Assert.Equal(new List<long> { 6 }, project.SelectedCriteriaList);
            // A null project must be ignored; the test passes as long as no exception is thrown.
            AuswahlInteractor.UpdateSelectedCriteriaList(null, 5, true);
        }

        [Fact]
        public void SetAuswahl_SelectsExactlyTheIds_EvenWhileTheListChanges()
        {
            var root = Baum();
            // Node 2 is ticked beforehand, so the test also checks that SetAuswahl unticks nodes
            // that are not in the list.
            DmAuswahlKriterium.FindTreeItemById(root, 2).FürWstAuswahlSelected = true;

            // die Liste des Projekts ändert sich beim Wählen (wie im Hauptfenster)
            var ids = new List<long> { 3, 4, 99 };
            // Mimics the main window's handler: it edits the very list that SetAuswahl is working
            // through.
            void Nachführen(Auswahlkriterien k, bool selected)
            {
                // The event is static, so only criteria belonging to this test's tree are handled,
                // matched by reference.
                if (!ReferenceEquals(DmAuswahlKriterium.FindTreeItemById(root, k.Id)?.CurrentKriterium, k))
                    return; // Kriterium eines anderen Tests
                if (selected) ids.Add(k.Id); else ids.Remove(k.Id);
            }

            DmAuswahlKriterium.OnFürAuswahlSelected += Nachführen;
            try
            {
                AuswahlInteractor.SetAuswahl(root, ids);
            }
            finally
            {
                // Unsubscribing in finally keeps this handler off the static event for later
                // tests, even if SetAuswahl throws.
                DmAuswahlKriterium.OnFürAuswahlSelected -= Nachführen;
            }

            // Only 3 and 4 are expected: 2 was unticked, and 99 has no node, so it is skipped.
            Assert.Equal(new long[] { 3, 4 }, root.GetAusgewählteKnoten().Select(m => m.CurrentKriterium.Id).ToArray());

            // Null ids clear the whole tree.
            AuswahlInteractor.SetAuswahl(root, null);
            Assert.Empty(root.GetAusgewählteKnoten());
        }

        [Fact]
        public void GetWerkstoffGruppe_IsTheNameUpToDashOrBlank()
        {
            // The group is the trimmed name up to a dash or blank: "PA66-GF30" gives "PA66", " PP
            // " gives "PP", and a null compound gives an empty string.
            Assert.Equal("PA66", AuswahlInteractor.GetWerkstoffGruppe(new DmPolSelecFormStoff(new PolSelecFormStoffe { Bezeichnung = "PA66-GF30" })));
            Assert.Equal("PP", AuswahlInteractor.GetWerkstoffGruppe(new DmPolSelecFormStoff(new PolSelecFormStoffe { Bezeichnung = " PP " })));
            Assert.Equal(string.Empty, AuswahlInteractor.GetWerkstoffGruppe(null));
        }

        [Fact]
        public void ParseColorTable_KoeppenToColor()
        {
            // Entries are split at ';' and '=' and trimmed. "kaputt" has no '=' and is dropped, as
            // is the empty part after the last ';', which leaves 2 entries. Looking up "af" for
            // the key "Af" shows the keys are case-insensitive. Null input gives an empty table.
            var farben = AuswahlInteractor.ParseColorTable("Af=#0000FF; BWh = #FF0000;kaputt;");
            Assert.Equal(2, farben.Count);
            Assert.Equal("#0000FF", farben["af"]);
            Assert.Equal("#FF0000", farben["BWh"]);
            Assert.Empty(AuswahlInteractor.ParseColorTable(null));
        }
    }
}
