using XnaGeometry;

namespace Geometry
{
    /// <summary>
    /// A place: a position and an attitude in radians.
    /// </summary>
    public class PositionAttitude
    {
        public Vector3 position;
        public YawPitchRoll attitude = new YawPitchRoll();

        /// <summary>
        /// Turns by the attitude, then moves to the position.
        /// </summary>
        public static Matrix PositionAttitudeToMatrix(PositionAttitude positionAttitude)
        {
            return YawPitchRoll.YawPitchRollToMatrix(positionAttitude.attitude) * Matrix.CreateTranslation(positionAttitude.position);
        }
    }

    public class NamedPositionAttitude : PositionAttitude
    {
        public string name;
    }
}
