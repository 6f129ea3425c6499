/*
 * A dialog for the preferred materials that shares the main window's resources. Code holding it as
 * IWinHandling can close it with a chosen result.
 */
using System.Windows;
using Telvibex.Common.App.UI;
using Telvibex.Common.Wpf.Interfaces;

namespace PolSelecNew.Ui.Views.Project
{
    public partial class BevorzugteWerkstoffeWindow : Window, IWinHandling
    {
        public BevorzugteWerkstoffeWindow()
        {
            InitializeComponent();
            UiHelper.MergeWithMainWindowResourceDictionary(Resources);
        }

        public void Close(bool? dialogResult)
        {
            // DialogResult is set first so that ShowDialog returns the given value. Setting it
            // only works while the window is shown modally.
            DialogResult = dialogResult;
            Close();
        }
    }
}
