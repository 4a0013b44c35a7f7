/*
 * Builds a one-dimensional Hermite curve over double values from grid rows or nodes, and samples
 * it into parallel lists of independants and values. Both the node-list constructor and Create
 * first store the nodes, then pair them into segments with NodesToSegments, then derive tangents
 * with NodesToHermiteOnly, in that order. CalculatePoints evaluates the finished segments through
 * InterpolateIndependant, and the two default-curve helpers feed it fixed row sets.
 * CourseLengthsToValues and Interpolate are separate linear helpers that rescale one sampled
 * series onto another's domain.
 */
namespace PathPlanning
{
    using System;
    using System.Collections.Generic;


    using XnaGeometry;
    using Functional;

    public class Curve1 : Curve<double>
    {
        /// <summary>
        /// Converts the rows to nodes and chains to the node-list constructor, then sets the line
        /// dimension again after that constructor has run.
        /// </summary>
        public Curve1(List<PositionTangentRow1> rows)
            : this(PositionTangentRow1.Nodes(rows))
        {
            dimensionType = DimensionType.Line;
        }

        /// <summary>
        /// Order matters here: nodes are assigned before NodesToSegments pairs them, and the
        /// tangent pass runs last on the built segments.
        /// </summary>
        public Curve1(List<Node<double>> inNodes)
        {
            dimensionType = DimensionType.Line;
            nodes = inNodes;
            NodesToSegments();
            NodesToHermiteOnly();
        }

        /// <summary>
        /// Sets no nodes; Create assigns them afterwards and runs the same two build steps as the
        /// node-list constructor.
        /// </summary>
        public Curve1()
        {
            dimensionType = DimensionType.Line;
        }

        public static Curve1 Create(List<PositionTangentRow1> rows)
        {
            return Create(PositionTangentRow1.Nodes(rows));
        }


        public static Curve1 Create(List<Node<double>> inNodes)
        {
            Curve1 curve1 = new Curve1();
            curve1.nodes = inNodes;
            curve1.NodesToSegments();
            curve1.NodesToHermiteOnly();
            return curve1;
        }

        /// <summary>
        /// Delegates to the base tangent builder, supplying the CatmullRom1 calculator, plain
        /// double subtraction, and a function that returns 1.0 for every input.
        /// </summary>
        public void NodesToHermiteOnly()
        {
            NodesToHermiteOnlyWithCalculatedEndTangents(
                TangentCalculators.CatmullRom1,
                (x, y) => x - y,
                x => 1.0
                );
        }

        /// <summary>
        /// Double-typed shortcuts to the base helpers, passing the same subtraction and constant
        /// 1.0 functions as NodesToHermiteOnly.
        /// </summary>
        public static PositionTangentNode<double> StartPositionTangentNodeFromTwoNodes(int startNodeIndex, int endNodeIndex, List<Node<double>> nodes)
        {
            return StartPositionTangentNodeFromTwoNodes(startNodeIndex, endNodeIndex, nodes,
                (x, y) => x - y, x => 1.0);
        }
        public static PositionTangentNode<double> EndPositionTangentNodeFromTwoNodes(int startNodeIndex, int endNodeIndex, List<Node<double>> nodes)
        {
            return EndPositionTangentNodeFromTwoNodes(startNodeIndex, endNodeIndex, nodes,
                (x, y) => x - y, x => 1.0);
        }

        /// <summary>
        /// Maps each course length linearly onto the span of inIndependants, then linearly
        /// interpolates inValues at that point. Example: course lengths 10 to 30 against
        /// independants 0 to 1 give scaler 0.05, so a course length of 20 maps to 0.5, and with
        /// values [4, 8] the result is 6. Both series need at least two entries, and courseLengths
        /// should ascend because the SegmentSearcher cursor only moves forward.
        /// </summary>
        public static List<double> CourseLengthsToValues(List<double> courseLengths, List<double> inIndependants, List<double> inValues)
        {
            double independantLength = inIndependants[inIndependants.Count - 1] - inIndependants[0];
            double courseLengthsLength = courseLengths[courseLengths.Count - 1] - courseLengths[0];

            double scaler = independantLength / courseLengthsLength;

            List<double> newValues = new List<double>();
            SegmentSearcher segmentSearcher = new SegmentSearcher(inIndependants);
            int segmentIndex;
            Tuple<double, double> inSegment;
            double newStartIndependant, newEndIndependant;
            double newStartValue, newEndValue;
            double independant;
            double newValue;

            for (int i = 0; i < courseLengths.Count; i++)
            {
                // The first course length maps to inIndependants[0] and the last to the final
                // independant, so the output holds one value per course length.
                independant = inIndependants[0] + (courseLengths[i] - courseLengths[0]) * scaler;

                segmentIndex = segmentSearcher.GetSegmentIndex(independant);
                inSegment = segmentSearcher.segments[segmentIndex];
                newStartIndependant = inIndependants[segmentIndex];
                newEndIndependant = inIndependants[segmentIndex + 1];

                newStartValue = inValues[segmentIndex];
                newEndValue = inValues[segmentIndex + 1];
                newValue = Interpolate(newStartIndependant, newEndIndependant, newStartValue, newEndValue, independant);
                newValues.Add(newValue);
            }

            return newValues;
        }

        /// <summary>
        /// Finds how far independant lies between the two independants and lerps the values by that
        /// fraction; independants 2 and 4 with independant 3 give ratio 0.5. A point outside the
        /// pair gives a ratio outside 0..1, which extrapolates.
        /// </summary>
        public static double Interpolate(double independant1, double independant2, double value1, double value2, double independant)
        {
            double length = independant2 - independant1;
            double relativeVal = independant - independant1;
            double ratio = relativeVal / length;
            return MathHelper.Lerp(value1, value2, ratio);
        }

        /// <summary>
        /// Builds a curve from the rows and samples it at numberOfInterpolatedSegments + 1 evenly
        /// spaced independants from the first row's PositionIndependant to the last's, evaluating
        /// each on the Hermite segment that contains it.
        /// </summary>
        public static void CalculatePoints(List<PositionTangentRow1> rows, int numberOfInterpolatedSegments, out List<double> independants, out List<double> values)
        {
            Curve1 curve1 = Curve1.Create(rows);

            List<Segment<double>> segments = curve1.segments;

            List<double> independantNodes = rows.Map(x => x.PositionIndependant);
            List<double> valueNodes = rows.Map(x => x.PositionValue);

            InterpolateIndependant.Interpolate(independantNodes, numberOfInterpolatedSegments + 1, segments, MathHelper.Hermite, out independants, out values);
        }

        /// <summary>
        /// Three rows: the start row keeps its default fields, the middle sits at independant 0.5
        /// with value 5.0, and the end row at independant 1.0; 100 segments are requested.
        /// </summary>
        public static void CreateDefaultBellCurve(out List<double> independants, out List<double> values)
        {
            PositionTangentRow1 startRow = new PositionTangentRow1();
            PositionTangentRow1 midRow = new PositionTangentRow1();
            PositionTangentRow1 endRow = new PositionTangentRow1();
            midRow.PositionIndependant = 0.5;
            midRow.PositionValue = 5.0;
            endRow.PositionIndependant = 1.0;

            CalculatePoints(new List<PositionTangentRow1> { startRow, midRow, endRow }, 100, 
                out independants, out values);
        }

        /// <summary>
        /// Two rows marked PositionTangent1, the second at independant 1.0 and value 1.0, sampled
        /// with 100 segments.
        /// </summary>
        public static void CreateDefaultRiseCurve(out List<double> independants, out List<double> values)
        {
            PositionTangentRow1 startRow = new PositionTangentRow1();
            PositionTangentRow1 midRow = new PositionTangentRow1();
            startRow.rowType = RowType.PositionTangent1;
            midRow.rowType = RowType.PositionTangent1;
            midRow.PositionIndependant = 1.0;
            midRow.PositionValue = 1.0;

            CalculatePoints(new List<PositionTangentRow1> { startRow, midRow }, 100, out independants, out values);
        }
    }
}
