/*
 * Space position-tangent node; its constructor tags it DimensionType.Space.
 */
using XnaGeometry;
using Geometry;

namespace PathPlanning
{
    public class PositionTangentNode3: PositionTangentNode<Vector3>
    {
        public PositionTangentNode3() { dimensionType = DimensionType.Space; }
    
    }
}
