/*
 * Plane position node; its constructor tags it DimensionType.Plane.
 */
using XnaGeometry;
using Geometry;

namespace PathPlanning
{
    public class PositionNode2 : PositionNode<Vector2>
    {
        public PositionNode2() { dimensionType = DimensionType.Plane; }
    }
}
