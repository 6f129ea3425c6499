/*
 * A dialog that shares the main window's resources and closes with a true result when OK is
 * clicked.
 */
using System.Windows;

namespace PolSelecNew.Ui.Views.Extras
{
    public partial class EigeneMessreiheWindow : Window
    {
        public EigeneMessreiheWindow()
        {
            InitializeComponent();
            Telvibex.Common.App.UI.UiHelper.MergeWithMainWindowResourceDictionary(Resources);
        }

        private void ButtonOk_OnClick(object sender, RoutedEventArgs e)
        {
            // On a window opened with ShowDialog, setting DialogResult closes it, and ShowDialog
            // then returns true.
            DialogResult = true;
        }
    }
}
