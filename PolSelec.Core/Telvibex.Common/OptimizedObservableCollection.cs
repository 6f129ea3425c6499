namespace Telvibex.Common
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class OptimizedObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// sortiert die Collection an Ort und Stelle
        /// </summary>
        public static void Sort<TKey>(ObservableCollection<T> collection, Func<T, TKey> keySelector, bool ascending)
        {
            // Move keeps the same item instances and raises one move notification per step.
            // Example: ascending [3,1,2]: i=0 moves index 1 to 0, giving [1,3,2]; i=1 moves index
            // 2 to 1, giving [1,2,3].
            var sorted = ascending ? collection.OrderBy(keySelector).ToList() : collection.OrderByDescending(keySelector).ToList();
            for (var i = 0; i < sorted.Count; i++)
                collection.Move(i + collection.Skip(i).ToList().IndexOf(sorted[i]), i); // erst ab i: davor steht schon Sortiertes
        }
    }
}
