using PolSelec.DataModel.Core.NonDatabase;

namespace PolSelec.Domain
{
    /// <summary>
    /// Inhalt einer PolSelec-Projektdatei (JSON)
    /// </summary>
    public class DataContainerPolSelec : Telvibex.DataContainer.DataContainer
    {
        /// <summary>
        /// May be null. UpdateSelectedCriteriaList accepts a null project.
        /// </summary>
        public Project Project { get; set; }
    }
}
