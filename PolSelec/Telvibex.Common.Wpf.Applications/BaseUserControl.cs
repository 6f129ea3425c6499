using System.Windows.Controls;

namespace Telvibex.Common.Wpf.Applications
{
    /// <summary>
    /// Basisklasse der UserControls
    /// </summary>
    public class BaseUserControl : UserControl
    {
    }
}
