/*
 * Backs a view that lists recycling measurement series, filters them, and charts the selected
 * series as a lower and an upper band, along with values recalculated for a chosen regrind
 * percentage. The chart collections sit behind read-only getters, so each setter that rebuilds
 * them (selection, averaging toggle, percentage) must raise their change notifications itself.
 * Within each rebuild, the measured points are built first and the axis minimum second, because
 * the minimum reads the collections that were just built. Messreihen must be assigned before
 * MessreihenView is read. A second part collects a user-entered series, and its command only
 * reports whether the input is valid.
 */
using Telvibex.Common.App.Interfaces;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using PolSelec.Domain;
using PolSelec.Domain.Tuples;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using LiveCharts;
using LiveCharts.Defaults;
using PolSelec.Language.Properties;

namespace PolSelecNew.Ui.ViewModels.Extras
{
    public class RecyclingViewModel : BaseViewmodel
    {
        private List<DmRecyclingMessreihe> _alleMessreihen;
        private ICommand _cmdApplyEigeneMessreihe;
        private double _dataPointsMinValue;
        private ChartValues<ObservablePoint> _dataPointsY1CalculatedBis;
        private ChartValues<ObservablePoint> _dataPointsY1CalculatedVon;
        private ChartValues<ObservablePoint> _dataPointsYBis;
        private ChartValues<ObservablePoint> _dataPointsYVon;
        private bool _eigeneMessreiheAdditionsregelLinear;
        private string _eigeneMessreiheEigenschaft;
        private string _eigeneMessreiheEinheit;
        private string _eigeneMessreiheFertigungsverfahren;
        private string _eigeneMessreiheInputsInfo;
        private string _eigeneMessreiheWerkstoff;
        private string _filterSelectedEigenschaft;
        private string _filterWerkstoffKürzel;
        private bool _isDemoVersion;
        private List<string> _möglicheEigenschaften;
        private bool _onlyDemoMessreihen;
        private DmRecyclingMessreihe _selectedMessreihe;
        private bool _useMittelwerte;
        /// <summary>
        /// Starts as an empty collection, so the command's validity check has rows to test before
        /// the user adds any.
        /// </summary>
        private ObservableCollection<XY1Y2<double?>> _eigeneMessreihe = new ObservableCollection<XY1Y2<double?>>();
        /// <summary>
        /// Default regrind share used for the calculated series until the user changes it.
        /// </summary>
        private int _regeneratAnteilProzent = 30;
        /// <summary>
        /// True keeps the y-axis anchored at 0; false lets SetDataPointsMinValue fit the axis to
        /// the data.
        /// </summary>
        private bool _showAsAbsoluteValues = true;

        public RecyclingViewModel()
        {
            // Resolved once through the Prism service manager, so the version provider must be
            // registered before this view model is constructed.
            var softwareVersion = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();
            IsDemoVersion = softwareVersion.IsDemoVersion;
        }

        public bool IsDemoVersion
        {
            get => _isDemoVersion;
            set => SetField(ref _isDemoVersion, value);
        }

        public DmRecyclingMessreihe SelectedMessreihe
        {
            get => _selectedMessreihe;
            set
            {
                // SetField returns true only on an actual change, so reselecting the same series
                // rebuilds nothing. Averaging is reset through the field rather than the property
                // so the UseMittelwerte setter does not rebuild a second time; its notification is
                // raised afterwards so the bound control follows.
                if (SetField(ref _selectedMessreihe, value))
                {
                    _useMittelwerte = false;
                    OnPropertyChanged(nameof(DetailsHeader));
                    CreateMesswerte_DataPoints();
                    SetDataPointsMinValue();
                    OnPropertyChanged(nameof(DataPointsYVon));
                    OnPropertyChanged(nameof(DataPointsYBis));
                    OnPropertyChanged(nameof(UseMittelwerte));
                    CreateRegeneratAnteilMesswerte_AsCalculatedDataPoints();
                    OnPropertyChanged(nameof(DataPointsY1CalculatedVon));
                    OnPropertyChanged(nameof(DataPointsY1CalculatedBis));
                    OnPropertyChanged(nameof(SelectedMessreiheUseable));
                }
            }
        }

        /// <summary>
        /// None of these getters notifies on its own; any code that replaces the backing field must
        /// raise OnPropertyChanged for it.
        /// </summary>
        public ChartValues<ObservablePoint> DataPointsYVon => _dataPointsYVon;

        public ChartValues<ObservablePoint> DataPointsYBis => _dataPointsYBis;

        public ChartValues<ObservablePoint> DataPointsY1CalculatedVon => _dataPointsY1CalculatedVon;

        public ChartValues<ObservablePoint> DataPointsY1CalculatedBis => _dataPointsY1CalculatedBis;


        public List<DmRecyclingMessreihe> Messreihen
        {
            get => _alleMessreihen;
            set
            {
                // MessreihenView is notified even if the list is unchanged, because the view is
                // computed from this field.
                SetField(ref _alleMessreihen, value);
                OnPropertyChanged(nameof(MessreihenView));

                // Builds the sorted, distinct property list and puts an empty entry first as the
                // "no filter" choice, which MessreihenView ignores through its IsNullOrWhiteSpace
                // check.
                MöglicheEigenschaften = _alleMessreihen.Select(m => m.Eigenschaft).Distinct().OrderBy(m => m).ToList();
                MöglicheEigenschaften.Insert(0, string.Empty);
            }
        }

        public List<DmRecyclingMessreihe> MessreihenView
        {
            get
            {
                // Filters run in order: the Useable flag when demo-only mode is on, then an exact
                // property match, then a case-insensitive prefix on the abbreviation, so "pa"
                // matches "PA6". With no filter active, the same list instance is returned.
                var result = _onlyDemoMessreihen ? _alleMessreihen.Where(m => m.Useable).ToList() : _alleMessreihen;

                if (!string.IsNullOrWhiteSpace(_filterSelectedEigenschaft))
                    result = result.Where(m => m.Eigenschaft == _filterSelectedEigenschaft).ToList();

                if (!string.IsNullOrWhiteSpace(_filterWerkstoffKürzel))
                    result = result.Where(m => m.FormstoffKürzel.StartsWith(_filterWerkstoffKürzel, StringComparison.InvariantCultureIgnoreCase)).ToList();

                return result;
            }
        }
        public string DetailsHeader
        {
            get
            {
                if (_selectedMessreihe == null) return null;
                // The unit part is omitted when empty, so the header reads "A / B / C" or "A / B
                // [u] / C".
                var einheit = string.IsNullOrEmpty(_selectedMessreihe.Einheit) ? "" : $" [{_selectedMessreihe.Einheit}]";
                return $"{_selectedMessreihe?.FormstoffKürzel} / {_selectedMessreihe?.Eigenschaft}{einheit} / {_selectedMessreihe?.Fertigungsverfahren}";
            }
        }

        public bool ShowAsAbsoluteValues
        {
            get => _showAsAbsoluteValues;
            set
            {
                // Only the axis minimum depends on this flag; the data points are left as they
                // are.
                if (SetField(ref _showAsAbsoluteValues, value))
                {
                    SetDataPointsMinValue();
                }
            }
        }

        public double DataPointsMinValue
        {
            get => _dataPointsMinValue;
            set => SetField(ref _dataPointsMinValue, value);
        }

        public bool UseMittelwerte
        {
            get => _useMittelwerte;
            set
            {
                // Averaging changes both the measured and the calculated series, so both are
                // rebuilt and notified.
                if (SetField(ref _useMittelwerte, value))
                {
                    CreateMesswerte_DataPoints();
                    SetDataPointsMinValue();

                    OnPropertyChanged(nameof(DataPointsYVon));
                    OnPropertyChanged(nameof(DataPointsYBis));

                    CreateRegeneratAnteilMesswerte_AsCalculatedDataPoints();
                    OnPropertyChanged(nameof(DataPointsY1CalculatedVon));
                    OnPropertyChanged(nameof(DataPointsY1CalculatedBis));
                }
            }
        }

        public int RegeneratAnteilProzent
        {
            get => _regeneratAnteilProzent;
            set
            {
                // Only the calculated series depend on the percentage; the measured points stay as
                // they are.
                if (SetField(ref _regeneratAnteilProzent, value))
                {
                    CreateRegeneratAnteilMesswerte_AsCalculatedDataPoints();
                    OnPropertyChanged(nameof(DataPointsY1CalculatedVon));
                    OnPropertyChanged(nameof(DataPointsY1CalculatedBis));
                }
            }
        }

        public string EigeneMessreiheWerkstoff
        {
            get => _eigeneMessreiheWerkstoff;
            set => SetField(ref _eigeneMessreiheWerkstoff, value);
        }
        public string EigeneMessreiheEigenschaft
        {
            get => _eigeneMessreiheEigenschaft;
            set => SetField(ref _eigeneMessreiheEigenschaft, value);
        }
        public string EigeneMessreiheEinheit
        {
            get => _eigeneMessreiheEinheit;
            set => SetField(ref _eigeneMessreiheEinheit, value);
        }
        public string EigeneMessreiheFertigungsverfahren
        {
            get => _eigeneMessreiheFertigungsverfahren;
            set => SetField(ref _eigeneMessreiheFertigungsverfahren, value);
        }
        public bool EigeneMessreiheAdditionsregelLinear
        {
            get => _eigeneMessreiheAdditionsregelLinear;
            set => SetField(ref _eigeneMessreiheAdditionsregelLinear, value);
        }

        public ObservableCollection<XY1Y2<double?>> EigeneMessreihe
        {
            get => _eigeneMessreihe;
            set => SetField(ref _eigeneMessreihe, value);
        }

        /// <summary>
        /// All() returns true on an empty collection; the row-count rule lives in
        /// CmdApplyEigeneMessreihe_CanExecute. A row with a null Y1 or Y2 fails because a lifted
        /// comparison with null is false.
        /// </summary>
        bool MessreiheIsValid(out string info)
        {
            info = null;

            bool isValid = EigeneMessreihe.All(m => m.Y1 <= m.Y2 && m.Y1 != null && m.Y2 != null);
            
            if (!isValid)
            {
                info = Resources.Überprüfen_Sie_Ihre_Eingaben;
            }

            return isValid;
        }

        /// <summary>
        /// Created lazily once. The execute body is empty, so the command serves only to expose
        /// validity through CanExecute.
        /// </summary>
        public ICommand CmdApplyEigeneMessreihe =>
            _cmdApplyEigeneMessreihe ?? (_cmdApplyEigeneMessreihe = new RelayCommand(o =>
            {
            }, CmdApplyEigeneMessreihe_CanExecute));

        /// <summary>
        /// Runs on every CanExecute query and overwrites the info text each time. Because of
        /// short-circuiting, a missing property or material, or fewer than 6 rows, skips
        /// MessreiheIsValid and leaves info null, which clears any earlier message.
        /// </summary>
        private bool CmdApplyEigeneMessreihe_CanExecute(object obj)
        {
            string info = null;
            var isValid = !string.IsNullOrEmpty(EigeneMessreiheEigenschaft) && !string.IsNullOrEmpty(EigeneMessreiheWerkstoff) && EigeneMessreihe?.Count >= 6 && MessreiheIsValid(out info);

            EigeneMessreiheInputsInfo = info;
            return isValid;
        }

        public string EigeneMessreiheInputsInfo
        {
            get => _eigeneMessreiheInputsInfo;
            set => SetField(ref _eigeneMessreiheInputsInfo, value);
        }

        private void CreateMesswerte_DataPoints()
        {
            // Both collections are cleared first, so with no selection or no measured values they
            // stay null, which SetDataPointsMinValue treats as no data.
            _dataPointsYVon = null;
            _dataPointsYBis = null;
            if (_selectedMessreihe?.Messwerte == null)
                return;

            // The upper band is filled only when every point has a Y2; otherwise it is left empty
            // rather than null.
            bool alleY2Vorhanden = _selectedMessreihe.Messwerte.All(m => m.Y2.HasValue);

            if (_useMittelwerte)
            {
                // Y1!
                _dataPointsYVon = new ChartValues<ObservablePoint>();
                foreach (var messwert in _selectedMessreihe.Messwerte)
                {
                    // Averaged mode produces a single series from the midpoint of each range, and
                    // the upper band stays null; for example, Y1 10 and Y2 14 plot at 12.
                    _dataPointsYVon.Add(new ObservablePoint(messwert.X, ((messwert.Y1) + ((double)messwert.Y2)) / 2));
                }
            }
            else
            {
                _dataPointsYVon = new ChartValues<ObservablePoint>();
                _dataPointsYBis = new ChartValues<ObservablePoint>();
                foreach (var messwert in _selectedMessreihe.Messwerte)
                {
                    _dataPointsYVon.Add(new ObservablePoint(messwert.X, messwert.Y1));
                    if (alleY2Vorhanden)
                        _dataPointsYBis.Add(new ObservablePoint(messwert.X, (double)messwert.Y2));
                }
            }
        }

        /// <summary>
        /// Shows at most four decimals with trailing zeros dropped, so 1.50000 becomes "1.5".
        /// </summary>
        public System.Func<double, string> YFormatter => value => value.ToString("0.####");

        private void SetDataPointsMinValue()
        {
            // Wenn in einer Messreihe die y-Achse bei 0 beginnen soll
            if (_dataPointsYVon == null)
            {
                DataPointsMinValue = 0.0;
                return;
            }

            // In relative mode the axis starts 5% of the data range below the lowest value; for
            // example, values from 20 to 40 give 20 − 0.05·20 = 19.
            if (!_showAsAbsoluteValues)
            {
                // The upper band counts only when it has points; in averaged mode it is null, and
                // only the lower band is used.
                var max = _dataPointsYBis?.Any() == true
                    ? Math.Max(_dataPointsYVon.Max(m => m.Y), _dataPointsYBis.Max(m => m.Y))
                    : _dataPointsYVon.Max(m => m.Y);

                var min = _dataPointsYBis?.Any() == true
                    ? Math.Min(_dataPointsYVon.Min(m => m.Y), _dataPointsYBis.Min(m => m.Y))
                    : _dataPointsYVon.Min(m => m.Y);

                DataPointsMinValue = min - (0.05 * (max - min));
            }
            else
                DataPointsMinValue = 0.0;

        }

        private void CreateRegeneratAnteilMesswerte_AsCalculatedDataPoints()
        {
            if (_selectedMessreihe?.TypeOfAdditionsRegel == null || _selectedMessreihe?.Messwerte == null)
                return;

            // Measured values are copied into plain Y1Y2 pairs, the input form expected by the
            // recycling calculation.
            List<Y1Y2> messwerte = new List<Y1Y2>();
            foreach (var messwert in _selectedMessreihe.Messwerte)
            {
                messwerte.Add(new Y1Y2() { Y1 = messwert.Y1, Y2 = messwert.Y2 });
            }

            // The selected series' addition rule and the current percentage decide how each pair
            // is recalculated.
            var values = Recycling.CalculateValuesByRegeneratAnteil(messwerte, _selectedMessreihe.TypeOfAdditionsRegel.Value, _regeneratAnteilProzent);

            if (values != null)
            {
                // Calculated points are numbered on x from 1 upward and do not reuse the measured
                // X values.
                var count = 1;
                if (_useMittelwerte)
                {
                    // Averaged mode again plots only the midpoint of each calculated range.
                    _dataPointsY1CalculatedVon = new ChartValues<ObservablePoint>();
                    foreach (var messwert in values)
                    {
                        _dataPointsY1CalculatedVon.Add(new ObservablePoint(count, ((messwert.Y1) + ((double)messwert.Y2)) / 2));
                        count++;
                    }

                }
                else
                {
                    _dataPointsY1CalculatedVon = new ChartValues<ObservablePoint>();
                    _dataPointsY1CalculatedBis = new ChartValues<ObservablePoint>();
                    foreach (var messwert in values)
                    {
                        _dataPointsY1CalculatedVon.Add(new ObservablePoint(count, messwert.Y1));
                        _dataPointsY1CalculatedBis.Add(new ObservablePoint(count, (double)messwert.Y2));

                        count++;
                    }
                }
            }
        }


        /// <summary>
        /// Returns true only when both bands exist, have the same nonzero count, and match pair by
        /// pair with exact equality. For example, {1,2} against {1,2} gives true, and {1,2} against
        /// {1,3} gives false. In averaged mode the upper band is null, so the result is false.
        /// </summary>
        public bool VonBisDataPointsSindNichtIdentisch()
        {
            if (_dataPointsYVon == null || _dataPointsYBis == null)
                return false;

            if (_dataPointsYVon.Count > 0 && _dataPointsYVon.Count == _dataPointsYBis.Count)
                return _dataPointsYVon.Zip(_dataPointsYBis, (p1, p2) => p1.Y == p2.Y).All(x => x);
            else
                return false;
        }


        /// <summary>
        /// False when nothing is selected.
        /// </summary>
        public bool SelectedMessreiheUseable => _selectedMessreihe?.Useable ?? false;

        public List<string> MöglicheEigenschaften
        {
            get => _möglicheEigenschaften;
            set => SetField(ref _möglicheEigenschaften, value);
        }

        public string FilterSelectedEigenschaft
        {
            get => _filterSelectedEigenschaft;
            set
            {
                // The list is re-filtered by notifying MessreihenView, which recomputes on every
                // read.
                if (SetField(ref _filterSelectedEigenschaft, value))
                    OnPropertyChanged(nameof(MessreihenView));
            }
        }

        public string FilterWerkstoffKürzel
        {
            get => _filterWerkstoffKürzel;
            set
            {
                if (SetField(ref _filterWerkstoffKürzel, value))
                    OnPropertyChanged(nameof(MessreihenView));
            }
        }

        /// <summary>
        /// Stores the demo-only flag with no change check and always notifies, so each call
        /// re-filters the list.
        /// </summary>
        public void FilterMessreihen(bool onlyDemoMessreihen)
        {
            _onlyDemoMessreihen = onlyDemoMessreihen;
            OnPropertyChanged(nameof(MessreihenView));
        }
    }
}
