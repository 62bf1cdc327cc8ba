/*
 * Stand-in for the LiveCharts series types the altitude chart uses: a line series with a title and
 * its values, the collection of series a chart holds, and the list of chart values. Nothing is drawn;
 * the values are kept as given.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LiveCharts
{
    /// <summary>The values of one series, in plotting order.</summary>
    public class ChartValues<T> : List<T>
    {
        public ChartValues(IEnumerable<T> values) : base(values) { }
    }

    /// <summary>The series a chart holds.</summary>
    public class SeriesCollection : Collection<Wpf.LineSeries> { }
}

namespace LiveCharts.Wpf
{
    /// <summary>One line of a chart.</summary>
    public class LineSeries
    {
        public string Title { get; set; }
        public IList Values { get; set; }
    }
}
