/*
 * Position node specialised to double values and marked as a line dimension.
 */
namespace PathPlanning
{
    using System;
    using XnaGeometry;

    public class PositionNode1 : PositionNode<Double>
    {
        public PositionNode1()
        {
            dimensionType = DimensionType.Line;
        }
    }
}
