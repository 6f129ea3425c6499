/*
 * Keeps the full material list in an observable collection behind a ListCollectionView. It filters
 * that view by demo mode, by two display toggles and by whether any selection criteria exist. Init
 * must run first: it supplies the interactor and the materials, creates the view and subscribes to
 * interactor events that call UpdateData. UpdateData resets the current-selection toggle when told
 * there are no criteria, reapplies the filter and raises change notifications for the counts and
 * the criteria text. The counts come from the whole collection, not from the filtered view.
 */
using Telvibex.Common.App.Interfaces;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using PolSelec.Domain;
using PolSelecNew.Ui.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace PolSelecNew.Ui.ViewModels
{
    public class WerkstoffErgebnisListViewModel : BaseViewmodel
    {
        #region Fields
        bool _anyAuswahlKriterien;
        DmPolSelecFormStoff _currentSelectedDomainFormstoff;
        ObservableCollection<DmPolSelecFormStoff> _domainFormStoffe;
        ListCollectionView _domainFormStoffeView;
        /// <summary>
        /// Stays false until the version provider raises its change event; the constructor does not
        /// read the current value.
        /// </summary>
        bool _isDemoVersion;
        IMainInteractorUi _mainInteractorUi;
        /// <summary>
        /// Setting either toggle only raises a property change. The view's filter reads these
        /// fields when it runs, so the filter must be reapplied, for example by UpdateData or
        /// RefreshFilter, before the list changes.
        /// </summary>
        bool _nurWerkstoffeAktuelleAuswahlAnzeigen;
        bool _nurWerkstoffeDerDemoVersionAnzeigen;
        #endregion

        #region Konstruktor        
        public WerkstoffErgebnisListViewModel()
        {
            ISoftwareVersionProviderBase softwareVersionProvider = PrismServiceManager.Instance
                .Resolve<ISoftwareVersionProviderBase>();

            softwareVersionProvider.OnIsDemoVersionChanged += (isDemoVersion) =>
            {
                IsDemoVersion = isDemoVersion;
            };
        }
        #endregion

        #region Properties       
        public bool AnyAuswahlKriterien
        {
            get => _anyAuswahlKriterien;
            set => SetField(ref _anyAuswahlKriterien, value);
        }

        /// <summary>
        /// A resource lookup delegate supplied from outside, used to resolve the brush keys below.
        /// </summary>
        public System.Func<string, object> OnResourceRequest { get; set; }
        public ICollectionView DomainFormStoffeView
        {
            get
            {
                // Created lazily, and only once the collection exists. Before Init this returns
                // null and the filter methods do nothing.
                if (_domainFormStoffeView == null
                    && _domainFormStoffe != null)
                    _domainFormStoffeView = new ListCollectionView(_domainFormStoffe);

                return _domainFormStoffeView;
            }
        }
        public Brush AuswahlResultBrush
        {
            get
            {
                string resourceKey = _currentSelectedDomainFormstoff?.IstTeilDesErgebnissesDerAktuellenAuswahl == true
                    ? "Brush.TeilDerAuswahl"
                    : "Brush.NichtTeilDerAuswahl";

                // Returns null when no lookup delegate is set or when the resource found is not a
                // SolidColorBrush.
                if (OnResourceRequest?.Invoke(resourceKey) is SolidColorBrush brush)
                {
                    return brush;
                }
                return null;
            }
        }
        public DmPolSelecFormStoff CurrentSelectedDomainFormstoff
        {
            get => _currentSelectedDomainFormstoff;
            set
            {
                if(SetField(ref _currentSelectedDomainFormstoff, value))
                    OnPropertyChanged(nameof(AuswahlResultBrush));
            }
        }
        /// <summary>
        /// Counts every material in the current result, whatever the active view filter; the demo
        /// variant below also requires Useable.
        /// </summary>
        public int AnzahlGefundeneWerkstoffe => _domainFormStoffe == null
                    ? 0
                    : _domainFormStoffe.Count(m => m.IstTeilDesErgebnissesDerAktuellenAuswahl);

        public int AnzahlGefundeneWerkstoffeDemo => _domainFormStoffe == null
            ? 0
            : _domainFormStoffe.Count(m => m.Useable && m.IstTeilDesErgebnissesDerAktuellenAuswahl);

        public bool IsDemoVersion
        {
            get => _isDemoVersion;
            set => SetField(ref _isDemoVersion, value);
        }

        public bool NurWerkstoffeAktuelleAuswahlAnzeigen
        {
            get => _nurWerkstoffeAktuelleAuswahlAnzeigen;
            set => SetField(ref _nurWerkstoffeAktuelleAuswahlAnzeigen, value);
        }
        public bool NurWerkstoffeDerDemoVersionAnzeigen
        {
            get => _nurWerkstoffeDerDemoVersionAnzeigen;
            set => SetField(ref _nurWerkstoffeDerDemoVersionAnzeigen, value);
        }

        public int AnzahlAllerWerkstoffe => _domainFormStoffe?.Count ?? 0;

        public string CountOfCurrentAuswahlKriterienAsText
        {
            get
            {
                // With no interactor or no criteria list the count is null, and null > 0 is false.
                // So 3 criteria give "3", while zero or an unknown count give an empty string.
                int? count = _mainInteractorUi?.GetAktuelleAuswahlKriterien()?.Count;
                return count > 0 ? count.ToString() : string.Empty;
            }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Outside demo mode only the current-selection toggle matters and the demo toggle is
        /// ignored. Items that are not materials are hidden.
        /// </summary>
        bool FilterFormStoffe(object item)
        {
            if (item is DmPolSelecFormStoff formStoff)
            {
                if (IsDemoVersion)
                {
                    return FilterFormStoffe_KontextDemo(formStoff);
                }
                else
                {
                    if (_nurWerkstoffeAktuelleAuswahlAnzeigen)
                    {
                        return formStoff.IstTeilDesErgebnissesDerAktuellenAuswahl;
                    }
                }


                return true;
            }

            return false;
        }
        /// <summary>
        /// With criteria: both toggles on, or only the current-selection toggle on, shows usable
        /// result items; only the demo toggle shows usable items; neither toggle shows all. Without
        /// criteria: the current-selection toggle hides everything, otherwise the demo toggle
        /// limits the list to usable items.
        /// </summary>
        bool FilterFormStoffe_KontextDemo(DmPolSelecFormStoff dmPolSelecFormStoff)
        {
            if (_anyAuswahlKriterien)
            {
                if (_nurWerkstoffeDerDemoVersionAnzeigen)
                {
                    if (_nurWerkstoffeAktuelleAuswahlAnzeigen)
                    {
                        return dmPolSelecFormStoff.Useable && dmPolSelecFormStoff.IstTeilDesErgebnissesDerAktuellenAuswahl;
                    }
                    else
                    {
                        return dmPolSelecFormStoff.Useable;
                    }
                }
                else
                {
                    return !_nurWerkstoffeAktuelleAuswahlAnzeigen || (dmPolSelecFormStoff.Useable && dmPolSelecFormStoff.IstTeilDesErgebnissesDerAktuellenAuswahl);
                }
            }
            else
            {
                if (_nurWerkstoffeAktuelleAuswahlAnzeigen)
                {
                    if (!_anyAuswahlKriterien)
                        return false; // Keine Formstoffe anzeigen wenn keine Auswahlkriterien vorhanden sind

                    return dmPolSelecFormStoff.Useable && dmPolSelecFormStoff.IstTeilDesErgebnissesDerAktuellenAuswahl;
                }
                else
                {
                    return !_nurWerkstoffeDerDemoVersionAnzeigen || dmPolSelecFormStoff.Useable;
                }
            }
        }
        public void RefreshFilter()
        {
            // Recomputes the criteria flag from the interactor before the filter is reassigned,
            // because the demo filter branches on it. Clearing and then setting the filter makes
            // the view evaluate every item again.
            AnyAuswahlKriterien = _mainInteractorUi?.GetAktuelleAuswahlKriterien()?.Any() ?? false;
            ClearFilter();
            SetFilter(FilterFormStoffe);
        }
        /// <summary>
        /// Setzt den entsprechenden Sicht-Filter.
        /// </summary>
        /// <param name="filterPredicate">Token vom Typ System.Predicate, der einen kontextabhängigen Filter definiert</param>
        public void SetFilter(System.Predicate<object> filterPredicate)
        {
            if (DomainFormStoffeView != null)
                DomainFormStoffeView.Filter = filterPredicate;
        }
        /// <summary>
        /// Entfernt den gesetzten Sicht-Filter.
        /// </summary>
        public void ClearFilter()
        {
            if (DomainFormStoffeView != null)
                DomainFormStoffeView.Filter = null;
        }

        /// <summary>
        /// Passing 0 turns off the current-selection toggle through its field, with a manual
        /// notification, and clears the criteria flag. The default null skips that reset.
        /// </summary>
        public void UpdateData(int? countAktuelleAuswahlKriterien = default)
        {
            // Diese Eigenschaft muss auf false gesetzt werden um zu vermeiden dass Formstoffe NICHTS angezeigt wird
            if(countAktuelleAuswahlKriterien == 0)
            {
                _nurWerkstoffeAktuelleAuswahlAnzeigen = false;
                OnPropertyChanged(nameof(NurWerkstoffeAktuelleAuswahlAnzeigen));

                AnyAuswahlKriterien = false;
            }

            DomainFormStoffeView?.Refresh();

            RefreshFilter(); 

            // The counts are computed properties, so their changes are raised here after the data
            // may have changed.
            OnPropertyChanged(nameof(AnzahlGefundeneWerkstoffe));
            OnPropertyChanged(nameof(AnzahlGefundeneWerkstoffeDemo));
            OnPropertyChanged(nameof(AnzahlAllerWerkstoffe));
            OnPropertyChanged(nameof(CountOfCurrentAuswahlKriterienAsText));
        }

        public void Init(IMainInteractorUi mainInteractorUi, List<DmPolSelecFormStoff> alleFormStoffe)
        {
            _mainInteractorUi = mainInteractorUi;

            _mainInteractorUi.OnFormstoffePropertyChanged += (propertyName) =>
            {
                // Only changes to IsBevorzugterWerkstoff trigger a refresh; other material
                // property changes are ignored here.
                if (propertyName == nameof(DmPolSelecFormStoff.IsBevorzugterWerkstoff))
                    UpdateData();
            };

            _mainInteractorUi.OnNewProjectCreated += () =>
            {
                // A new project resets both toggles before the refresh, so neither toggle
                // restricts the list.
                NurWerkstoffeAktuelleAuswahlAnzeigen = false;
                NurWerkstoffeDerDemoVersionAnzeigen = false;
                UpdateData();
            };

            // The given list is copied into a new collection, and the view is rebuilt over it,
            // replacing any view created earlier.
            _domainFormStoffe = new ObservableCollection<DmPolSelecFormStoff>(alleFormStoffe);
            _domainFormStoffeView = new ListCollectionView(_domainFormStoffe);
            OnPropertyChanged(nameof(IsDemoVersion));
        }

        #endregion
    }
}
