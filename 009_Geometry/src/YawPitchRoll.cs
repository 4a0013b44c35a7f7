using System;
using XnaGeometry;

namespace Geometry
{
    /// <summary>
    /// An attitude: yaw about Y, pitch about X and roll about Z.
    /// </summary>
    public class YawPitchRoll
    {
        public double yaw;
        public double pitch;
        public double roll;

        public YawPitchRoll()
        {
        }

        public YawPitchRoll(double yaw, double pitch, double roll)
        {
            this.yaw = yaw;
            this.pitch = pitch;
            this.roll = roll;
        }

        public static YawPitchRoll DegreesToRadians(YawPitchRoll degrees)
        {
            double scale = Math.PI / 180.0;
            return new YawPitchRoll(degrees.yaw * scale, degrees.pitch * scale, degrees.roll * scale);
        }

        /// <summary>
        /// The rotation of angles in radians.
        /// </summary>
        public static Matrix YawPitchRollToMatrix(YawPitchRoll yawPitchRoll)
        {
            return Matrix.CreateFromYawPitchRoll(yawPitchRoll.yaw, yawPitchRoll.pitch, yawPitchRoll.roll);
        }
    }
}
