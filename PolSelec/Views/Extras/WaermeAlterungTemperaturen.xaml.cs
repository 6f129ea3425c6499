/*
 * Plots one line series per entry of the WärmealterungViewModel's ListOfTemperaturLineSeries.
 * TempErhoehungBeiHalbierungLebensdauer is read from user settings at construction and again
 * whenever the interactor raises OnSettingsAccepted. A change notification for the series list
 * rebuilds the chart on the dispatcher while holding a lock on that list, with a busy indicator
 * open during the rebuild.
 */
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using Telvibex.Common.App.Settings;
using Telvibex.Common.Wpf;
using Telvibex.Common.Wpf.Applications;
using Telvibex.PrismServices;
using PolSelec.Language.Properties;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.ViewModels.Extras;
using System;
using System.Windows;

namespace PolSelecNew.Ui.Views.Extras
{
    public partial class WärmeAlterungTemperaturen : BaseUserControl
    {
        private WärmealterungViewModel _viewModel;
        private readonly IMainInteractorUi _mainInteractorUi;

        public WärmeAlterungTemperaturen()
        {
            InitializeComponent();

            // Any exception during setup is swallowed. The remaining steps, including setting
            // DataContext, are then skipped and the control shows nothing bound.
            try
            {
                _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();
                _viewModel = new WärmealterungViewModel();
                _viewModel.PropertyChanged += ViewModel_PropertyChanged;

                _mainInteractorUi.OnSettingsAccepted += () =>
                {
                    _viewModel.TempErhoehungBeiHalbierungLebensdauer = (int)UserSettingsProvider.GetValue<int>(UserSettingsProvider.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG);
                };

                _viewModel.TempErhoehungBeiHalbierungLebensdauer = (int)UserSettingsProvider.GetValue<int>(UserSettingsProvider.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG);

                DataContext = _viewModel;
            }
            catch (Exception)
            {

            }
        }

        private async void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ListOfTemperaturLineSeries":
                    var busyIndicator = BusyIndicator.Start();
                    // Awaiting the dispatcher call keeps the busy indicator open until the chart
                    // rebuild has finished.
                    await Dispatcher.InvokeAsync(() =>
                    {
                        // die Liste füllt das ViewModel im Hintergrund: lesen erst, wenn keine Aktualisierung läuft
                        lock (_viewModel.ListOfTemperaturLineSeries)
                        {
                            // Clearing first stops series from piling up on repeated
                            // notifications.
                            MyChart.Series.Clear();
                            CreateSeries();
                        }
                    });

                    busyIndicator.Close();

                    break;
            }
        }

        private void CreateSeries()
        {
            foreach (var (title, points) in _viewModel.ListOfTemperaturLineSeries)
            {
                var lineSeries = new LineSeries();
                var chartValues = new ChartValues<ObservablePoint>();
                foreach(var xy in points.ToArray())
                {
                    // X is rounded to a whole number with Math.Round's default midpoint rule, so
                    // 85.6 becomes 86 and 84.5 becomes 84.
                    chartValues.Add(new ObservablePoint(Math.Round(xy.X, 0), xy.Y));
                }

                lineSeries.Values = chartValues;
                lineSeries.Title = title;
                lineSeries.Fill = System.Windows.Media.Brushes.Transparent;
                lineSeries.PointGeometrySize = 5;
                // The tooltip shows Y without decimals, followed by the localized years unit in
                // brackets, so 12.7 shows as 13.
                lineSeries.LabelPoint = p => string.Format("{0:N0} [{1}]", p.Y, PolSelec.Language.Properties.Resources.Jahre);
                lineSeries.LineSmoothness = 0;
                MyChart.Series.Add(lineSeries);
            }
        }

        private void OpenSettings_OnClick(object sender, RoutedEventArgs e)
        {
            // Any accepted change is picked up by the OnSettingsAccepted handler registered in the
            // constructor.
            _mainInteractorUi.OpenSettingsWindow();
        }



    }
}
