/*
 * Shows material results in expander groups and keeps the collapse-all button enabled only while
 * it can still collapse something. The expanders are collected once on Loaded into _expanders.
 * Every expand or collapse recomputes the button state from that list, so expanders not present at
 * load time are not counted.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telvibex.Common.Wpf.Controls;

namespace PolSelecNew.Ui.Views;

/// <summary>
/// Gruppenweises Anzeigen der Werkstoffe
/// </summary>
public partial class DataGridWerkstoffErgebnisGruppiert
{
    List<Expander> _expanders = new();

    public DataGridWerkstoffErgebnisGruppiert()
    {
        InitializeComponent();
        this.Loaded += (_, _) =>
                       {
                           UIElements.GetAllChildsOfDependencyObject(ItemsControl, ref _expanders);
                           ButtonCollapseAll.IsEnabled = !AllExpandersCollapsed();
                       };
    }

    /// <summary>
    /// Prüft ob alle Expander eingeklappt sind.
    /// </summary>
    bool AllExpandersCollapsed()
    {
        // An empty list counts as not collapsed, so when no expanders were collected the button
        // stays enabled.
        if ( _expanders.Count > 0 )
        {
            return _expanders.TrueForAll(e => !e.IsExpanded);
        }

        return false;
    }

    void ExpandAll(List<Expander> expanders, bool expanded)
    {
        expanders.ForEach(e =>
                          {
                              e.IsExpanded = expanded;
                          });
    }

    void Expander_Expanded(object sender, RoutedEventArgs e)
    {
        ButtonCollapseAll.IsEnabled = !AllExpandersCollapsed();
    }

    void Expander_Collapsed(object sender, RoutedEventArgs e)
    {
        ButtonCollapseAll.IsEnabled = !AllExpandersCollapsed();
    }

    void ButtonCollapseAll_OnClick(object sender, RoutedEventArgs e)
    {
#pragma warning disable CS4014
        // Deferred to ContextIdle; collapsing raises each expander's Collapsed handler, and the
        // button is then disabled explicitly.
        this.Dispatcher.BeginInvoke((Action)(() =>
                                             {
                                                 ExpandAll(_expanders, false);
                                                 ButtonCollapseAll.IsEnabled = false;
                                             })
                                             ,DispatcherPriority.ContextIdle);
#pragma warning restore CS4014
    }
}
