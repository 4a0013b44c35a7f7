/*
 * Represents rotations as quaternions, converts them to and from Euler angles and rotation
 * matrices, and blends between two rotations. Lerp and Slerp use Dot to decide whether to negate
 * the second rotation, since q and -q are the same rotation, and Slerp falls back to Lerp when the
 * two are almost equal. Inputs are not normalized; the conversions and Slerp assume unit
 * quaternions.
 */
using System;

namespace XnaGeometry
{
    /// <summary>
    /// A rotation as a unit quaternion; (0, 0, 0, 1) is no rotation.
    /// </summary>
    public struct Quaternion
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public Quaternion(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// Multiplies the three half-angle rotations together. Yaw alone gives (0, sin(yaw/2), 0,
        /// cos(yaw/2)), a turn about Y; pitch alone likewise uses X, and roll alone uses Z.
        /// </summary>
        public static Quaternion CreateFromYawPitchRoll(double yaw, double pitch, double roll)
        {
            double sy = Math.Sin(yaw / 2), cy = Math.Cos(yaw / 2);
            double sp = Math.Sin(pitch / 2), cp = Math.Cos(pitch / 2);
            double sr = Math.Sin(roll / 2), cr = Math.Cos(roll / 2);
            return new Quaternion(
                cy * sp * cr + sy * cp * sr,
                sy * cp * cr - cy * sp * sr,
                cy * cp * sr - sy * sp * cr,
                cy * cp * cr + sy * sp * sr);
        }

        /// <summary>
        /// The inverse of Matrix.CreateFromQuaternion, for a matrix that holds a pure rotation.
        /// </summary>
        public static Quaternion CreateFromRotationMatrix(Matrix m)
        {
            // Each branch first solves for whichever of w, x, y or z is largest, with s equal to 4
            // times that part, so s is never near zero. For the identity, trace is 3 and s is 4,
            // giving (0, 0, 0, 1).
            double trace = m.M11 + m.M22 + m.M33;
            double s;
            if (trace > 0)
            {
                s = Math.Sqrt(trace + 1) * 2;
                return new Quaternion((m.M23 - m.M32) / s, (m.M31 - m.M13) / s, (m.M12 - m.M21) / s, s / 4);
            }
            // A half turn about X, with diagonal (1, -1, -1), lands here: s = 4, x = 1 and the
            // rest are 0.
            if (m.M11 >= m.M22 && m.M11 >= m.M33)
            {
                s = Math.Sqrt(1 + m.M11 - m.M22 - m.M33) * 2;
                return new Quaternion(s / 4, (m.M12 + m.M21) / s, (m.M13 + m.M31) / s, (m.M23 - m.M32) / s);
            }
            if (m.M22 > m.M33)
            {
                s = Math.Sqrt(1 + m.M22 - m.M11 - m.M33) * 2;
                return new Quaternion((m.M21 + m.M12) / s, s / 4, (m.M32 + m.M23) / s, (m.M31 - m.M13) / s);
            }
            s = Math.Sqrt(1 + m.M33 - m.M11 - m.M22) * 2;
            return new Quaternion((m.M31 + m.M13) / s, (m.M32 + m.M23) / s, s / 4, (m.M12 - m.M21) / s);
        }

        static double Dot(Quaternion a, Quaternion b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z + a.W * b.W;
        }

        /// <summary>
        /// Forms a weighted sum of the components without normalizing; Lerp normalizes afterwards,
        /// and Slerp relies on its weights keeping unit length.
        /// </summary>
        static Quaternion Blend(Quaternion a, double weightA, Quaternion b, double weightB)
        {
            return new Quaternion(
                a.X * weightA + b.X * weightB,
                a.Y * weightA + b.Y * weightB,
                a.Z * weightA + b.Z * weightB,
                a.W * weightA + b.W * weightB);
        }

        /// <summary>
        /// Linear blend along the shorter way round, normalized back to a unit quaternion.
        /// </summary>
        public static Quaternion Lerp(Quaternion quaternion1, Quaternion quaternion2, double amount)
        {
            // A negative dot means the inputs are more than 90 degrees apart as 4D vectors;
            // negating quaternion2 keeps the blend on the shorter way.
            double sign = Dot(quaternion1, quaternion2) < 0 ? -1 : 1;
            Quaternion result = Blend(quaternion1, 1 - amount, quaternion2, sign * amount);
            double length = Math.Sqrt(Dot(result, result));
            return new Quaternion(result.X / length, result.Y / length, result.Z / length, result.W / length);
        }

        /// <summary>
        /// Spherical blend along the shorter way round, at constant angular speed.
        /// </summary>
        public static Quaternion Slerp(Quaternion quaternion1, Quaternion quaternion2, double amount)
        {
            double cosine = Dot(quaternion1, quaternion2);
            double sign = 1;
            if (cosine < 0)
            {
                cosine = -cosine;
                sign = -1;
            }
            // Nearly equal rotations: the sine below would vanish, and the linear blend is as good.
            if (cosine > 0.999999)
            {
                return Lerp(quaternion1, quaternion2, amount);
            }
            // Here cosine lies between 0 and 0.999999, so angle is in (0, pi/2] and sine is
            // positive. For amount 0.5, both weights are sin(angle/2) / sine.
            double angle = Math.Acos(cosine);
            double sine = Math.Sin(angle);
            return Blend(quaternion1, Math.Sin((1 - amount) * angle) / sine,
                quaternion2, sign * Math.Sin(amount * angle) / sine);
        }
    }
}
