/*
 * Lets the user pick a climate value and a region with radio buttons, and passes each choice to a
 * view model that this view creates and uses as its data context. At construction, a hint is built
 * as a FlowDocument from a Markdown-formatted resource string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using PolSelec.Definitions.Core;
using PolSelecNew.Ui.ViewModels.Extras;
using Telvibex.Common.Wpf.Markdown;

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
            // The view model is created here rather than passed in, so each instance of this view
            // has its own selection state.
            _viewModel = new KlimakartenViewModel();
            DataContext = _viewModel;

            // der Hinweis hebt die Wahlmöglichkeiten **fett** hervor
            var hinweis = new FlowDocument();
            MarkdownHelper.CreateBlocks(hinweis.Blocks,
                PolSelec.Language.Properties.Resources.Wählen_Sie_zunächst_die_Klimaart____UV_Strahlung___oder___Temperatur____und_danach_die_Region____Kontinent___oder___Global____);
            HinweisKlimaart.Document = hinweis;
        }

        private void Klimawert_OnChecked(object sender, RoutedEventArgs e)
        {
            // The radio button's Tag must hold the exact name of an ETypeOfKlimaWert member.
            // Enum.Parse is case-sensitive here, and it throws on any other text or on a null Tag.
            _viewModel.TypeOfKlimaWert = (EnumDefinitions.ETypeOfKlimaWert)Enum.Parse(
                typeof(EnumDefinitions.ETypeOfKlimaWert), (string)((RadioButton)sender).Tag);
        }

        private void Region_OnChecked(object sender, RoutedEventArgs e)
        {
            // Unlike the climate-value buttons, the region buttons carry the enum name in
            // CommandParameter. A non-string parameter fails the cast, and a null or unknown name
            // makes Enum.Parse throw.
            _viewModel.TypeOfRegion = (EnumDefinitions.ETypeOfRegion)Enum.Parse(
                typeof(EnumDefinitions.ETypeOfRegion), (string)((RadioButton)sender).CommandParameter);
        }
    }
}
