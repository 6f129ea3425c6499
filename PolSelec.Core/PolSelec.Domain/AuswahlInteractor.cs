using System;
using System.Collections.Generic;
using System.Linq;
using PolSelec.DataModel.Core.NonDatabase;

namespace PolSelec.Domain
{
    /// <summary>
    /// Was das Hauptfenster (IMainInteractorUi) zwischen Projekt, Kriterienbaum und Anzeige braucht, ohne WPF
    /// </summary>
    public static class AuswahlInteractor
    {
        /// <summary>
        /// Trägt ein gewähltes Kriterium in die SelectedCriteriaList des Projekts ein bzw. entfernt ein abgewähltes.
        /// </summary>
        public static void UpdateSelectedCriteriaList(Project project, long kriteriumId, bool selected)
        {
            // A null project is ignored, and no list is created for it.
            if (project == null)
                return;

            // Created on first use, so a project without a list can still take a selection.
            if (project.SelectedCriteriaList == null)
                project.SelectedCriteriaList = new List<long>();

            // Deselecting removes every copy of the id, including duplicates from a loaded file.
            // Selecting adds the id only if it is absent, so this method never creates a
            // duplicate.
            if (!selected)
                project.SelectedCriteriaList.RemoveAll(m => m == kriteriumId);
            else if (!project.SelectedCriteriaList.Contains(kriteriumId))
                project.SelectedCriteriaList.Add(kriteriumId);
        }

        /// <summary>
        /// Wählt im Baum genau die Kriterien mit den angegebenen IDs (alle übrigen werden abgewählt).
        /// </summary>
        public static void SetAuswahl(DmAuswahlKriterium root, IEnumerable<long> kriterienIds)
        {
            if (root == null)
                return;

            // Kopie: die Wahl eines Kriteriums kann die Liste des Projekts ändern
            var ids = (kriterienIds ?? Enumerable.Empty<long>()).ToList();
            // Clearing first deselects every node not in ids. Selecting a Mehrfachauswahl stage
            // also selects the stages below it, so more nodes than ids may end up selected.
            root.Recursiv_ClearSelection();
            foreach (var id in ids)
            {
                var knoten = DmAuswahlKriterium.FindTreeItemById(root, id);
                // Ids without a node in the tree are skipped silently.
                if (knoten != null)
                    knoten.FürWstAuswahlSelected = true;
            }
        }

        /// <summary>
        /// Werkstoffgruppe eines Formstoffs: seine Bezeichnung bis zum ersten '-' oder Leerzeichen ("PA66-GF30" → "PA66").
        /// </summary>
        public static string GetWerkstoffGruppe(DmPolSelecFormStoff formStoff)
        {
            var bezeichnung = formStoff?.PolSelecFormStoff_Bezeichnung ?? string.Empty;
            // Leading separators are dropped: "-PA6 GF" gives "PA6". A null form material or a
            // null name gives "".
            return bezeichnung.Split(new[] { '-', ' ' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Liest die Farbtabelle der Klimazonen (SystemConfigurations "Klima"/"ColorTable": "Af=#0000FF;BWh=#FF0000;…"):
        /// Köppen-Kürzel → Farbe als Text.
        /// </summary>
        public static Dictionary<string, string> ParseColorTable(string colorTable)
        {
            // Keys are case-insensitive, so "af" finds "Af". A later entry with the same key
            // overwrites the earlier one.
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var eintrag in (colorTable ?? string.Empty).Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var teile = eintrag.Split('=');
                // Entries with no '=' or several, such as "Af=#00=1", are dropped, as are empty
                // keys. An empty value is kept.
                if (teile.Length == 2 && teile[0].Trim().Length > 0)
                    result[teile[0].Trim()] = teile[1].Trim();
            }

            return result;
        }
    }
}
