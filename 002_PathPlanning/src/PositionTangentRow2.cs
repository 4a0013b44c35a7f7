/*
 * Holds one editable grid row for a plane curve: a position and a tangent, each split into X and
 * Y. Each setter raises PropertyChanged through RowBase. GetNode builds a Vector2 node whose kind
 * follows rowType, and the static Nodes maps a whole row list that way. GetValue and SetValue
 * expose the four numbers by grid column index.
 */
using XnaGeometry;
using Geometry;
using System.Collections.Generic;
using Functional;

namespace PathPlanning
{
    public class PositionTangentRow2 : RowBase
    {
        public PositionTangentRow2()
        {

        }

        double positionX;
        public double PositionX
        {
            get { return positionX; }
            set
            {
                positionX = value;
                OnPropertyChanged("PositionX");
            }
        }

        double positionY;
        public double PositionY
        {
            get { return positionY; }
            set
            {
                positionY = value;
                OnPropertyChanged("PositionY");
            }
        }

        double tangentX;
        public double TangentX
        {
            get { return tangentX; }
            set
            {
                tangentX = value;
                OnPropertyChanged("TangentX");
            }
        }

        double tangentY;
        public double TangentY
        {
            get { return tangentY; }
            set
            {
                tangentY = value;
                OnPropertyChanged("TangentY");
            }
        }

        /// <summary>
        /// The result keeps row order and has one entry per row. Rows that GetNode cannot convert
        /// appear as null entries rather than being skipped.
        /// </summary>
        public static List<Node<Vector2>> Nodes(
            List<PositionTangentRow2> rows)
        {
            return Maps.Map(rows, (PositionTangentRow2 x) => x.GetNode());
        }

        /// <summary>
        /// A Position2 row gives a position node from PositionX and PositionY, and its tangent
        /// fields are ignored. A PositionTangent2 row also packs TangentX and TangentY into the
        /// tangent. RowBase defaults rowType to Position1, so a fresh row returns null until
        /// rowType is set to one of these two.
        /// </summary>
        public Node<Vector2> GetNode()
        {
            if (rowType == RowType.Position2)
            {
                return
                    new PositionNode<Vector2>
                    {
                        position =
                            new Vector2
                                {
                                    X = this.PositionX,
                                    Y = this.PositionY
                                }
                        ,
                        nodeType = NodeType.Position
                    };
                    
            }
            else if (rowType == RowType.PositionTangent2)
            {
                return
                    new PositionTangentNode<Vector2>
                    {
                        position =
                            new Vector2
                            {
                                X = this.PositionX,
                                Y = this.PositionY
                            }
                        ,
                        tangent =
                            new Vector2
                            {
                                X = this.TangentX,
                                Y = this.TangentY
                            }
                        ,
                        nodeType = NodeType.PositionTangent
                    };
            }

            return null;

        }

        /// <summary>
        /// The columns are 0 for PositionX, 1 for PositionY, 2 for TangentX and 3 for TangentY.
        /// This matches RowBase graying columns 2 and 3 for Position2 rows. An index of 4 or more,
        /// or a negative index, gives NaN.
        /// </summary>
        public double GetValue(int columnIndex)
        {
            if (columnIndex == 0)
            {
                return this.PositionX;
            }
            else if (columnIndex == 1)
            {
                return this.PositionY;
            }
            else if (columnIndex == 2)
            {
                return this.TangentX;
            }
            else if (columnIndex == 3)
            {
                return this.TangentY;
            }

            return double.NaN;
        }

        /// <summary>
        /// An index outside 0 to 3 leaves the row unchanged and raises no PropertyChanged.
        /// </summary>
        public void SetValue(int columnIndex, double newValue)
        {
            if (columnIndex == 0)
            {
                this.PositionX = newValue;
            }
            else if (columnIndex == 1)
            {
                this.PositionY = newValue;
            }
            else if (columnIndex == 2)
            {
                this.TangentX = newValue;
            }
            else if (columnIndex == 3)
            {
                this.TangentY = newValue;
            }
        }
  
    }
}
