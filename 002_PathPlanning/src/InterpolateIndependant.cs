/*
 * Resamples a curve made of Hermite segments at evenly spaced independants. Independants builds
 * the sample grid from the first node to the last. HermiteSegmentIndexesAndRatios finds, for each
 * sample, the node pair that brackets it and the fraction across that pair, and Interpolate
 * evaluates the matching segment at that fraction. The segments list must line up with
 * independantNodes, with segment i spanning nodes i and i + 1, because the searcher's pair index
 * picks the segment directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PathPlanning
{
    using Tensors;
    using XnaGeometry;
    using Geometry;
    using Functional;

    public class InterpolateIndependant
    {
        // returns new independantnodes
        public static void Interpolate<VectorT>(List<double> independantNodes, int totalInterpolations, List<Segment<VectorT>> segments,
            Func<VectorT, VectorT, VectorT, VectorT, double, VectorT> hermiteInterpolationFunction,
            out List<double> outIndependants, out List<VectorT> outValues)
        {
            // totalInterpolations - 1 is passed on to Tensors.Interpolator; Curve1 passes its
            // segment count plus one here.
            List<double> independants = Independants(independantNodes, totalInterpolations);

            List<Tuple<int, double>> indexesAndRatios = HermiteSegmentIndexesAndRatios(independants, independantNodes);

            List<VectorT> outValuesLocal = new List<VectorT>();
            for (int i = 0; i < indexesAndRatios.Count; i++)
            {
                Segment<VectorT> segment = segments[indexesAndRatios[i].Item1];
                VectorT result = segment.Interpolate(indexesAndRatios[i].Item2, hermiteInterpolationFunction);
                outValuesLocal.Add(result);
            }

            outIndependants = independants;
            outValues = outValuesLocal;
        }

        public static List<double> Independants(List<double> independantNodes, int totalInterpolations)
        {
            double start = independantNodes[0];
            double end = independantNodes[independantNodes.Count - 1];

            Tensors.Interpolator interpolator = new Tensors.Interpolator(start, end, totalInterpolations - 1);
            return Tensors.Interpolator.Interpolate(interpolator).ToList();
        }



        public static List<Tuple<int, double>> HermiteSegmentIndexesAndRatios(List<double> independants, List<double> independantNodes)
        {
            SegmentSearcher segmentsearcher = new SegmentSearcher(independantNodes);

            // One SegmentSearcher serves all samples, so the grid must ascend for its forward-only
            // cursor.
            return independants.Map(x => HermiteSegmentIndexAndRatio(segmentsearcher, x));
        }

        public static Tuple<int, double> HermiteSegmentIndexAndRatio(SegmentSearcher segmentSearcher, double independant)
        {
            int segmentIndex = segmentSearcher.GetSegmentIndex(independant);
            double ratio = HermiteRatio(segmentSearcher.segments[segmentIndex].Item1, segmentSearcher.segments[segmentIndex].Item2, independant);
            return new Tuple<int, double>(segmentIndex, ratio);
        }

        /// <summary>
        /// Fraction of the way across a segment: for nodes 0.5 and 1.0 and independant 0.75, (0.75
        /// - 0.5) / 0.5 = 0.5. Samples that the searcher clamps to the first or last segment give
        /// fractions below 0 or above 1.
        /// </summary>
        public static double HermiteRatio(double startSegmentIndependant, double endSegmentIndependant, double independant)
        {
            return (independant - startSegmentIndependant) / (endSegmentIndependant - startSegmentIndependant);
        }
    }
}
