using System.Windows;

namespace Telvibex.Common.Wpf.Helper
{
    public static class WindowsHelper
    {
        /// <summary>
        /// Hauptfenster der Anwendung (Owner der Dialoge)
        /// </summary>
        public static Window GetAppMainWindow()
        {
            // Null without a current Application, or before a main window has been set.
            return Application.Current?.MainWindow;
        }
    }
}
