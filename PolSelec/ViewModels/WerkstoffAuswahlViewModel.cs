using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Telvibex.Common;
using Telvibex.Common.App.DataExchange;
using Telvibex.Common.App.Settings;
using Telvibex.Common.Wpf.Helper;
using Telvibex.Common.Wpf.Interfaces;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PolSelec.DataModel.Core.NonDatabase;
using PolSelec.Domain;
using PolSelecNew.Ui.DTO;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.ViewModels.Project;
using PolSelecNew.Ui.Views.Project;

namespace PolSelecNew.Ui.ViewModels
{
    public class WerkstoffAuswahlViewModel : BaseViewmodel
    {
        private readonly IMainInteractorUi _mainInteractorUi;
        private ICommand _cmdBevorzugteWerkstoffeVerwalten;
        private ICommand _cmdDruckenDruckvorschau;
        private ICommand _cmdEditProjektangaben;
        private ICommand _cmdProjektLaden;
        private ICommand _cmdProjektSpeichern;
        private ICommand _cmdProjektSpeichernUnter;
        private readonly ILoggingService _loggingService;
        private ICommand _cmdNeuesProjektErstellen;
        private PolSelec.DataModel.Core.NonDatabase.Project _currentProject;
        private bool _auswahlkriterienIdsAnzeigen;

        public WerkstoffAuswahlViewModel()
        {
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();
            CurrentProject = _mainInteractorUi.GetCurrentProject();

            _mainInteractorUi.OnProjectDataChanged += (propertyName, value) =>
            {
                if (propertyName == nameof(CurrentProjectFilePath))
                {
                    OnPropertyChanged(nameof(CurrentProjectFilePath));
                }
            };
        }

        public ICommand CmdProjektLaden => _cmdProjektLaden ?? (_cmdProjektLaden = new RelayCommand(CmdProjektLaden_Execute, CmdProjektLaden_CanExecute));
        public ICommand CmdEditProjektangaben => _cmdEditProjektangaben ?? (_cmdEditProjektangaben = new RelayCommand(CmdEditProjektangaben_Execute, CmdEditProjektangaben_CanExecute));
        public ICommand CmdProjektSpeichern => _cmdProjektSpeichern ?? (_cmdProjektSpeichern = new RelayCommand(CmdProjektSpeichern_Execute, CmdProjektSpeichern_CanExecute));
        public ICommand CmdProjektSpeichernUnter => _cmdProjektSpeichernUnter ?? (_cmdProjektSpeichernUnter = new RelayCommand(CmdProjektSpeichernUnter_Execute, CmdProjektSpeichernUnter_CanExecute));
        public ICommand CmdDruckenDruckvorschau => _cmdDruckenDruckvorschau ?? (_cmdDruckenDruckvorschau = new RelayCommand(CmdDruckenDruckvorschau_Execute, CmdDruckenDruckvorschau_CanExecute));
        public ICommand CmdBevorzugteWerkstoffeVerwalten => _cmdBevorzugteWerkstoffeVerwalten ?? (_cmdBevorzugteWerkstoffeVerwalten = new RelayCommand(CmdBevorzugteWerkstoffeVerwalten_Execute, CmdBevorzugteWerkstoffeVerwalten_CanExecute));
        public ICommand CmdNeuesProjektErstellen => _cmdNeuesProjektErstellen ?? (_cmdNeuesProjektErstellen = new RelayCommand(CmdNeuesProjektErstellen_Execute, CmdNeuesProjektErstellen_CanExecute));

        public PolSelec.DataModel.Core.NonDatabase.Project CurrentProject
        {
            get => _currentProject;
            set
            {
                if(SetField(ref _currentProject, value))
                {
                    OnPropertyChanged(nameof(CurrentProjectFilePath));
                }
            }
        }

        public string CurrentProjectFilePath
        {
            get => _mainInteractorUi.GetCurrentProjectFilePath();
        }

        public bool IsDebugConfiguration
        {
            get
            {
#if DEBUG
                return true;
#endif
                return false;
            }
        }

        public bool AuswahlkriterienIdsAnzeigen
        {
            get => _auswahlkriterienIdsAnzeigen;
            set
            {
                if(SetField(ref _auswahlkriterienIdsAnzeigen, value))
                {
                    _mainInteractorUi?.OnDeveloperOptionsChanged?.Invoke(new DevelopOptions() { AuswahlkriterienIdsAnzeigen = _auswahlkriterienIdsAnzeigen });
                }
            }
        }

        private bool CmdNeuesProjektErstellen_CanExecute(object obj)
        {
            return true;
        }

        private void CmdNeuesProjektErstellen_Execute(object obj)
        {
            CurrentProject = _mainInteractorUi.CreateNewProject();
            _mainInteractorUi.OnNewProjectCreated?.Invoke();
        }

        private bool CmdEditProjektangaben_CanExecute(object obj)
        {
            return _mainInteractorUi.GetCurrentProject(false) != null;
        }

        private void CmdEditProjektangaben_Execute(object obj)
        {
            _currentProject = _mainInteractorUi.GetCurrentProject();
            var view = new InputProjectDataWindow
            {
                Bearbeiter = _currentProject.Bearbeiter,
                Beschreibung = _currentProject.Beschreibung,
                ProjektBezeichnung = _currentProject.ProjectName,
                Owner = WindowsHelper.GetAppMainWindow()
            };

            if (view.ShowDialog() == true)
            {
                _currentProject.Bearbeiter = view.Bearbeiter;
                _currentProject.Beschreibung = view.Beschreibung;
                _currentProject.ProjectName = view.ProjektBezeichnung;
            }
        }

        private bool CmdBevorzugteWerkstoffeVerwalten_CanExecute(object obj)
        {
            return true;
        }

        private void CmdBevorzugteWerkstoffeVerwalten_Execute(object obj)
        {
            var view = new BevorzugteWerkstoffeWindow();
            var viewmodel = new BevorzugteWerkstoffeViewModel(view);
            var alleFormstoffe = _mainInteractorUi.GetAlleFormstoffe();
            var project = _mainInteractorUi.GetCurrentProject();
            viewmodel.Init(alleFormstoffe, project?.BevorzugteWerkstoffe);
            view.DataContext = viewmodel;
            view.Owner = WindowsHelper.GetAppMainWindow();

            if (view.ShowDialog() == true && project != null)
            {
                var bevorzugteWerkstoffe = viewmodel.BevorzugteWerkstoffe.Select(m => m.Key.Trim()).ToList();
                _mainInteractorUi.UpdateBevorzugteWerkstoffe(bevorzugteWerkstoffe);
                _mainInteractorUi.OnFormstoffePropertyChanged?.Invoke(nameof(DmPolSelecFormStoff.IsBevorzugterWerkstoff));
            }
        }

        private bool CmdProjektLaden_CanExecute(object obj)
        {
            return true;
        }

        private void CmdProjektLaden_Execute(object obj)
        {
            var initFolder = UserSettingsProvider.GetValue(UserSettingsProvider.KEY_FOLDER_PROJECT_FILES);
            var filePath = _mainInteractorUi.LoadProject(initFolder);
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }
            Handler_LoadProject(filePath);
        }

        private void Handler_LoadProject(string filePath)
        {
            try
            {
                string jsonContent = File.ReadAllText(filePath);

                var jObject = JObject.Parse(jsonContent);

                string version = (string)jObject["DataVersion"];

                var dataContainer = JsonConvert.DeserializeObject<DataContainerPolSelec>(jsonContent);

                if (Convert.ToSingle(version, new CultureInfo("en")) <= 3)
                {
                    var criteriaIds = jObject["SelectedKriterienIDs"]?.ToObject<List<long>>();
                    dataContainer.Project.SelectedCriteriaList = criteriaIds;
                }
                var loadedProject = dataContainer.Project;                

                _mainInteractorUi.UpdateBevorzugteWerkstoffe(loadedProject.BevorzugteWerkstoffe);
                _mainInteractorUi.UpdateProject(loadedProject);

                CurrentProject = loadedProject;
            }
            catch (Exception e)
            {
                _loggingService?.ErrorFormat(GetType(), $"{MethodBase.GetCurrentMethod()?.Name}: {e.Message}");
                MessageBox.Show(e.Message, PolSelec.Language.Properties.Resources.Fehler, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private bool CmdProjektSpeichern_CanExecute(object obj)
        {
            return true;
        }

        private void CmdProjektSpeichern_Execute(object obj)
        {
            _mainInteractorUi.SaveProject();
        }

        private bool CmdProjektSpeichernUnter_CanExecute(object obj)
        {
            return !string.IsNullOrWhiteSpace(_mainInteractorUi.GetCurrentProjectFilePath());
        }

        private void CmdProjektSpeichernUnter_Execute(object obj)
        {
            _mainInteractorUi.SaveProjectAs();
        }

        private bool CmdDruckenDruckvorschau_CanExecute(object obj)
        {
            var selectedKriterien = _mainInteractorUi.GetAktuelleAuswahlKriterien();
            if (selectedKriterien == null)
            {
                return false;
            }
            return selectedKriterien.Any();
        }

        private void CmdDruckenDruckvorschau_Execute(object obj)
        {
            var project = _mainInteractorUi.GetCurrentProject(false);
            var win = new PrintPreviewWindow();
            var viewModel = new PrintPreviewViewModel(project);
            win.DataContext = viewModel;
            win.Owner = WindowsHelper.GetAppMainWindow();
            win.ShowDialog();
        }
    }
}
