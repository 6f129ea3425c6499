using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Telvibex.Common.Wpf.Controls
{
    public static class UIElements
    {
        /// <summary>
        /// Sammelt alle Elemente vom Typ T im visuellen Baum unterhalb von parent in list.
        /// </summary>
        public static void GetAllChildsOfDependencyObject<T>(DependencyObject parent, ref List<T> list) where T : DependencyObject
        {
            // A null parent returns before list is created, so a null list stays null.
            if (parent == null)
                return;

            // A null list is created here, and ref hands it back to the caller.
            list ??= new List<T>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T item)
                    list.Add(item);

                // Each child is checked before its subtree. The result is in depth-first pre-order
                // and also includes matches nested inside matches.
                GetAllChildsOfDependencyObject(child, ref list);
            }
        }
    }
}
