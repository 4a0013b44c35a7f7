using System;
using XnaGeometry;

namespace Geometry
{
    public static class MatrixHelper
    {
        /// <summary>
        /// The shortest rotation that turns the direction of vector1 onto that of vector2: the
        /// identity when they agree, a half turn about an axis square to vector1 when they are
        /// opposite, and no turn when either has no direction (no length).
        /// </summary>
        public static Matrix CreateRotateFromVector1ToVector2(Vector3 vector1, Vector3 vector2)
        {
            Vector3 from = Vector3.Normalize(vector1);
            Vector3 to = Vector3.Normalize(vector2);
            double cosine = from.X * to.X + from.Y * to.Y + from.Z * to.Z;
            if (double.IsNaN(cosine))
            {
                return Matrix.Identity;
            }
            Vector3 axis = Cross(from, to);
            if (axis.Length() < 1e-9)
            {
                if (cosine > 0)
                {
                    return Matrix.Identity;
                }
                // Opposite: any axis square to from will do; cross with the coordinate axis it is
                // least aligned with.
                Vector3 other = Math.Abs(from.X) < 0.9 ? new Vector3(1, 0, 0) : new Vector3(0, 1, 0);
                axis = Cross(from, other);
            }
            axis.Normalize();
            double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cosine)));
            double sine = Math.Sin(angle / 2);
            Quaternion rotation = new Quaternion(axis.X * sine, axis.Y * sine, axis.Z * sine, Math.Cos(angle / 2));
            return Matrix.CreateFromQuaternion(rotation);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
    }
}
