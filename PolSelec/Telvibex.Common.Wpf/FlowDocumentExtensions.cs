using System.Windows.Controls;

namespace Telvibex.Common.Wpf
{
    public static class FlowDocumentExtensions
    {
        /// <summary>
        /// Schriftgröße für ein Dokument in diesem Viewer: die des Viewers (also die des Fensters)
        /// </summary>
        public static double GetDocumentFontSize(this FlowDocumentScrollViewer viewer)
        {
            // FontSize is inherited from the window, so documents in this viewer follow the
            // window's font size.
            return viewer.FontSize;
        }
    }
}
