/*
 * Backs the view where the user picks Auswahlkriterien from a tree, sees the picked ones in a
 * separate list, marks and deletes them, and searches the tree by short name. The constructor
 * connects interactor events and static DmAuswahlKriterium events to a UiHelperAuswahlkriterien.
 * That helper owns the list of picked Kriterien, and this class only raises change notifications
 * for it. Tree selection goes outward through the static OnTreeViewSelectionRequested callback,
 * which both list selection and search use. Deleting reports each removed Kriterium to the
 * interactor and then asks it to refresh the selection once.
 */
using Telvibex.Common;
using Telvibex.LoggingService;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core;
using PolSelec.Domain;
using PolSelec.Language;
using PolSelecNew.Ui.DTO;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.Provider;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace PolSelecNew.Ui.ViewModels;

public class AuswahlKriterienViewModel : BaseViewmodel
{
    #region Data_members

    private readonly ILoggingService _loggingService;
    private readonly IMainInteractorUi _mainInteractorUi;
    private ICommand _cmdDeleteSelectAuswahlkriterien;
    private ICommand _cmdJumpToTheNextKriterium;

    private DmAuswahlKriterium _domainRootAuswahlkriterium;
    private string _kriterienSuchText;
    /// <summary>
    /// Position in _lastSearchResults of the Kriterium last jumped to. -1 means no jump has
    /// happened yet, so the next jump lands on index 0.
    /// </summary>
    private int _currentSearchIndex = -1;
    /// <summary>
    /// Cached hits of the last search, which stay valid only while KriterienSuchText still equals
    /// _lastSearchText.
    /// </summary>
    private List<DmAuswahlKriterium> _lastSearchResults;
    private string _lastSearchText;
    private DmAuswahlKriterium _selectedDomainKriteriumOfCollection;
    private UiHelperAuswahlkriterien _uiHelperAuswahlkriterien;

    #endregion

    #region Constructors

    public AuswahlKriterienViewModel(DmAuswahlKriterium domainAuswahlKriterium)
    {
        try
        {
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();

            // On a new project the picked list is emptied and the list selection is dropped
            // directly on the field, so the setter's tree-deselect callback is not sent.
            _mainInteractorUi.OnNewProjectCreated += () =>
            {
                _uiHelperAuswahlkriterien?.ClearCollectionOfSelectedDomainKriterien();
                _selectedDomainKriteriumOfCollection = null;
            };

            // The ID display setting is applied to the whole tree below the root Kriterium passed
            // to the constructor.
            _mainInteractorUi.OnDeveloperOptionsChanged += delegate(DevelopOptions developOptions)
            {
                domainAuswahlKriterium.Recursiv_ShowIDs(developOptions.AuswahlkriterienIdsAnzeigen);
            };


            _domainRootAuswahlkriterium = domainAuswahlKriterium;

            _uiHelperAuswahlkriterien = new UiHelperAuswahlkriterien();

            // These are static events. When any DmAuswahlKriterium instance is ticked or unticked
            // for selection, it is added to or removed from the helper's list, and the bound list
            // is told to refresh.
            DmAuswahlKriterium.OnFürAuswahlSelected += delegate(Auswahlkriterien auswahlKriterium, bool fürAuswahlSelected)
            {
                _uiHelperAuswahlkriterien.AddOrRemoveToTheList(auswahlKriterium, fürAuswahlSelected);
                OnPropertyChanged(nameof(CollectionOfSelectedDomainKriterien));
            };


            DmAuswahlKriterium.OnItemMarkiert += delegate(DmAuswahlKriterium dmAuswahlKriterium)
            {
                OnPropertyChanged(nameof(CollectionOfSelectedDomainKriterien));
            };


            // Runs after the helper is created and the handlers are attached.
            _uiHelperAuswahlkriterien.InitAuswahlKriterienList();
        }
        catch (Exception exception)
        {
            // Setup failures are only logged. If one happens before the helper exists,
            // CollectionOfSelectedDomainKriterien stays null, and only the members that reach it
            // through null-conditional access or a try block tolerate that.
            _loggingService?.ErrorFormat(GetType(),
                System.Reflection.MethodBase.GetCurrentMethod()?.Name + ": " + exception.Message);
        }
    }


    #endregion

    #region Properties

    public DmAuswahlKriterium DomainRootAuswahlkriterium => _domainRootAuswahlkriterium;

    public ObservableCollection<DmAuswahlKriterium> CollectionOfSelectedDomainKriterien =>
        _uiHelperAuswahlkriterien?.CollectionOfSelectedDomainKriterien;

    public ICommand CmdDeleteSelectAuswahlkriterien =>
        _cmdDeleteSelectAuswahlkriterien ??= new RelayCommand(
            CmdDeleteSelectAuswahlkriterien_Execute, CmdDeleteSelectAuswahlkriterien_CanExecute);

    /// <summary>
    /// Static and shared by every instance. The bool is true to select the given Kriterium in the
    /// tree and false to deselect it.
    /// </summary>
    public static Action<DmAuswahlKriterium, bool> OnTreeViewSelectionRequested { get; set; }

    public DmAuswahlKriterium SelectedDomainKriteriumOfCollection
    {
        get => _selectedDomainKriteriumOfCollection;
        set
        {
            // Clearing the list selection first deselects the previous item in the tree, while the
            // field still holds it.
            if (value == null)
                OnTreeViewSelectionRequested?.Invoke(_selectedDomainKriteriumOfCollection, false);

            // The tree is asked to select the item only when the value really changed and the item
            // is markable for deletion.
            if (SetField(ref _selectedDomainKriteriumOfCollection, value) && value is
                {
                    IsMarkierbarZumLöschen: true
                })
            {
                OnTreeViewSelectionRequested?.Invoke(value, true);
            }
        }
    }

    public string KriterienSuchText
    {
        get => _kriterienSuchText;
        set => SetField(ref _kriterienSuchText, value);
    }

    public ICommand CmdJumpToTheNextKriterium =>
        _cmdJumpToTheNextKriterium ??= new RelayCommand(
            CmdJumpToTheNextKriterium_Execute, CmdJumpToTheNextKriterium_CanExecute);


    /// <summary>
    /// Gets the Kriterien found by the most recent search operation.
    /// </summary>
    /// <remarks>
    /// The results contain every Kriterium whose short name contains the last search text.
    /// The property returns null if no search has been performed yet.
    /// </remarks>
    public List<DmAuswahlKriterium> LastSearchResults => _lastSearchResults;


    #endregion

    #region CommandHandlers

    #region CmdJumpToTheNextKriterium

    private bool CmdJumpToTheNextKriterium_CanExecute(object obj)
    {
        return true;
    }

    private void CmdJumpToTheNextKriterium_Execute(object obj)
    {
        try
        {
            // A blank search text empties the cache and forgets the text. The next non-blank jump
            // then rebuilds the results, because the text no longer matches _lastSearchText.
            if (string.IsNullOrWhiteSpace(_kriterienSuchText))
            {
                _lastSearchResults?.Clear();
                _lastSearchText = null;
                OnPropertyChanged(nameof(LastSearchResults));
                return;
            }

            // Wenn noch keine Ergebnisse vorhanden sind oder der Suchtext geändert wurde, neu suchen
            if (_lastSearchResults == null || _kriterienSuchText != _lastSearchText)
            {
                _lastSearchResults = FindAllKriterienByText(KriterienSuchText);
                _currentSearchIndex = -1;
                _lastSearchText = KriterienSuchText;
                OnPropertyChanged(nameof(LastSearchResults));
            }

            if (_lastSearchResults?.Count > 0)
            {
                // Wraps around the hits. With three hits the index goes -1, 0, 1, 2, 0, and so on,
                // one step per command.
                _currentSearchIndex = (_currentSearchIndex + 1) % _lastSearchResults.Count;
                OnTreeViewSelectionRequested?.Invoke(_lastSearchResults[_currentSearchIndex], true);
            }
        }
        catch (Exception exception)
        {
            _loggingService?.ErrorFormat(GetType(),
                System.Reflection.MethodBase.GetCurrentMethod()?.Name + ": " + exception.Message);
        }
    }

    /// <summary>
    /// Searches all Kriterien using recursive traversal.
    /// Returns all Kriterien whose short name contains the search text, ignoring case.
    /// </summary>
    private List<DmAuswahlKriterium> FindAllKriterienByText(string searchText)
    {
        var results = new List<DmAuswahlKriterium>();

        if (string.IsNullOrWhiteSpace(searchText))
            return results;


        FindAllKriterienByTextRecursive(_domainRootAuswahlkriterium, searchText, results);

        return results;
    }

    /// <summary>
    /// Depth-first traversal that adds a node before its children, so hits come out in tree order.
    /// For example, "abc" matches a short name "XAbCy".
    /// </summary>
    private void FindAllKriterienByTextRecursive(DmAuswahlKriterium current, string searchText,
        List<DmAuswahlKriterium> results)
    {
        if (current == null)
            return;

        // Case-insensitive partial match on the short name
        if (current.KurzBezeichnung.ToLower().Contains(searchText.ToLower()))
        {
            results.Add(current);
        }

        // Recursive search in child elements
        if (current.Childs != null)
        {
            foreach (var child in current.Childs)
            {
                FindAllKriterienByTextRecursive(child, searchText, results);
            }
        } 
    }
    #endregion CmdJumpToTheNextKriterium

    private bool CmdDeleteSelectAuswahlkriterien_CanExecute(object obj)
    {
        // True only when the picked list exists and at least one entry in it is marked.
        return CollectionOfSelectedDomainKriterien?.Any(m => m.Markiert) == true;
    }

    private void CmdDeleteSelectAuswahlkriterien_Execute(object obj)
    {
        try
        {
            // ToList takes a snapshot, because removing from an ObservableCollection while
            // enumerating it throws InvalidOperationException.
            foreach (var item in CollectionOfSelectedDomainKriterien
                         .Where(m => m.Markiert).ToList())
            {
                // The flag tells the interactor whether the deleted Kriterium is a multi-select
                // range requirement.
                _mainInteractorUi.AuswahlItemDeleted(item.CurrentKriterium.Id,
                    item.CurrentKriterium.TypeOfForderung == (int) PolSelec.Definitions.Core.EnumDefinitions
                        .ETypeOfForderung.BereichsforderungMehrfachAuswahl);

                // For a multi-select range, every listed entry with the same parent id is also
                // removed, which includes the item's siblings. When the item has no parent, the
                // two null ids compare equal, so every parentless entry is removed.
                if (item.TypeOfForderung == PolSelec.Definitions.Core.EnumDefinitions.ETypeOfForderung.BereichsforderungMehrfachAuswahl)
                {
                    foreach (var childMenge in CollectionOfSelectedDomainKriterien
                                 .Where(m =>
                                     m.DomainParent?.CurrentKriterium?.Id ==
                                     item.DomainParent?.CurrentKriterium?.Id).ToList())
                    {
                        CollectionOfSelectedDomainKriterien.Remove(childMenge);
                    }
                }

                // The item may already be gone after the sibling loop; in that case Remove just
                // returns false.
                CollectionOfSelectedDomainKriterien.Remove(item);
            }


            // Called once, after all marked entries have been removed.
            _mainInteractorUi.RefreshAuswahl();
        }
        catch (Exception exception)
        {
            _loggingService?.ErrorFormat(GetType(),
                System.Reflection.MethodBase.GetCurrentMethod()?.Name + ": " + exception.Message);
        }
    }

    public void SelectAllKriterienFromTheList(bool? isChecked)
    {
        try
        {
            // A null value (an indeterminate checkbox) leaves every mark unchanged.
            if (isChecked == null)
                return;

            foreach (var kriterium in CollectionOfSelectedDomainKriterien)
                kriterium.Markiert = (bool) isChecked;
        }
        catch (Exception exception)
        {
            _loggingService?.ErrorFormat(GetType(),
                System.Reflection.MethodBase.GetCurrentMethod()?.Name + ": " + exception.Message);
        }
    }

    public void SelectTreeItem(long auswahlkriteriumId)
    {
        // Looks up the node by id starting at the root and sets FürWstAuswahlSelected on it.
        DmAuswahlKriterium.FindTreeItemById(_domainRootAuswahlkriterium, auswahlkriteriumId).FürWstAuswahlSelected =
            true;
    }

    #endregion
}
