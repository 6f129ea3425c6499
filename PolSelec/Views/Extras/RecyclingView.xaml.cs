/*
 * Draws recycling measurement series as LiveCharts column charts from a RecyclingViewModel that
 * the control creates itself and sets as its DataContext. The view model's PropertyChanged
 * notifications drive all chart work. A change of DataPointsYVon switches between chart, demo text
 * and the KeineVeränderung panel, then rebuilds the measured series. A change of SelectedMessreihe
 * clears the chart. A change of DataPointsY1CalculatedVon swaps only the calculated series, which
 * are told apart by their Tag. Two buttons give the view model a series, either picked in a reused
 * search window or typed into a dialog as an own series.
 */
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using Telvibex.Common.Wpf.Helper;
using Telvibex.PrismServices;
using PolSelec.Definitions.Core;
using PolSelec.Domain;
using PolSelec.Domain.Tuples;
using PolSelec.Language.Properties;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.ViewModels.Extras;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PolSelecNew.Ui.Views.Extras
{
    public partial class RecyclingView : UserControl
    {
        /// <summary>
        /// Resolved once from the Prism service manager and used to load every stored series for
        /// the search window.
        /// </summary>
        private readonly IMainInteractorUi _mainInteractorUi;
        private readonly RecyclingViewModel _viewModel;
        
        /// <summary>
        /// Created on first use and hidden rather than closed, so one instance and its loaded list
        /// stay in use for the control's lifetime.
        /// </summary>
        private RecyclingMessreiheFindenWindow _messreihenWindow;

        public RecyclingView()
        {
            InitializeComponent();

            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();

            _viewModel = new RecyclingViewModel();
            // Each case matches on the property name string, so renaming a view model property
            // stops its case from running without any error.
            _viewModel.PropertyChanged += (sender, args) =>
            {
                switch (args.PropertyName)
                {
                    case "DataPointsYVon":
                        {
                            // An unusable selected series shows only the demo text and empties the
                            // chart, then returns before any series are built or the checkbox is
                            // touched.
                            if (_viewModel.SelectedMessreihe?.Useable == false)
                            {
                                MyChart.Visibility = Visibility.Hidden;
                                TextBlockDemo.Visibility = Visibility.Visible;
                                MyChart.Series?.Clear();
                                return;
                            }

                            TextBlockDemo.Visibility = Visibility.Hidden;
                            // With measured points the chart is cleared here so the rebuild below
                            // starts empty. Without them the chart is hidden, and the panel is
                            // shown only if a series is selected.
                            if (_viewModel.DataPointsYVon != null)
                            {
                                MyChart.Visibility = Visibility.Visible;
                                StackPanelKeineVeränderung.Visibility = Visibility.Hidden;
                                MyChart.Series?.Clear();
                            }
                            else
                            {
                                MyChart.Visibility = Visibility.Hidden;

                                StackPanelKeineVeränderung.Visibility = _viewModel.SelectedMessreihe == null ? Visibility.Collapsed : Visibility.Visible;
                            }

                            // This runs in both branches, so even with DataPointsYVon null it can
                            // still add the Bis series.
                            CreateSeriesOfMessreihen();
                            MyChart.InvalidateVisual();

                            // The means checkbox stays visible in means mode. Otherwise it is
                            // collapsed when VonBisDataPointsSindNichtIdentisch() returns true.
                            if (_viewModel.UseMittelwerte)
                            {
                                CheckBoxMittelwerte.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                CheckBoxMittelwerte.Visibility = _viewModel.VonBisDataPointsSindNichtIdentisch() ? Visibility.Collapsed : Visibility.Visible;
                            }
                            break;
                        }
                    case "SelectedMessreihe":
                        {
                            // Series are cleared only when measured points exist, and the
                            // visibility of the chart and the demo text is left to the
                            // DataPointsYVon case.
                            if (_viewModel.DataPointsYVon != null)
                            {
                                MyChart.Series?.Clear();
                            }

                            // The panel shows only for a non-null, usable selection, and the means
                            // checkbox stays hidden until the DataPointsYVon case sets it again.
                            StackPanelKeineVeränderung.Visibility = _viewModel.SelectedMessreihe == null || !_viewModel.SelectedMessreihe.Useable ? Visibility.Collapsed : Visibility.Visible;
                            
                            CheckBoxMittelwerte.Visibility = Visibility.Hidden;

                            break;
                        }
                    case "DataPointsY1CalculatedVon":
                        {
                            // ToList iterates a copy, because removing from MyChart.Series while
                            // enumerating it would invalidate the enumerator. Only ColumnSeries
                            // with a Tag are removed, and those are the calculated series; the
                            // measured series carry no Tag and remain.
                            foreach (ISeriesView seriesView in MyChart.Series.ToList())
                            {
                                if (seriesView is ColumnSeries item && item.Tag != null)
                                {
                                    MyChart.Series.Remove(item);
                                }
                            }

                            CreateSeriesOfCalculatedValues();

                            MyChart.InvalidateVisual();
                            break;
                        }
                }
            };

            MyChart.UpdaterTick += (sender =>
            {
            });

            DataContext = _viewModel;
        }

        /// <summary>
        /// Converts a value on the first Y axis into a vertical pixel position inside the draw
        /// margin, with max at the top. Example: min 0, max 100, top 10, height 200 and value 25
        /// give ratio (100-25)/100 = 0.75 and position 10 + 0.75*200 = 160. Equal min and max
        /// divide by zero, which gives infinity or NaN.
        /// </summary>
        private double GetChartYAxisPosition(CartesianChart chart, double yValue)
        {
            var axisY = chart.AxisY[0];
            var min = axisY.ActualMinValue;
            var max = axisY.ActualMaxValue;
            var top = chart.Model.DrawMargin.Top;
            var height = chart.Model.DrawMargin.Height;
            var ratio = (max - yValue) / (max - min);
            return top + ratio * height;
        }

        /// <summary>
        /// Adds up to two calculated column series next to the measured ones. The Von series needs
        /// both calculated and measured Von points. The Bis series needs non-empty Bis points,
        /// calculated Bis points and VonBisDataPointsSindNichtIdentisch() returning false.
        /// </summary>
        private void CreateSeriesOfCalculatedValues()
        {
            var vonBisDataPointsSindNichtIdentisch = _viewModel.VonBisDataPointsSindNichtIdentisch();
            if (_viewModel.DataPointsY1CalculatedVon != null && _viewModel.DataPointsYVon != null)
            {
                // Means mode shows only the percentage. Otherwise "min." is appended when the
                // check returns false, so 30 becomes "30% min.", while a true result leaves "30% "
                // with a trailing space.
                var title = _viewModel.UseMittelwerte
                    ? $"{_viewModel.RegeneratAnteilProzent}%"
                    : $"{_viewModel.RegeneratAnteilProzent}% {(vonBisDataPointsSindNichtIdentisch ? "" : "min.")}";
                // The Tag marks the series as calculated so the DataPointsY1CalculatedVon case can
                // remove it. The label shows up to four decimals, so 1.23456 reads "1.2346" and
                // 2.5 reads "2.5".
                var columnSeries = new ColumnSeries
                {
                    Values = _viewModel.DataPointsY1CalculatedVon,
                    StrokeThickness = 1,
                    Fill = _viewModel.UseMittelwerte ? FindResource("Brush.Calculated.Mittelwert") as Brush : FindResource("Brush.Calculated.Von") as Brush,
                    Stroke = Brushes.DarkGreen,
                    Title = title,
                    MaxColumnWidth = 25,
                    Tag = "Tag.Calculated.Von",
                    LabelPoint = chartPoint =>
                        String.Format("{0:0.####}", chartPoint.Y)
                };

                MyChart.Series.Add(columnSeries);
            }

            if (_viewModel.DataPointsYBis != null && _viewModel.DataPointsYBis.Any() && !vonBisDataPointsSindNichtIdentisch &&
                _viewModel.DataPointsY1CalculatedBis != null)
            {
                var title = _viewModel.UseMittelwerte
                    ? $"{_viewModel.RegeneratAnteilProzent}%"
                    : $"{_viewModel.RegeneratAnteilProzent}% max.";

                var columnSeries = new ColumnSeries
                {
                    Values = _viewModel.DataPointsY1CalculatedBis,
                    StrokeThickness = 1,
                    Fill = FindResource("Brush.Calculated.Bis") as Brush,
                    Stroke = Brushes.DarkGreen,
                    Title = title,
                    MaxColumnWidth = 25,
                    Tag = "Tag.Calculated.Bis",
                    LabelPoint = chartPoint =>
                        String.Format("{0:0.####}", chartPoint.Y)
                };

                MyChart.Series.Add(columnSeries);
            }
        }

        /// <summary>
        /// Adds the measured Von series, and also the Bis series when Bis points exist and the
        /// check returns false. Fill brushes come from resources, and the means mode picks the Von
        /// brush and stroke.
        /// </summary>
        private void CreateSeriesOfMessreihen()
        {
            var vonBisDataPointsSindNichtIdentisch = _viewModel.VonBisDataPointsSindNichtIdentisch();
            if (_viewModel.DataPointsYVon != null)
            {
                // The "min." suffix appears only outside means mode and only when
                // VonBisDataPointsSindNichtIdentisch() returned false.
                var title = _viewModel.UseMittelwerte ? "100% (Master)" : vonBisDataPointsSindNichtIdentisch ? "100% (Master)" : "100% (Master) min.";
                var columnSeries = new ColumnSeries
                {
                    Values = _viewModel.DataPointsYVon,
                    StrokeThickness = 1,
                    Fill = _viewModel.UseMittelwerte ? FindResource("Brush.Messreihe.Mittelwerte") as Brush : FindResource("Brush.Messreihe.Von") as Brush,
                    Stroke = _viewModel.UseMittelwerte ? Brushes.BlueViolet : Brushes.Blue,
                    Title = title,
                    MaxColumnWidth = 25,
                    LabelPoint = chartPoint =>
                        String.Format("{0:0.####}", chartPoint.Y)
                };

                MyChart.Series.Add(columnSeries);
            }

            if (_viewModel.DataPointsYBis != null && _viewModel.DataPointsYBis.Any() && !_viewModel.VonBisDataPointsSindNichtIdentisch())
            {
                var title = vonBisDataPointsSindNichtIdentisch ? $"100% ({PolSelec.Language.Properties.Resources.Master})" : $"100% ({PolSelec.Language.Properties.Resources.Master}) max.";
                // Like the Von series, this one has no Tag, so the DataPointsY1CalculatedVon case
                // never removes it.
                var columnSeries = new ColumnSeries
                {
                    Values = _viewModel.DataPointsYBis,
                    StrokeThickness = 1,
                    Fill = FindResource("Brush.Messreihe.Bis") as Brush,
                    Stroke = Brushes.Blue,
                    Title = title,
                    MaxColumnWidth = 25,
                    LabelPoint = chartPoint =>
                        String.Format("{0:0.####}", chartPoint.Y)
                };

                MyChart.Series.Add(columnSeries);
            }
        }

        /// <summary>
        /// The first click builds the window, binds it to the same view model and loads all stored
        /// series into Messreihen. Later clicks only show it again.
        /// </summary>
        private void FindMessreihe_OnClick(object sender, RoutedEventArgs e)
        {
            if (_messreihenWindow == null)
            {
                _messreihenWindow = new RecyclingMessreiheFindenWindow();
                _messreihenWindow.Closing += (o, args) =>
                {
                    // Cancelling the close and hiding the window keeps the instance alive for
                    // reuse, since WPF refuses to Show a window that has been closed.
                    args.Cancel = true;
                    _messreihenWindow.Hide();
                };

                _messreihenWindow.DataContext = _viewModel;

                _viewModel.Messreihen = _mainInteractorUi.GetAlleRecyclingMessreihen();

                // Owned by the main window, so it stays in front of it and is minimized with it.
                _messreihenWindow.Owner = WindowsHelper.GetAppMainWindow();
            }

            _messreihenWindow.Show();
        }

        private void EigeneMessreihe_OnClick(object sender, RoutedEventArgs e)
        {
            // A modal dialog bound to the same view model; only a true dialog result turns the
            // EigeneMessreihe properties into a series.
            var win = new EigeneMessreiheWindow()
            {
                DataContext = _viewModel,
                Owner = WindowsHelper.GetAppMainWindow()
            };
            
            if (win.ShowDialog() == true)
            {
                var dmRecyclingMessreihe = new DmRecyclingMessreihe
                {
                    Messwerte = new List<XY1Y2<double>>()
                };

                // X is a running index starting at 1, so three entered rows get X values 1, 2 and
                // 3 in list order.
                int i = 1;
                foreach (var xY1Y2 in _viewModel.EigeneMessreihe)
                {
                    dmRecyclingMessreihe.Messwerte.Add(new XY1Y2<double>
                    {
                        X = i, 
                        Y1 = xY1Y2.Y1.Value, 
                        Y2 = xY1Y2.Y2.Value
                    });
                    i++;
                }

                dmRecyclingMessreihe.Einheit = _viewModel.EigeneMessreiheEinheit;
                // A true flag selects the linear addition rule; false selects the logarithmic one.
                dmRecyclingMessreihe.TypeOfAdditionsRegel = _viewModel.EigeneMessreiheAdditionsregelLinear ? PolSelec.Definitions.Core.EnumDefinitions.ETypeOfAdditionsRegel.Linear : PolSelec.Definitions.Core.EnumDefinitions.ETypeOfAdditionsRegel.Logarithmisch;
                dmRecyclingMessreihe.Eigenschaft = _viewModel.EigeneMessreiheEigenschaft;
                dmRecyclingMessreihe.Fertigungsverfahren = _viewModel.EigeneMessreiheFertigungsverfahren;

                // The material label is prefixed with the localized own-series text.
                dmRecyclingMessreihe.FormstoffKürzel = $"{PolSelec.Language.Properties.Resources.eigene_Messreihe}: {_viewModel.EigeneMessreiheWerkstoff}";
                // Marked usable so the DataPointsYVon case does not fall back to the demo text for
                // this series.
                dmRecyclingMessreihe.Useable = true;
                _viewModel.SelectedMessreihe = dmRecyclingMessreihe;
            }
        }
    }
}
