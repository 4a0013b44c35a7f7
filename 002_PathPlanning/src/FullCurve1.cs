/*
 * Builds and re-times a one-dimensional motion curve by handing the generic FullCurve base plain
 * double arithmetic: multiply, sign as normalize, subtract, absolute value as length, divide, and
 * absolute difference as distance. A curve is built either from per-point speeds or from speed
 * samples keyed by course length, which are first turned into per-point speeds. The static re-time
 * methods run the base versions and wrap the returned FullCurve<double> in a FullCurve1.
 */
namespace PathPlanning
{
    using System.Collections.Generic;

    using XnaGeometry;

    public class FullCurve1 : FullCurve<double>
    {
        public void BuildFullCurve(List<double> inPositions, List<double> velocityIndependants, List<double> velocityValues, double mass)
        {
            // Course lengths must be stored before the next line, which reads this field; distance
            // is the absolute difference, so positions 3 and 1 are 2 apart.
            base.courseLengths = BuildCourseLengthsFromPositions(inPositions, (a, b) => System.Math.Abs(a - b));
            var vs = Curve1.CourseLengthsToValues(courseLengths, velocityIndependants, velocityValues);
            BuildFullCurve(inPositions, vs, mass);
        }

        public void BuildFullCurve(List<double> inPositions, List<double> velocityScalars, double mass)
        {
            BuildFullCurve(inPositions, velocityScalars, mass, Multiply, Normalize, Subtract, Length, Divide, (a, b) => System.Math.Abs(a - b));
        }

        static System.Func<double, double, double> Multiply = (a, b) => a * b;
        /// <summary>
        /// A scalar normalizes to its sign, -1.0 falling and 1.0 otherwise, so one-dimensional
        /// tangents point the way the positions run.
        /// </summary>
        static System.Func<double, double> Normalize = a => a < 0 ? -1.0 : 1.0;
        static System.Func<double, double, double> Subtract = (a, b) => a - b;
        static System.Func<double, double> Length = a => System.Math.Abs(a);
        /// <summary>
        /// A zero divisor gives infinity or NaN here rather than an exception, since this is double
        /// division.
        /// </summary>
        static System.Func<double, double, double> Divide = (a, b) => a / b;

        /// <summary>
        /// Takes each field of inCurve as it stands and builds no new collections.
        /// </summary>
        public FullCurve1(FullCurve<double> inCurve)
        {
            positions = inCurve.positions;
            velocities = inCurve.velocities;
            accelerations = inCurve.accelerations;
            forces = inCurve.forces;
            tangents = inCurve.tangents;
            times = inCurve.times;
            courseLengths = inCurve.courseLengths;
        }

        public FullCurve1()
        {
	
        }

        public static FullCurve1 ReInterpolateByTime(FullCurve1 inFullCurve, double timeStep)
        {
            var ret = ReInterpolateByTime(inFullCurve, timeStep, MathHelper.Lerp);
            return new FullCurve1(ret);
        }

        public static FullCurve1 ReScaleByTime(FullCurve1 inFullCurve, double newTotalTime, double mass)
        {
            var ret = ReScaleByTime(inFullCurve, newTotalTime, mass, Multiply, Subtract, Length, Divide);
            return new FullCurve1(ret);
        }
    }
}
