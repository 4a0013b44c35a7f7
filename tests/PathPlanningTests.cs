/*
 * Tests for path planning: 3D and 2D curves built from rows, value curves, timed full curves with
 * their rescaling, resampling and CSV export, and the position and rotation animators. Further
 * tests cover rotations interpolated across attitude rows, saving text to a CSV file, and the
 * forward-moving segment searcher. Near and Row are shared with the other test classes, and
 * StraightPathTimed builds the timed straight path that the export test uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FileHelper;
using PathPlanning;
using XnaGeometry;
using Xunit;

public class PathPlanningTests
{
    /// <summary>
    /// Compares each component separately to the given number of decimal digits, so a small error
    /// on one axis is reported on its own.
    /// </summary>
    public static void Near(Vector3 expected, Vector3 actual, int digits = 9)
    {
        Assert.Equal(expected.X, actual.X, digits);
        Assert.Equal(expected.Y, actual.Y, digits);
        Assert.Equal(expected.Z, actual.Z, digits);
    }

    /// <summary>
    /// Yaw, pitch and roll default to 0 and the tangents are left unset; callers set the tangents
    /// by hand on tangent-type rows.
    /// </summary>
    public static PositionTangentYawPitchRollRow Row(RowType type, double x, double y, double z, double yaw = 0, double pitch = 0, double roll = 0)
    {
        return new PositionTangentYawPitchRollRow { rowType = type, PositionX = x, PositionY = y, PositionZ = z, Yaw = yaw, Pitch = pitch, Roll = roll };
    }

    [Fact]
    public void SpacePathFromMixedAttitudeRowsPassesThroughItsNodes()
    {
        var middle = Row(RowType.PositionTangentYawPitchRoll, 1, 1, 0);
        middle.TangentX = 1;
        var rows = new List<PositionTangentYawPitchRollRow> { Row(RowType.PositionYawPitchroll, 0, 0, 0), middle, Row(RowType.PositionYawPitchroll, 2, 0, 1) };

        var curve = new Curve3(PositionTangentYawPitchRollRow.PositionTangentRows(rows));
        List<Vector3> points = curve.Interpolate(30, Vector3.Hermite);

        Assert.Equal(31, points.Count);
        Near(new Vector3(0, 0, 0), points[0]);
        Near(new Vector3(1, 1, 0), points[15]);
        Near(new Vector3(2, 0, 1), points[30]);
        Assert.Equal(2, curve.segments.Count);
        Near(new Vector3(1, 0, 0), ((PositionTangentNode<Vector3>)curve.nodes[1]).tangent);
    }

    [Fact]
    public void PlaneAndLineCurvesFromRowsAndValues()
    {
        var rows = new List<PositionTangentRow2>
        {
            new PositionTangentRow2 { rowType = RowType.Position2, PositionX = 0, PositionY = 0 },
            new PositionTangentRow2 { rowType = RowType.Position2, PositionX = 1, PositionY = 2 },
            new PositionTangentRow2 { rowType = RowType.Position2, PositionX = 4, PositionY = 0 },
        };
        var curve = new Curve2(rows);
        // The middle tangent is half the gap between its neighbours: ((4 - 0) / 2, (0 - 0) / 2) =
        // (2, 0).
        var nodes = curve.nodes.Cast<PositionTangentNode<Vector2>>().ToList();
        // Catmull-Rom in the middle, rest at both ends.
        Assert.Equal(new[] { 0.0, 2.0, 0.0 }, nodes.Select(n => n.tangent.X));
        Assert.Equal(new[] { 0.0, 0.0, 0.0 }, nodes.Select(n => n.tangent.Y));
        Assert.Equal(2, curve.segments.Count);

        var line = new FullCurve1();
        // Each step's time is its distance over its velocity: 1 / 2 = 0.5, then 2 / 2 = 1 more,
        // giving 0, 0.5, 1.5.
        line.BuildFullCurve(new List<double> { 0, 1, 3 }, new List<double> { 2, 2, 2 }, 1);
        Assert.Equal(new List<double> { 0, 0.5, 1.5 }, line.times);
        // Stretching to a total time of 3 doubles each time (1.5 to 3) and halves each velocity (2
        // to 1).
        FullCurve1 rescaled = FullCurve1.ReScaleByTime(line, 3, 2);
        Assert.Equal(new List<double> { 0, 1, 3 }, rescaled.times);
        Assert.Equal(new List<double> { 1, 1, 1 }, rescaled.velocities);
    }

    [Fact]
    public void ValueCurvesRunThroughTheirRows()
    {
        var rows = new List<PositionTangentRow1>
        {
            new PositionTangentRow1 { PositionIndependant = 0, PositionValue = 2 },
            new PositionTangentRow1 { PositionIndependant = 1, PositionValue = 4 },
            new PositionTangentRow1 { PositionIndependant = 2, PositionValue = 3 },
        };
        List<double> independants, values;
        // 500 segments give 501 points. Index 250 lands on the middle row at independant 1, where
        // the value must be 4.
        Curve1.CalculatePoints(rows, 500, out independants, out values);
        Assert.Equal(501, independants.Count);
        Assert.Equal(0, independants[0]);
        Assert.Equal(2, independants[500]);
        Assert.Equal(2, values[0], 9);
        Assert.Equal(1, independants[250]);
        Assert.Equal(4, values[250], 9);
        Assert.Equal(3, values[500], 9);

        // The bell has 101 samples, rises from 0 to its peak 5 at index 50, and falls back to 0.
        Curve1.CreateDefaultBellCurve(out independants, out values);
        Assert.Equal(101, values.Count);
        Assert.Equal(0, values[0], 9);
        Assert.Equal(5, values[50], 9);
        Assert.Equal(values.Max(), values[50]);
        Assert.Equal(0, values[100], 9);

        Curve1.CreateDefaultRiseCurve(out independants, out values);
        Assert.Equal(0, values[0], 9);
        Assert.Equal(1, values[100], 9);
        // Zip pairs each value with the next, so every step must be non-decreasing.
        Assert.True(values.Zip(values.Skip(1), (a, b) => b >= a).All(rising => rising));
    }

    /// <summary>
    /// An 11-point straight path from x = 0 to x = 10, timed by the default bell curve and rescaled
    /// to totalTime seconds.
    /// </summary>
    public static FullCurve3 StraightPathTimed(double totalTime)
    {
        var path = Enumerable.Range(0, 11).Select(i => new Vector3(i, 0, 0)).ToList();
        List<double> independants, values;
        Curve1.CreateDefaultBellCurve(out independants, out values);
        var fullCurve = new FullCurve3();
        fullCurve.BuildFullCurve(path, independants, values, 1);
        return FullCurve3.ReScaleByTime(fullCurve, totalTime, 1);
    }

    [Fact]
    public void FullCurveIsTimedRescaledResampledAndExported()
    {
        FullCurve3 rescaled = StraightPathTimed(10);
        Assert.Equal(10, rescaled.times.Last(), 9);
        // The course length is the distance covered along the path, 10 for this straight line.
        Assert.Equal(10, rescaled.courseLengths.Last(), 9);
        // The bell profile is slow at both ends and fast in the middle.
        Assert.True(rescaled.times[1] - rescaled.times[0] > rescaled.times[6] - rescaled.times[5]);
        Assert.True(rescaled.velocities[5].X > 0);

        // A 0.5 s step over 10 s gives 20 steps and 21 samples. The bell is symmetric, so half the
        // time lands at half the course, x = 5, to 6 digits.
        FullCurve3 resampled = FullCurve3.ReInterpolateByTime(rescaled, 0.5);
        Assert.Equal(21, resampled.times.Count);
        Assert.Equal(21, resampled.positions.Count);
        Near(new Vector3(0, 0, 0), resampled.positions[0]);
        Near(new Vector3(10, 0, 0), resampled.positions[20]);
        Assert.Equal(5, resampled.positions[10].X, 6);

        // 21 data rows plus one header make 22 lines, each with 14 comma-separated fields.
        string[] lines = resampled.Export().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(22, lines.Length);
        Assert.StartsWith("Positions.X, Positions.Y, Positions.Z, Velocity.X", lines[0]);
        Assert.All(lines, line => Assert.Equal(14, line.Split(',').Length));
        Assert.Equal("10,0,0", string.Join(",", lines[21].Split(',').Take(3)));

        // ExportPositions writes only position and time, so its last row is 10,0,0,10.
        string[] positionLines = resampled.ExportPositions().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal("Positions.X, Positions.Y, Positions.Z, time", positionLines[0]);
        Assert.Equal("10,0,0,10", positionLines[21]);
    }

    [Fact]
    public void StepResamplingAlwaysEndsOnTheLastTime()
    {
        // Steps of 0.25 reach 1.0, and the last time, 1.05, is still added even though it lies
        // less than a full step beyond.
        Assert.Equal(new List<double> { 0, 0.25, 0.5, 0.75, 1.0, 1.05 }, FullCurve<double>.InterpolationsByStep(new List<double> { 0, 1.05 }, 0.25));
    }

    [Fact]
    public void SamplesTangentsAndFallingLinesKeepTheirMeasure()
    {
        var rows = new List<PositionTangentYawPitchRollRow> { Row(RowType.PositionYawPitchroll, 0, 0, 0), Row(RowType.PositionYawPitchroll, 1, 0, 0), Row(RowType.PositionYawPitchroll, 2, 0, 0) };
        // Two sub-segments on each of the two segments, plus the end point, give 5 samples. Index
        // 2 is the joint at x = 1.
        List<Vector3> samples = new Curve3(PositionTangentYawPitchRollRow.PositionTangentRows(rows)).InterpolateBySubSegment(2, Vector3.Hermite);
        // Each joint and the end once.
        Assert.Equal(5, samples.Count);
        Near(new Vector3(1, 0, 0), samples[2]);
        Near(new Vector3(2, 0, 0), samples[4]);

        // The difference (3, 4, 0) has length 5, so the unit tangent is (0.6, 0.8, 0).
        Near(new Vector3(0.6, 0.8, 0), FullCurve<Vector3>.Tangent(new Vector3(1, 1, 0), new Vector3(4, 5, 0), Vector3.Normalize, Vector3.Subtract));

        var falling = new FullCurve1();
        // Going back from 10 to 5 at speed 1 still takes 5 s, so time keeps rising to 15 while the
        // velocity turns negative.
        falling.BuildFullCurve(new List<double> { 0, 10, 5 }, new List<double> { 1, 1, 1 }, 1);
        Assert.Equal(new List<double> { 0, 10, 15 }, falling.times);
        Assert.Equal(new List<double> { 1, 1, -1 }, falling.velocities);
    }

    [Fact]
    public void AttitudeRowsGiveNodesAndClonesKeepTheirDimension()
    {
        var turning = Row(RowType.PositionTangentYawPitchRoll, 1, 2, 3, 90);
        turning.TangentX = 1;
        // Nodes pairs each node with its attitude. A yaw given as 90 on the row comes back as π/2,
        // so rows hold degrees and the attitude holds radians.
        List<Tuple<Node<Vector3>, Geometry.YawPitchRoll>> nodes = PositionTangentYawPitchRollRow.Nodes(new List<PositionTangentYawPitchRollRow> { Row(RowType.PositionYawPitchroll, 4, 5, 6), turning });
        Near(new Vector3(4, 5, 6), nodes[0].Item1.Position());
        var tangentNode = (PositionTangentNode<Vector3>)nodes[1].Item1;
        Near(new Vector3(1, 0, 0), tangentNode.tangent);
        Assert.Equal(Math.PI / 2, nodes[1].Item2.yaw, 9);

        var planeNode = new PositionTangentNode<Vector2> { nodeType = NodeType.PositionTangent, dimensionType = DimensionType.Plane };
        // Clone must carry dimensionType over to the copy.
        Assert.Equal(DimensionType.Plane, Node<Vector2>.Clone(planeNode).dimensionType);
    }

    [Fact]
    public void AnimatorsBlendInsideAndHoldPastTheEnd()
    {
        // Between samples the place is blended by time: 0.5 is halfway to (2, 0, 0), and 2 is
        // halfway between the samples at times 1 and 3, giving (2, 1, 0). Time 7 is past the end
        // and holds (2, 2, 0).
        var animator = new AnimatePosition3(new List<Vector3> { new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(2, 2, 0) }, new List<double> { 0, 1, 3 });
        Near(new Vector3(1, 0, 0), animator.GetPosition(0.5));
        Near(new Vector3(2, 1, 0), animator.GetPosition(2));
        Near(new Vector3(2, 2, 0), animator.GetPosition(7));

        var quarterTurn = Quaternion.CreateFromYawPitchRoll(Math.PI / 2, 0, 0);
        var rotator = new AnimateRotation(new List<Quaternion> { new Quaternion(0, 0, 0, 1), quarterTurn }, new List<double> { 0, 2 });
        // Halfway through the quarter turn is a 45° turn about Y. Its quaternion is (0, sin(π/8),
        // 0, cos(π/8)).
        Quaternion half = rotator.GetPosition(1);
        Assert.Equal(Math.Sin(Math.PI / 8), half.Y, 9);
        Assert.Equal(Math.Cos(Math.PI / 8), half.W, 9);
        Assert.Equal(quarterTurn, rotator.GetPosition(5));
    }

    [Fact]
    public void RotationsRunFromTheFirstRowToTheLast()
    {
        var rows = new List<PositionTangentYawPitchRollRow>
        {
            Row(RowType.PositionYawPitchroll, 0, 0, 0, 0, 10, 0),
            Row(RowType.PositionYawPitchroll, 1, 0, 0, 90, 0, 0),
            Row(RowType.PositionYawPitchroll, 2, 0, 0, 90, 0, 45),
        };
        List<double> independants, values;
        Curve1.CreateDefaultRiseCurve(out independants, out values);

        // There is one rotation per rise-curve sample. The test expects the first, middle and last
        // rows' attitudes at samples 0, 50 and 100 of the 101.
        List<Quaternion> rotations = InterpolateRotation.Interpolate(independants, values, rows);

        Assert.Equal(independants.Count, rotations.Count);
        List<Quaternion> expected = PositionTangentYawPitchRollRow.RotationMatrixes(rows).Select(Quaternion.CreateFromRotationMatrix).ToList();
        XnaGeometryTests.SameRotation(expected[0], rotations[0]);
        XnaGeometryTests.SameRotation(expected[1], rotations[50]);
        XnaGeometryTests.SameRotation(expected[2], rotations[100]);
    }

    [Fact]
    public void SaveTextWritesANewCsvFile()
    {
        // SaveText picks the file itself and returns a rooted .csv path; a second call must return
        // a different path.
        string path = FileIO.SaveText("a,b" + Environment.NewLine + "1,2");
        Assert.True(Path.IsPathRooted(path));
        Assert.Equal(".csv", Path.GetExtension(path));
        Assert.Equal("a,b" + Environment.NewLine + "1,2", File.ReadAllText(path));
        Assert.NotEqual(path, FileIO.SaveText(""));
        File.Delete(path);
    }

    [Fact]
    public void SegmentSearcherMovesForwardAndClampsOutsideTheNodes()
    {
        // The segments are [0, 1], [1, 2] and [2, 4]. A value below 0 clamps to segment 0, a value
        // on the boundary 1 stays in segment 0, and a value past 4 clamps to segment 2.
        var nodes = new List<double> { 0, 1, 2, 4 };
        var searcher = new SegmentSearcher(nodes);
        Assert.Equal(0, searcher.GetSegmentIndex(-3));
        Assert.Equal(0, searcher.GetSegmentIndex(0.5));
        Assert.Equal(0, searcher.GetSegmentIndex(1));
        Assert.Equal(1, searcher.GetSegmentIndex(1.5));
        Assert.Equal(2, searcher.GetSegmentIndex(3));
        // Behind the cursor but inside the nodes.
        Assert.Equal(-1, searcher.GetSegmentIndex(0.5));
        Assert.Equal(2, searcher.GetSegmentIndex(9));
    }
}
