/*
 * Plain holder pairing a position with a direction, both of the same vector type, set by the
 * constructor.
 */
namespace PathPlanning
{
    using XnaGeometry;


    public class Ray<VectorT>
    {
        public VectorT position;
        public VectorT direction;

        public Ray(VectorT inPosition, VectorT inDirection)
        {
            position = inPosition;
            direction = inDirection;
        }
    }
}
