/*
 * Adds yaw, pitch and roll in degrees to the space grid row, as grid columns 6 to 8. Nodes are
 * paired with the converted angle triple. Static helpers turn row lists into nodes, plain base
 * rows, angle triples or rotation matrices. Export writes every row as CSV text, saves it through
 * FileHelper and opens the saved file. The stored angles go through DegreesToRadians in
 * GetYawPitchRoll, so every angle or matrix output uses the converted triple, while GetValue and
 * Export give the stored numbers.
 */
using Geometry;
using System;
using System.Globalization;
using XnaGeometry;
using System.Collections.Generic;
using Functional;
using FileHelper;
namespace PathPlanning
{
    /// <summary>
    /// This one enum covers all row classes. Each row class acts only on its own members: Row1 on 0
    /// and 1, Row2 on 2 and 3, and Row3 and its subclass on 4 to 7.
    /// </summary>
    public enum RowType
    {
        Position1 = 0,
        PositionTangent1 = 1,
        Position2 = 2,
        PositionTangent2 = 3,
        Position3 = 4,
        PositionTangent3 = 5,
        PositionYawPitchroll = 6,
        PositionTangentYawPitchRoll = 7
    }

    public class PositionTangentYawPitchRollRow : PositionTangentRow3
    {
        public PositionTangentYawPitchRollRow()
        {

        }

        /// <summary>
        /// Each override only forwards to the base property, so storage and PropertyChanged still
        /// happen in PositionTangentRow3.
        /// </summary>
        public override double PositionX
        {
            get
            {
                return base.PositionX;
            }
            set
            {
                base.PositionX = value;
            }
        }

        public override double PositionY
        {
            get
            {
                return base.PositionY;
            }
            set
            {
                base.PositionY = value;
            }
        }

        public override double PositionZ
        {
            get
            {
                return base.PositionZ;
            }
            set
            {
                base.PositionZ = value;
            }
        }

        public override double TangentX
        {
            get
            {
                return base.TangentX;
            }
            set
            {
                base.TangentX = value;
            }
        }

        public override double TangentY
        {
            get
            {
                return base.TangentY;
            }
            set
            {
                base.TangentY = value;
            }
        }

        public override double TangentZ
        {
            get
            {
                return base.TangentZ;
            }
            set
            {
                base.TangentZ = value;
            }
        }

        /// <summary>
        /// Yaw, pitch and roll are kept as entered in the grid, before any conversion. GetValue and
        /// Export return these stored numbers.
        /// </summary>
        double yaw;
        public double Yaw
        {
            get { return yaw; }
            set
            {
                yaw = value;
                OnPropertyChanged("Yaw");
            }
        }

        double pitch;
        public double Pitch
        {
            get { return pitch; }
            set
            {
                pitch = value;
                OnPropertyChanged("Pitch");
            }
        }

        double roll;
        public double Roll
        {
            get { return roll; }
            set
            {
                roll = value;
                OnPropertyChanged("Roll");
            }
        }

        /// <summary>
        /// Packs the three stored angles and passes them through YawPitchRoll.DegreesToRadians.
        /// Every caller of this method, including RotationMatrix and the list helpers, gets the
        /// converted triple.
        /// </summary>
        public Geometry.YawPitchRoll GetYawPitchRoll()
        {
            Geometry.YawPitchRoll ypr =
                            new Geometry.YawPitchRoll(yaw, pitch, roll);

            ypr = Geometry.YawPitchRoll.DegreesToRadians(ypr);

            return ypr;
        }

        /// <summary>
        /// Pairs each row's node with its angles, in row order. A row of an unsupported type gives
        /// a null tuple, not a tuple holding a null node.
        /// </summary>
        public static List<Tuple<Node<Vector3>, Geometry.YawPitchRoll>> Nodes(
            List<PositionTangentYawPitchRollRow> rows)  
        {
            return Functional.Maps.Map(rows, (PositionTangentYawPitchRollRow x) => x.GetNode());
        }

        /// <summary>
        /// This method hides the base GetNode instead of overriding it, because the return type
        /// differs. Through a PositionTangentRow3 reference the base version runs and returns only
        /// the node. The node kinds follow the same rowType rules as the base. For example, a
        /// PositionTangentYawPitchRoll row gives a position-tangent node paired with its converted
        /// angles.
        /// </summary>
        public Tuple<Node<Vector3>, Geometry.YawPitchRoll> GetNode()
        {
            if (rowType == RowType.Position3 ||
                rowType == RowType.PositionYawPitchroll)
            {
                PositionNode<Vector3> posNode = new PositionNode<Vector3>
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

                return new Tuple<Node<Vector3>, YawPitchRoll>(posNode, this.GetYawPitchRoll());


            }
            else if (rowType == RowType.PositionTangent3 ||
                    rowType == RowType.PositionTangentYawPitchRoll)
            {
                var posTanNode = new PositionTangentNode<Vector3>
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

                return new Tuple<Node<Vector3>, YawPitchRoll>(posTanNode, this.GetYawPitchRoll());

            }
            
            return null;   

        }

        /// <summary>
        /// Columns 6, 7 and 8 return the stored yaw, pitch and roll in degrees. Every other index
        /// falls through to the base layout, so 0 to 5 are the coordinates and 9 or more gives NaN.
        /// </summary>
        public override double GetValue(int columnIndex)
        {
                if (columnIndex == 6)
                {
                    return this.yaw;
                }
                else if (columnIndex == 7)
                {
                    return this.pitch;
                }
                else if (columnIndex == 8)
                {
                    return this.roll;
                }

               return base.GetValue(columnIndex);

        }

        public override void SetValue(int columnIndex, double newValue)
        {
          
            // The base call runs for every index. It does nothing for 6 to 8, and none of the
            // branches below match 0 to 5, so each index updates exactly one property.
            base.SetValue(columnIndex, newValue);

            if (columnIndex == 6)
            {
                this.Yaw = newValue;
            }
            else if (columnIndex == 7)
            {
                this.Pitch = newValue;
            }
            else if (columnIndex == 8)
            {
                this.Roll = newValue;
            }
          
        }

        /// <summary>
        /// Returns the same object typed as the base row, not a copy. Edits through either
        /// reference affect both.
        /// </summary>
        public PositionTangentRow3 PositionTangentRow()
        {
            return this;

        }

        /// <summary>
        /// The list holds the same row objects, typed as PositionTangentRow3. Passing it to
        /// PositionTangentRow3.Nodes or Curve3 gives nodes without angles.
        /// </summary>
        public static List<PositionTangentRow3>
            PositionTangentRows(List<PositionTangentYawPitchRollRow> inRows)
        {
            return Functional.Maps.Map(
                 inRows,
                 (PositionTangentYawPitchRollRow x) => x.PositionTangentRow());
        }

        /// <summary>
        /// The matrix is built from the converted triple that GetYawPitchRoll returns, not from the
        /// stored angles.
        /// </summary>
        public Matrix RotationMatrix()
        {
          return YawPitchRoll.YawPitchRollToMatrix(this.GetYawPitchRoll());
        }

        public static List<Geometry.YawPitchRoll> YawPitchRolls(
            List<PositionTangentYawPitchRollRow> inRows)
        {
            return Functional.Maps.Map(
                     inRows,
                     (PositionTangentYawPitchRollRow x) => x.GetYawPitchRoll());
        }

        /// <summary>
        /// Converts each triple to a matrix in order, so the matrix at index i belongs to the
        /// triple at index i.
        /// </summary>
        public static List<Matrix> RotationMatrixes(
            List<Geometry.YawPitchRoll> inRows)
        {
            return Functional.Maps.Map(
                    inRows,
                    (Geometry.YawPitchRoll x) => Geometry.YawPitchRoll.YawPitchRollToMatrix(x));
        }

        /// <summary>
        /// Goes rows to converted triples to matrices, keeping one matrix per row in row order.
        /// </summary>
        public static List<Matrix> RotationMatrixes(
           List<PositionTangentYawPitchRollRow> inRows)
        {
            return RotationMatrixes(YawPitchRolls(inRows));
        }

        /// <summary>
        /// The first line is a nine-field header, followed by one line per row in the same
        /// nine-field order. An empty list still writes the header line.
        /// </summary>
        public static void Export(
            List<PositionTangentYawPitchRollRow> inRows)
        {
            string csv = "Positions.X, Positions.Y, Positions.Z, Tangent.X, Tangent.Y, Tangent.Z, Yaw, Pitch, Roll";
            csv += Environment.NewLine;

            for (int i = 0; i < inRows.Count; i++)
            {
                // Numbers are written with a point as the decimal mark whatever the culture, so the
                // comma only ever divides fields.
                csv = csv + inRows[i].PositionX.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].PositionY.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].PositionZ.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].TangentX.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].TangentY.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].TangentZ.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].Yaw.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].Pitch.ToString(CultureInfo.InvariantCulture) + "," +
                    inRows[i].Roll.ToString(CultureInfo.InvariantCulture);
                csv += Environment.NewLine;
            }

            // SaveText returns a string, which is then handed to Process.Start so the saved text
            // opens in the program the shell associates with it.
            string file = FileHelper.FileIO.SaveText(csv);
            System.Diagnostics.Process.Start(file);
        }
    }
}
