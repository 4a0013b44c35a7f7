/*
 * Holds one editable grid row for a one-dimensional curve. Setting any value raises
 * PropertyChanged through RowBase, so a bound grid refreshes. GetNode turns the row into a node of
 * type double, choosing the node kind from rowType. GetValue and SetValue give index-based access
 * to the three columns, and the static helpers map whole row lists into nodes or into parallel
 * columns of numbers.
 */
using XnaGeometry;
using Geometry;
using System.Collections.Generic;
using Functional;

namespace PathPlanning
{
    public class PositionTangentRow1 : RowBase
    {
        public PositionTangentRow1()
        {

        }

        /// <summary>
        /// This is grid column 0. It goes into neither node kind; only GetValue and Positions read
        /// it back.
        /// </summary>
        double positionIndependant;
        public double PositionIndependant
        {
            get { return positionIndependant; }
            set
            {
                positionIndependant = value;
                OnPropertyChanged("PositionIndependant");
            }
        }

        double positionValue;
        public double PositionValue
        {
            get { return positionValue; }
            set
            {
                positionValue = value;
                OnPropertyChanged("PositionValue");
            }
        }

        double tangentValue;
        public double TangentValue
        {
            get { return tangentValue; }
            set
            {
                tangentValue = value;
                OnPropertyChanged("TangentValue");
            }
        }


        public static List<Node<double>> Nodes(
           List<PositionTangentRow1> rows)
        {
            return Maps.Map(rows, (PositionTangentRow1 x) => x.GetNode());
        }

        /// <summary>
        /// The default rowType from RowBase is Position1, so a new row gives a position-only node.
        /// A PositionTangent1 row also carries TangentValue. Any other rowType returns null.
        /// </summary>
        public Node<double> GetNode()
        {
            if (rowType == RowType.Position1)
            {
                return
                    new PositionNode<double>
                    {
                        position = this.PositionValue,
                        nodeType = NodeType.Position
                    };

            }
            else if (rowType == RowType.PositionTangent1)
            {
                return
                    new PositionTangentNode<double>
                    {
                        position = this.PositionValue,
                        tangent = this.TangentValue,
                        nodeType = NodeType.PositionTangent
                    };
            }

            return null;

        }

        /// <summary>
        /// The columns are 0 for the independent value, 1 for the position and 2 for the tangent.
        /// Any other index, such as 3 or -1, gives NaN.
        /// </summary>
        public double GetValue(int columnIndex)
        {
            if (columnIndex == 0)
            {
                return this.PositionIndependant;
            }
            else if (columnIndex == 1)
            {
                return this.PositionValue;
            }
            else if (columnIndex == 2)
            {
                return this.TangentValue;
            }

            return double.NaN;
        }

        /// <summary>
        /// Indexes outside 0 to 2 change nothing. Index 0 takes the first branch, and the else-if
        /// chain that follows cannot also match it.
        /// </summary>
        public void SetValue(int columnIndex, double newValue)
        {

            if (columnIndex == 0)
            {
                this.PositionIndependant = newValue;
            }

            if (columnIndex == 1)
            {
                this.PositionValue = newValue;
            }
            else if (columnIndex == 2)
            {
                this.TangentValue = newValue;
            }

        }

        /// <summary>
        /// Positions, Values and Tangents each return one number per row, in row order, so the
        /// three lists line up index by index.
        /// </summary>
        public static List<double> Positions(
            List<PositionTangentRow1> rows)
        {
            return Maps.Map(rows, (PositionTangentRow1 x) => x.PositionIndependant);
        }

        public static List<double> Values(
            List<PositionTangentRow1> rows)
        {
            return Maps.Map(rows, (PositionTangentRow1 x) => x.PositionValue);
        }

        public static List<double> Tangents(
            List<PositionTangentRow1> rows)
        {
            return Maps.Map(rows, (PositionTangentRow1 x) => x.TangentValue);
        }


  
    }
}
