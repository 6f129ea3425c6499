/*
 * Settings dialog that merges in the main window's resources and closes with a given dialog result
 * through IWinHandling.
 */
using System.Windows;
using Telvibex.Common.App.UI;
using Telvibex.Common.Wpf.Interfaces;

namespace PolSelecNew.Ui.Views;

/// <summary>
///     Interaktionslogik für SettingsWindow.xaml
/// </summary>
public partial class SettingsWindow : Window, IWinHandling
{
    public SettingsWindow()
    {
        InitializeComponent();

        UiHelper.MergeWithMainWindowResourceDictionary(this.Resources);
    }

    public void Close(bool? dialogResult)
    {
        // WPF throws InvalidOperationException here unless the window was shown with ShowDialog.
        this.DialogResult = dialogResult;
        this.Close();
    }
}
