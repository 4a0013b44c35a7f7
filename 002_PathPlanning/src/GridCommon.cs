/*
 * Confirmation steps shared by the row grids: both methods ask with a Yes/No message box and
 * change the collection only on Yes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace PathPlanning
{
    public class GridCommon
    {
        public static void ClearRows<PositionTangentRowT>(ObservableCollection<PositionTangentRowT> rows)
        {
            MessageBoxResult ret = MessageBox.Show("Are you sure you want to clear all of the rows?", "Clear?", MessageBoxButton.YesNo);
            if (ret == MessageBoxResult.Yes)
            {
                rows.Clear();
            }
        }

        public static void DeleteRow<PositionTangentRowT>(DataGrid dataGrid, ObservableCollection<PositionTangentRowT> rows, int rowIndex)
        {
            // -1 is what the grid handlers pass when nothing is selected or the item is not in
            // rows, so the user gets a hint instead of RemoveAt throwing.
            if (rowIndex == -1)
            {
                MessageBox.Show("You have to select a row to delete.");
            }
            else
            {
                MessageBoxResult ret = MessageBox.Show("Are you sure you want to delete the current row?", "Delete?", MessageBoxButton.YesNo);
                if (ret == MessageBoxResult.Yes)
                {
                    rows.RemoveAt(rowIndex);
                }
            }
        }
    }
}
