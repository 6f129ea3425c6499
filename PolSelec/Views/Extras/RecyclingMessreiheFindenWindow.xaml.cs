/*
 * A dialog for finding a recycling measurement series. Whoever opens it sets a RecyclingViewModel
 * as its data context. A checkbox forwards the demo-only filter to that view model, and the grid
 * forwards the chosen series.
 */
using PolSelec.Domain;
using PolSelecNew.Ui.ViewModels.Extras;
using System.Windows;
using System.Windows.Controls;

namespace PolSelecNew.Ui.Views.Extras
{
    public partial class RecyclingMessreiheFindenWindow : Window
    {
        public RecyclingMessreiheFindenWindow()
        {
            InitializeComponent();
            Telvibex.Common.App.UI.UiHelper.MergeWithMainWindowResourceDictionary(Resources);
        }

        /// <summary>
        /// IsChecked is compared with true, so an indeterminate (null) state counts as unchecked.
        /// Without a RecyclingViewModel as data context, the click does nothing.
        /// </summary>
        private void CheckBoxNurDemoMessreihen_OnClick(object sender, RoutedEventArgs e)
        {
            (DataContext as RecyclingViewModel)?.FilterMessreihen(CheckBoxNurDemoMessreihen.IsChecked == true);
        }

        /// <summary>
        /// A null SelectedItem is ignored, so the view model keeps the last series that was really
        /// chosen.
        /// </summary>
        private void DataGridMessreihen_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // nur eine gewählte Messreihe übernehmen: beim Filtern verschwindet die Auswahl aus der Liste, nicht aus der Ansicht
            if (DataGridMessreihen.SelectedItem is DmRecyclingMessreihe messreihe && DataContext is RecyclingViewModel viewModel)
                viewModel.SelectedMessreihe = messreihe;
        }
    }
}
