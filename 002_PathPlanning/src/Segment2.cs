/*
 * Plane segment: Segment<Vector2> with nothing added.
 */
using XnaGeometry;
using Geometry;

namespace PathPlanning
{
    public class Segment2 : Segment<Vector2>
    {
    }
}
