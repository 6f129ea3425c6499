/*
 * The main window, which also implements IMainInteractorUi: views resolve it from the service
 * registry and ask it for database data, the selection result and the current project. Database
 * lists are read once and cached in fields. The criteria tree is built lazily from them, and the
 * cached compound list is what selection and preferred materials act on. Ticking a criterion in
 * the tree raises a static event that reaches OnKriteriumFürAuswahlSelected, which updates the
 * project's criteria list and recomputes the result published through OnAuswahlResultChanged.
 * Loading and saving go through ProjectStoreProvider, and path changes are reported through
 * OnProjectDataChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using Telvibex.Common.App.Interfaces;
using Telvibex.Common.App.Settings;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core;
using PolSelec.Domain;
using PolSelecNew.Ui.DTO;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.Provider;
using PolSelecNew.Ui.ViewModels;

namespace PolSelecNew.Ui.Views
{
    /// <summary>
    /// Hauptfenster von PolSelec; verbindet die Ansichten mit Datenbank, Projektdatei und PolSelec.Domain.
    /// </summary>
    public partial class MainInteractorUi : Window, IMainInteractorUi
    {
        /// <summary>
        /// The extension used, together with the filter below, when a project file is chosen for
        /// loading.
        /// </summary>
        private const string ProjektDateiEndung = "polselec";
        private const string ProjektDateiFilter = "PolSelec-Projekt (*.polselec)|*.polselec";
        /// <summary>
        /// A key, not a path: it is the first argument of every OnProjectDataChanged call that
        /// reports a new project file path.
        /// </summary>
        private const string CurrentProjectFilePath = "CurrentProjectFilePath";

        private readonly ILoggingService _loggingService;
        private readonly ISoftwareVersionProviderBase _softwareVersionProvider;
        private readonly PolSelecDbProvider _dbProvider;
        private readonly ProjectStoreProvider _projectStoreProvider;
        private readonly WerkstoffErgebnisListViewModel _ergebnisListViewModel;
        private readonly AuswahlKriterienViewModel _auswahlKriterienViewModel;

        /// <summary>
        /// Created on first use and afterwards only hidden and shown, so it keeps its state for the
        /// lifetime of this window.
        /// </summary>
        private AuswahlKriterienWindow _auswahlKriterienWindow;
        private List<Auswahlkriterien> _alleAuswahlKriterien;
        /// <summary>
        /// Root of the criteria tree, built once from the cached criteria. All selection methods
        /// work on this single instance.
        /// </summary>
        private DmAuswahlKriterium _rootDomainAuswahlKriterium;
        private List<AuswahlFormstoffZuordnungen> _zuordnungen;
        private List<DmPolSelecFormStoff> _alleFormstoffe;
        /// <summary>
        /// Null until first needed; GetCurrentProject creates it on demand.
        /// </summary>
        private PolSelec.DataModel.Core.NonDatabase.Project _currentProject;
        /// <summary>
        /// True while SetAuswahl ticks criteria in bulk. During that time the per-criterion handler
        /// skips recomputing, and SetAuswahl recomputes once at the end.
        /// </summary>
        private bool _auswahlWirdGesetzt;

        public MainInteractorUi()
        {
            // die Ansichten des Fensters lösen IMainInteractorUi in ihren Konstruktoren auf
            PrismServiceManager.Instance.RegisterInstance<IMainInteractorUi>(this);
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            _softwareVersionProvider = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();
            _dbProvider = new PolSelecDbProvider();
            _projectStoreProvider = new ProjectStoreProvider(ProjektDateiFilter);
            // A static event raised with a criterion and a flag whenever that criterion is ticked
            // or unticked for the selection.
            DmAuswahlKriterium.OnFürAuswahlSelected += OnKriteriumFürAuswahlSelected;

            // InitializeComponent runs only after the registration and after the providers and
            // event hookup exist, because the views it creates call back into this window.
            InitializeComponent();
            DataContext = new MainInteractorUiViewModel();

            // A failure here is only logged and the window still opens. In that case
            // _ergebnisListViewModel or _auswahlKriterienViewModel may stay null, which is why
            // later code reaches the result list through ?.
            try
            {
                // The result list looks up XAML resources through this window's TryFindResource.
                _ergebnisListViewModel = new WerkstoffErgebnisListViewModel { OnResourceRequest = TryFindResource };
                _ergebnisListViewModel.Init(this, GetAlleFormstoffe());
                _ergebnisListViewModel.IsDemoVersion = _softwareVersionProvider.IsDemoVersion;
                // Choosing another compound in the result list refreshes the material profile
                // grid.
                _ergebnisListViewModel.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == nameof(WerkstoffErgebnisListViewModel.CurrentSelectedDomainFormstoff))
                        ShowWerkstoffProfil();
                };
                PanelErgebnis.DataContext = _ergebnisListViewModel;

                _auswahlKriterienViewModel = new AuswahlKriterienViewModel(GetRootDomainAuswahlKriterium());
                // Computes a first result so the list is filled before the user picks any
                // criterion.
                RefreshAuswahl();
            }
            catch (Exception e)
            {
                _loggingService?.ErrorFormat(GetType(), $"{MethodBase.GetCurrentMethod()?.Name}: {e.Message}");
            }
        }

        #region IMainInteractorUi: Ereignisse

        /// <summary>
        /// These are plain delegate properties. Assigning with = replaces any earlier handler, +=
        /// combines handlers, and null means no listener, so the ?.Invoke calls are skipped.
        /// </summary>
        public Action<List<DmPolSelecFormStoff>> OnAuswahlResultChanged { get; set; }
        public Action OnSettingsAccepted { get; set; }
        public Action<string, object> OnProjectDataChanged { get; set; }
        public Action OnNewProjectCreated { get; set; }
        public Action<string> OnFormstoffePropertyChanged { get; set; }
        public Action<DevelopOptions> OnDeveloperOptionsChanged { get; set; }

        #endregion

        #region IMainInteractorUi: Auswahl

        public DmAuswahlKriterium GetRootDomainAuswahlKriterium()
        {
            // Built on the first call from the cached criteria. Later calls return the same tree,
            // so selection flags set on its nodes persist.
            return _rootDomainAuswahlKriterium ??= DmAuswahlKriterium.CreateTree(GetAlleAuswahlKriterien());
        }

        public void AuswahlItemDeleted(long auswahlKriteriumId, bool fürMehrfachSelektion)
        {
            // Delegates to the static tree helper, always using the shared root so that the change
            // reaches the same nodes every other method uses.
            DmAuswahlKriterium.AuswahlItemDeleted(GetRootDomainAuswahlKriterium(), auswahlKriteriumId, fürMehrfachSelektion);
        }

        public Auswahlkriterien GetAuswahlkriteriumById(long? kriteriumId)
        {
            // A null id gives null, and an unknown id also gives null through FirstOrDefault.
            return kriteriumId == null ? null : GetAlleAuswahlKriterien().FirstOrDefault(m => m.Id == kriteriumId.Value);
        }

        public List<Auswahlkriterien> GetAuswahlKriterien(List<long> ids)
        {
            // A null id list gives an empty result rather than all criteria, because Contains is
            // compared with true. Results come in the order of the cached criteria, not in the
            // order of ids.
            return GetAlleAuswahlKriterien().Where(m => ids?.Contains(m.Id) == true).ToList();
        }

        public List<DmPolSelecFormStoff> GetAlleFormstoffe()
        {
            // Created once from the stored compounds plus the "Demo"/"PolSelecFormStoffe"
            // configuration value, which may be null if that row is missing. This one cached list
            // is what selection and preferred materials modify.
            return _alleFormstoffe ??= DmPolSelecFormStoff.CreateAll(_dbProvider.ReadPolSelecFormstoffe(),
                _dbProvider.ReadSystemConfiguration("Demo", "PolSelecFormStoffe")?.Value);
        }

        public List<PolSelec.DataModel.Core.EinsatzAnforderungen> GetAlleEinsatzAnforderungen()
        {
            // Not cached: each call queries the database again.
            return DmEinsatzAnforderung.GetRoots(_dbProvider.ReadEinsatzAnforderungen());
        }

        public List<Auswahlkriterien> GetAuswahlKriterienDerEinsatzAnforderung(long idEinsatzAnforderungKnoten)
        {
            return _dbProvider.ReadAuswahlKriterienDerEinsatzAnforderung(idEinsatzAnforderungKnoten);
        }

        public List<long> GetAktuelleAuswahlKriterien()
        {
            // Returns null while no project exists. Unlike GetCurrentProject, it never creates
            // one.
            return _currentProject?.SelectedCriteriaList;
        }

        /// <summary>
        /// Wendet die Auswahlregel auf alle Formstoffe an und meldet das Ergebnis.
        /// </summary>
        public void RefreshAuswahl()
        {
            // Any exception while applying the rule is logged and swallowed, so listeners keep the
            // previous result.
            try
            {
                var ergebnis = DmPolSelecFormStoff.AuswahlAnwenden(GetAlleFormstoffe(), GetRootDomainAuswahlKriterium(), GetZuordnungen());
                // The result list is updated before OnAuswahlResultChanged fires. With no project
                // or no criteria list, the count passed on is 0.
                _ergebnisListViewModel?.UpdateData(GetAktuelleAuswahlKriterien()?.Count ?? 0);
                OnAuswahlResultChanged?.Invoke(ergebnis);
            }
            catch (Exception e)
            {
                _loggingService?.ErrorFormat(GetType(), $"{MethodBase.GetCurrentMethod()?.Name}: {e.Message}");
            }
        }

        public List<DmPolSelecFormStoff> GetWerkstoffeDerAuswahl()
        {
            // Filters the cached compounds by their own result flag; nothing is recomputed here.
            return GetAlleFormstoffe().Where(m => m.IstTeilDesErgebnissesDerAktuellenAuswahl).ToList();
        }

        public List<ZuordnungPath> CreateWerkstoffProfil(long? werkstoffId)
        {
            return ZuordnungPath.CreateWerkstoffProfil(GetRootDomainAuswahlKriterium(), GetZuordnungen(), werkstoffId);
        }

        public void GetVonBisValuesByAuswahlkriterium(long formStoffId, string auswahlkriteriumBezeichner, out double? von, out double? bis)
        {
            // Both outputs start as null, so an unknown compound id leaves them null instead of
            // failing.
            von = bis = null;
            GetAlleFormstoffe().FirstOrDefault(m => m.PolSelecFormStoff.Id == formStoffId)?
                .GetVonBisValuesByAuswahlkriterium(GetRootDomainAuswahlKriterium(), GetZuordnungen(), auswahlkriteriumBezeichner, out von, out bis);
        }

        public void UpdateBevorzugteWerkstoffe(List<string> bevorzugteWerkstoffe)
        {
            // Creates the project if needed and stores an empty list in place of null. The
            // compounds, however, receive the argument exactly as passed, null included.
            GetCurrentProject().BevorzugteWerkstoffe = bevorzugteWerkstoffe ?? new List<string>();
            DmPolSelecFormStoff.SetBevorzugteWerkstoffe(GetAlleFormstoffe(), bevorzugteWerkstoffe);
        }

        /// <summary>
        /// Ein Kriterium wurde im Baum gewählt oder abgewählt: Projekt und Ergebnis sofort nachführen.
        /// </summary>
        private void OnKriteriumFürAuswahlSelected(Auswahlkriterien kriterium, bool selected)
        {
            // The project's list is updated even during SetAuswahl; only the recompute is held
            // back.
            AuswahlInteractor.UpdateSelectedCriteriaList(GetCurrentProject(), kriterium.Id, selected);
            if (!_auswahlWirdGesetzt)
                RefreshAuswahl();
        }

        /// <summary>
        /// The flag is reset in finally, so an exception while ticking cannot leave later single
        /// changes without a recompute.
        /// </summary>
        private void SetAuswahl(IEnumerable<long> kriterienIds)
        {
            _auswahlWirdGesetzt = true;
            try
            {
                AuswahlInteractor.SetAuswahl(GetRootDomainAuswahlKriterium(), kriterienIds);
            }
            finally
            {
                _auswahlWirdGesetzt = false;
            }

            // One recompute for the whole batch. Null ids clear every selection in the tree.
            RefreshAuswahl();
        }

        private List<Auswahlkriterien> GetAlleAuswahlKriterien()
        {
            // Read from the database once and kept for the lifetime of the window; it is never
            // re-read.
            return _alleAuswahlKriterien ??= _dbProvider.ReadAuswahlkriterien();
        }

        private List<AuswahlFormstoffZuordnungen> GetZuordnungen()
        {
            // Read once and kept, like the criteria. Selection and material profiles both use this
            // list.
            return _zuordnungen ??= _dbProvider.ReadZuordnungen();
        }

        #endregion

        #region IMainInteractorUi: Projekt

        public PolSelec.DataModel.Core.NonDatabase.Project GetCurrentProject(bool forceNewIfNotExists = true)
        {
            // With forceNewIfNotExists false, null is returned when there is no project. Otherwise
            // a new project stamped with the current time is created and kept.
            if (_currentProject == null && forceNewIfNotExists)
                _currentProject = new PolSelec.DataModel.Core.NonDatabase.Project { Erzeugt = DateTime.Now };

            return _currentProject;
        }

        public PolSelec.DataModel.Core.NonDatabase.Project CreateNewProject()
        {
            // Order matters: the file path is cleared, and preferred materials and criteria are
            // reset, before listeners are told. Listeners receive null as the new path.
            _currentProject = new PolSelec.DataModel.Core.NonDatabase.Project { Erzeugt = DateTime.Now };
            _projectStoreProvider.CurrentProjectFilePath = null;
            DmPolSelecFormStoff.SetBevorzugteWerkstoffe(GetAlleFormstoffe(), null);
            SetAuswahl(null);
            OnProjectDataChanged?.Invoke(CurrentProjectFilePath, null);
            return _currentProject;
        }

        /// <summary>
        /// Übernimmt ein geladenes Projekt: seine Kriterien werden im Baum gewählt.
        /// </summary>
        public void UpdateProject(PolSelec.DataModel.Core.NonDatabase.Project project)
        {
            // A null project is replaced by a new empty one. SetAuswahl receives the project's own
            // criteria list, which OnKriteriumFürAuswahlSelected edits while the nodes are ticked;
            // the tests show AuswahlInteractor.SetAuswahl still selects exactly those ids.
            _currentProject = project ?? new PolSelec.DataModel.Core.NonDatabase.Project { Erzeugt = DateTime.Now };
            SetAuswahl(_currentProject.SelectedCriteriaList);
        }

        public void SaveProject()
        {
            var project = GetCurrentProject();
            // Stamps the time of the last edit before writing. The path reported to listeners is
            // read from the store provider after saving.
            project.LetzteBearbeitung = DateTime.Now;
            _projectStoreProvider.Save(project);
            OnProjectDataChanged?.Invoke(CurrentProjectFilePath, GetCurrentProjectFilePath());
        }

        public void SaveProjectAs()
        {
            var project = GetCurrentProject();
            project.LetzteBearbeitung = DateTime.Now;
            // Listeners are told only when SaveAs returns true.
            if (_projectStoreProvider.SaveAs(project))
                OnProjectDataChanged?.Invoke(CurrentProjectFilePath, GetCurrentProjectFilePath());
        }

        /// <summary>
        /// Lässt die Projektdatei wählen und liefert ihren Pfad (gelesen wird sie vom Aufrufer).
        /// </summary>
        public string LoadProject(string initialFolder)
        {
            // Only the path is chosen here. A null or blank result fires no notification and is
            // returned unchanged.
            var filePath = _projectStoreProvider.LoadProject(ProjektDateiEndung, ProjektDateiFilter, initialFolder);
            if (!string.IsNullOrWhiteSpace(filePath))
                OnProjectDataChanged?.Invoke(CurrentProjectFilePath, filePath);
            return filePath;
        }

        public string GetCurrentProjectFilePath()
        {
            return _projectStoreProvider.CurrentProjectFilePath;
        }

        #endregion

        #region IMainInteractorUi: Extras und Einstellungen

        public string GetColorTableKlimaDaten()
        {
            // Null when the configuration row is missing. ParseColorTable then yields an empty
            // table, so every climate zone is shown transparent.
            return _dbProvider.ReadSystemConfiguration("Klima", "ColorTable")?.Value;
        }

        public List<KlimaZonenDaten> GetAlleKlimaZonenDaten()
        {
            return _dbProvider.ReadAlleKlimaZonenDaten();
        }

        public List<KlimaImageAssignments> ReadKlimaImageDocumentAssignments()
        {
            return _dbProvider.ReadKlimaImageDocumentAssignments();
        }

        public List<DmRecyclingMessreihe> GetAlleRecyclingMessreihen()
        {
            // Not cached: every call builds new series objects from the stored property changes
            // and the "Demo"/"RecyclingMessreihen" configuration value.
            return DmRecyclingMessreihe.CreateAll(_dbProvider.ReadAllePropertyChanges(),
                _dbProvider.ReadSystemConfiguration("Demo", "RecyclingMessreihen")?.Value);
        }

        public void OpenSettingsWindow()
        {
            var window = new SettingsWindow { Owner = this };
            var viewModel = new SettingsViewModel(window);
            window.DataContext = viewModel;
            // Anything other than an explicit true (false or null) discards the dialog's values.
            if (window.ShowDialog() != true)
                return;

            // Only this one value is taken over, and it is saved before listeners are told, so
            // they read the new setting.
            UserSettingsProvider.SetValue<int>(UserSettingsProvider.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG,
                viewModel.TempErhoehungBeiLebensdauerHalbierung);
            UserSettingsProvider.Save();
            OnSettingsAccepted?.Invoke();
        }

        #endregion

        #region Ansicht Werkstoffauswahl

        private void AuswahlKriterien_OnClick(object sender, RoutedEventArgs e)
        {
            if (_auswahlKriterienWindow == null)
            {
                _auswahlKriterienWindow = new AuswahlKriterienWindow { DataContext = _auswahlKriterienViewModel, Owner = this };
                // das Fenster bricht sein Schließen selbst ab; es wird nur verborgen
                _auswahlKriterienWindow.Closing += (o, args) => _auswahlKriterienWindow.Hide();
            }

            // Show followed by Activate brings the window to the front, whether it was hidden or
            // already visible.
            _auswahlKriterienWindow.Show();
            _auswahlKriterienWindow.Activate();
        }

        private void ErgebnisFilter_OnClick(object sender, RoutedEventArgs e)
        {
            // Calls UpdateData without a criteria count, unlike RefreshAuswahl. The selection rule
            // itself is not re-applied.
            _ergebnisListViewModel?.UpdateData();
        }

        private void Gruppiert_OnClick(object sender, RoutedEventArgs e)
        {
            // Grouping is set on the result collection view. When grouping is on, the plain grid
            // is hidden and a new grouped grid is created each time; when it is off, the grouped
            // grid is dropped.
            var gruppiert = CheckBoxGruppiert.IsChecked == true;
            var view = _ergebnisListViewModel?.DomainFormStoffeView;
            if (view != null)
            {
                view.GroupDescriptions.Clear();
                if (gruppiert)
                    view.GroupDescriptions.Add(new WerkstoffGruppeDescription());
            }

            GridErgebnis.Visibility = gruppiert ? Visibility.Collapsed : Visibility.Visible;
            GridErgebnisGruppiert.Content = gruppiert ? new DataGridWerkstoffErgebnisGruppiert() : null;
            GridErgebnisGruppiert.Visibility = gruppiert ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Werkstoffprofil des gewählten Formstoffs; in der Demoversion nur für die Formstoffe der Demo-Menge.
        /// </summary>
        private void ShowWerkstoffProfil()
        {
            var formStoff = _ergebnisListViewModel.CurrentSelectedDomainFormstoff;
            // Full version: any selected compound shows its profile. Demo version: a compound with
            // Useable false leaves the grid empty and shows the demo hint. No compound: the grid
            // is empty and the hint is hidden.
            var anzeigen = formStoff != null && (!_softwareVersionProvider.IsDemoVersion || formStoff.Useable);
            DataGridWerkstoffProfil.ItemsSource = anzeigen ? CreateWerkstoffProfil(formStoff.PolSelecFormStoff.Id) : null;
            TextBlockProfilDemo.Visibility = formStoff != null && !anzeigen ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Groups rows by the prefix returned by AuswahlInteractor.GetWerkstoffGruppe; for example,
        /// "PA66-GF30" falls into "PA66". The level and culture arguments are ignored.
        /// </summary>
        private class WerkstoffGruppeDescription : GroupDescription
        {
            public override object GroupNameFromItem(object item, int level, CultureInfo culture)
            {
                return AuswahlInteractor.GetWerkstoffGruppe(item as DmPolSelecFormStoff);
            }
        }

        #endregion
    }
}
