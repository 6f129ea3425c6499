// Stand-in for LiveCharts.ChartValues<T>, LiveCharts.IChartValues, LiveCharts.ChartPoint, LiveCharts.ISeriesView
// and LiveCharts.Defaults.ObservablePoint (LiveCharts): plain data holders, nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;

namespace LiveCharts
{
    public interface IChartValues : IList
    {
    }

    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
    }

    public class ChartPoint
    {
        public double Y { get; set; }
    }

    public interface ISeriesView
    {
    }
}

namespace LiveCharts.Defaults
{
    public class ObservablePoint
    {
        public ObservablePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
