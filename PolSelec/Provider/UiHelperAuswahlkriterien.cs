using System.Collections.Generic;
using System.Collections.ObjectModel;
using PolSelec.DataModel.Core;
using PolSelec.Domain;
using PolSelecNew.Ui.Interfaces;
using Telvibex.PrismServices;

namespace PolSelecNew.Ui.Provider
{
    /// <summary>
    /// Liste der gewählten Auswahlkriterien (Knoten des Kriterienbaumes) für die Ansichten
    /// </summary>
    public class UiHelperAuswahlkriterien
    {
        private readonly IMainInteractorUi _mainInteractorUi;

        public UiHelperAuswahlkriterien()
        {
            // IMainInteractorUi must be registered before this is constructed, or Resolve throws
            // InvalidOperationException.
            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();
        }

        /// <summary>
        /// The same instance for the helper's whole life. Clear and Add raise collection change
        /// notifications, so views bound to it stay current.
        /// </summary>
        public ObservableCollection<DmAuswahlKriterium> CollectionOfSelectedDomainKriterien { get; } =
            new ObservableCollection<DmAuswahlKriterium>();

        /// <summary>
        /// Füllt die Liste mit den Kriterien der aktuellen Auswahl
        /// </summary>
        public void InitAuswahlKriterienList()
        {
            // The list is rebuilt from scratch. A null id list counts as empty, ids not found in
            // the tree are skipped, and duplicate ids add their node only once.
            CollectionOfSelectedDomainKriterien.Clear();
            var root = _mainInteractorUi.GetRootDomainAuswahlKriterium();
            foreach (var id in _mainInteractorUi.GetAktuelleAuswahlKriterien() ?? new List<long>())
            {
                var knoten = DmAuswahlKriterium.FindTreeItemById(root, id);
                if (knoten != null && !CollectionOfSelectedDomainKriterien.Contains(knoten))
                    CollectionOfSelectedDomainKriterien.Add(knoten);
            }
        }

        /// <summary>
        /// Nimmt ein gewähltes Kriterium in die Liste auf oder entfernt ein abgewähltes
        /// </summary>
        public void AddOrRemoveToTheList(Auswahlkriterien auswahlKriterium, bool fürAuswahlSelected)
        {
            // auswahlKriterium must not be null, since its Id is read directly. An id not found in
            // the tree leaves the list unchanged.
            var knoten = DmAuswahlKriterium.FindTreeItemById(_mainInteractorUi.GetRootDomainAuswahlKriterium(), auswahlKriterium.Id);
            if (knoten == null)
                return;

            // Selecting a node already listed changes nothing. Deselecting a node that is not
            // listed is also harmless, since Remove then just returns false.
            if (fürAuswahlSelected && !CollectionOfSelectedDomainKriterien.Contains(knoten))
                CollectionOfSelectedDomainKriterien.Add(knoten);
            else if (!fürAuswahlSelected)
                CollectionOfSelectedDomainKriterien.Remove(knoten);
        }

        public void ClearCollectionOfSelectedDomainKriterien()
        {
            CollectionOfSelectedDomainKriterien.Clear();
        }

        /// <summary>
        /// Pfad des Kriteriums im Baum unterhalb der Wurzel: "A / B / C"
        /// </summary>
        public void GetTreeInfo(Auswahlkriterien auswahlKriterium, ref string detailInfo)
        {
            // If the id is not in the tree, detailInfo keeps the value passed in.
            var knoten = DmAuswahlKriterium.FindTreeItemById(_mainInteractorUi.GetRootDomainAuswahlKriterium(), auswahlKriterium.Id);
            if (knoten != null)
                detailInfo = knoten.GetPfad();
        }
    }
}
