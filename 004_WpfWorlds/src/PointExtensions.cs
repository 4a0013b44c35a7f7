/*
 * Builds 2D WPF Points from the first two doubles of an array or from an XnaGeometry Vector2.
 */
using System.Windows;
using XnaGeometry;

namespace WpfWorlds
{
     public class PointExtensions
    {
        public static Point DoublesToPoint(double[] doubles)
        {
            return new Point(doubles[0], doubles[1]);
        }

        public static Point XnaGeometryVector2ToPoint(XnaGeometry.Vector2 inVector)
        {
            return new Point(inVector.X, inVector.Y);
        }
    }
}
