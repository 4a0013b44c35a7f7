using System;

namespace XnaGeometry
{
    public static class MathHelper
    {
        public static double Lerp(double value1, double value2, double amount)
        {
            return value1 + (value2 - value1) * amount;
        }

        /// <summary>
        /// Cubic Hermite between two values with their tangents; amount 0 gives value1 and 1 gives
        /// value2.
        /// </summary>
        public static double Hermite(double value1, double tangent1, double value2, double tangent2, double amount)
        {
            double s = amount;
            double s2 = s * s;
            double s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * value1 + (s3 - 2 * s2 + s) * tangent1
                + (-2 * s3 + 3 * s2) * value2 + (s3 - s2) * tangent2;
        }

        /// <summary>
        /// Brings an angle in radians into the range -pi to pi.
        /// </summary>
        public static double WrapAngle(double angle)
        {
            angle = Math.IEEERemainder(angle, 2 * Math.PI);
            if (angle <= -Math.PI)
            {
                angle += 2 * Math.PI;
            }
            return angle;
        }
    }
}
