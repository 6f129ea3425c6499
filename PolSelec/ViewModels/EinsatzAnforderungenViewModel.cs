/*
 * Holds the Einsatzanforderungen tree for a view. Init builds one root domain node per entry.
 * Choosing an entry swaps in a child view bound to this same view model, and picking a node in it
 * enables the apply command only for leaf nodes. Applying passes the chosen node's id to whatever
 * handler is set on OnTakeover.
 */
using Telvibex.MVVM;
using PolSelec.DataModel.Core;
using PolSelec.Domain;
using PolSelecNew.Ui.Views.EinsatzAnforderungen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;


namespace PolSelecNew.Ui.ViewModels
{
    public class EinsatzAnforderungenViewModel : BaseViewmodel
    {
        #region Data_members
        
        private UserControl _childContent;
        private RelayCommand _cmdApplyEinsatzAnforderungen;

        private DmEinsatzAnforderung _selectedAnforderungsKnoten;
        private DmEinsatzAnforderung _selectedEinsatzAnforderung;

        /// <summary>
        /// Top-level nodes. Init appends to this list and never clears it, so calling Init twice
        /// gives duplicate roots.
        /// </summary>
        List<DmEinsatzAnforderung> _rootEinsatzAnforderungen = new List<DmEinsatzAnforderung>();

        #endregion
        #region Contructors
        public EinsatzAnforderungenViewModel()
        {
        }

        #endregion
        #region Properties


        public List<DmEinsatzAnforderung> RootEinsatzAnforderungen => _rootEinsatzAnforderungen;

        public DmEinsatzAnforderung SelectedEinsatzAnforderung
        {
            get => _selectedEinsatzAnforderung;
            set
            {
                if (SetField(ref _selectedEinsatzAnforderung, value))
                {
                    // Setting null first gives bindings a cleared value before the new view
                    // arrives. Resetting the picked node means a node from the previous entry can
                    // no longer be applied.
                    ChildContent = null;
                    ChildContent = CreateChildUserControl(_selectedEinsatzAnforderung);

                    _selectedAnforderungsKnoten = null;
                }
            }
        }

        public RelayCommand CmdApplyEinsatzAnforderungen =>
            _cmdApplyEinsatzAnforderungen ??= new RelayCommand(
                CmdApplyEinsatzAnforderungen_Execute, CmdApplyEinsatzAnforderungen_CanExecute);


        public UserControl ChildContent
        {
            get => _childContent;
            set => SetField(ref _childContent, value);
        }


        #endregion

        #region Eventhandling
        public Action<long> OnTakeover { get; set; }


        #endregion
        #region Commandhandling

        #region  EinsatzAnforderungenView

        private bool CmdApplyEinsatzAnforderungen_CanExecute(object obj)
        {
            // Enabled only for a picked leaf: a node whose Childs is null or empty.
            return _selectedAnforderungsKnoten != null &&
                   _selectedAnforderungsKnoten.Childs?.Any() != true;
        }

        private void CmdApplyEinsatzAnforderungen_Execute(object obj)
        {
            // Relies on CanExecute having ensured that a node is picked.
            OnTakeover?.Invoke(_selectedAnforderungsKnoten.CurrentEinsatzAnforderung.Id);
        }

        #endregion
        private UserControl CreateChildUserControl(DmEinsatzAnforderung domainEinsatzAnforderung)
        {
            if (domainEinsatzAnforderung == null)
                return null;

            // Every call creates a fresh view whose DataContext is this view model, so the child
            // view binds to the same properties whatever entry was chosen.
            return new EaChildContentView()
            {
                DataContext = this
            };
                
        }
        #endregion
        #region Methods

        public void Init(List<EinsatzAnforderungen> alleEinsatzAnforderungen)
        {
            foreach (var item in alleEinsatzAnforderungen)
            {
                // A null parent marks the node as a root.
                var rootDomainKnoten = new DmEinsatzAnforderung(item, null);
                _rootEinsatzAnforderungen.Add(rootDomainKnoten);
            }
        }

        #endregion
        
        public void EinsatzAnforderungKnotenSelected(DmEinsatzAnforderung dmEinsatzAnforderung)
        {
            _selectedAnforderungsKnoten = dmEinsatzAnforderung;

            // Has no effect until CmdApplyEinsatzAnforderungen has been read at least once,
            // because the command is only created then.
            _cmdApplyEinsatzAnforderungen?.RaiseCanExecuteChanged();
        }
    }
}
