using System.Collections.Generic;
using System.Linq;
using PolSelec.DataModel.Core;

namespace PolSelec.Domain
{
    /// <summary>
    /// Knoten des Baumes der Einsatzanforderungen; die Blätter verweisen auf Auswahlkriterien.
    /// </summary>
    public class DmEinsatzAnforderung : DmBase
    {
        public DmEinsatzAnforderung(EinsatzAnforderungen einsatzAnforderung, DmEinsatzAnforderung domainParent)
        {
            CurrentEinsatzAnforderung = einsatzAnforderung;
            // The child tree is built recursively here, ordered by Id. The EinsatzAnforderungen1
            // relation must be acyclic or construction never ends. Null children give an empty
            // list.
            Childs = (einsatzAnforderung.EinsatzAnforderungen1 ?? Enumerable.Empty<EinsatzAnforderungen>())
                .OrderBy(m => m.Id)
                .Select(m => new DmEinsatzAnforderung(m, this))
                .ToList();
        }

        public EinsatzAnforderungen CurrentEinsatzAnforderung { get; }

        public List<DmEinsatzAnforderung> Childs { get; }

        /// <summary>
        /// Bezeichnung in der Sprache der Oberfläche
        /// </summary>
        public string Bezeichnung => InSprache(CurrentEinsatzAnforderung.Bezeichnung, CurrentEinsatzAnforderung.BezeichnungEn);

        /// <summary>
        /// Beschreibung in der Sprache der Oberfläche
        /// </summary>
        public string Beschreibung => InSprache(CurrentEinsatzAnforderung.Beschreibung, CurrentEinsatzAnforderung.BeschreibungEn);

        /// <summary>
        /// Die Wurzeln (ohne Parent) aus allen Einsatzanforderungen
        /// </summary>
        public static List<EinsatzAnforderungen> GetRoots(IEnumerable<EinsatzAnforderungen> alleEinsatzAnforderungen)
        {
            // Ordered by Id, like the children, so the tree order is stable.
            return alleEinsatzAnforderungen.Where(m => m.Parent_Id == null).OrderBy(m => m.Id).ToList();
        }
    }
}
