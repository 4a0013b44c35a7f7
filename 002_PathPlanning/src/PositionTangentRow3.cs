/*
 * Holds one editable grid row for a space curve: a position and a tangent, each split into X, Y
 * and Z. Each setter raises PropertyChanged through RowBase. The properties, GetNode, GetValue and
 * SetValue are virtual, so PositionTangentYawPitchRollRow can extend this layout with more columns
 * while reusing these six. GetNode builds a Vector3 node whose kind follows rowType, and the
 * static Nodes maps a row list that way.
 */
using XnaGeometry;
using Geometry;
using System.Collections.Generic;

namespace PathPlanning
{
    public class PositionTangentRow3 : RowBase
    {
        public PositionTangentRow3()
        {

        }

        double positionX;
        /// <summary>
        /// The six coordinate properties are virtual only so that a subclass can override them.
        /// Each one still stores its value here and raises PropertyChanged here.
        /// </summary>
        public virtual double PositionX
        {
            get { return positionX; }
            set
            {
                positionX = value;
                OnPropertyChanged("PositionX");
            }
        }

        double positionY;
        public virtual double PositionY
        {
            get { return positionY; }
            set
            {
                positionY = value;
                OnPropertyChanged("PositionY");
            }
        }

        double positionZ;
        public virtual double PositionZ
        {
            get { return positionZ; }
            set
            {
                positionZ = value;
                OnPropertyChanged("PositionZ");
            }
        }

        double tangentX;
        public virtual double TangentX
        {
            get { return tangentX; }
            set
            {
                tangentX = value;
                OnPropertyChanged("TangentX");
            }
        }

        double tangentY;
        public virtual double TangentY
        {
            get { return tangentY; }
            set
            {
                tangentY = value;
                OnPropertyChanged("TangentY");
            }
        }

        double tangentZ;
        public virtual double TangentZ
        {
            get { return tangentZ; }
            set
            {
                tangentZ = value;
                OnPropertyChanged("TangentZ");
            }
        }

        public static List<Node<Vector3>> Nodes(
            List<PositionTangentRow3> rows)
        {
            // One entry per row, in row order, with null where GetNode returns null. For
            // yaw-pitch-roll rows this runs this class's virtual GetNode, so they yield plain
            // nodes without angles.
            return Functional.Maps.Map(
                rows, (PositionTangentRow3 x) => x.GetNode());
        }

        /// <summary>
        /// The yaw-pitch-roll row types are accepted alongside the plain 3D types, so those rows
        /// convert here too and their angles are dropped. A Position3 or PositionYawPitchroll row
        /// gives a position node. The two tangent types also pack the tangent. The default
        /// Position1, or any 1D or 2D type, returns null.
        /// </summary>
        public virtual Node<Vector3> GetNode()
        {
            if (rowType == RowType.Position3 ||
                rowType == RowType.PositionYawPitchroll)
                
            {
                return
                    new PositionNode<Vector3>
                    {
                        position =
                            new Vector3
                            {
                                X = this.PositionX,
                                Y = this.PositionY,
                                Z = this.PositionZ
                            }
                        ,
                        nodeType = NodeType.Position
                    };

            }
            else if (rowType == RowType.PositionTangent3 ||
                    rowType == RowType.PositionTangentYawPitchRoll)
            {
                return
                    new PositionTangentNode<Vector3>
                    {
                        position =
                            new Vector3
                            {
                                X = this.PositionX,
                                Y = this.PositionY,
                                Z = this.PositionZ
                            }
                        ,
                        tangent =
                            new Vector3
                            {
                                X = this.TangentX,
                                Y = this.TangentY,
                                Z = this.TangentZ
                            }
                        ,
                        nodeType = NodeType.PositionTangent
                    };
            }

            return null;

        }

        /// <summary>
        /// The columns are 0 to 2 for position X, Y and Z, and 3 to 5 for tangent X, Y and Z.
        /// RowBase grays 3 to 5 for position-only rows. An index outside 0 to 5 gives NaN, which
        /// the subclass relies on for its own columns 6 to 8 by handling them before calling here.
        /// </summary>
        public virtual double GetValue(int columnIndex)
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
                return this.PositionZ;
            }
            else if (columnIndex == 3)
            {
                return this.TangentX;
            }
            else if (columnIndex == 4)
            {
                return this.TangentY;
            }
            else if (columnIndex == 5)
            {
                return this.TangentZ;
            }

            return double.NaN;
        }

        /// <summary>
        /// An index outside 0 to 5 is ignored. This lets the subclass call this method first for
        /// any index and then handle 6 to 8 itself.
        /// </summary>
        public virtual void SetValue(int columnIndex, double newValue)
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
                this.PositionZ = newValue;
            }
            else if (columnIndex == 3)
            {
                this.TangentX = newValue;
            }
            else if (columnIndex == 4)
            {
                this.TangentY = newValue;
            }
            else if (columnIndex == 5)
            {
                this.TangentZ = newValue;
            }
        }
  
    }
}
