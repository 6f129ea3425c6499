/*
 * Finds the local HTML help file, falling back to the German file.
 */
using System;
using System.IO;
using Telvibex.LoggingService;

namespace Telvibex.Common.App.Startup
{
    public static class BaseApp
    {
        /// <summary>
        /// Pfad der lokalen HTML-Hilfe: &lt;Programmordner&gt;/Help/&lt;name&gt;_&lt;language&gt;.html;
        /// gibt es die Datei in der Sprache nicht, die deutsche (&lt;name&gt;_de.html).
        /// </summary>
        public static string GetlocalHelpFilePath(ILoggingService loggingService, string name, string language)
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
            // An empty language means "de". For name PolSelec and language en,
            // Help/PolSelec_en.html is tried, then Help/PolSelec_de.html.
            var path = Path.Combine(folder, $"{name}_{(string.IsNullOrWhiteSpace(language) ? "de" : language)}.html");
            if (File.Exists(path))
                return path;

            var pathDe = Path.Combine(folder, $"{name}_de.html");
            if (File.Exists(pathDe))
                return pathDe;

            // If neither file exists, a warning is logged and the first path is still returned, so
            // callers may get a path that does not exist.
            loggingService?.WarnFormat(typeof(BaseApp), "Hilfedatei nicht gefunden: {0}", path);
            return path;
        }
    }
}
