using System.Windows.Media.Media3D;

using XnaGeometry;

namespace WpfWorlds
{
    public class Rotator
    {
        double yaw;
        double pitch;
        double roll;

        /// <summary>
        /// Advances yaw, pitch, and roll by the elapsed time scaled by speed, builds the
        /// rotation as an XnaGeometry Matrix and converts it to a Wpf Matrix to be
        /// used for rotation
        /// </summary>
        public Matrix3D Rotate(float elapsedTime)
        {
            // Angles are in radians, with different rates per axis: roll turns 4 times and pitch 2
            // times as fast as yaw.
            yaw += elapsedTime * 0.05f * speed;
            pitch += elapsedTime * 0.1f * speed;
            roll += elapsedTime * 0.2f * speed;

            // Wrapping keeps each angle within -pi..pi, so it does not grow without limit over
            // long runs.
            yaw = MathHelper.WrapAngle(yaw);
            pitch = MathHelper.WrapAngle(pitch);
            roll = MathHelper.WrapAngle(roll);

            XnaGeometry.Matrix xnaMat = XnaGeometry.Matrix.CreateFromYawPitchRoll(yaw, pitch, roll);
            return Converters.XnaGeometryMatrixToMatrix(xnaMat);
        }

        public float speed = 1.0f;
    }
}
