/*
 * Main window view model that adds the local help commands to the shared main view model and
 * tracks whether a full license is active. The constructor subscribes to the license-checked
 * event, whose handler updates the version provider and announces the change to
 * IsSoftwareFullVersion.
 */
using Telvibex.Common.App.UI.ViewModels;
using Telvibex.Common.Wpf.Applications.Provider;
using Telvibex.Common.App.Interfaces;
using Telvibex.Common.App.Startup;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using Prism.Events;
using System;
using System.Reflection;

namespace PolSelecNew.Ui.ViewModels
{
    public class MainInteractorUiViewModel : CommonAppMainViewModel
    {
        private readonly ISoftwareVersionProviderBase _softwareVersionProvider;

        public MainInteractorUiViewModel()
        {
            CopyRightText = "Copyright © 1987-2026, Telvibex GbR Berlin";
            _eventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();

            _softwareVersionProvider = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();

            _eventAggregator.GetEvent<LicenseCheckedEvent>()?.Subscribe(OnLicenseChecked);
        }

       

        protected override void CmdLocalHelp_Execute(object obj)
        {
            HtmlHelpProvider.Instance.ShowHelp();
        }


        protected override void CmdLocalHelpHandelsProdukteDb_Execute(object obj)
        {
            // Resolves the local help file for "HandelsProdukteDb" in the current language, then
            // shows it.
            var helpfile = BaseApp.GetlocalHelpFilePath(LoggingService, "HandelsProdukteDb", Language);
            
            HtmlHelpProvider.Instance.ShowHelp(null, helpfile);
        }

        /// <summary>
        /// False both for a demo version and when no version provider could be resolved.
        /// </summary>
        public bool IsSoftwareFullVersion => _softwareVersionProvider?.IsDemoVersion == false;

        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            try
            {
                // A null payload, or a FullVersion that is not true, counts as a demo version.
                _softwareVersionProvider.IsDemoVersion = payload?.FullVersion != true;
                OnPropertyChanged(nameof(IsSoftwareFullVersion));
            }
            catch (Exception exception)
            {
                LoggingService?.ErrorFormat(GetType(),
                    MethodBase.GetCurrentMethod()?.Name + ": " + exception.Message);
            }
        }
    }
}
