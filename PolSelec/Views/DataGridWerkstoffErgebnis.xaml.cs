/*
 * Result data grid view whose code only loads its XAML layout.
 */
using System.Windows.Controls;

namespace PolSelecNew.Ui.Views;

/// <summary>
/// Ergebnisgrid
/// </summary>
public partial class DataGridWerkstoffErgebnis
{
    public DataGridWerkstoffErgebnis()
    {
        InitializeComponent();
    }
}
