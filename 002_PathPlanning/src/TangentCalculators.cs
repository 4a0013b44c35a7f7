/*
 * Computes a Catmull-Rom style tangent as the difference between the neighbouring positions
 * divided by the difference of their path-length ratios. Thin wrappers for doubles, Vector2 and
 * Vector3 supply the matching subtract and divide operations. Example for doubles: before 2, after
 * 8 and ratios 0.25 and 0.75 give 6 / 0.5 = 12.
 */
using System;

using XnaGeometry;
using Geometry;
using Tensors;

namespace PathPlanning
{
    public class TangentCalculators
    {
        public static Vector3 CatmullRom3(Vector3 beforePosition, Vector3 afterPosition, double pathLengthRatioBefore, double pathLengthRatioAfter)
        {
            return CatmullRom<Vector3>(beforePosition, afterPosition, pathLengthRatioBefore, pathLengthRatioAfter,
                Vector3.Subtract, Vector3.Divide);
        }

        public static Vector2 CatmullRom2(Vector2 beforePosition, Vector2 afterPosition, double pathLengthRatioBefore, double pathLengthRatioAfter)
        {
            return CatmullRom<Vector2>(beforePosition, afterPosition, pathLengthRatioBefore, pathLengthRatioAfter,
                Vector2.Subtract, Vector2.Divide);
        }

        public static Double CatmullRom1(Double beforePosition, Double afterPosition, Double pathLengthRatioBefore, Double pathLengthRatioAfter)
        {
            return CatmullRom<Double>(beforePosition, afterPosition, pathLengthRatioBefore, pathLengthRatioAfter,
                (x, y) => x - y, (x, y) => x / y);
        }

        public static VectorT CatmullRom<VectorT>(VectorT beforePosition, VectorT afterPosition, double pathLengthRatioBefore, double pathLengthRatioAfter,
            Func<VectorT, VectorT, VectorT> Subtract, Func<VectorT, double, VectorT> Divide)
        {
            VectorT deltaPosition = Subtract(afterPosition, beforePosition);
            double deltaPathLength = pathLengthRatioAfter - pathLengthRatioBefore;
            return Divide(deltaPosition, deltaPathLength);
        }
    }
}
