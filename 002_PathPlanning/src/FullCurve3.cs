/*
 * Builds, re-times and exports a three-dimensional motion curve, passing XnaGeometry Vector3
 * operations to the generic FullCurve base. Speed samples keyed by course length become per-point
 * speeds before the build, and the re-time methods wrap the base's FullCurve<Vector3> result in a
 * FullCurve3. The two export methods write comma-separated text with one header line and one line
 * per position, using invariant culture so commas only divide fields.
 */
namespace PathPlanning
{
    using System.Collections.Generic;
    using System.Globalization;

    using XnaGeometry;

    public class FullCurve3 : FullCurve<Vector3>
    {
        public void BuildFullCurve(List<Vector3> inPositions, List<double> velocityIndependants, List<double> velocityValues, double mass)
        {
            // courseLengths is set first because CourseLengthsToValues reads it on the next line.
            base.courseLengths = BuildCourseLengthsFromPositions(inPositions, Vector3.Distance);
            var vs = Curve1.CourseLengthsToValues(courseLengths, velocityIndependants, velocityValues);
            BuildFullCurve(inPositions, vs, mass);
        }

        public void BuildFullCurve(List<Vector3> inPositions, List<double> velocityScalars, double mass)
        {
            BuildFullCurve(inPositions, velocityScalars, mass, Vector3.Multiply, Vector3.Normalize, Vector3.Subtract, x => x.Length(), Vector3.Divide, Vector3.Distance);
        }

        /// <summary>
        /// Takes every field from inCurve unchanged, creating no new collections.
        /// </summary>
        public FullCurve3(FullCurve<Vector3> inCurve)
        {
            positions = inCurve.positions;
            velocities = inCurve.velocities;
            accelerations = inCurve.accelerations;
            forces = inCurve.forces;
            tangents = inCurve.tangents;
            times = inCurve.times;
            courseLengths = inCurve.courseLengths;
        }

        public FullCurve3()
        {
	
        }

        public static FullCurve3 ReInterpolateByTime(FullCurve3 inFullCurve, double timeStep)
        {
            var ret = ReInterpolateByTime(inFullCurve, timeStep, Vector3.Lerp);
            return new FullCurve3(ret);
        }

        public static FullCurve3 ReScaleByTime(FullCurve3 inFullCurve, double newTotalTime, double mass)
        {
            var ret = ReScaleByTime(inFullCurve, newTotalTime, mass, Vector3.Multiply, Vector3.Subtract, x => x.Length(), Vector3.Divide);
            return new FullCurve3(ret);
        }

        public string Export()
        {
            // Fourteen columns: three each for position, velocity, acceleration and force, then
            // time and course length; data lines have no space after their commas.
            string ret = "Positions.X, Positions.Y, Positions.Z, Velocity.X, Velocity.Y, Velocity.Z, Acceleration.X, Acceleration.Y, Acceleration.Z, Force.X, force.Y, Force.Z, time, courseLength";
            ret += System.Environment.NewLine;
            // The loop is bounded by positions, so velocities, accelerations, forces, times and
            // courseLengths must each hold at least positions.Count entries or indexing fails.
            for (int i = 0; i < positions.Count; i++)
            {
                // A point is the decimal mark whatever the culture, so commas only divide fields.
                ret += string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},", positions[i].X, positions[i].Y, positions[i].Z);
                ret += string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},", velocities[i].X, velocities[i].Y, velocities[i].Z);
                ret += string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},", accelerations[i].X, accelerations[i].Y, accelerations[i].Z);
                ret += string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},", forces[i].X, forces[i].Y, forces[i].Z);
                ret += times[i].ToString(CultureInfo.InvariantCulture) + ",";
                // The last field takes no trailing comma, so each line holds 14 values to match
                // the header.
                ret += courseLengths[i].ToString(CultureInfo.InvariantCulture);
                ret += System.Environment.NewLine;
            }
            return ret;
        }

        public string ExportPositions()
        {
            string ret = "Positions.X, Positions.Y, Positions.Z, time";
            ret += System.Environment.NewLine;
            // Only positions and times are read here, so times must be at least as long as
            // positions.
            for (int i = 0; i < positions.Count; i++)
            {
                // Time comes fourth, after the three coordinates, each written with invariant
                // culture.
                ret += string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", positions[i].X, positions[i].Y, positions[i].Z, times[i]);
                ret += System.Environment.NewLine;
            }
            return ret;
        }
    }
}
