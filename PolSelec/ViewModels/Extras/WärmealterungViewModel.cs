/*
 * Plots how long a molding material lasts at a range of temperatures, based on its long-term heat
 * resistance range. Choosing a material fetches that range from the main interactor, seeds the
 * application temperature at three quarters of its lower bound and starts a recalculation.
 * Changing the application temperature or the temperature rise per halved lifetime also starts
 * one. UpdateResultAsync rebuilds the list of line series on a worker thread, one series per 5 °C
 * step up to the upper resistance bound, each computed by WärmeAlterung. The material list is
 * filled when a license check arrives, and the demo version gets only usable materials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Threading.Tasks;
using Telvibex.Common.App.Interfaces;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using PolSelec.Definitions.Core;
using PolSelec.Domain;
using PolSelec.Domain.Tuples;
using PolSelec.Language.Properties;
using PolSelecNew.Ui.Interfaces;

namespace PolSelecNew.Ui.ViewModels.Extras
{
    public class WärmealterungViewModel : BaseViewmodel
    {
        /// <summary>
        /// Each entry pairs a legend label such as "140°C" with the points of one curve. The list
        /// is cleared and refilled, never replaced, and it also serves as the lock object.
        /// </summary>
        private readonly List<(string, List<XY>)> _listOfTemperaturLineSeries = new();

        private readonly IMainInteractorUi _mainInteractorUi;
        private int? _dauerwaermebestaendigBis;

        private int? _dauerwaermebestaendigVon;

        private bool _demoVersion;

        private List<DmPolSelecFormStoff> _formStoffe = new();

        private int _inputAnwendungsTemperaturVon;

        private DmPolSelecFormStoff _selectedFormStoff;

        private int _tempErhoehungBeiHalbierungLebensdauer;

        public WärmealterungViewModel()
        {
            // auf SoftwareLicense reagieren
            PrismServiceManager.Instance.Resolve<Prism.Events.IEventAggregator>()
                .GetEvent<LicenseCheckedEvent>().Subscribe(OnLicenseChecked);
            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();
        }

        public int InputAnwendungsTemperaturVon
        {
            get => _inputAnwendungsTemperaturVon;
            set
            {
                if (!SetField(ref _inputAnwendungsTemperaturVon, value)) return;
                UpdateResultAsync();
            }
        }

        public int? DauerwaermebestaendigBis
        {
            get => _dauerwaermebestaendigBis;
            set => SetField(ref _dauerwaermebestaendigBis, value,
                "DauerwaermebestaendigBis");
        }

        /// <summary>
        /// Handles the three cases where at least one bound is set: both, only the lower, or only
        /// the upper. With neither it returns null, and the text starts with two spaces. Its change
        /// notification is raised from SelectedFormStoff, not from the two bound setters.
        /// </summary>
        public string DauerwaermeBestaendigkeitsInfo
        {
            get
            {
                if (DauerwaermebestaendigVon != null && DauerwaermebestaendigBis != null)
                    return "  " + string.Format(Resources.Ueber_Bis_GradC,
                        DauerwaermebestaendigVon, DauerwaermebestaendigBis);
                if (DauerwaermebestaendigVon != null && DauerwaermebestaendigBis == null)
                    return "  " + string.Format(Resources.Ueber_GradC, DauerwaermebestaendigVon);
                if (DauerwaermebestaendigBis != null && DauerwaermebestaendigVon == null)
                    return "  " + string.Format(Resources.Bis_GradC, DauerwaermebestaendigBis);

                return null;
            }
        }

        public int? DauerwaermebestaendigVon
        {
            get => _dauerwaermebestaendigVon;
            set
            {
                _dauerwaermebestaendigVon = value;
                NotifyPropertyChanged(m => DauerwaermebestaendigVon);
            }
        }

        /// <summary>
        /// Null while the upper bound is null; an upper bound of 150 gives 140.
        /// </summary>
        public int? MaximumAnwendungsTemperaturBereich => DauerwaermebestaendigBis - 10;

        public string RtfFormatedText => Resources.HilfeWaermeAlterung;

        public List<(string, List<XY>)> ListOfTemperaturLineSeries => _listOfTemperaturLineSeries;

        public int TempErhoehungBeiHalbierungLebensdauer
        {
            get => _tempErhoehungBeiHalbierungLebensdauer;
            set
            {
                if (!SetField(ref _tempErhoehungBeiHalbierungLebensdauer, value,
                        "TempErhoehungBeiHalbierungLebensdauer")) return;
                UpdateResultAsync();
            }
        }

        public List<DmPolSelecFormStoff> FormStoffe
        {
            get => _formStoffe;
            set => SetField(ref _formStoffe, value);
        }

        public DmPolSelecFormStoff SelectedFormStoff
        {
            get => _selectedFormStoff;
            set
            {
                // Nothing happens when the selection is unchanged or cleared, so the last curves
                // stay visible after clearing.
                if (!SetField(ref _selectedFormStoff, value) || _selectedFormStoff == null) return;
                _mainInteractorUi.GetVonBisValuesByAuswahlkriterium(
                    _selectedFormStoff.PolSelecFormStoff.Id, Constants.Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit, out var vonValues,
                    out var bisValues);

                // The stabilized criterion is used only when the plain criterion has neither
                // bound.
                if (vonValues is null && bisValues is null)
                {
                    _mainInteractorUi.GetVonBisValuesByAuswahlkriterium(
                        _selectedFormStoff.PolSelecFormStoff.Id, Constants.Auswahlkriterium_Bezeichner_Dauerwaermebestaendigkeit_Stabilisiert,
                        out vonValues, out bisValues);
                }

                // The casts drop any fraction, so 129.8 becomes 129.
                DauerwaermebestaendigVon = (int?)vonValues;
                DauerwaermebestaendigBis = (int?)bisValues;

                // The field is written directly so the property setter does not start its own
                // recalculation; a single update runs at the end. Example: a lower bound of 120
                // seeds 90, and no lower bound seeds 0.
                _inputAnwendungsTemperaturVon = vonValues is null ? 0 : (int)(0.75 * vonValues.Value);

                OnPropertyChanged("InputAnwendungsTemperaturVon");
                OnPropertyChanged("DauerwaermeBestaendigkeitsInfo");
                OnPropertyChanged("MaximumAnwendungsTemperaturBereich");
                UpdateResultAsync();
            }
        }

        public bool DemoVersion
        {
            get => _demoVersion;
            set => SetField(ref _demoVersion, value);
        }

        private List<XY> CreateDataSeries(List<Tuple<int, double>> anwendungsTemperaturenGradC)
        {
            try
            {
                var series = new List<XY>();
                anwendungsTemperaturenGradC.ForEach(m =>
                {
                    series.Add(new XY { X = m.Item1, Y = m.Item2 });
                });

                return series;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void CreateTemperaturLineSeriesNew()
        {
            try
            {
                if (_dauerwaermebestaendigBis == null) return;
                var waermeAlterung = new WärmeAlterung(TempErhoehungBeiHalbierungLebensdauer)
                {
                    AnwendungsTempGradCVon = InputAnwendungsTemperaturVon
                };

                // Without a lower bound the curves start 15 degrees below the upper one, so an
                // upper bound of 150 gives curves for 135, 140, 145 and 150. With bounds of 120
                // and 150 there are seven curves.
                var von = _dauerwaermebestaendigVon ?? _dauerwaermebestaendigBis.Value - 15;
                for (var gd = von; gd <= _dauerwaermebestaendigBis.Value; gd += 5)
                {
                    // CreateDataSeries returns null if building the points throws, and that null
                    // is then stored as the curve.
                    var dataSeries = CreateDataSeries(waermeAlterung.AnwendungsZeitenJahre(gd));
                    _listOfTemperaturLineSeries.Add(new ValueTuple<string, List<XY>>($"{gd}°C", dataSeries));
                }
            }
            catch (Exception ex)
            {
                PrismServiceManager.Instance.Resolve<ILoggingService>()?.ErrorFormat(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + ex.Message);
            }
        }

        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            var formStoffe = _mainInteractorUi.GetAlleFormstoffe();

            // A missing payload or FullVersion counts as demo, which limits the list to usable
            // materials.
            DemoVersion = !(payload?.FullVersion ?? false);
            formStoffe = formStoffe.Where(m =>
            {
                if (DemoVersion)
                    return m.Useable;
                return true;
            }).OrderBy(m => m.PolSelecFormStoff_Bezeichnung).ToList();
            // The existing list instance is filled in place, so the change is announced explicitly
            // instead of through the setter.
            _formStoffe.AddRange(formStoffe);
            OnPropertyChanged(nameof(FormStoffe));
  
        }

        private void OnSettingsChanged(object obj)
        {
            UpdateResultAsync();
            OnPropertyChanged("TempErhoehungBeiHalbierungLebensdauer");
        }


        /// <summary>
        /// Runs after each input change and cannot be awaited by its callers. The lock makes
        /// overlapping runs take turns on the shared list, and the notification is raised only
        /// after the worker has finished.
        /// </summary>
        private async void UpdateResultAsync()
        {
            if (_selectedFormStoff == null) return;
            await Task.Run(() =>
            {
                // mehrere Aktualisierungen nacheinander, nie gleichzeitig in derselben Liste
                lock (_listOfTemperaturLineSeries)
                {
                    _listOfTemperaturLineSeries.Clear();
                    CreateTemperaturLineSeriesNew();
                }
            });
            OnPropertyChanged("ListOfTemperaturLineSeries");
        }
    }
}
