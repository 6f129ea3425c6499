/*
 * Material selection view that creates its own WerkstoffAuswahlViewModel as its DataContext.
 */
using System;
using System.Windows.Controls;
using PolSelecNew.Ui.ViewModels;

namespace PolSelecNew.Ui.Views;

/// <summary>
/// Interaktionslogik für WerkstoffAuswahlView.xaml
/// </summary>
public partial class WerkstoffAuswahlView : UserControl
{
    public WerkstoffAuswahlView()
    {
        InitializeComponent();
        try
        {
            // An exception from the view model constructor is swallowed, leaving the DataContext
            // unset or inherited from the parent.
            this.DataContext = new WerkstoffAuswahlViewModel();
        }
        catch ( Exception )
        {
        }
    }
}
