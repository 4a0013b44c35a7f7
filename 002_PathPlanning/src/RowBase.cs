/*
 * Base class for every editable grid row. It provides the PropertyChanged event that the setters
 * raise and the rowType that picks a row's node kind. Its static SetCellProperties grays out and
 * disables the grid cells that a row's type does not use, matching each row list to the DataGrid
 * row by row.
 */
using XnaGeometry;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Media;

namespace PathPlanning
{
    public class RowBase : INotifyPropertyChanged
    {
        
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when a handler is attached. With no subscribers, the
            // setters just store the value.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Every new row starts as Position1 whatever its class. The 2D and 3D rows return null
        /// from GetNode until rowType is set to one of their own types.
        /// </summary>
        public RowType rowType = RowType.Position1;

        /// <summary>
        /// Lists the grid columns that a row type leaves unused. Position1 gives column 2,
        /// Position2 gives 2 and 3, and Position3 and PositionYawPitchroll give 3 to 5, which are
        /// the tangent columns in each row layout. Any tangent type gets an empty array, so none of
        /// its cells are disabled.
        /// </summary>
        private static int[] GetDisabledIndexes(RowType rowType)
        {
            int[] indexes = new int[] { };

            if (rowType == RowType.Position1)
            {
                indexes = new int[] { 2 };
            }
            else if(rowType == RowType.Position2)
            {
                indexes = new int[] { 2, 3 };
            }
            else if(rowType == RowType.Position3 || 
                       rowType == RowType.PositionYawPitchroll)
            {
                indexes = new int[] { 3, 4, 5 };
            }


            return indexes;
        }



        /// <summary>
        /// Row index i in the list is treated as grid row i, so the list must match the grid's row
        /// order. This method only disables cells and never re-enables them.
        /// </summary>
        public static void SetCellProperties(
            List<RowBase> rows,
            DataGrid dataGrid)
        {
            int rowCount = rows.Count;
            int columnCount = dataGrid.Columns.Count;

         
         
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                RowBase row = rows[rowIndex];
                int[] indexes = GetDisabledIndexes(row.rowType);

                for (int columnIndex = 0; columnIndex < indexes.Length; columnIndex++)
                {
                    int index = indexes[columnIndex];

                    var cell = DataGridHelper.GetCell(dataGrid, rowIndex, index);

                    cell.Background = Brushes.LightGray;
                    cell.IsEnabled = false;
                }

            }
        }

    }


}
