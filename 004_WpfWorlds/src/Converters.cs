/*
 * Converts colors and matrices between XnaGeometry types and WPF types. Color channels are scaled
 * from 0–1 to bytes. XnaGeometry keeps a matrix's translation in M41, M42 and M43, while WPF's
 * Matrix3D calls the same fourth-row cells OffsetX, OffsetY and OffsetZ, so the two matrix methods
 * copy every other cell by name.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Media3D;

using XnaGeometry;

namespace WpfWorlds
{
    public class Converters
    {
        public static System.Windows.Media.Color XnaGeometryVectorToWpfColor(XnaGeometry.Vector3 inColor)
        {
            // Convert.ToByte rounds to the nearest byte, halves to even, so 0.5 gives 127.5 and
            // then 128; a channel below 0 or above about 1 throws OverflowException.
            System.Windows.Media.Color c = System.Windows.Media.Color.FromRgb(Convert.ToByte(inColor.X * 255.0f),
                Convert.ToByte(inColor.Y * 255.0f),
                Convert.ToByte(inColor.Z * 255.0f));
            return c;
        }

        public static Matrix3D XnaGeometryMatrixToMatrix(XnaGeometry.Matrix inMatrix)
        {
            // Each cell passes through a float cast, so only single precision survives the copy.
            Matrix3D m3d = new Matrix3D()
            {
                M11 = (float)inMatrix.M11,
                M12 = (float)inMatrix.M12,
                M13 = (float)inMatrix.M13,
                M14 = (float)inMatrix.M14,

                M21 = (float)inMatrix.M21,
                M22 = (float)inMatrix.M22,
                M23 = (float)inMatrix.M23,
                M24 = (float)inMatrix.M24,

                M31 = (float)inMatrix.M31,
                M32 = (float)inMatrix.M32,
                M33 = (float)inMatrix.M33,
                M34 = (float)inMatrix.M34,

                OffsetX = (float)inMatrix.M41,
                OffsetY = (float)inMatrix.M42,
                OffsetZ = (float)inMatrix.M43,
                M44 = (float)inMatrix.M44
            };

            return m3d;
        }

        public static XnaGeometry.Matrix MatrixToXnaGeometryMatrix(Matrix3D inMatrix)
        {
            // This direction copies the doubles unchanged, with no float cast.
            XnaGeometry.Matrix m3d = new XnaGeometry.Matrix()
            {
                M11 = inMatrix.M11,
                M12 = inMatrix.M12,
                M13 = inMatrix.M13,
                M14 = inMatrix.M14,

                M21 = inMatrix.M21,
                M22 = inMatrix.M22,
                M23 = inMatrix.M23,
                M24 = inMatrix.M24,

                M31 = inMatrix.M31,
                M32 = inMatrix.M32,
                M33 = inMatrix.M33,
                M34 = inMatrix.M34,

                M41 = inMatrix.OffsetX,
                M42 = inMatrix.OffsetY,
                M43 = inMatrix.OffsetZ,
                M44 = inMatrix.M44
            };

            return m3d;
        }

    }
}
