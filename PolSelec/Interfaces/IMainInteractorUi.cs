/*
 * Declares the contract a UI layer uses to reach its interactor. Settable delegate properties let
 * callers hook into notifications, and methods cover selection criteria, materials, projects,
 * climate data and settings. Each callback property holds one delegate that an implementer can
 * invoke.
 */
using System;
using System.Collections.Generic;
using PolSelec.DataModel.Core;
using PolSelec.DataModel.Core.NonDatabase;
using PolSelec.Domain;
using PolSelecNew.Ui.DTO;

namespace PolSelecNew.Ui.Interfaces
{
    public interface IMainInteractorUi
    {
        /// <summary>
        /// Because these are properties rather than events, assigning with = replaces any earlier
        /// handler; += still combines, through the getter and setter.
        /// </summary>
        Action<List<DmPolSelecFormStoff>> OnAuswahlResultChanged { get; set; }
        Action OnSettingsAccepted { get; set; }
        Action<string, object> OnProjectDataChanged { get; set; }
        Action OnNewProjectCreated { get; set; }
        Action<string> OnFormstoffePropertyChanged { get; set; }
        Action<DevelopOptions> OnDeveloperOptionsChanged { get; set; }           
        
        DmAuswahlKriterium GetRootDomainAuswahlKriterium();
        void AuswahlItemDeleted(long auswahlKriteriumId, bool fürMehrfachSelektion);
        /// <summary>
        /// The id is nullable, so callers may pass null; what comes back then depends on the
        /// implementation.
        /// </summary>
        Auswahlkriterien GetAuswahlkriteriumById(long? kriteriumId);
        List<DmPolSelecFormStoff> GetAlleFormstoffe();        
        List<EinsatzAnforderungen> GetAlleEinsatzAnforderungen();
        List<Auswahlkriterien> GetAuswahlKriterienDerEinsatzAnforderung(long idEinsatzAnforderungKnoten);
        List<long> GetAktuelleAuswahlKriterien();
        void RefreshAuswahl();
        void UpdateProject(Project project);
        List<Auswahlkriterien> GetAuswahlKriterien(List<long> ids);        

        List<ZuordnungPath> CreateWerkstoffProfil(long? werkstoffId);

        void SaveProject();
        string LoadProject(string initialFolder);
        string GetCurrentProjectFilePath();
        void SaveProjectAs();
        /// <summary>
        /// Callers that omit the argument pass true.
        /// </summary>
        Project GetCurrentProject(bool forceNewIfNotExists = true);
        Project CreateNewProject();

        string GetColorTableKlimaDaten();
        List<KlimaZonenDaten> GetAlleKlimaZonenDaten();
        List<KlimaImageAssignments> ReadKlimaImageDocumentAssignments();

        /// <summary>
        /// Both out values must be assigned before the method returns, and either may be null.
        /// </summary>
        void GetVonBisValuesByAuswahlkriterium(long formStoffId, string auswahlkriteriumBezeichner, out double? von, out double? bis);

        void OpenSettingsWindow();

        List<DmRecyclingMessreihe> GetAlleRecyclingMessreihen();
        void UpdateBevorzugteWerkstoffe(List<string> bevorzugteWerkstoffe);
        List<DmPolSelecFormStoff> GetWerkstoffeDerAuswahl();
    }
}
