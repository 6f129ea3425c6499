using System;
using System.Collections.Generic;
using System.Linq;
using PolSelec.DataModel.Core;
using PolSelec.Definitions.Core;

namespace PolSelec.Domain
{
    /// <summary>
    /// Knoten des Baumes der Auswahlkriterien
    /// </summary>
    public class DmAuswahlKriterium : DmBase
    {
        private bool _fürWstAuswahlSelected;
        private bool _markiert;
        private bool _showIDs;

        /// <summary>
        /// Does not add itself to the parent's Childs; AddChilds does that.
        /// </summary>
        public DmAuswahlKriterium(Auswahlkriterien kriterium, DmAuswahlKriterium domainParent)
        {
            CurrentKriterium = kriterium;
            DomainParent = domainParent;
        }

        /// <summary>
        /// Wird ausgelöst, wenn ein Kriterium für die Werkstoffauswahl gewählt oder abgewählt wurde.
        /// </summary>
        public static Action<Auswahlkriterien, bool> OnFürAuswahlSelected { get; set; }

        /// <summary>
        /// Wird ausgelöst, wenn ein Kriterium (zum Löschen) markiert oder die Markierung aufgehoben wurde.
        /// </summary>
        public static Action<DmAuswahlKriterium> OnItemMarkiert { get; set; }

        public Auswahlkriterien CurrentKriterium { get; }

        public DmAuswahlKriterium DomainParent { get; }

        /// <summary>
        /// Unterkriterien, nach Order sortiert
        /// </summary>
        public List<DmAuswahlKriterium> Childs { get; } = new List<DmAuswahlKriterium>();

        /// <summary>
        /// Kurzbezeichnung in der Sprache der Oberfläche, mit "[Id]", solange die IDs angezeigt werden
        /// </summary>
        public string KurzBezeichnung => _showIDs ? $"{Name} [{CurrentKriterium.Id}]" : Name;

        /// <summary>
        /// Beschreibung in der Sprache der Oberfläche
        /// </summary>
        public string Beschreibung => InSprache(CurrentKriterium.Beschreibung, CurrentKriterium.BeschreibungEn);

        /// <summary>
        /// Decides whether a node can be a Mehrfachauswahl stage and whether it can be marked for
        /// deletion.
        /// </summary>
        public bool IstBlatt => Childs.Count == 0;

        /// <summary>
        /// Stored number cast without a check. Undefined values pass through as they are.
        /// </summary>
        public EnumDefinitions.ETypeOfForderung TypeOfForderung =>
            (EnumDefinitions.ETypeOfForderung)CurrentKriterium.TypeOfForderung;

        /// <summary>
        /// Stufe einer Gruppe "Bereichs-Anforderung Mehrfachauswahl"
        /// </summary>
        public bool IstMehrfachauswahlStufe =>
            DomainParent != null && IstBlatt &&
            (TypeOfForderung == EnumDefinitions.ETypeOfForderung.BereichsforderungMehrfachAuswahl ||
             DomainParent.TypeOfForderung == EnumDefinitions.ETypeOfForderung.BereichsforderungMehrfachAuswahl);

        /// <summary>
        /// Kriterium ist für die Werkstoffauswahl gewählt. Eine Stufe einer Mehrfachauswahl wählt die Stufen
        /// oberhalb (kleinere Order) mit.
        /// </summary>
        public bool FürWstAuswahlSelected
        {
            get => _fürWstAuswahlSelected;
            set
            {
                // SetField returns false when the value is unchanged. That ends the cascade below
                // at nodes already selected and suppresses repeated events.
                if (!SetField(ref _fürWstAuswahlSelected, value))
                    return;

                // IsMarkierbarZumLöschen is derived from this field, so bindings must refresh it
                // too.
                OnPropertyChanged(nameof(IsMarkierbarZumLöschen));
                // Fires before the cascade: subscribers see this node first, then the lower
                // stages.
                OnFürAuswahlSelected?.Invoke(CurrentKriterium, value);

                // Only selecting cascades; deselecting a stage leaves the stages below it
                // selected. Example: with stages at Order 1, 2 and 3, selecting 3 also selects 1
                // and 2.
                if (value && IstMehrfachauswahlStufe)
                {
                    // The strict < leaves out this node and any sibling with the same Order.
                    foreach (var stufe in DomainParent.Childs.Where(m => m.CurrentKriterium.Order < CurrentKriterium.Order))
                        stufe.FürWstAuswahlSelected = true;
                }
            }
        }

        /// <summary>
        /// Kriterium ist in der Liste der gewählten Kriterien (zum Löschen) markiert
        /// </summary>
        public bool Markiert
        {
            get => _markiert;
            set
            {
                // Fires only on an actual change.
                if (SetField(ref _markiert, value))
                    OnItemMarkiert?.Invoke(this);
            }
        }

        /// <summary>
        /// Ein gewähltes Blatt kann markiert und gelöscht werden
        /// </summary>
        public bool IsMarkierbarZumLöschen => _fürWstAuswahlSelected && IstBlatt;

        internal string Name => InSprache(CurrentKriterium.KurzBezeichnung, CurrentKriterium.KurzBezeichnungEn);

        /// <summary>
        /// Baut den Baum aus allen Auswahlkriterien; Wurzel ist das Kriterium ohne Parent.
        /// </summary>
        public static DmAuswahlKriterium CreateTree(IEnumerable<Auswahlkriterien> alleKriterien)
        {
            // Materialised because the list is enumerated twice.
            var liste = alleKriterien.ToList();
            // SingleOrDefault throws if several records have no parent. With no such record, the
            // tree is null.
            var root = liste.SingleOrDefault(m => m.Parent_Id == null);
            if (root == null)
                return null;

            // Records whose Parent_Id is not reached from the root are never added.
            var nachParent = liste.Where(m => m.Parent_Id != null).ToLookup(m => m.Parent_Id.Value);
            var domainRoot = new DmAuswahlKriterium(root, null);
            domainRoot.AddChilds(nachParent);
            return domainRoot;
        }

        private void AddChilds(ILookup<long, Auswahlkriterien> nachParent)
        {
            // Each record has exactly one Parent_Id, so it appears under at most one node.
            // Children are in ascending Order.
            foreach (var kriterium in nachParent[CurrentKriterium.Id].OrderBy(m => m.Order))
            {
                var child = new DmAuswahlKriterium(kriterium, this);
                Childs.Add(child);
                child.AddChilds(nachParent);
            }
        }

        /// <summary>
        /// Dieser Knoten und alle darunter
        /// </summary>
        public IEnumerable<DmAuswahlKriterium> GetAlleKnoten()
        {
            // Pre-order, lazy: parent first, then each child's subtree in Order.
            yield return this;
            foreach (var knoten in Childs.SelectMany(m => m.GetAlleKnoten()))
                yield return knoten;
        }

        /// <summary>
        /// Die gewählten Kriterien im Baum
        /// </summary>
        public List<DmAuswahlKriterium> GetAusgewählteKnoten()
        {
            return GetAlleKnoten().Where(m => m.FürWstAuswahlSelected).ToList();
        }

        public static DmAuswahlKriterium FindTreeItemById(DmAuswahlKriterium root, long id)
        {
            // First match in pre-order. A null root gives null.
            return root?.GetAlleKnoten().FirstOrDefault(m => m.CurrentKriterium.Id == id);
        }

        /// <summary>
        /// Zeigt die IDs hinter den Bezeichnungen dieses Knotens und aller darunter an (oder nicht).
        /// </summary>
        public void Recursiv_ShowIDs(bool showIDs)
        {
            foreach (var knoten in GetAlleKnoten())
            {
                knoten._showIDs = showIDs;
                // KurzBezeichnung is computed, so each node must announce the change itself.
                knoten.OnPropertyChanged(nameof(KurzBezeichnung));
            }
        }

        /// <summary>
        /// Hebt die Wahl eines Kriteriums auf; bei einer Mehrfachauswahl die aller Stufen seiner Gruppe.
        /// </summary>
        public static void AuswahlItemDeleted(DmAuswahlKriterium root, long auswahlKriteriumId, bool fürMehrfachSelektion)
        {
            var knoten = FindTreeItemById(root, auswahlKriteriumId);
            if (knoten == null)
                return;

            // In multiple-selection mode, every sibling is cleared, including unselected ones. A
            // root has no parent, so only the root itself is cleared.
            var betroffen = fürMehrfachSelektion && knoten.DomainParent != null
                ? knoten.DomainParent.Childs
                : new List<DmAuswahlKriterium> { knoten };

            foreach (var item in betroffen)
            {
                item.Markiert = false;
                item.FürWstAuswahlSelected = false;
            }
        }

        /// <summary>
        /// Hebt die Wahl aller Kriterien auf (neues Projekt)
        /// </summary>
        public void Recursiv_ClearSelection()
        {
            // Clearing sets false only, so it never triggers the stage cascade.
            foreach (var knoten in GetAlleKnoten())
            {
                knoten.Markiert = false;
                knoten.FürWstAuswahlSelected = false;
            }
        }

        /// <summary>
        /// Pfad der Bezeichnungen unterhalb der Wurzel: "A / B / C"
        /// </summary>
        public string GetPfad()
        {
            var namen = new List<string>();
            // The root's name is excluded; for the root itself, the result is "".
            for (var knoten = this; knoten?.DomainParent != null; knoten = knoten.DomainParent)
                namen.Insert(0, knoten.Name);
            return string.Join(" / ", namen);
        }
    }
}
