namespace Telvibex.Common.Wpf.Interfaces
{
    /// <summary>
    /// Fenster, das ein View-Model mit einem Dialogergebnis schließen kann
    /// </summary>
    public interface IWinHandling
    {
        /// <summary>
        /// Called with true by accept commands, for example
        /// BevorzugteWerkstoffeViewModel.CmdAccept.
        /// </summary>
        void Close(bool? dialogResult);
    }
}
