/*
 * A window whose constructor loads its XAML and then merges the main window's resource dictionary
 * into its own resources.
 */
using Telvibex.Common.App.UI;
using System.Windows;

namespace PolSelecNew.Ui.Views.EinsatzAnforderungen
{
	public partial class EinsatzAnforderungenWindow : Window
	{
		public EinsatzAnforderungenWindow()
		{
			InitializeComponent();
			UiHelper.MergeWithMainWindowResourceDictionary(Resources);
		}
	}
}
