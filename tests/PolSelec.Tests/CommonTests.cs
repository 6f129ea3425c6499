/*
 * Checks that the static in-place Sort on an ObservableCollection orders items by a key in either
 * direction.
 */
using System.Collections.ObjectModel;
using Telvibex.Common;
using Xunit;

namespace PolSelec.Tests
{
    public class CommonTests
    {
        [Fact]
        public void SortInPlaceKeepsEqualItemsTogether()
        {
            var werkstoffe = new ObservableCollection<string> { "PP", "PA6", "PP", "PA6", "POM" };

            // The third argument chooses ascending order. After sorting, equal strings end up next
            // to each other.
            OptimizedObservableCollection<string>.Sort(werkstoffe, m => m, true);
            Assert.Equal(new[] { "PA6", "PA6", "POM", "PP", "PP" }, werkstoffe);

            // Passing false sorts the already sorted list in descending order.
            OptimizedObservableCollection<string>.Sort(werkstoffe, m => m, false);
            Assert.Equal(new[] { "PP", "PP", "POM", "PA6", "PA6" }, werkstoffe);
        }
    }
}
