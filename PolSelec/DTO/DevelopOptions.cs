namespace PolSelecNew.Ui.DTO
{
    /// <summary>
    /// Optionen für Entwickler (nur in der Debug-Konfiguration einstellbar)
    /// </summary>
    public class DevelopOptions
    {
        /// <summary>
        /// Changes reach listeners through IMainInteractorUi.OnDeveloperOptionsChanged.
        /// </summary>
        public bool AuswahlkriterienIdsAnzeigen { get; set; }
    }
}
