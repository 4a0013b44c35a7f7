/*
 * Provides 2D vector arithmetic in doubles. Distance and Normalize are built on Length, Subtract
 * and Divide, and Lerp works component by component through MathHelper.Lerp.
 */
using System;

namespace XnaGeometry
{
    /// <summary>
    /// A two-dimensional vector in doubles.
    /// </summary>
    public struct Vector2
    {
        public double X;
        public double Y;

        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Length()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        public static double Distance(Vector2 value1, Vector2 value2)
        {
            return (value1 - value2).Length();
        }

        /// <summary>
        /// For a zero vector this divides 0 by 0, so each component comes out NaN.
        /// </summary>
        public static Vector2 Normalize(Vector2 value)
        {
            return Divide(value, value.Length());
        }

        /// <summary>
        /// amount is not clamped: 0 gives value1, 1 gives value2, and 2 extrapolates to 2 * value2
        /// - value1.
        /// </summary>
        public static Vector2 Lerp(Vector2 value1, Vector2 value2, double amount)
        {
            return new Vector2(MathHelper.Lerp(value1.X, value2.X, amount), MathHelper.Lerp(value1.Y, value2.Y, amount));
        }

        public static Vector2 Subtract(Vector2 value1, Vector2 value2)
        {
            return new Vector2(value1.X - value2.X, value1.Y - value2.Y);
        }

        public static Vector2 Multiply(Vector2 value, double scale)
        {
            return new Vector2(value.X * scale, value.Y * scale);
        }

        public static Vector2 Divide(Vector2 value, double divider)
        {
            return new Vector2(value.X / divider, value.Y / divider);
        }

        /// <summary>
        /// Subtraction is the only operator here, and Distance uses it.
        /// </summary>
        public static Vector2 operator -(Vector2 value1, Vector2 value2)
        {
            return Subtract(value1, value2);
        }
    }
}
