/*
 * Position-tangent node specialised to double values and marked as a line dimension.
 */
namespace PathPlanning
{
    using System;
    using XnaGeometry;

    public class PositionTangentNode1 : PositionTangentNode<Double>
    {
        public PositionTangentNode1()
        {
            dimensionType = DimensionType.Line;
        }
    }
}
