/*
 * Space position node; its constructor tags it DimensionType.Space.
 */
using XnaGeometry;
using Geometry;

namespace PathPlanning
{
    public class PositionNode3 : PositionNode<Vector3>
    {
        public PositionNode3() { dimensionType = DimensionType.Space; }
    }
}
