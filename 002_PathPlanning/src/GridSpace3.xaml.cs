/*
 * Code-behind for a data-grid editor of three-dimensional position and position-tangent rows. The
 * public rows collection is the grid's item source, so adding, deleting or clearing entries in it
 * updates the grid. Each add button creates a row with a specific row type and then reapplies
 * per-cell properties through RowBase.SetCellProperties, while delete and clear go through
 * GridCommon.
 */
namespace PathPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using XnaGeometry;
    using Logic;
    using Functional;
    using System.Collections.ObjectModel;
    /// <summary>
    /// Interaction logic for GridSpace.xaml
    /// </summary>
    public partial class GridSpace : UserControl
    {
        /// <summary>
        /// Observable so the DataGrid sees inserts and removals; if a caller replaces this field,
        /// SetBinding must be called to point the grid at the new collection.
        /// </summary>
        public ObservableCollection<PositionTangentRow3> rows = new ObservableCollection<PositionTangentRow3>();

        public GridSpace()
        {
            this.InitializeComponent();
            this.dataGrid1.ItemsSource = rows;
            this.dataGrid1.ColumnWidth = new System.Windows.Controls.DataGridLength(100);
        }

        public void SetBinding()
        {
            this.dataGrid1.ItemsSource = rows;
        }

        private void btnDeleteNode_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid1.SelectedCells.Count == 0)
            {
                return;
            }

            // Only the row owning the first selected cell is deleted, even when cells from several
            // rows are selected.
            PositionTangentRow3 selectedRow = (PositionTangentRow3)dataGrid1.SelectedCells[0].Item;
            int index = rows.IndexOf(selectedRow);
            GridCommon.DeleteRow<PositionTangentRow3>(this.dataGrid1, rows, index);
        }

        public DataGrid dataGrid
        {
            get
            {
                return this.dataGrid1;
            }
        }

        private void btnNewPositionTangentNode_Click(object sender, RoutedEventArgs e)
        {
            PositionTangentRow3 row = new PositionTangentRow3();
            row.rowType = RowType.PositionTangent3;
            rows.Add(row);
            // Cell properties are reapplied after the add so the new row is included in the pass.
            SetCellProperties();
        }

        private void btnNewPositionNode_Click(object sender, RoutedEventArgs e)
        {
            PositionTangentRow3 row = new PositionTangentRow3();
            row.rowType = RowType.Position3;
            rows.Add(row);
            SetCellProperties();
        }

        public void SetCellProperties()
        {
            // Works on a snapshot list of the rows cast to RowBase, since the shared helper takes
            // a List<RowBase>.
            List<RowBase> rowsList = Maps.Map(rows.ToList(), x => (RowBase)x);
            RowBase.SetCellProperties(rowsList, dataGrid1);
        }

        private void btnClearNodes_Click(object sender, RoutedEventArgs e)
        {
            GridCommon.ClearRows<PositionTangentRow3>(rows);
        }
    }
}
