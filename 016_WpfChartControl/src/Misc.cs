using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace WpfChartControl
{
    public static class Misc
    {
        /// <summary>
        /// Sets the view parameters to span the rows' independants and values, and puts that range
        /// on the chart's first area. A span of nothing, such as a single row, gets a width of 1.
        /// </summary>
        public static void FitGrid(List<double> independants, List<double> values, ChartParametersControl parametersControl, Chart chart)
        {
            if (independants.Count == 0)
            {
                return;
            }
            double widthX = Width(independants), widthY = Width(values);
            double centerX = (independants.Min() + independants.Max()) / 2;
            double centerY = (values.Min() + values.Max()) / 2;
            parametersControl.CenterX = centerX;
            parametersControl.WidthX = widthX;
            parametersControl.CenterY = centerY;
            parametersControl.WidthY = widthY;

            ChartArea area = chart.ChartAreas[0];
            area.AxisX.Minimum = centerX - widthX / 2;
            area.AxisX.Maximum = centerX + widthX / 2;
            area.AxisY.Minimum = centerY - widthY / 2;
            area.AxisY.Maximum = centerY + widthY / 2;
        }

        static double Width(List<double> list)
        {
            double width = list.Max() - list.Min();
            return width > 0 ? width : 1;
        }
    }
}
