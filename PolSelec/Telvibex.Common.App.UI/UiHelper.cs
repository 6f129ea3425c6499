using System.Windows;

namespace Telvibex.Common.App.UI
{
    public static class UiHelper
    {
        /// <summary>
        /// Macht die Ressourcen des Hauptfensters (Brushes, Styles) in einem weiteren Fenster verfügbar.
        /// </summary>
        public static void MergeWithMainWindowResourceDictionary(ResourceDictionary resources)
        {
            var mainResources = Application.Current?.MainWindow?.Resources;
            // Does nothing without a main window, when called with the main window's own
            // dictionary, or when it is already merged. Repeated calls therefore add it only once.
            if (resources == null || mainResources == null || ReferenceEquals(resources, mainResources)
                || resources.MergedDictionaries.Contains(mainResources))
                return;

            resources.MergedDictionaries.Add(mainResources);
        }
    }
}
