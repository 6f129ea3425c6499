using System.Windows.Controls;

namespace Telvibex.Common.Wpf
{
    /// <summary>
    /// Basisklasse der UserControls
    /// </summary>
    public class BaseUserControl : UserControl
    {
    }
}
