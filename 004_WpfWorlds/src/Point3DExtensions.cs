/*
 * Converts XnaGeometry vectors, double arrays and Vector3D values into WPF Point3D values, copying
 * X, Y and Z.
 */
using System.Windows.Media.Media3D;

using XnaGeometry;


namespace WpfWorlds
{
    public class Point3DExtensions
    {
        public static Point3D XnaGeometryVectorToPoint3D(XnaGeometry.Vector3 inVector)
        {
            return new Point3D(inVector.X, inVector.Y, inVector.Z);
        }

        public static Point3D DoublesToPoint(double[] doubles)
        {
            // Elements past index 2 are ignored; an array shorter than three throws
            // IndexOutOfRangeException.
            return new Point3D(doubles[0], doubles[1], doubles[2]);
        }

        /// <summary>
        /// Converts a Vector3D into a Point3D
        /// </summary>
        public static Point3D VectorToPoint(Vector3D vector)
        {
            return new Point3D(vector.X, vector.Y, vector.Z);
        }
    }
}
