/*
 * Builds a material profile for one Formstoff. The criteria tree is walked in node order, and each
 * node that has an assignment for that Formstoff yields a row holding the node's path and the
 * assignment's stabilisation type.
 */
using System.Collections.Generic;
using System.Linq;
using PolSelec.DataModel.Core;
using PolSelec.Definitions.Core;

namespace PolSelec.Domain
{
    /// <summary>
    /// Zeile des Werkstoffprofils: Pfad des zugeordneten Kriteriums ("A / B / C") und die Stabilisierung der Zuordnung
    /// </summary>
    public class ZuordnungPath
    {
        public string Path { get; set; }

        public EnumDefinitions.ETypeOfStablisierung TypeOfStabilisierung { get; set; }

        /// <summary>
        /// Werkstoffprofil eines Formstoffs: seine Zuordnungen in der Reihenfolge des Kriterienbaumes
        /// </summary>
        public static List<ZuordnungPath> CreateWerkstoffProfil(DmAuswahlKriterium root,
            IEnumerable<AuswahlFormstoffZuordnungen> zuordnungen, long? formStoffId)
        {
            var result = new List<ZuordnungPath>();
            // A missing tree or Formstoff gives an empty profile, and the assignments are then
            // never read; otherwise a null zuordnungen sequence throws in Where.
            if (root == null || formStoffId == null)
                return result;

            // If a criterion has several assignments, GroupBy/First keeps the first in input
            // order, so ToDictionary never meets a duplicate key.
            var zuordnungenDesFormstoffs = zuordnungen.Where(m => m.FormStoff_Id == formStoffId.Value)
                .GroupBy(m => m.AuswahlKriterium_Id).ToDictionary(g => g.Key, g => g.First());

            // Row order follows GetAlleKnoten rather than the order of the assignments, and nodes
            // without an assignment produce no row.
            foreach (var knoten in root.GetAlleKnoten())
            {
                if (!zuordnungenDesFormstoffs.TryGetValue(knoten.CurrentKriterium.Id, out var zuordnung))
                    continue;

                result.Add(new ZuordnungPath
                {
                    Path = knoten.GetPfad(),
                    TypeOfStabilisierung = (EnumDefinitions.ETypeOfStablisierung)zuordnung.TypeOfStabilisierung
                });
            }

            return result;
        }
    }
}
