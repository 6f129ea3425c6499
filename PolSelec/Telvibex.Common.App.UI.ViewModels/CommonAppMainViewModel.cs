using System.Windows.Input;
using Prism.Events;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismServices;

namespace Telvibex.Common.App.UI.ViewModels
{
    /// <summary>
    /// Basis des View-Models eines Hauptfensters: Copyright-Text, Logging und die Befehle der lokalen Hilfe
    /// </summary>
    public abstract class CommonAppMainViewModel : BaseViewmodel
    {
        protected IEventAggregator _eventAggregator;
        private string _copyRightText;
        private ICommand _cmdLocalHelp;
        private ICommand _cmdLocalHelpHandelsProdukteDb;

        /// <summary>
        /// The logging service is resolved once, here. PrismServiceManager must therefore be set up
        /// before any derived main view model is created.
        /// </summary>
        protected CommonAppMainViewModel()
        {
            LoggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
        }

        public ILoggingService LoggingService { get; }

        public string CopyRightText
        {
            get => _copyRightText;
            set => SetField(ref _copyRightText, value);
        }

        /// <summary>
        /// Öffnet die lokale Hilfe des Programms
        /// </summary>
        public ICommand CmdLocalHelp => _cmdLocalHelp ??= new RelayCommand(CmdLocalHelp_Execute);

        /// <summary>
        /// Öffnet die lokale Hilfe zur Datenbank der Handelsprodukte
        /// </summary>
        public ICommand CmdLocalHelpHandelsProdukteDb =>
            _cmdLocalHelpHandelsProdukteDb ??= new RelayCommand(CmdLocalHelpHandelsProdukteDb_Execute);

        /// <summary>
        /// Empty by default, so CmdLocalHelp does nothing unless a derived view model overrides
        /// this.
        /// </summary>
        protected virtual void CmdLocalHelp_Execute(object obj)
        {
        }

        /// <summary>
        /// Empty by default, so CmdLocalHelpHandelsProdukteDb does nothing unless overridden.
        /// </summary>
        protected virtual void CmdLocalHelpHandelsProdukteDb_Execute(object obj)
        {
        }
    }
}
