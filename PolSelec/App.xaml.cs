/*
 * Starts the application. It fills the service registry, initialises the data service with the
 * configured database password, loads user settings with two defaults, shows the main window and
 * finally publishes a license result that is not a full version. The order matters because later
 * steps resolve services that earlier steps registered.
 */
using System;
using System.Windows;
using Telvibex.Common;
using Telvibex.Common.App.DataExchange;
using Telvibex.Common.App.Interfaces;
using Telvibex.Common.App.Settings;
using Telvibex.LoggingService;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using PolSelec.Helper;
using PolSelecNet48.DataService;
using PolSelecNew.Ui.Views;
using Prism.Events;

namespace PolSelecNew.Ui
{
    /// <summary>
    /// Start von PolSelec: Dienste registrieren, Benutzereinstellungen laden, Hauptfenster zeigen.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var services = PrismServiceManager.Instance;
            // Logging is registered first because the data service's Init resolves it and
            // otherwise keeps no logger.
            services.RegisterInstance<ILoggingService>(LoggingService.Instance);
            var eventAggregator = new EventAggregator();
            services.RegisterInstance<IEventAggregator>(eventAggregator);
            services.RegisterInstance<ISoftwareVersionProviderBase>(new SoftwareVersionProvider("PolSelec"));

            var dataService = new PolSelecNet48DataService();
            // The password comes from the DatabasePassword appSetting and is null if that key is
            // missing.
            dataService.Init(FnWrapper.GetT56ffgHm());
            // Registered under its concrete type PolSelecNet48DataService, so it must be resolved
            // by that type.
            services.RegisterInstance(dataService);

            var folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            UserSettingsProvider.SetMinimumDefaultSettings();
            // Settings live under the application-data folder; the two entries supply defaults, 10
            // as an int and the My Documents path as a string.
            UserSettingsProvider.Init(folder, "PolSelec", true,
                new UserSetting
                {
                    Key = UserSettingsProvider.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG, Type = typeof(int), Value = "10"
                },
                new UserSetting
                {
                    Key = UserSettingsProvider.KEY_FOLDER_PROJECT_FILES, Type = typeof(string),
                    Value = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
                });

            // das Hauptfenster registriert sich selbst als IMainInteractorUi
            var mainWindow = new MainInteractorUi();
            MainWindow = mainWindow;
            // The license event is published after the window exists. Prism delivers only to
            // subscribers present at Publish, so handlers subscribed while the window was built
            // receive it.
            mainWindow.Show();

            // Es gibt keinen Lizenzschlüssel, keine Aktivierung und keinen Server: PolSelec läuft als Demoversion.
            eventAggregator.GetEvent<LicenseCheckedEvent>().Publish(new LicenseCheckedPayload { FullVersion = false });
        }
    }
}
