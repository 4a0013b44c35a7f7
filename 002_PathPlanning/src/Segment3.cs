/*
 * Space segment: Segment<Vector3> with nothing added.
 */
using XnaGeometry;
using Geometry;

namespace PathPlanning
{
    public class Segment3 : Segment<Vector3>
    {
    }
}
