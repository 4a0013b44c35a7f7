/*
 * Edits a table of rows, each with an independent position and a value, and plots the curve built
 * from them as a line chart. Pressing Enter in the grid, the up/down buttons, chart parameter
 * changes and the apply button all lead to Apply. Apply turns the grid rows into a curve, samples
 * it through CalculatePoints, sets the axis bounds from the chart parameters, redraws one series
 * and then raises ApplyEvent. Export samples the curve with a segment count the user types and
 * writes "x,y" lines to a text file. Open, Save and Save As pass the grid rows through ValueData
 * and fileIO, and opening also redraws and refits the view.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Collections.Generic;
using FileHelper;
using PathPlanning;
using ParameterControls;
using System.Windows.Input;
using System.Windows.Controls;
using WpfChartControl;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using XnaGeometry;

using Microsoft.VisualBasic;
using System.Linq;
using Functional;

namespace PathValue
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Raised at the end of Apply, after the chart is redrawn; it is not raised when the grid
        /// has no rows.
        /// </summary>
        public event Action ApplyEvent;

        /// <summary>
        /// One instance serves Open, Save and Save As.
        /// </summary>
        private FileIOXml<ValueData> fileIO = new FileIOXml<ValueData>();

        public MainWindow()
        {
            InitializeComponent();

            upDownButtons1.SetValue += upDownButtons1_SetValue;
            upDownButtons1.GetValue += upDownButtons1_GetValue;

            // One selected cell at a time, so the up/down handlers always act on SelectedCells[0].
            grid1.dataGrid.SelectionUnit = DataGridSelectionUnit.Cell;
            grid1.dataGrid.SelectionMode = DataGridSelectionMode.Single;

            grid1.dataGrid.KeyUp += dataGrid_KeyUp;

            chartParametersControl.Changed += chartParametersControl_Changed;

            chartControl1.Chart.Legends.Clear();
        }

        void chartParametersControl_Changed()
        {
            Apply();
        }

        void dataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Apply();
            }
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            Apply();
        }

        public Chart ChartProperty
        {
            get { return chartControl1.Chart; }
        }

        public void Apply()
        {
            // With no rows the previous plot stays on screen and ApplyEvent is not raised.
            if (grid1.rows.Count == 0)
                return;

            ChartArea area = chartControl1.Chart.ChartAreas[0];
            area.BackColor = Color.AliceBlue;

            List<double> independants;
            List<double> values;

            // Asks for 500 segments, so the interpolator is handed 501, the segment count plus
            // one.
            CalculatePoints(500, out independants, out values);

            var series = new Series();
            series.ChartType = SeriesChartType.FastLine;

            // Each axis spans its width centred on its centre, e.g. CenterX 2 and WidthX 1 give an
            // X range of 1.5 to 2.5.
            area.AxisX.Minimum = chartParametersControl.CenterX - chartParametersControl.WidthX / 2;
            area.AxisX.Maximum = chartParametersControl.CenterX + chartParametersControl.WidthX / 2;

            area.AxisY.Minimum = chartParametersControl.CenterY - chartParametersControl.WidthY / 2;
            area.AxisY.Maximum = chartParametersControl.CenterY + chartParametersControl.WidthY / 2;

            // Each independent value is paired with the value at the same index to make one chart
            // point.
            ActionMaps.MapTwoArrays(independants, values, (x,y) => series.Points.Add(new DataPoint(x, y)));

            // Clearing first keeps exactly one series on the chart after each Apply.
            chartControl1.Chart.Series.Clear();
            chartControl1.Chart.Series.Add(series);

            // Grid lines stay 0.1 apart at any zoom.
            area.AxisX.Interval = 0.1;
            area.AxisY.Interval = 0.1;

            chartControl1.Chart.ChartAreas[0] = area;

            chartControl1.Chart.Invalidate();

            if (ApplyEvent != null)
            {
                ApplyEvent();
            }
        }

        /// <summary>
        /// Builds a new curve from the current rows on every read.
        /// </summary>
        public Curve1 valueCurve
        {
            get { return Curve1.Create(grid1.rows.ToList()); }
        }


        /// <summary>
        /// The segments of a curve built from a snapshot of the rows, the rows' own positions and
        /// MathHelper.Hermite go to the interpolator, which fills both output lists.
        /// </summary>
        public void CalculatePoints(int numberOfInterpolatedSegments, out List<double> independants, out List<double> values)
        {
            List<PositionTangentRow1> rows = grid1.rows.ToList();

            Curve1 curve = Curve1.Create(rows);

            List<Segment<double>> segments = curve.segments;

            List<double> independantsDef = Maps.Map(rows, x => x.PositionIndependant);
            List<double> valuesDef = Maps.Map(rows, x => x.PositionValue);

            InterpolateIndependant.Interpolate(independantsDef, numberOfInterpolatedSegments + 1, segments, MathHelper.Hermite, out independants, out values);
        }

        public GridValue gridValue
        {
            get { return grid1; }
        }

        double upDownButtons1_GetValue()
        {
            // With no selected cell, or only a cell of the new-row placeholder, there is nothing to
            // nudge.
            if (grid1.dataGrid.SelectedCells.Count == 0 || !(grid1.dataGrid.SelectedCells[0].Item is PositionTangentRow1))
                return 0;

            // The column's position in the grid picks the field that GetValue reads on the row.
            int columnIndex = grid1.dataGrid.Columns.IndexOf(grid1.dataGrid.SelectedCells[0].Column);

            double value = ((PositionTangentRow1)grid1.dataGrid.SelectedCells[0].Item).GetValue(columnIndex);

            return value;
        }

        /// <summary>
        /// Writes the new number into the selected cell's field and then redraws the plot.
        /// </summary>
        void upDownButtons1_SetValue(double obj)
        {
            if (grid1.dataGrid.SelectedCells.Count == 0 || !(grid1.dataGrid.SelectedCells[0].Item is PositionTangentRow1))
                return;

            int columnIndex = grid1.dataGrid.Columns.IndexOf(grid1.dataGrid.SelectedCells[0].Column);

            ((PositionTangentRow1)grid1.dataGrid.SelectedCells[0].Item).SetValue(columnIndex, obj);

            Apply();
        }

        private void btnExportValues_Click_1(object sender, RoutedEventArgs e)
        {
            string numSegments = Interaction.InputBox("Enter the number of segments desired.", "", "", -1, -1);

            // Cancelling the input box gives an empty string, so nothing is exported.
            if (numSegments == "" || numSegments == null)
                return;

            int segmentCount;
            // Text that is not a whole number ends the export without a message.
            if (!int.TryParse(numSegments, out segmentCount))
                return;

            List<double> independants;
            List<double> values;

            CalculatePoints(segmentCount, out independants, out values);

            string results = "";
            for (int i = 0; i < independants.Count; i++)
            {
                // A point is the decimal mark whatever the culture, so the comma only divides the
                // two fields.
                results = results + independants[i].ToString(CultureInfo.InvariantCulture) + "," + values[i].ToString(CultureInfo.InvariantCulture) + Environment.NewLine;
            }

            // The path that SaveText returns is opened with the program associated with the file
            // type.
            var path = FileIO.SaveText(results);
            Process.Start(path);
        }

        private void btnFitGrid_Click_1(object sender, RoutedEventArgs e)
        {
            FitGrid();
        }

        private void FitGrid()
        {
            List<PositionTangentRow1> rows = grid1.rows.ToList();

            List<double> independants = Maps.Map(rows, x => x.PositionIndependant);
            
            List<double> values = Maps.Map(rows, x => x.PositionValue);

            // The view is fitted to the rows the user entered, not to the sampled curve.
            Misc.FitGrid(independants, values, chartParametersControl, chartControl1.Chart);
        }

        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.curvetools.example");
        }

        private void btnSourceCode_Click_1(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.curvetools.example/curveeditor.htm");
        }

        private void mnuNew_Click_1(object sender, RoutedEventArgs e)
        {
            // Clears the rows without redrawing, so the old plot stays until the next Apply.
            GridCommon.ClearRows<PositionTangentRow1>(grid1.rows);
        }

        private void mnuOpen_Click_1(object sender, RoutedEventArgs e)
        {
            ValueData data = new ValueData();

            bool success = fileIO.Open(ref data);

            if (success)
            {
                // After the collection is replaced, the grid has to be bound again before it shows
                // the new rows.
                grid1.rows = data.rows;

                grid1.SetBinding();

                // Apply comes before FitGrid, so the redraw uses the old view bounds and the view
                // is fitted afterwards.
                Apply();
                FitGrid();
            }
        }

        private void mnuSave_Click_1(object sender, RoutedEventArgs e)
        {
            ValueData data = new ValueData();

            // The grid's own collection is saved as it is, not a copy of it.
            data.rows = grid1.rows;

            fileIO.Save(ref data);
        }

        private void mnuSaveAs_Click_1(object sender, RoutedEventArgs e)
        {
            ValueData data = new ValueData();

            data.rows = grid1.rows;

            fileIO.SaveAs(ref data);
        }

        private void mnuExit_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void mnuHelp_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.curvetools.example/curveeditorhelp.htm");
        }
    }
}
