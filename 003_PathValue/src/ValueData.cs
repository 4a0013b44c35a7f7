using System.Collections.ObjectModel;
using PathPlanning;

namespace PathValue
{
    /// <summary>
    /// Holds the grid rows that the file helper reads and writes.
    /// </summary>
    public class ValueData
    {
        public ObservableCollection<PositionTangentRow1> rows;
    }
}
