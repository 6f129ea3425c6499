using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PolSelec.DataModel.Core;

namespace PolSelec.Domain
{
    /// <summary>
    /// PolSelec-Formstoff in der Werkstoffauswahl
    /// </summary>
    public class DmPolSelecFormStoff : DmBase
    {
        /// <summary>
        /// Optional minus sign, decimal point or comma. Case-insensitive; only the first occurrence
        /// counts. "über -40 bis 120" gives -40.
        /// </summary>
        private static readonly Regex RegexÜber = new Regex(@"über\s*(-?\d+(?:[.,]\d+)?)", RegexOptions.IgnoreCase);
        private static readonly Regex RegexBis = new Regex(@"bis\s*(-?\d+(?:[.,]\d+)?)", RegexOptions.IgnoreCase);

        private bool _isBevorzugterWerkstoff;
        private bool _istTeilDesErgebnissesDerAktuellenAuswahl;
        private bool _useable;

        public DmPolSelecFormStoff(PolSelecFormStoffe polSelecFormStoff)
        {
            PolSelecFormStoff = polSelecFormStoff;
        }

        public PolSelecFormStoffe PolSelecFormStoff { get; }

        /// <summary>
        /// Trimmed, so SetBevorzugteWerkstoffe and GetWerkstoffGruppe ignore surrounding spaces.
        /// </summary>
        public string PolSelecFormStoff_Bezeichnung => PolSelecFormStoff?.Bezeichnung?.Trim();

        /// <summary>
        /// Formstoff gehört zur Demo-Menge (SystemConfigurations "Demo"/"PolSelecFormStoffe")
        /// </summary>
        public bool Useable
        {
            get => _useable;
            set => SetField(ref _useable, value);
        }

        public bool IsBevorzugterWerkstoff
        {
            get => _isBevorzugterWerkstoff;
            set => SetField(ref _isBevorzugterWerkstoff, value);
        }

        public bool IstTeilDesErgebnissesDerAktuellenAuswahl
        {
            get => _istTeilDesErgebnissesDerAktuellenAuswahl;
            set => SetField(ref _istTeilDesErgebnissesDerAktuellenAuswahl, value);
        }

        /// <summary>
        /// Erzeugt die Domänen-Formstoffe; Useable nach der Demo-Menge (Wert von "Demo"/"PolSelecFormStoffe").
        /// </summary>
        public static List<DmPolSelecFormStoff> CreateAll(IEnumerable<PolSelecFormStoffe> formStoffe, string demoMenge)
        {
            var demo = ParseDemoMenge(demoMenge);
            // Ids not in the demo set become unusable; a null or empty demo string makes none
            // usable.
            return formStoffe.Select(m => new DmPolSelecFormStoff(m) { Useable = demo.Contains(m.Id) }).ToList();
        }

        /// <summary>
        /// IDs einer Demo-Menge der SystemConfigurations, durch ';' getrennt, z. B. "1;3;5;7"
        /// </summary>
        internal static HashSet<long> ParseDemoMenge(string demoMenge)
        {
            var ids = new HashSet<long>();
            foreach (var teil in (demoMenge ?? string.Empty).Split(';'))
            {
                // Non-numeric parts are skipped and duplicates collapse: "1;x;3;3" gives {1, 3}.
                if (long.TryParse(teil.Trim(), out var id))
                    ids.Add(id);
            }

            return ids;
        }

        /// <summary>
        /// Setzt IsBevorzugterWerkstoff nach den Bezeichnungen der bevorzugten Werkstoffe des Projekts.
        /// </summary>
        public static void SetBevorzugteWerkstoffe(IEnumerable<DmPolSelecFormStoff> formStoffe, IEnumerable<string> bevorzugteWerkstoffe)
        {
            // Both sides are trimmed. Matching stays case-sensitive.
            var bevorzugt = new HashSet<string>((bevorzugteWerkstoffe ?? Enumerable.Empty<string>()).Select(m => m?.Trim()));
            foreach (var formStoff in formStoffe)
                formStoff.IsBevorzugterWerkstoff = bevorzugt.Contains(formStoff.PolSelecFormStoff_Bezeichnung);
        }

        /// <summary>
        /// Wendet die Auswahlregel an: ein Formstoff gehört zum Ergebnis, wenn er jede Anforderung der gewählten
        /// Kriterien erfüllt. Gewählte Kinder eines Kriteriums mit HandleChildsAsOr und gewählte Stufen einer
        /// Mehrfachauswahl bilden je eine Anforderung, die eines von ihnen erfüllt. Ohne gewähltes Kriterium gehört
        /// kein Formstoff zum Ergebnis. Setzt IstTeilDesErgebnissesDerAktuellenAuswahl und liefert das Ergebnis.
        /// </summary>
        public static List<DmPolSelecFormStoff> AuswahlAnwenden(IEnumerable<DmPolSelecFormStoff> formStoffe,
            DmAuswahlKriterium root, IEnumerable<AuswahlFormstoffZuordnungen> zuordnungen)
        {
            var anforderungen = GetAnforderungen(root);
            var kriterienJeFormstoff = zuordnungen.ToLookup(m => m.FormStoff_Id, m => m.AuswahlKriterium_Id);

            var ergebnis = new List<DmPolSelecFormStoff>();
            foreach (var formStoff in formStoffe)
            {
                // A form material without assignments gives an empty set and fails every
                // requirement.
                var kriterien = new HashSet<long>(kriterienJeFormstoff[formStoff.PolSelecFormStoff.Id]);
                // The Count check is needed because All on an empty list is true, which would put
                // every form material in the result.
                var imErgebnis = anforderungen.Count > 0 && anforderungen.All(a => a.Overlaps(kriterien));
                // Set on every form material, so earlier results are reset.
                formStoff.IstTeilDesErgebnissesDerAktuellenAuswahl = imErgebnis;
                if (imErgebnis)
                    ergebnis.Add(formStoff);
            }

            return ergebnis;
        }

        /// <summary>
        /// Die Anforderungen der gewählten Kriterien, jede als Menge von Kriterien-IDs, von denen eine genügt
        /// </summary>
        private static List<HashSet<long>> GetAnforderungen(DmAuswahlKriterium root)
        {
            if (root == null)
                return new List<HashSet<long>>();

            // Children of an OR parent and Mehrfachauswahl stages share their parent's group;
            // every other node is its own group. "P" and "K" keep parent id 5 apart from criterion
            // id 5. Example: 7 and 8 under OR parent 2, plus 9, give {7, 8} and {9}.
            return root.GetAusgewählteKnoten()
                .GroupBy(m => m.DomainParent != null &&
                              (m.DomainParent.CurrentKriterium.HandleChildsAsOr == true || m.IstMehrfachauswahlStufe)
                    ? "P" + m.DomainParent.CurrentKriterium.Id
                    : "K" + m.CurrentKriterium.Id)
                .Select(g => new HashSet<long>(g.Select(m => m.CurrentKriterium.Id)))
                .ToList();
        }

        /// <summary>
        /// Von/bis-Werte des Formstoffs für eine Kriteriengruppe (nach ihrer deutschen Kurzbezeichnung): die Zahlen
        /// im Namen des zugeordneten Kindes, "über A bis B" → A, B; "über A" → A, null; "bis B" → null, B;
        /// nichts zugeordnet → null, null.
        /// </summary>
        public void GetVonBisValuesByAuswahlkriterium(DmAuswahlKriterium root,
            IEnumerable<AuswahlFormstoffZuordnungen> zuordnungen, string auswahlkriteriumBezeichner,
            out double? von, out double? bis)
        {
            // Set first, so every early return yields null, null.
            von = bis = null;

            // Uses the German KurzBezeichnung regardless of language. The first match in pre-order
            // wins.
            var gruppe = root?.GetAlleKnoten().FirstOrDefault(m => m.CurrentKriterium.KurzBezeichnung == auswahlkriteriumBezeichner);
            if (gruppe == null)
                return;

            var kinder = new HashSet<long>(gruppe.Childs.Select(m => m.CurrentKriterium.Id));
            // Only direct children count. With several assignments, the first one found is used.
            var zuordnung = zuordnungen.FirstOrDefault(m =>
                m.FormStoff_Id == PolSelecFormStoff.Id && kinder.Contains(m.AuswahlKriterium_Id));
            if (zuordnung == null)
                return;

            // First cannot fail because the id was taken from kinder.
            var name = gruppe.Childs.First(m => m.CurrentKriterium.Id == zuordnung.AuswahlKriterium_Id)
                .CurrentKriterium.KurzBezeichnung ?? string.Empty;

            var über = RegexÜber.Match(name);
            var bisMatch = RegexBis.Match(name);
            von = über.Success ? ToDouble(über.Groups[1].Value) : null;
            bis = bisMatch.Success ? ToDouble(bisMatch.Groups[1].Value) : null;
        }
    }
}
