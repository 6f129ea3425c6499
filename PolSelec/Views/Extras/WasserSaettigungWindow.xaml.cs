/*
 * A window that merges the main window's resources and takes its WasserSättigungViewModel from the
 * DataContext. UpdateData passes climate zone data and a colour to that view model for
 * recalculation.
 */
using PolSelec.DataModel.Core;
using PolSelecNew.Ui.ViewModels.Extras;
using System.Windows;
using System.Windows.Media;

namespace PolSelecNew.Ui.Views.Extras
{
    public partial class WasserSättigungWindow : Window
    {
        private WasserSättigungViewModel _viewModel;

        public WasserSättigungWindow()
        {
            InitializeComponent();
            Telvibex.Common.App.UI.UiHelper.MergeWithMainWindowResourceDictionary(Resources);
            DataContextChanged += (sender, args) =>
            {
                _viewModel = DataContext as WasserSättigungViewModel;
            };
        }

        public void UpdateData(KlimaZonenDaten klimaZonenDaten, Color color)
        {
            // Does nothing while the DataContext is not a WasserSättigungViewModel.
            _viewModel?.UpdateDataAndRecalculation(klimaZonenDaten, color);
        }

    }
}
