/*
 * Lists the climate zones, each paired with a colour. The colour comes from a database colour
 * table, looked up by the zone's KoeppenKlassifikationen value. Choosing a zone opens a single
 * modeless water-saturation window owned by the application's main window. While that window is
 * open, later choices only update and activate it. When it closes, the field is cleared and the
 * list selection is reset, so the same zone can be chosen again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Telvibex.Common.Wpf.Helper;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core;
using PolSelec.Domain;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.ViewModels.Extras;

namespace PolSelecNew.Ui.Views.Extras
{
    /// <summary>
    /// Klimazonen mit ihren Farben; die gewählte wird im (einen) WasserSättigungWindow gezeigt.
    /// </summary>
    public partial class WasserSättigungView : UserControl
    {
        private readonly IMainInteractorUi _mainInteractorUi;
        private WasserSättigungWindow _wasserSättigungWindow;

        public WasserSättigungView()
        {
            InitializeComponent();
            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();

            var farben = AuswahlInteractor.ParseColorTable(_mainInteractorUi.GetColorTableKlimaDaten());
            // A null zone list from the interactor yields an empty list box instead of an
            // exception.
            ListBoxKlimaZonen.ItemsSource = (_mainInteractorUi.GetAlleKlimaZonenDaten() ?? new List<KlimaZonenDaten>())
                .Select(m => new KeyValuePair<KlimaZonenDaten, Color>(m, GetFarbe(farben, m.KoeppenKlassifikationen)))
                .ToList();
        }

        /// <summary>
        /// Returns Transparent when the classification is null, is not in the table, or has a
        /// colour text that ColorConverter cannot convert. The classification is trimmed before
        /// lookup, so " Af " is looked up as "Af".
        /// </summary>
        private static Color GetFarbe(Dictionary<string, string> farben, string koeppen)
        {
            try
            {
                if (koeppen != null && farben.TryGetValue(koeppen.Trim(), out var farbe))
                    return (Color)ColorConverter.ConvertFromString(farbe);
            }
            catch (System.Exception)
            {
            }

            return Colors.Transparent;
        }

        private void ListBoxKlimaZonen_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselection returns here without opening anything. This includes the null selection
            // set when the window closes.
            if (!(ListBoxKlimaZonen.SelectedItem is KeyValuePair<KlimaZonenDaten, Color> klimaZone))
                return;

            if (_wasserSättigungWindow == null)
            {
                var viewModel = new WasserSättigungViewModel(klimaZone.Key, klimaZone.Value);
                // Init receives every moulding compound from the main window's cached list, not
                // only those in the current selection result.
                viewModel.Init(_mainInteractorUi.GetAlleFormstoffe());
                _wasserSättigungWindow = new WasserSättigungWindow
                {
                    DataContext = viewModel,
                    Owner = WindowsHelper.GetAppMainWindow()
                };
                _wasserSättigungWindow.Closed += (o, args) =>
                {
                    _wasserSättigungWindow = null;
                    ListBoxKlimaZonen.SelectedItem = null;
                };
                _wasserSättigungWindow.Show();
            }
            else
            {
                // The existing window and its view model are reused, and the new zone and its
                // colour are pushed into them.
                _wasserSättigungWindow.UpdateData(klimaZone.Key, klimaZone.Value);
                _wasserSättigungWindow.Activate();
            }
        }
    }
}
