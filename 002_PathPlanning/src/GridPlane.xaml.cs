/*
 * A WPF control that edits path nodes as PositionTangentRow2 rows in a data grid bound to the
 * public rows collection, so adding or removing rows shows on screen at once. Buttons add a row
 * typed as Position2 or PositionTangent2, delete the row of the first selected cell, or clear all
 * rows, the last two after a GridCommon confirmation. After each add the rows go, as RowBase, to
 * RowBase.SetCellProperties together with the grid.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using Functional;

namespace PathPlanning
{
    /// <summary>
    /// Interaction logic for GridPlane.xaml
    /// </summary>
    public partial class GridPlane : UserControl
    {
        public ObservableCollection<PositionTangentRow2> rows = new ObservableCollection<PositionTangentRow2>();

        public GridPlane()
        {
            InitializeComponent();
            dataGrid1.ItemsSource = rows;
            // Every column starts 100 device-independent units wide.
            dataGrid1.ColumnWidth = new System.Windows.Controls.DataGridLength(100);
        }

        public void SetBinding()
        {
            // rows is a public field; if it is replaced by another collection, the grid keeps
            // showing the old one until this rebinds it.
            dataGrid1.ItemsSource = rows;
        }

        private void btnDeleteNode_Click(object sender, RoutedEventArgs e)
        {
            int rowIndex = -1;
            if (dataGrid1.SelectedCells.Count > 0)
            {
                PositionTangentRow2 selectedCell = (PositionTangentRow2)dataGrid1.SelectedCells[0].Item;
                // IndexOf gives -1 when the item is not in rows, which DeleteRow handles the same
                // as no selection.
                rowIndex = rows.IndexOf(selectedCell);
            }
            GridCommon.DeleteRow<PositionTangentRow2>(dataGrid1, rows, rowIndex);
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
            PositionTangentRow2 newRow = new PositionTangentRow2();
            newRow.rowType = RowType.PositionTangent2;
            rows.Add(newRow);
            // Called after the add so the new row is part of the list handed on.
            SetCellProperties();
        }

        private void btnNewPositionNode_Click(object sender, RoutedEventArgs e)
        {
            PositionTangentRow2 newRow = new PositionTangentRow2();
            newRow.rowType = RowType.Position2;
            rows.Add(newRow);
            SetCellProperties();
        }

        public void SetCellProperties()
        {
            // RowBase.SetCellProperties takes a list of RowBase, so each typed row is cast into a
            // new list; the collection itself is left as is.
            var rowsList = Maps.Map(rows.ToList(), x => (RowBase)x);
            RowBase.SetCellProperties(rowsList, dataGrid1);
        }

        private void btnClearNodes_Click(object sender, RoutedEventArgs e)
        {
            GridCommon.ClearRows<PositionTangentRow2>(rows);
        }
    }
}
