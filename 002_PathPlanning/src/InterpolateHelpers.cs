/*
 * Splits one normalised sampled path into consecutive chunks, one per pair of adjacent rows, and
 * fills each chunk with values interpolated between that pair's endpoint values. ExtractSegments
 * cuts the chunks at evenly spaced ratio boundaries. The list form of Interpolate then runs the
 * per-chunk Interpolate with endpoints i and i + 1 from InterpolationValues. InterpolateRotation
 * uses this path with quaternions and Quaternion.Slerp.
 */
namespace PathPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Functional;

    public class InterpolateHelpers
    {
        /// <summary>
        /// InterpolationValues needs one more entry than independants, since chunk i reads entries
        /// i and i + 1; values must hold at least as many chunks as independants.
        /// </summary>
        public static List<List<T>> Interpolate<T>(List<List<double>> independants, List<List<double>> values  , List<T> InterpolationValues, Func<T, T, double, T> InterpolateFunction)
        {
            List<T> result = new List<T>();
            List<List<T>> results = new List<List<T>>();

            for (int i = 0; i < independants.Count ; i++)
            {
                result= Interpolate<T>(independants[i], values[i], InterpolationValues[i], InterpolationValues[i+1], InterpolateFunction);
                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// The blend amount for each sample comes from values, not from independants: values are
        /// shifted to start at zero and scaled so the last becomes 1. Example: values [2, 3, 6]
        /// become [0, 1, 4] and then [0, 0.25, 1], so the middle sample sits a quarter of the way
        /// from start to end. values needs at least independants.Count entries.
        /// </summary>
        public static List<T> Interpolate<T>(List<double> independants, List<double> values, T startInterpolationValue, T endInterpolationValue, Func<T, T, double, T> InterpolateFunction)
        {
            List<double> currentIndependants = ReInterpolations.ScaleIndependantsToUnitLengthDomain(independants);
            List<T> newValues = new List<T>();

            List<double> newIndependents = values.Map(x => x - values[0]);
            newIndependents = ReInterpolations.ScaleIndependantsToUnitLengthDomain(newIndependents);

            for (int i = 0; i < independants.Count; i++)
            {
                T interpolatedValue = InterpolateFunction(startInterpolationValue, endInterpolationValue, newIndependents[i]);
                newValues.Add(interpolatedValue);
            }    

            return newValues;   
        }

        /// <summary>
        /// rowCount rows give rowCount - 1 chunks bounded by Ratios. startIndex is shared by
        /// reference so each chunk's scan resumes where the previous one stopped, which needs
        /// inIndependants ascending within 0..1. Each chunk's independants are rescaled to 0..1,
        /// while its values are kept as they are.
        /// </summary>
        public static void ExtractSegments(List<double> inIndependants, List<double> inValues, out List<List<double>> outIndependants, out List<List<double>> outValues, int rowCount)
        {
            List<double> ratios = Ratios(rowCount - 1);

            outIndependants = new List<List<double>>();
            outValues = new List<List<double>>();
            List<double> newIndependants;
            List<double> newValues;
            double startIndependant;
            double endIndependant;
            int startIndex = 0;

            for (int i = 0; i < rowCount - 1; i++)
            {
                startIndependant = ratios[i];
                endIndependant = ratios[i + 1];
                ExtractSegment(inIndependants, inValues, out newIndependants, out newValues,
                    startIndependant, endIndependant, ref startIndex);
                newIndependants = ReInterpolations.ScaleIndependantsToUnitLengthDomain(newIndependants);
                outIndependants.Add(newIndependants);
                outValues.Add(newValues);
            }
        }

        /// <summary>
        /// Returns rowCount + 1 boundaries: rowCount equal steps from 0, with 1.0 appended as the
        /// last; for 4 this gives 0, 0.25, 0.5, 0.75, 1.0.
        /// </summary>
        static List<double> Ratios(int rowCount)
        {
            List<int> positionNumbers = Enumerable.Range(0, rowCount).ToList();

            List<double> positions = Maps.Map(positionNumbers, Convert.ToDouble);
            List<double> ratios = positions.Map(x => x * (1 / Convert.ToDouble(rowCount)));

            // scale to last one to make an even number
            ratios.Add(1.0);

            return ratios;
        }

        /// <summary>
        /// Collects samples from startIndex whose independant lies in [startRatio, endRatio],
        /// skipping any below startRatio, and stops at the first one above endRatio, leaving
        /// startIndex on it. A sample exactly on a boundary therefore goes to the earlier chunk
        /// only. If no sample exceeds endRatio, startIndex ends at the list count.
        /// </summary>
        public static void ExtractSegment(List<double> inIndependants, List<double> inValues, out List<double> outIndependants, out List<double> outValues,
            double startRatio, double endRatio, ref int startIndex)
        {
            outIndependants = new List<double>();
            outValues = new List<double>();

            int stopIndex;
            for (stopIndex = startIndex; stopIndex < inIndependants.Count; stopIndex++)
            {
                if (inIndependants[stopIndex] >= startRatio)
                {
                    if (inIndependants[stopIndex] <= endRatio)
                    {
                        outIndependants.Add(inIndependants[stopIndex]);
                        outValues.Add(inValues[stopIndex]);
                    }
                    else
                    {
                        startIndex = stopIndex;
                        break;
                    }
                }
            }

            startIndex = stopIndex;
        }
    }
}
