/*
 * Rescales sample positions to a 0..1 or 0..length domain and re-samples a vector list at new
 * positions. IndexedRatios normalises both the old and new positions to 0..1, then finds for each
 * new one the old pair that brackets it and the fraction across that pair. ReInterpolate turns
 * those pairs and fractions into blended vectors with the caller's function.
 */
using System;
using System.Collections.Generic;

namespace PathPlanning
{
    using Functional;
    public class ReInterpolations
    {
        // this will scale the independant value to a fraction of the felt, to give a 0.0 to 1.0 range
        public static List<double> ScaleIndependantsToUnitLengthDomain(List<double> inList)
        {
            // Example: [2, 4, 10] has domain 8 and maps to [0, 0.25, 1]; the first and last
            // entries must differ.
            double domain = inList[inList.Count - 1] - inList[0];
            return inList.Map(x => ((x - inList[0]) / domain));
        }

        // this will scale the independant value to a 0.0 to length range
        public static List<double> ScaleIndependantsToLength(List<double> inList, double length)
        {
            // Example: [2, 4, 10] with length 5 gives [0, 1.25, 5].
            List<double> domainnormalized = ScaleIndependantsToUnitLengthDomain(inList);
            return domainnormalized.Map(x => x * length);
        }

        public static List<VectorT> ReInterpolate<VectorT>(List<VectorT> inOldVectors, 
            List<Tuple<int, double>> inIndexedRatios, Func<VectorT, VectorT, double, VectorT> Interpolate)
        {
            // Each index must be below inOldVectors.Count - 1, because the entry after it is read
            // as the other end.
            return inIndexedRatios.Map(x => Interpolate(inOldVectors[x.Item1], inOldVectors[x.Item1+1], x.Item2));
        }

        // this will generate associated indexes with corresponding ratios, for the interpolation according to indexes
        public static List<Tuple<int, double>> IndexedRatios(List<double> inOldIndependants, List<double> inNewIndependants)
        {
            // Normalising both lists lets old and new positions with different spans be compared;
            // new positions should ascend, since the shared SegmentSearcher cursor only moves
            // forward.
            List<double> oldIndependantsunlength = ReInterpolations.ScaleIndependantsToUnitLengthDomain(inOldIndependants);
            List<double> newIndependantsunlength = ReInterpolations.ScaleIndependantsToUnitLengthDomain(inNewIndependants);

            SegmentSearcher searcher = new SegmentSearcher(oldIndependantsunlength);
            int oldIndependantsIndex;
            Tuple<double, double> segment;
            double ratio;
            List<Tuple<int, double>> indexedRatios = new List<Tuple<int,double>>();

            for (int i = 0; i < newIndependantsunlength.Count; i++)
            {
                oldIndependantsIndex = searcher.GetSegmentIndex(newIndependantsunlength[i]);
                segment = searcher.segments[oldIndependantsIndex];
                ratio = Ratio(segment.Item1, segment.Item2, newIndependantsunlength[i]);
                Tuple<int,double> indexedRatio = new Tuple<int,double>(oldIndependantsIndex, ratio);
                indexedRatios.Add(indexedRatio);
            }

            return indexedRatios;
        }

        /// <summary>
        /// Example: start 1, end 3 and independant 2.5 give 1.5 / 2 = 0.75.
        /// </summary>
        public static double Ratio(double independantStart, double independantEnd, double independant)
        {
            double length = independantEnd - independantStart;
            double relativeVal = independant - independantStart;
            double ratio = relativeVal / length;
            return ratio;
        }
    }
}
