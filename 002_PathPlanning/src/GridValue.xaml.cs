/*
 * A WPF control that edits nodes as PositionTangentRow1 rows in a data grid bound to the public
 * rows collection, so adding or removing rows shows on screen at once. Buttons add a row typed
 * Position1 or PositionTangent1, delete the row of the first selected cell, or clear all rows,
 * with delete and clear confirmed through GridCommon. After an add, all rows are passed as RowBase
 * with the grid to RowBase.SetCellProperties.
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
    /// Interaction logic for GridValue.xaml
    /// </summary>
    public partial class GridValue : UserControl
    {
        public ObservableCollection<PositionTangentRow1> rows = new ObservableCollection<PositionTangentRow1>();

        public GridValue()
        {
            InitializeComponent();
            dataGrid1.ItemsSource = rows;
            // Each column begins 100 device-independent units wide.
            dataGrid1.ColumnWidth = new System.Windows.Controls.DataGridLength(100);
        }

        public void SetBinding()
        {
            // rows is a public field, so if it is reassigned the grid stays on the old collection
            // until this runs.
            dataGrid1.ItemsSource = rows;
        }

        private void btnDeleteNode_Click(object sender, RoutedEventArgs e)
        {
            int rowIndex = -1;
            if (dataGrid1.SelectedCells.Count > 0)
            {
                PositionTangentRow1 selectedCell = (PositionTangentRow1)dataGrid1.SelectedCells[0].Item;
                // IndexOf returns -1 for an item not in rows, which DeleteRow treats as no
                // selection.
                rowIndex = rows.IndexOf(selectedCell);
            }
            GridCommon.DeleteRow<PositionTangentRow1>(dataGrid1, rows, rowIndex);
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
            PositionTangentRow1 newRow = new PositionTangentRow1();
            newRow.rowType = RowType.PositionTangent1;
            rows.Add(newRow);
            SetCellProperties();
        }

        private void btnNewPositionNode_Click(object sender, RoutedEventArgs e)
        {
            PositionTangentRow1 newRow = new PositionTangentRow1();
            newRow.rowType = RowType.Position1;
            rows.Add(newRow);
            // Comes after the add so the new row is in the list passed on.
            SetCellProperties();
        }

        public void SetCellProperties()
        {
            // Casts each row into a new RowBase list for RowBase.SetCellProperties, leaving rows
            // unchanged.
            var rowsList = Maps.Map(rows.ToList(), x => (RowBase)x);
            RowBase.SetCellProperties(rowsList, dataGrid1);
        }

        private void btnClearNodes_Click(object sender, RoutedEventArgs e)
        {
            GridCommon.ClearRows<PositionTangentRow1>(rows);
        }
    }
}
