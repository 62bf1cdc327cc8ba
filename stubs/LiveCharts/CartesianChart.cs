/*
 * Stand-in for the LiveCharts WPF chart. No chart is drawn: the control keeps the series it is given.
 */
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
    public enum LegendLocation { Bottom }

    public class CartesianChart : UserControl
    {
        public LegendLocation LegendLocation { get; set; }

        /// <summary>The lines the chart holds.</summary>
        public SeriesCollection Series { get; set; }
    }
}
