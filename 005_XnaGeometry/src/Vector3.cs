/*
 * Provides 3D vector arithmetic in doubles; Lerp and Hermite apply the MathHelper formulas to X, Y
 * and Z separately. Length feeds both Distance and Normalize, and the - and * operators forward to
 * Subtract and Multiply.
 */
using System;

namespace XnaGeometry
{
    /// <summary>
    /// A three-dimensional vector in doubles. A value type, so a copy can be normalized in place
    /// without touching the original.
    /// </summary>
    public struct Vector3
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Returns a new (0, 1, 0) on each read, so changing a returned copy does not affect later
        /// reads.
        /// </summary>
        public static Vector3 Up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public double Length()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        /// Overwrites this with the static result; when called on a copy, such as a value read from
        /// a property, only the copy changes.
        /// </summary>
        public void Normalize()
        {
            this = Normalize(this);
        }

        /// <summary>
        /// A zero length gives NaN in every component, which
        /// MatrixHelper.CreateRotateFromVector1ToVector2 detects with double.IsNaN.
        /// </summary>
        public static Vector3 Normalize(Vector3 value)
        {
            return Divide(value, value.Length());
        }

        public static double Distance(Vector3 value1, Vector3 value2)
        {
            return (value1 - value2).Length();
        }

        public static Vector3 Lerp(Vector3 value1, Vector3 value2, double amount)
        {
            return new Vector3(
                MathHelper.Lerp(value1.X, value2.X, amount),
                MathHelper.Lerp(value1.Y, value2.Y, amount),
                MathHelper.Lerp(value1.Z, value2.Z, amount));
        }

        /// <summary>
        /// Each component follows its own cubic: amount 0 gives value1 and 1 gives value2. At 0.5,
        /// value1, tangent1, value2 and tangent2 are weighted 0.5, 0.125, 0.5 and -0.125.
        /// </summary>
        public static Vector3 Hermite(Vector3 value1, Vector3 tangent1, Vector3 value2, Vector3 tangent2, double amount)
        {
            return new Vector3(
                MathHelper.Hermite(value1.X, tangent1.X, value2.X, tangent2.X, amount),
                MathHelper.Hermite(value1.Y, tangent1.Y, value2.Y, tangent2.Y, amount),
                MathHelper.Hermite(value1.Z, tangent1.Z, value2.Z, tangent2.Z, amount));
        }

        public static Vector3 Subtract(Vector3 value1, Vector3 value2)
        {
            return new Vector3(value1.X - value2.X, value1.Y - value2.Y, value1.Z - value2.Z);
        }

        public static Vector3 Multiply(Vector3 value, double scale)
        {
            return new Vector3(value.X * scale, value.Y * scale, value.Z * scale);
        }

        public static Vector3 Divide(Vector3 value, double divider)
        {
            return new Vector3(value.X / divider, value.Y / divider, value.Z / divider);
        }

        public static Vector3 operator +(Vector3 value1, Vector3 value2)
        {
            return new Vector3(value1.X + value2.X, value1.Y + value2.Y, value1.Z + value2.Z);
        }

        public static Vector3 operator -(Vector3 value1, Vector3 value2)
        {
            return Subtract(value1, value2);
        }

        /// <summary>
        /// Only a scalar on the left is supported; value * scale has no operator here.
        /// </summary>
        public static Vector3 operator *(double scale, Vector3 value)
        {
            return Multiply(value, scale);
        }
    }
}
