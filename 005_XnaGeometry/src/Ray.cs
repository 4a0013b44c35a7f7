/*
 * Pairs a start point with a direction; the constructor stores both as given, without normalizing.
 */
namespace XnaGeometry
{
    public struct Ray
    {
        public Vector3 Position;
        public Vector3 Direction;

        public Ray(Vector3 position, Vector3 direction)
        {
            Position = position;
            Direction = direction;
        }
    }
}
