/*
 * Builds and re-times a two-dimensional motion curve by passing XnaGeometry Vector2 operations to
 * the generic FullCurve base, with Vector2.Distance measuring point spacing. Speed samples keyed
 * by course length are turned into per-point speeds before the build. The static re-time methods
 * wrap the base's FullCurve<Vector2> result in a FullCurve2.
 */
namespace PathPlanning
{
    using System.Collections.Generic;

    using XnaGeometry;

    public class FullCurve2 : FullCurve<Vector2>
    {
        public void BuildFullCurve(List<Vector2> inPositions, List<double> velocityIndependants, List<double> velocityValues, double mass)
        {
            // Stored first because CourseLengthsToValues reads courseLengths on the next line.
            base.courseLengths = BuildCourseLengthsFromPositions(inPositions, Vector2.Distance);
            var vs = Curve1.CourseLengthsToValues(courseLengths, velocityIndependants, velocityValues);
            BuildFullCurve(inPositions, vs, mass);
        }

        public void BuildFullCurve(List<Vector2> inPositions, List<double> velocityScalars, double mass)
        {
            // Length is an instance method on Vector2, so it is wrapped in a lambda to fit the
            // delegate slot that the static Vector2 methods fill directly.
            BuildFullCurve(inPositions, velocityScalars, mass, Vector2.Multiply, Vector2.Normalize, Vector2.Subtract, x => x.Length(), Vector2.Divide, Vector2.Distance);
        }

        /// <summary>
        /// Assigns each field from inCurve as it is, without building new collections.
        /// </summary>
        public FullCurve2(FullCurve<Vector2> inCurve)
        {
            positions = inCurve.positions;
            velocities = inCurve.velocities;
            accelerations = inCurve.accelerations;
            forces = inCurve.forces;
            tangents = inCurve.tangents;
            times = inCurve.times;
            courseLengths = inCurve.courseLengths;
        }

        public FullCurve2()
        {
	
        }

        public static FullCurve2 ReInterpolateByTime(FullCurve2 inFullCurve, double timeStep)
        {
            var ret = ReInterpolateByTime(inFullCurve, timeStep, Vector2.Lerp);
            return new FullCurve2(ret);
        }

        public static FullCurve2 ReScaleByTime(FullCurve2 inFullCurve, double newTotalTime, double mass)
        {
            var ret = ReScaleByTime(inFullCurve, newTotalTime, mass, Vector2.Multiply, Vector2.Subtract, x => x.Length(), Vector2.Divide);
            return new FullCurve2(ret);
        }
    }
}
