namespace PathPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using XnaGeometry;
    using Functional;

    /// <summary>
    /// Blends the rotations of consecutive rows along the independants with quaternion slerp.
    /// </summary>
    public class InterpolateRotation
    {
        // returns new independantnodes
        public static List<Quaternion> Interpolate(List<double> independants, List<double> values,
            List<PositionTangentYawPitchRollRow> rows)
        {
            // first normalize the independants to scale 0 to 1
            List<double> normalisedIndependants = ReInterpolations.ScaleIndependantsToUnitLengthDomain(independants);
            List<List<double>> outIndependants;
            List<List<double>> outValues;

            // next extract the individual segments from the interpolation
            InterpolateHelpers.ExtractSegments(normalisedIndependants, values, out outIndependants, out outValues ,
                rows.Count);

            // calculate the start and end rotations
            List<Matrix> rotationMatrixs = PositionTangentYawPitchRollRow.RotationMatrixes(rows);
            // One quaternion per row, so segment i slerps from row i to row i+1.
            List<Quaternion> quaternions = rotationMatrixs.Map(x => Quaternion.CreateFromRotationMatrix(x));

            // The values within each segment set the slerp ratio, not the independants.
            List<List<Quaternion>> results = InterpolateHelpers.Interpolate<Quaternion>(outIndependants, outValues, quaternions, Quaternion.Slerp);

            // now recombine the results
            quaternions = Logic.Concatenations.Concatenate(results);

            return quaternions;
        }
    }
}
