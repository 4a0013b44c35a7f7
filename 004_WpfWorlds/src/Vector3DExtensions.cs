/*
 * Static helpers that copy X, Y and Z between WPF Vector3D, Point3D, XnaGeometry Vector3,
 * three-element double arrays and dynamic objects, plus fixed unit axis vectors.
 */
using XnaGeometry;
using System.Windows.Media.Media3D;


namespace WpfWorlds
{
    public class Vector3DExtensions
    {
        public static Vector3D XnaGeometryVectorToVector3D(Vector3 inVector)
        {
            return new Vector3D(inVector.X, inVector.Y, inVector.Z);
        }

        public static Vector3D PointToVector(Point3D point)
        {
            return new Vector3D(point.X, point.Y, point.Z);
        }


        public static Vector3D DoublesToVector(double[] doubles)
        {
            // Reads indices 0 to 2 only, so a shorter array throws and extra elements are ignored.
            return new Vector3D(doubles[0], doubles[1], doubles[2]);
        }

        public static double[] VectorToDoubles(Vector3D inV)
        {
            return new[] { inV.X, inV.Y, inV.Z };
        }

        public static double[] DynamicToDoubles(dynamic inV)
        {
            // The X, Y and Z lookups are bound at run time, so any object whose members convert to
            // double works, and one lacking them throws.
            return new double[] { inV.X, inV.Y, inV.Z };
        }

        public static dynamic DoublesToDynamic(double[] doubles)
        {
            return new Vector3D(doubles[0], doubles[1], doubles[2]);
        }

        public static Vector3D Up => new Vector3D(0, 1, 0);
        public static Vector3D Down => new Vector3D(0, -1, 0);
        public static Vector3D Right => new Vector3D(1, 0, 0);
        public static Vector3D Left => new Vector3D(-1, 0, 0);
        /// <summary>
        /// Forward points along negative Z and Back along positive Z.
        /// </summary>
        public static Vector3D Forward => new Vector3D(0, 0, -1);
        public static Vector3D Back => new Vector3D(0, 0, 1);
    }
}
