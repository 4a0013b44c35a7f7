using System.Windows.Controls;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Integration;

namespace WpfChartControl
{
    /// <summary>
    /// A Windows Forms chart with one chart area, hosted in WPF.
    /// </summary>
    public class ChartControl : UserControl
    {
        public Chart Chart { get; }

        public ChartControl()
        {
            Chart = new Chart();
            Chart.ChartAreas.Add(new ChartArea());
            Content = new WindowsFormsHost { Child = Chart };
        }
    }
}
