/*
 * Lets the user pick a list of preferred material names from all known material names, as a
 * dialog. Init must run first: it fills the full name list, stores a snapshot of the project's
 * preferred names and moves those names into the preferred list. The add and remove commands move
 * names between the two lists, acting on entries whose bool Value is true. The selectable list is
 * rebuilt on each read from the full list, leaving out preferred names and applying FilterText.
 * Accept closes the window handler with true, and is enabled only while the preferred names differ
 * from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Telvibex.Common;
using Telvibex.Common.Wpf.Interfaces;
using Telvibex.MVVM;
using PolSelec.Domain;

namespace PolSelecNew.Ui.ViewModels
{
    public class BevorzugteWerkstoffeViewModel : BaseViewmodel
    {
        /// <summary>
        /// Current preferred names; an entry's Value marks it for removal by CmdRemove.
        /// </summary>
        private ObservableCollection<KeyValuePairExt<string, bool>> _bevorzugteWerkstoffe = new ObservableCollection<KeyValuePairExt<string, bool>>();
        private ICommand _cmdAccept;
        private ICommand _cmdAdd;
        private ICommand _cmdRemove;
        private string _filterText;
        /// <summary>
        /// Every name passed to Init plus names re-added on removal; Value marks an entry for
        /// adding by CmdAdd.
        /// </summary>
        private OptimizedObservableCollection<KeyValuePairExt<string, bool>> _selectableWerkstoffbezeichnungen = new OptimizedObservableCollection<KeyValuePairExt<string, bool>>();
        private IWinHandling _winHandling;
        /// <summary>
        /// Sorted preferred names joined with "_", taken in Init before any change; for example PA6
        /// and ABS give "ABS_PA6".
        /// </summary>
        private string _bevorzugteWerkstoffeString_ToCompareChanged;

        public BevorzugteWerkstoffeViewModel(IWinHandling winHandling = null)
        {
            _winHandling = winHandling;
        }

        public ObservableCollection<KeyValuePairExt<string, bool>> BevorzugteWerkstoffe
        {
            get
            {
                try
                {
                    // Sorts the backing collection on each read and returns that same instance, so
                    // callers that add to or remove from the result change the real list.
                    OptimizedObservableCollection<KeyValuePairExt<string, bool>>.Sort(_bevorzugteWerkstoffe, m => m.Key, true);
                    return _bevorzugteWerkstoffe;
                }
                catch (Exception e)
                {
                    return null;
                }
            }
        }

        public ICommand CmdAccept => _cmdAccept ?? (_cmdAccept = new RelayCommand(CmdAccept_Execute, CmdAccept_CanExecute));

        public ICommand CmdAdd => _cmdAdd ?? (_cmdAdd = new RelayCommand(CmdAdd_Execute, CmdAdd_CanExecute));

        public ICommand CmdRemove => _cmdRemove ?? (_cmdRemove = new RelayCommand(CmdRemove_Execute, CmdRemove_CanExecute));

        public string FilterText
        {
            get => _filterText;
            set
            {
                _filterText = value;
                // The filtered list is computed in its getter, so it is this property the view
                // must be told to re-read.
                OnPropertyChanged(nameof(SelectableWerkstoffBezeichnungen));
            }
        }

        /// <summary>
        /// Verfügbare Werkstoffbezeichnungen, welche ausgewählt werden können
        /// </summary>
        public List<KeyValuePairExt<string, bool>> SelectableWerkstoffBezeichnungen
        {
            get
            {
                try
                {
                    var bevorzugte = _bevorzugteWerkstoffe.Select(x => x.Key).ToList();
                    // The filter is an ordinal, case-sensitive substring test, so "PA" matches
                    // "PA6" but not "pa6"; an empty or null filter keeps every name, and a new
                    // list is built on each call.
                    return _selectableWerkstoffbezeichnungen.Where(m => (string.IsNullOrEmpty(_filterText) || m.Key.IndexOf(_filterText, StringComparison.Ordinal) >= 0) && !bevorzugte.Contains(m.Key)).ToList();
                }
                catch (Exception e)
                {
                    return null;
                }
            }
        }

        public bool BevorzugteWerkstoffeVorhanden => _bevorzugteWerkstoffe.Any();

        /// <summary>
        /// Expects non-null lists; the full list is appended to without clearing, so a second call
        /// would add every name again.
        /// </summary>
        public void Init(List<DmPolSelecFormStoff> alleFormstoffe, List<string> projectBevorzugteWerkstoffe)
        {
            foreach (var item in alleFormstoffe.OrderBy(m => m.PolSelecFormStoff_Bezeichnung))
            {
                _selectableWerkstoffbezeichnungen.Add(new KeyValuePairExt<string, bool>(item.PolSelecFormStoff_Bezeichnung, false));
            }

            // Taken before the preferred names are added, so Accept starts disabled.
            _bevorzugteWerkstoffeString_ToCompareChanged = string.Join("_", projectBevorzugteWerkstoffe.OrderBy(m => m));

            foreach (var werkstoff in projectBevorzugteWerkstoffe)
            {
                AddWerkstoffAlsBevorzugt(werkstoff);
            }

            OnPropertyChanged(nameof(SelectableWerkstoffBezeichnungen));
            OnPropertyChanged(nameof(BevorzugteWerkstoffe));
            OnPropertyChanged(nameof(BevorzugteWerkstoffeVorhanden));
        }

        private void AddWerkstoffAlsBevorzugt(string werkstoff)
        {
            BevorzugteWerkstoffe.Add(new KeyValuePairExt<string, bool>(werkstoff, false));
            SelectableWerkstoffBezeichnungen.Remove(SelectableWerkstoffBezeichnungen.SingleOrDefault(m => m.Key == werkstoff));
            OnPropertyChanged(nameof(BevorzugteWerkstoffeVorhanden));
        }

        private bool CmdAccept_CanExecute(object obj)
        {
            var current = string.Join("_", _bevorzugteWerkstoffe.Select(m => m.Key).OrderBy(m => m));
            // Order-insensitive compare: adding a name and then removing it restores the same
            // string and disables Accept again.
            return current != _bevorzugteWerkstoffeString_ToCompareChanged;
        }

        private void CmdAccept_Execute(object obj)
        {
            // The window handler may be null (constructor default), in which case nothing closes.
            _winHandling?.Close(true);
        }

        private bool CmdAdd_CanExecute(object obj)
        {
            return _selectableWerkstoffbezeichnungen.Any(m => m.Value);
        }

        private void CmdAdd_Execute(object obj)
        {
            _selectableWerkstoffbezeichnungen.Where(m => m.Value).ToList().ForEach(x =>
            {
                AddWerkstoffAlsBevorzugt(x.Key);
                // Clears the mark so the entry is not still flagged if it becomes selectable again
                // after a removal.
                x.Value = false;
            });
            NotifyPropertyChanged(m=> SelectableWerkstoffBezeichnungen);
        }

        private bool CmdRemove_CanExecute(object obj)
        {
            return _bevorzugteWerkstoffe.Any(m => m.Value);
        }

        private void CmdRemove_Execute(object obj)
        {
            _bevorzugteWerkstoffe.Where(m => m.Value).Select(m=>m.Key).ToList().ForEach(RemoveWerkstoffVonBevorzugt);
            OnPropertyChanged(nameof(SelectableWerkstoffBezeichnungen));
            OnPropertyChanged(nameof(BevorzugteWerkstoffeVorhanden));
        }

        private void RemoveWerkstoffVonBevorzugt(string werkstoff)
        {
            BevorzugteWerkstoffe.Remove(_bevorzugteWerkstoffe.SingleOrDefault(m => m.Key == werkstoff));
            // Re-adds the name only if absent, which also takes in names that came only from the
            // project and were not in the full list; these are appended unsorted.
            if (_selectableWerkstoffbezeichnungen.All(m => m.Key != werkstoff))
                _selectableWerkstoffbezeichnungen.Add(new KeyValuePairExt<string, bool>(werkstoff, false));
        }
    }
}
