/*
 * Shows, for a chosen climate zone, how much water each molding material takes up until
 * saturation, by rescaling the saturation values measured after water storage with the zone's
 * conversion factor. Init builds one row per material from the values the main interactor supplies
 * for the water-storage criterion. UpdateDataAndRecalculation swaps in a new zone and recomputes
 * the rows and the user's own entered value in place. Every computed value is the factor times the
 * stored value divided by 20. The search text narrows the rows into an observable collection bound
 * by the view, and the license state decides whether demo-restricted materials are left out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Telvibex.Common.App.Interfaces;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core;
using PolSelec.Definitions.Core;
using PolSelec.Domain;
using PolSelec.Domain.Tuples;
using PolSelec.Language.Properties;
using PolSelecNew.Ui.DTO;
using PolSelecNew.Ui.Interfaces;
using Color = System.Windows.Media.Color;

namespace PolSelecNew.Ui.ViewModels.Extras;

public class WasserSättigungViewModel : BaseViewmodel
{
    private readonly ILoggingService _loggingService;
    private readonly IMainInteractorUi _mainInteractorUi;
    private Color _colorOfSelectedKlimazone;
    private bool _isDemoVersion;

    private KlimaZonenDaten _klimaDaten;
    private double? _ownValueResultWasserSättKonzentration;
    private double? _ownValueWasserSättKonzentrWasserlagerungProzent;

    /// <summary>
    /// Holds all rows built by Init; the view only sees the subset copied into
    /// _formStoffItemsFiltered.
    /// </summary>
    private List<Wassersättigung_Formstoff> _formStoffItems = new();

    private ObservableCollection<Wassersättigung_Formstoff>
        _formStoffItemsFiltered = new();

    private string _werkstoffbezeichnungSuchtext;

    public WasserSättigungViewModel(KlimaZonenDaten klimaDaten, Color color)
    {
        // Failures while resolving services or subscribing are only logged, which leaves a partly
        // built instance. The logger call is null-conditional because the logger may not be
        // resolved yet when the failure happens.
        try
        {
            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            var softwareVersionProvider = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();

            _klimaDaten = klimaDaten;
            ColorSelectedKlimaZone = color;
            _formStoffItems.Clear();

            // auf SoftwareLicense reagieren
            PrismServiceManager.Instance.Resolve<Prism.Events.IEventAggregator>()
                .GetEvent<LicenseCheckedEvent>().Subscribe(OnLicenseChecked);

            // The demo flag is taken from the version provider now and is later kept in step by
            // both the provider's change event and the license event.
            IsDemoVersion = softwareVersionProvider.IsDemoVersion;

            softwareVersionProvider.OnIsDemoVersionChanged += isDemoVersion => { IsDemoVersion = isDemoVersion; };
        }
        catch (Exception e)
        {
            _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
        }
    }


    public bool IsDemoVersion
    {
        get => _isDemoVersion;
        set => SetField(ref _isDemoVersion, value);
    }

    public Color ColorSelectedKlimaZone
    {
        get => _colorOfSelectedKlimazone;
        set => SetField(ref _colorOfSelectedKlimazone, value);
    }

    /// <summary>
    /// Uses the German designation when the Language setting starts with "de", and the English one
    /// for any other language.
    /// </summary>
    public string KlimazonenText =>
        Language.StartsWith("de") ? _klimaDaten.Bezeichnung : _klimaDaten.BezeichnungEn;

    public double? LuftfeuchteAmBasispunkt => _klimaDaten?.UmrechnungsfaktorWasserSaettigungsKonzentration;

    public double? OwnValueResultWasserSättKonzentration
    {
        get => _ownValueResultWasserSättKonzentration;
        set => SetField(ref _ownValueResultWasserSättKonzentration, value);
    }

    public double? OwnValueWasserSättKonzentrWasserlagerungProzent
    {
        get => _ownValueWasserSättKonzentrWasserlagerungProzent;
        set
        {
            // Recalculation runs only when the entered percentage actually changes; a null entry
            // gives a null result.
            if (!SetField(ref _ownValueWasserSättKonzentrWasserlagerungProzent, value)) return;
            // Berechnung für eingegebene Wassersättigungwerte ab Klimazone 1 bzw. Wasserkonzentration=20g/m³
            OwnValueResultWasserSättKonzentration = CalcWasserSättigungsKonzentration(value);
        }
    }

    public string WerkstoffbezeichnungSuchtext
    {
        get => _werkstoffbezeichnungSuchtext;
        set
        {
            if (!SetField(ref _werkstoffbezeichnungSuchtext, value)) return;
            UpdateFilteredItemCollection();
        }
    }

    public ObservableCollection<Wassersättigung_Formstoff> FormStoffItemsFiltered => _formStoffItemsFiltered;

    public Wassersättigung_Formstoff SelectedTuple { get; set; }


    private void OnLicenseChecked(LicenseCheckedPayload payload)
    {
        // A payload without a FullVersion value counts as demo.
        IsDemoVersion = !(payload.FullVersion ?? false);
    }

    public void UpdateDataAndRecalculation(KlimaZonenDaten klimaDaten, Color color)
    {
        try
        {
            // Order matters: the new zone must be in place before the rows and the own value are
            // recomputed, because both read its conversion factor.
            _klimaDaten = klimaDaten;
            ColorSelectedKlimaZone = color;
            OnPropertyChanged(nameof(KlimazonenText));
            OnPropertyChanged(nameof(LuftfeuchteAmBasispunkt));

            // Berechnung des Nennbereiches
            ReCalculation();
            // ... und für eingegebene Wassersättigungwerte
            OwnValueResultWasserSättKonzentration =
                CalcWasserSättigungsKonzentration(_ownValueWasserSättKonzentrWasserlagerungProzent);
            // Liste neu filtern lassen (Summe der Zeilen ändert sich!)
            UpdateFilteredItemCollection();
        }
        catch (Exception e)
        {
            _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
        }
    }

    private void ReCalculation()
    {
        try
        {
            // Only the climate columns are rewritten; the stored water-storage values stay as Init
            // read them. Example: factor 10 with a stored range of 2 to 4 gives 10*2/20 = 1 to
            // 10*4/20 = 2.
            foreach (var formStoffItem in _formStoffItems)
            {
                var von = _klimaDaten.UmrechnungsfaktorWasserSaettigungsKonzentration *
                          formStoffItem.WasserSättigungsKonzentrationWasserLagerung_Von / 20d;
                var bis = _klimaDaten.UmrechnungsfaktorWasserSaettigungsKonzentration *
                          formStoffItem.WasserSättigungsKonzentrationWasserLagerung_Bis / 20d;
                formStoffItem.BerechneterWasserSättigungsKonzentrationKlima_Von = von;
                formStoffItem.BerechneterWasserSättigungsKonzentrationKlima_Bis = bis;
            }
        }
        catch (Exception e)
        {
            _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
        }
    }

    private double? CalcWasserSättigungsKonzentration(double? wasserSättigungsKonzentrationWasserLagerungProzent)
    {
        try
        {
            if (_klimaDaten == null || wasserSättigungsKonzentrationWasserLagerungProzent == null) return null;
            // With factor 20 the entered value comes back unchanged; factor 30 with an entry of 4
            // gives 30*4/20 = 6.
            return _klimaDaten.UmrechnungsfaktorWasserSaettigungsKonzentration *
                   wasserSättigungsKonzentrationWasserLagerungProzent.Value / 20d;
        }
        catch (Exception e)
        {
            _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// Rebuilds the filtered rows in the same collection instance, so the bound view keeps its
    /// reference. An empty or null search text shows every row. Otherwise a row stays only if its
    /// designation contains the text by a case-sensitive ordinal match, and rows whose designation
    /// chain has a null link drop out.
    /// </summary>
    private void UpdateFilteredItemCollection()
    {
        try
        {
            // so nur selektierte Formstoffe anzeigen lassen
            _formStoffItemsFiltered.Clear();
            // Liste mit allen Formstoffen holen
            var formstoffe = _formStoffItems.Where(m =>
                string.IsNullOrEmpty(_werkstoffbezeichnungSuchtext) ||
                m.DomainPolSelecFormStoff?.PolSelecFormStoff?.Bezeichnung?.Contains(_werkstoffbezeichnungSuchtext) ==
                true);
            // gefilterte Liste erzeugen und für das UI in Eigenschaft speichern
            foreach (var value in formstoffe)
            {
                _formStoffItemsFiltered.Add(value);
            }

            OnPropertyChanged(nameof(FormStoffItemsFiltered));
        }
        catch (Exception e)
        {
            _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
        }
    }


    public void Init(List<DmPolSelecFormStoff> formstoffe)
    {
        try
        {
            // The demo check reads the flag as it stands when Init runs; a later license change
            // alters IsDemoVersion but does not rebuild these rows.
            foreach (var formstoff in formstoffe)
            {
                if (_isDemoVersion && !formstoff.Useable) continue;
                var ws = new Wassersättigung_Formstoff();
                ws.DomainPolSelecFormStoff = formstoff;
                // Asks the interactor for the from and to values of this material's
                // water-uptake-to-saturation criterion. The raw values are kept as the
                // water-storage range and are scaled into the climate range below.
                _mainInteractorUi.GetVonBisValuesByAuswahlkriterium(formstoff.PolSelecFormStoff.Id,
                    Constants.Auswahlkriterium_Bezeichner_WasseraufnahmeBisZurSaettigungNachWasserlagerung, out var vonWsGehalt, out var bisWsGehalt);

                // die darzustellenden Wassersättigungwerte ggf. umrechnen...
                var von = _klimaDaten.UmrechnungsfaktorWasserSaettigungsKonzentration * vonWsGehalt / 20d;
                var bis = _klimaDaten.UmrechnungsfaktorWasserSaettigungsKonzentration * bisWsGehalt / 20d;
                ws.WasserSättigungsKonzentrationWasserLagerung_Von = vonWsGehalt;
                ws.WasserSättigungsKonzentrationWasserLagerung_Bis = bisWsGehalt;
                ws.BerechneterWasserSättigungsKonzentrationKlima_Von = von;
                ws.BerechneterWasserSättigungsKonzentrationKlima_Bis = bis;
                _formStoffItems.Add(ws);
            }

            UpdateFilteredItemCollection();
        }
        catch (Exception e)
        {
            _loggingService?.Error(GetType(), MethodBase.GetCurrentMethod()?.Name + ": " + e.Message);
        }
    }
}
