/*
 * WPF DataGrid helpers that find row and cell containers by index. Rows and cells may not have
 * containers yet, so each lookup that comes back null scrolls the item into view and tries again.
 * GetCell by index goes through GetRow, then locates the row's cells presenter by a depth-first
 * search of the visual tree and asks it for the column's container.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace PathPlanning {
	public static class DataGridHelper {
		/// <summary>
		/// Depth-first search that returns the first match in child order and searches a child's
		/// subtree before moving to its siblings. It returns null when nothing matches.
		/// </summary>
		public static T GetVisualChild<T>(Visual parent) where T : Visual {
			T child = default(T);
			int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < numVisuals; i++) {
				Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
				child = v as T;
				if (child == null) {
					child = GetVisualChild<T>(v);
				}
				if (child != null) {
					break;
				}
			}
			return child;
		}

		public static DataGridCell GetCell(this DataGrid grid, DataGridRow row, int column) {
			if (row == null) { return null; }
			var presenter = GetVisualChild<DataGridCellsPresenter>(row);
			if (presenter == null) {
				// Scrolling the row and column into view prompts WPF to build the row's visual
				// tree, so the presenter is searched a second time.
				grid.ScrollIntoView(row, grid.Columns[column]);
				presenter = GetVisualChild<DataGridCellsPresenter>(row);
			}
			DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
			return cell;
		}

		public static DataGridCell GetCell(this DataGrid grid, int row, int column) {
			DataGridRow rowContainer = grid.GetRow(row);
			return grid.GetCell(rowContainer, column);
		}

		public static DataGridRow GetRow(this DataGrid grid, int index) {
			DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
			if (row == null) {
				// UpdateLayout runs before ScrollIntoView so that the container generator reflects
				// the current items.
				grid.UpdateLayout();
				grid.ScrollIntoView(grid.Items[index]);
				row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
			}
			return row;
		}

		public static DataGridRow GetSelectedRow(this DataGrid grid) {
			return (DataGridRow)grid.ItemContainerGenerator.ContainerFromItem(grid.SelectedItem);
		}
	}
}
