/*
 * Hosts the tree of selection criteria. It resolves logging and the main interactor from the Prism
 * service manager and keeps the DataContext view model in _viewModel. While the window is loaded,
 * it listens to the view model's static selection-request event to expand, select and scroll to a
 * criterion. On load and on the collapse-all button, a shared recursive walk resets the tree so
 * only the top level is expanded. Info icons in the tree and the list open one shared popup with
 * Markdown text, a right-click on a leaf criterion opens a context menu, and
 * EinsatzAnforderung_OnClick opens a modal dialog whose takeover selects the criteria of the
 * chosen requirement node.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Telvibex.Common.Wpf;
using Telvibex.Common.Wpf.Markdown;
using Telvibex.LoggingService;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core;
using PolSelec.Domain;
using PolSelec.Language.Properties;
using PolSelecNew.Ui.Interfaces;
using PolSelecNew.Ui.ViewModels;
using PolSelecNew.Ui.Views.EinsatzAnforderungen;

namespace PolSelecNew.Ui.Views;

/// <summary>
/// Interaktionslogik für AuswahlKriterienWindow.xaml
/// </summary>
public partial class AuswahlKriterienWindow : Window
{
    readonly ILoggingService _loggingService;
    readonly IMainInteractorUi _mainInteractorUi;
    /// <summary>
    /// Refreshed on every DataContext change; it holds null whenever the DataContext is not an
    /// AuswahlKriterienViewModel.
    /// </summary>
    AuswahlKriterienViewModel _viewModel;


    public AuswahlKriterienWindow()
    {
        InitializeComponent();

        try
        {
            // If either resolve throws, none of the handlers below are attached and the failure is
            // only logged, with _loggingService possibly still null.
            _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            _mainInteractorUi = PrismServiceManager.Instance.Resolve<IMainInteractorUi>();

            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;

            // Every close request is cancelled, so the window is never closed by this handler;
            // only the info popup is closed so it does not stay visible.
            this.Closing += (sender, args) =>
                            {
                                this.InfoPopup.IsOpen = false;
                                args.Cancel           = true;
                            };

            this.DataContextChanged += (sender, args) =>
                                       {
                                           _viewModel = this.DataContext as AuswahlKriterienViewModel;
                                       };

        }

        catch (Exception ex)
        {
            // The null-conditional call means a failure to resolve the logging service itself goes
            // unlogged.
            _loggingService?.ErrorFormat(GetType(),$"{MethodBase.GetCurrentMethod()?.Name }: {ex.Message}");
        }
    }

    /// <summary>
    /// Wird von außen angestoßen um den Treeview auszuklappen und zu selektieren.
    /// </summary>
    void OnTreeViewSelectionRequested(DmAuswahlKriterium selectedKriterium, bool selected)
    {
        try
        {
            var treeView = TreeViewAuswahlKriterien;
            if (treeView is null)
                return;

            // With selected false, a matching item is deselected but still scrolled into view; if
            // no item matches, nothing changes apart from the nodes the search expanded.
            var item = FindTreeViewItemForKriterium(treeView, selectedKriterium);
            if (item is not null)
            {
                item.IsSelected = selected;
                item.BringIntoView();
            }
        }
        catch (Exception ex)
        {
            _loggingService?.ErrorFormat(GetType(),$"{MethodBase.GetCurrentMethod()?.Name }: {ex.Message}");
        }
    }



    /// <summary>
    /// Rekursive Suche eines TreeViewItems basierend auf ID-Vergleich.
    /// </summary>
    TreeViewItem FindTreeViewItemForKriterium(ItemsControl parent,
                                              DmAuswahlKriterium targetKriterium)
    {
        try
        {
            if (parent is null) return null;

            // Depth-first in item order: each container is compared before its subtree is
            // searched, so the first match in that order wins. Items are compared by
            // CurrentKriterium.Id, not by reference, so an item whose Id chain yields null matches
            // a target whose Id chain also yields null.
            foreach (var item in parent.Items)
            {
                // ContainerFromItem returns null for items whose containers are not generated yet.
                // One UpdateLayout is forced and the lookup retried, and items still without a
                // container are skipped together with their subtrees.
                var container = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (container is null)
                {
                    // Container evtl. noch nicht erzeugt -> UI-Layout erzwingen
                    parent.UpdateLayout();
                    container = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                }

                if (container is null)
                    continue;

                // Vergleich der IDs des Items mit dem gesuchten Kriterium
                if ((item as DmAuswahlKriterium)?.CurrentKriterium?.Id == targetKriterium.CurrentKriterium?.Id)
                    return container;

                // Sonst expand und rekursiv weitersuchen
                container.IsExpanded = true;
                // Expanding and forcing layout generates the child containers the recursive call
                // needs; nodes searched before the match stay expanded afterwards.
                container.UpdateLayout();

                var found = FindTreeViewItemForKriterium(container, targetKriterium);
                if (found is not null)
                    return found;
            }

            return null;
        }
        catch (Exception ex)
        {
            // An exception at any depth is logged and only that level returns null, so the calling
            // level continues with its next sibling.
            _loggingService?.ErrorFormat(GetType(),$"{MethodBase.GetCurrentMethod()?.Name }: {ex.Message}");
            return null;
        }
    }

    void SelectAll_Click(object sender, RoutedEventArgs e)
    {
        // Delegates to the view model with true; the window holds no selection logic of its own.
        _viewModel.SelectAllKriterienFromTheList(true);
    }

    void OnLoaded(object sender, RoutedEventArgs e)
    {
        // The event is static, so subscription is tied to Loaded and Unloaded: while subscribed,
        // the static event keeps this window reachable, and any view model instance raising it
        // drives this window's tree.
        AuswahlKriterienViewModel.OnTreeViewSelectionRequested += OnTreeViewSelectionRequested;

        // maxExpandedLevel 1 starting at level 1: each root item is expanded so its children are
        // visible, and each second-level item is collapsed.
        CollapseTreeViewExceptLevels(TreeViewAuswahlKriterien, 1, 1);

        // The tunnelling preview runs before the elements' own mouse handlers, so a press outside
        // the open popup closes it. A click on an info icon still reopens it afterwards through
        // the deferred ShowInfoPopup.
        this.PreviewMouseDown += (s, args) =>
                                 {
                                     if (InfoPopup.IsOpen && !InfoPopup.IsMouseOver)
                                     {
                                         InfoPopup.IsOpen = false;
                                     }
                                 };

    }


    void OnUnloaded(object sender, RoutedEventArgs e)
    {
        AuswahlKriterienViewModel.OnTreeViewSelectionRequested -= OnTreeViewSelectionRequested;
    }




    /// <summary>
    /// Eventhandler für die Infoicons im Baum
    /// </summary>
    void TreeInfoIcon_Click(object sender, MouseButtonEventArgs e)
    {
        // Only a TextBlock whose Tag holds a DmAuswahlKriterium opens the popup; other senders are
        // ignored. Tree descriptions get a wider popup (600) than list hints (400).
        if (sender is TextBlock textBlock)
        {
            // Das Tag enthält das zugehörige DmAuswahlKriterium
            if (textBlock.Tag is DmAuswahlKriterium auswahlKriterium)
            {
                // Öffne das Popup und übergebe den Beschreibungstext
                ShowInfoPopup(sender, auswahlKriterium.Beschreibung, auswahlKriterium.KurzBezeichnung, 600);
            }
        }
    }

    /// <summary>
    /// Ermittling der Beschreibungstexte und Darstellung im Popup
    /// </summary>
    void ShowInfoPopup(object sender, string markdownText, string headerText, double maxWidth = 400)
    {
#pragma warning disable CS4014
        // Queued at ContextIdle, so the popup is filled and opened only after the current mouse
        // event and pending layout are processed, not inside the handler that triggered it.
        this.Dispatcher.BeginInvoke((Action)(() =>
                                             {
                                                 // Altes FlowDocument ersetzen
                                                 var flowDocument = new FlowDocument();
                                                 // A fresh FlowDocument per call replaces the
                                                 // previous popup content; MarkdownHelper turns the
                                                 // Markdown text into its blocks.
                                                 MarkdownHelper.CreateBlocks(flowDocument.Blocks, markdownText);
                                                 flowDocument.FontSize = FlowDocumentScrollViewer.GetDocumentFontSize();
                                                 FlowDocumentScrollViewer.Document = flowDocument;

                                                 InfoPopupHeaderText.Text = headerText;

                                                 // Anchors the popup to the clicked element; a sender
                                                 // that is not a UIElement leaves PlacementTarget
                                                 // null.
                                                 InfoPopup.PlacementTarget = sender as UIElement;

                                                 InfoPopup.IsOpen        = true;
                                                 // The width limit is set on every call, so each
                                                 // caller's maxWidth replaces the previous one.
                                                 PopupBorder.MaxWidth = maxWidth;
                                             })
                                             ,DispatcherPriority.ContextIdle);
#pragma warning restore CS4014
    }



    /// <summary>
    /// Context-Menu für die „Einsatzanforderung“, es stehen nur die Anforderungen zur Verfügung, deren Level sich auf die üebrgeordneten Kriterien bezieht.
    /// </summary>
    void Grid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {

        // Criteria with children return without setting Handled, so the event keeps routing. Only
        // leaf criteria, or grids without a DmAuswahlKriterium DataContext, get the menu.
        if (sender is Grid grid)
        {
            // Hole das Datenobjekt (DmAuswahlKriterium) aus dem DataContext des Grids
            var kriterium = grid.DataContext as DmAuswahlKriterium;

            // Wenn das Kriterium bereits Kinder hat, ignorieren wir das
            if (kriterium?.Childs?.Any() == true)
                return;

            // Stops further routing of the right-click to ordinary handlers once this grid is
            // going to show the menu.
            e.Handled = true;

            // Hole das im XAML definierte ContextMenu
            var contextMenu = FindResource("KriteriumContextMenu") as ContextMenu;

            // The menu is a single shared resource instance; its DataContext is reassigned on each
            // right-click so the menu items bind to the clicked criterion.
            if (contextMenu != null)
            {

#pragma warning disable CS4014
                // Opened at ContextIdle, after the mouse-down has been processed, at the mouse
                // position relative to the grid.
                this.Dispatcher.BeginInvoke(  (Action)(() =>
                                {
                                    // Setze das DataContext des Menüs auf das Kriterium
                                    contextMenu.DataContext = kriterium;

                                    contextMenu.PlacementTarget = grid;
                                    contextMenu.Placement       = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                                    contextMenu.IsOpen          = true; // Öffne das Kontextmenü
                                }),DispatcherPriority.ContextIdle);
#pragma warning restore CS4014
            }
        }
    }


    void EinsatzAnforderung_OnClick(object sender, RoutedEventArgs e)
    {
        // Each click builds a new dialog and a new view model. The view model is initialised with
        // all requirements from the interactor before the window is shown.
        EinsatzAnforderungenWindow einsatzAnforderungenWindow = new();

        EinsatzAnforderungenViewModel einsatzAnforderungenViewModel = new();

        var alleEinsatzAnforderungen = _mainInteractorUi.GetAlleEinsatzAnforderungen();

        einsatzAnforderungenViewModel.Init(alleEinsatzAnforderungen);

        // On takeover, the node id is mapped through the interactor to its selection criteria, and
        // each one is selected in the tree by Id through the view model; a null or empty result
        // selects nothing.
        einsatzAnforderungenViewModel.OnTakeover += idEinsatzAnforderungKnoten =>
                                                    {
                                                        var result = _mainInteractorUi.GetAuswahlKriterienDerEinsatzAnforderung(idEinsatzAnforderungKnoten);

                                                        if ( result is not null && result.Any() )
                                                        {
                                                            foreach ( Auswahlkriterien auswahlKriterium in result )
                                                            {
                                                                _viewModel.SelectTreeItem(auswahlKriterium.Id);
                                                            }

                                                        }
                                                    };

        einsatzAnforderungenWindow.Owner = this;

        einsatzAnforderungenWindow.DataContext = einsatzAnforderungenViewModel;

        // Owner keeps the dialog above this window, and ShowDialog blocks here until the dialog is
        // closed.
        einsatzAnforderungenWindow.ShowDialog();

    }

    void TreeInfo_OnMouseEnter(object sender, MouseEventArgs e)
    {

    }

    void TreeAlleZuklappen_OnClick(object sender, RoutedEventArgs e)
    {
        try
        {
            // Restores the same expansion state as on load: root items expanded, second level
            // collapsed.
            CollapseTreeViewExceptLevels(TreeViewAuswahlKriterien, 1, 1);
        }
        catch (Exception ex)
        {
            _loggingService?.ErrorFormat(GetType(),$"{MethodBase.GetCurrentMethod()?.Name }: {ex.Message}");
        }
    }

    /// <summary>
    /// Levels up to maxExpandedLevel are expanded and descended into, and the first level beyond is
    /// collapsed without descending, so deeper nodes keep their state but are hidden. Example with
    /// maxExpandedLevel 2 from level 1: levels 1 and 2 are expanded, level 3 is collapsed.
    /// </summary>
    void CollapseTreeViewExceptLevels(ItemsControl parent, int maxExpandedLevel, int currentLevel = 1)
    {
        // Falls parent null ist, gibt es keine Subitems mehr
        if (parent is null)
            return;

        foreach (var item in parent.Items)
        {
            var container = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
            // Same lazy container handling as in the search: one forced layout, then items still
            // without a container are skipped.
            if (container is null)
            {
                // Falls das Container noch nicht erzeugt wurde, Layout updaten
                parent.UpdateLayout();
                container = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
            }

            if (container is not null)
            {
                if (currentLevel <= maxExpandedLevel)
                {
                    // Bis zum maximalen Level soll alles expanded sein
                    container.IsExpanded = true;
                    // Layout is forced after expanding so the children's containers exist for the
                    // recursive call.
                    container.UpdateLayout();

                    // Rekursiv weiter (nächste Ebene)
                    CollapseTreeViewExceptLevels(container, maxExpandedLevel, currentLevel + 1);
                }
                else
                {
                    // Tiefere Level zuklappen
                    container.IsExpanded = false;
                }
            }
        }
    }


    void ListInfo_OnMouseEnter(object sender, MouseEventArgs e)
    {

    }

    void ListInfoIcon_Click(object sender, MouseButtonEventArgs e)
    {
        ShowListInfoPopup(sender);
    }

    void ShowListInfoPopup(object sender)
    {
        if (sender is TextBlock textBlock)
        {
            // Das Tag enthält das zugehörige DmAuswahlKriterium
            if (textBlock.Tag is DmAuswahlKriterium auswahlKriterium)
            {
                // Requires a non-null CurrentKriterium with a non-empty Auswahlkriterien1, since
                // First() throws InvalidOperationException on an empty sequence. The type of the
                // first entry alone decides which of the two resource texts is shown.
                if (auswahlKriterium.CurrentKriterium.Auswahlkriterien1.First().TypeOfForderung == (int) PolSelec.Definitions.Core.EnumDefinitions.ETypeOfForderung.BereichsforderungMehrfachAuswahl)
                {
                    ShowInfoPopup(sender,
                                  PolSelec.Language.Properties.Resources.Es_werden_auch_die_Auswahlkriterien_automatisch_mit_hinzugefügt__die_in_der_Gruppe_oberhalb_des_gewählten_Kriteriums_liegen__Es_müssen_bei_der_Auswahl_auch_die_Werkstoffe_mit_berücksichtigt_werden__die_höher_beständig_sind__Grund_dafür_ist__dass_die_Werkstoffe_in_der_Datenbank_nur_dem_jeweiligen_Wertebereich_Eigenschaftsniveau_zugeordnet_sind_,
                                  auswahlKriterium.KurzBezeichnung,400);
                    // Without this return, the general group text queued below would also open and
                    // replace the range multi-selection text.
                    return;
                }

                ShowInfoPopup(sender,
                              PolSelec.Language.Properties.Resources
                                 .Bei_der_Werkstoffauswahl_werden_die_Werkstoffe_ausgewählt__die__b_alle_Kriterien_in_dieser_Gruppe__b__erfüllen_,
                              auswahlKriterium.KurzBezeichnung,400);
            }
        }
    }
}
