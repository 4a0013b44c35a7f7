/*
 * A WPF control that edits nodes carrying yaw, pitch and roll as PositionTangentYawPitchRollRow
 * rows in a data grid bound to the public rows collection, so changes to it show at once. Its
 * buttons add a row typed PositionTangentYawPitchRoll or PositionYawPitchroll, delete the row of
 * the first selected cell, or clear every row; delete and clear ask first through GridCommon. Each
 * add is followed by passing all rows, cast to RowBase, with the grid to
 * RowBase.SetCellProperties.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Functional;
using System.Linq;

namespace PathPlanning
{
    /// <summary>
    /// Interaction logic for GridSpaceAttitude.xaml
    /// </summary>
    public partial class GridSpaceAttitude : UserControl
    {
        public ObservableCollection<PositionTangentYawPitchRollRow> rows = new ObservableCollection<PositionTangentYawPitchRollRow>();

        public GridSpaceAttitude()
        {
            InitializeComponent();
            dataGrid1.ItemsSource = rows;
            // Columns start 100 device-independent units wide.
            dataGrid1.ColumnWidth = new System.Windows.Controls.DataGridLength(100);
        }

        public void SetBinding()
        {
            // Needed if the public rows field is given a new collection, since the grid would
            // still be bound to the old one.
            dataGrid1.ItemsSource = rows;
        }

        private void btnDeleteNode_Click(object sender, RoutedEventArgs e)
        {
            int rowIndex = -1;
            if (dataGrid1.SelectedCells.Count > 0)
            {
                // Only the first selected cell counts; its Item is the row object it belongs to.
                PositionTangentYawPitchRollRow selectedCell = (PositionTangentYawPitchRollRow)dataGrid1.SelectedCells[0].Item;
                // -1 comes back when the item is not in rows, and DeleteRow then only shows a
                // hint.
                rowIndex = rows.IndexOf(selectedCell);
            }
            GridCommon.DeleteRow<PositionTangentYawPitchRollRow>(dataGrid1, rows, rowIndex);
        }

        public DataGrid dataGrid
        {
            get
            {
                return dataGrid1;
            }
        }

        private void btnNewPositionTangentNode_Click(object sender, RoutedEventArgs e)
        {
            PositionTangentYawPitchRollRow newRow = new PositionTangentYawPitchRollRow();
            newRow.rowType = RowType.PositionTangentYawPitchRoll;
            rows.Add(newRow);
            // Runs after the add so the new row is included.
            SetCellProperties();
        }

        private void btnNewPositionNode_Click(object sender, RoutedEventArgs e)
        {
            PositionTangentYawPitchRollRow newRow = new PositionTangentYawPitchRollRow();
            newRow.rowType = RowType.PositionYawPitchroll;
            rows.Add(newRow);
            SetCellProperties();
        }

        public void SetCellProperties()
        {
            // The typed rows are copied into a new list of RowBase, the shape
            // RowBase.SetCellProperties takes.
            var rowsList = Maps.Map(rows.ToList(), x => (RowBase)x);
            RowBase.SetCellProperties(rowsList, dataGrid1);
        }

        private void btnClearNodes_Click(object sender, RoutedEventArgs e)
        {
            GridCommon.ClearRows<PositionTangentYawPitchRollRow>(rows);
        }
    }
}
