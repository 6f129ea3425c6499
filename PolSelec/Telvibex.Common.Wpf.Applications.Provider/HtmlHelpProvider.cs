/*
 * Opens help files with the shell's associated program. The parameterless ShowHelp builds the path
 * from the entry assembly's name and the UI language through BaseApp. Failures are logged rather
 * than thrown.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using Telvibex.Common.App.Startup;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismServices;

namespace Telvibex.Common.Wpf.Applications.Provider
{
    /// <summary>
    /// Öffnet die lokale HTML-Hilfe im Standardbrowser
    /// </summary>
    public class HtmlHelpProvider
    {
        public static HtmlHelpProvider Instance { get; } = new HtmlHelpProvider();

        /// <summary>
        /// Öffnet die Hilfe des Programms: Help/&lt;Programmname&gt;_&lt;Sprache&gt;.html
        /// </summary>
        public void ShowHelp()
        {
            // A null entry assembly leaves name null, which the path format renders as empty,
            // giving e.g. _de.html.
            var name = Assembly.GetEntryAssembly()?.GetName().Name;

            ShowHelp(null, BaseApp.GetlocalHelpFilePath(GetLoggingService(), name, BaseViewmodel.GetUiLanguage()));
        }

        /// <summary>
        /// Öffnet die Hilfedatei helpFile mit dem Standardprogramm (Browser)
        /// </summary>
        public void ShowHelp(Window owner, string helpFile)
        {
            try
            {
                // UseShellExecute opens the .html file in its associated program instead of
                // starting it as an executable.
                Process.Start(new ProcessStartInfo(helpFile) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                GetLoggingService()?.ErrorFormat(GetType(), "{0}: {1}: {2}", nameof(ShowHelp), helpFile, ex.Message);
            }
        }

        private static ILoggingService GetLoggingService()
        {
            try
            {
                return PrismServiceManager.Instance.Resolve<ILoggingService>();
            }
            catch (InvalidOperationException)
            {
                // Help and error logging still work before logging is registered, because a
                // missing logger just yields null.
                return null;
            }
        }
    }
}
