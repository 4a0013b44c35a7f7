/*
 * Plane position-tangent node; its constructor tags it DimensionType.Plane.
 */
using XnaGeometry;
using Geometry;

namespace PathPlanning
{
    public class PositionTangentNode2: PositionTangentNode<Vector2>
    {
        public PositionTangentNode2() { dimensionType = DimensionType.Plane; }
    
    }
}
