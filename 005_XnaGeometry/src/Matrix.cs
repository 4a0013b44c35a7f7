/*
 * Builds 4x4 transforms in doubles: translations, and rotations from a quaternion or from yaw,
 * pitch and roll through Quaternion.CreateFromYawPitchRoll. The * operator combines transforms.
 * Points are row vectors, so the left factor acts first: rotation * translation turns a point
 * about the origin and then moves it. CreateTranslation and CreateFromQuaternion both start from
 * Identity, so fields they do not set keep identity values.
 */
namespace XnaGeometry
{
    /// <summary>
    /// A 4x4 matrix for row vectors: a point is transformed as v * M, the translation sits in M41
    /// to M43, and A * B applies A first, then B.
    /// </summary>
    public struct Matrix
    {
        /// <summary>
        /// Mrc is row r, column c; a default struct has every field zero, not the identity.
        /// </summary>
        public double M11, M12, M13, M14;
        public double M21, M22, M23, M24;
        public double M31, M32, M33, M34;
        public double M41, M42, M43, M44;

        /// <summary>
        /// Returns a fresh value on each read; fields not set in the initializer default to zero.
        /// </summary>
        public static Matrix Identity
        {
            get { return new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; }
        }

        /// <summary>
        /// Only the fourth row changes, so v * M adds position to a point, because the point's
        /// fourth component of 1 multiplies row four.
        /// </summary>
        public static Matrix CreateTranslation(Vector3 position)
        {
            Matrix result = Identity;
            result.M41 = position.X;
            result.M42 = position.Y;
            result.M43 = position.Z;
            return result;
        }

        /// <summary>
        /// The rotation of a unit quaternion.
        /// </summary>
        public static Matrix CreateFromQuaternion(Quaternion q)
        {
            // Each product is used twice below, and the result assumes unit length. For q = (0, 0,
            // 0.7071, 0.7071), a quarter turn about Z, this gives M11 = M22 = 0, M12 = 1 and M21 =
            // -1, so (1, 0, 0) maps to (0, 1, 0).
            double xx = q.X * q.X, yy = q.Y * q.Y, zz = q.Z * q.Z;
            double xy = q.X * q.Y, xz = q.X * q.Z, yz = q.Y * q.Z;
            double xw = q.X * q.W, yw = q.Y * q.W, zw = q.Z * q.W;
            Matrix result = Identity;
            result.M11 = 1 - 2 * (yy + zz);
            result.M12 = 2 * (xy + zw);
            result.M13 = 2 * (xz - yw);
            result.M21 = 2 * (xy - zw);
            result.M22 = 1 - 2 * (xx + zz);
            result.M23 = 2 * (yz + xw);
            result.M31 = 2 * (xz + yw);
            result.M32 = 2 * (yz - xw);
            result.M33 = 1 - 2 * (xx + yy);
            return result;
        }

        /// <summary>
        /// Yaw about Y, pitch about X and roll about Z, in radians: roll is applied first, then
        /// pitch, then yaw.
        /// </summary>
        public static Matrix CreateFromYawPitchRoll(double yaw, double pitch, double roll)
        {
            return CreateFromQuaternion(Quaternion.CreateFromYawPitchRoll(yaw, pitch, roll));
        }

        /// <summary>
        /// Each entry is row i of a times column j of b. The product is not commutative, and v * (a
        /// * b) equals (v * a) * b.
        /// </summary>
        public static Matrix operator *(Matrix a, Matrix b)
        {
            return new Matrix
            {
                M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41,
                M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42,
                M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43,
                M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
                M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41,
                M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42,
                M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43,
                M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
                M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41,
                M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42,
                M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43,
                M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
                M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41,
                M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42,
                M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43,
                M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44
            };
        }
    }
}
