/*
 * Holds one editable setting, the temperature increase value, in a settings dialog, loaded from
 * the user settings provider when constructed. Accept only closes the window with true; this class
 * does not write the value back. Reset sets the value to 10 and is enabled only while it differs
 * from 10.
 */
using Telvibex.Common.App.Settings;
using Telvibex.Common.Wpf.Interfaces;
using Telvibex.MVVM;
using System.Windows.Input;

namespace PolSelecNew.Ui.ViewModels
{
    public class SettingsViewModel : BaseViewmodel
    {
        private ICommand _cmdAccept;
        private ICommand _cmdResetToDefaultValues;
        private IWinHandling _winHandling;

        public SettingsViewModel(IWinHandling winHandling)
        {
            _winHandling = winHandling;
            TempErhoehungBeiLebensdauerHalbierung = (int)UserSettingsProvider.GetValue<int>(UserSettingsProvider.KEY_TEMPERHOEHUNGBEILEBENSDAUERHALBIERUNG);
        }

        public ICommand CmdAccept => _cmdAccept ?? (_cmdAccept = new RelayCommand(CmdAccept_Execute));

        public ICommand CmdResetToDefaultValues => _cmdResetToDefaultValues ?? (_cmdResetToDefaultValues = new RelayCommand(CmdResetToDefaultValues_Execute, CmdResetToDefaultValues_CanExecute));

        public int TempErhoehungBeiLebensdauerHalbierung { get; set; }

        private void CmdAccept_Execute(object obj)
        {
            _winHandling.Close(true);
        }
        private bool CmdResetToDefaultValues_CanExecute(object obj)
        {
            // Compares against the same constant 10 that the reset writes.
            return TempErhoehungBeiLebensdauerHalbierung != 10;
        }

        private void CmdResetToDefaultValues_Execute(object obj)
        {
            TempErhoehungBeiLebensdauerHalbierung = 10;
            // The auto-property raises no change notification itself, so the view only sees the
            // reset through this call.
            NotifyPropertyChanged(m => TempErhoehungBeiLebensdauerHalbierung);
        }
    }
}
