/*
 * Segment specialised to double values, adding nothing beyond the generic segment.
 */
namespace PathPlanning
{
    using XnaGeometry;

    public class Segment1 : Segment<double>
    {
        public Segment1()
        {
        }
    }
}
