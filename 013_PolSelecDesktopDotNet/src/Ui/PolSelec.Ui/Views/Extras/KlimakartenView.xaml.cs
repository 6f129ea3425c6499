using System;
using System.Windows;
using System.Windows.Controls;
using PolSelec.Definitions.Core;
using PolSelecNew.Ui.ViewModels.Extras;

namespace PolSelecNew.Ui.Views.Extras
{
    /// <summary>
    /// Klimakarten: Klimawert und Region wählen, die Karte wird angezeigt.
    /// </summary>
    public partial class KlimakartenView : UserControl
    {
        private readonly KlimakartenViewModel _viewModel;

        public KlimakartenView()
        {
            InitializeComponent();
            _viewModel = new KlimakartenViewModel();
            DataContext = _viewModel;
        }

        private void Klimawert_OnChecked(object sender, RoutedEventArgs e)
        {
            _viewModel.TypeOfKlimaWert = (EnumDefinitions.ETypeOfKlimaWert)Enum.Parse(
                typeof(EnumDefinitions.ETypeOfKlimaWert), (string)((RadioButton)sender).Tag);
        }

        private void Region_OnChecked(object sender, RoutedEventArgs e)
        {
            _viewModel.TypeOfRegion = (EnumDefinitions.ETypeOfRegion)Enum.Parse(
                typeof(EnumDefinitions.ETypeOfRegion), (string)((RadioButton)sender).CommandParameter);
        }
    }
}
