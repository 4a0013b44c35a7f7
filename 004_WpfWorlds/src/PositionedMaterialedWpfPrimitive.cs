/*
 * Pairs a MaterialedWpfPrimitive with a placement matrix, converted from XnaGeometry layout.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;

using XnaGeometry;
using PrimitiveDefinitions;
using Worlds;

namespace WpfWorlds
{
    public class PositionedMaterialedWpfPrimitive : MaterialedWpfPrimitive
    {
        public Matrix3D position = Matrix3D.Identity;
        public PositionedMaterialedWpfPrimitive(XnaGeometry.Matrix inPosition, Primitive primitive) : base (primitive)
        {
            // The base constructor has already built the model, or left it null when primitive is
            // null.
            position = Converters.XnaGeometryMatrixToMatrix(inPosition);
        }
    }
}
