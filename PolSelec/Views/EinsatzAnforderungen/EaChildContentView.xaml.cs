/*
 * Forwards selection changes of a tree to the EinsatzAnforderungenViewModel that arrives as the
 * data context.
 */
using PolSelec.Domain;
using PolSelecNew.Ui.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PolSelecNew.Ui.Views.EinsatzAnforderungen
{
	public partial class EaChildContentView : UserControl
	{
		private EinsatzAnforderungenViewModel _viewModel;

		public EaChildContentView()
		{
			InitializeComponent();

			DataContextChanged += (sender, args) =>
			{
				// This runs again on every DataContext change, and a context of any other type
				// leaves the field null.
				_viewModel = DataContext as EinsatzAnforderungenViewModel;
			};
		}

		private void TreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// A selected item that is not a DmEinsatzAnforderung is passed on as null.
			_viewModel.EinsatzAnforderungKnotenSelected(e.NewValue as DmEinsatzAnforderung);
		}
	}
}
