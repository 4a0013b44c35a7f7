/*
 * Tests for the path-animation chain. Rows builds a three-row path whose middle row carries a
 * tangent. The first test saves that path with an angular curve table through
 * PathValueTests.SavedAndRead and reads it back. The other two build a Curve3 from the rows, time
 * it with a velocity curve through FullCurve3, rescale and resample it by time, and drive position
 * and rotation animators. They check the total time, the start and end place and attitude, the
 * exported line count, and that the export text stays the same under another thread culture.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using PathAnimationSpace;
using PathPlanning;
using XnaGeometry;
using Xunit;

public class PathAnimationSpaceTests
{
    static List<PositionTangentYawPitchRollRow> Rows()
    {
        // Only the middle row is of the tangent type, and only TangentX and TangentZ are set. Its
        // TangentY keeps its default, which the save test reads back as 0 at GetValue(4).
        var turning = PathPlanningTests.Row(RowType.PositionTangentYawPitchRoll, 2, 1, -1, 45, 10, 0);
        turning.TangentX = 1;
        turning.TangentZ = -1;
        return new List<PositionTangentYawPitchRollRow>
        {
            PathPlanningTests.Row(RowType.PositionYawPitchroll, 0, 0, 0),
            turning,
            PathPlanningTests.Row(RowType.PositionYawPitchroll, 4, 0, -3, 90, 0, 30),
        };
    }

    [Fact]
    public void PathAndBothCurveTablesSaveAndOpenAsOneFile()
    {
        // The angular table gets one row and the value table none, so the read-back must keep an
        // empty table and a filled one apart.
        var data = new AnimationSpaceData { rows = new ObservableCollection<PositionTangentYawPitchRollRow>(Rows()) };
        data.angularRows.Add(new PositionTangentRow1 { rowType = RowType.PositionTangent1, PositionIndependant = 1, PositionValue = 1 });

        AnimationSpaceData read = PathValueTests.SavedAndRead(data);

        Assert.Equal(3, read.rows.Count);
        PositionTangentYawPitchRollRow turning = read.rows[1];
        Assert.Equal(RowType.PositionTangentYawPitchRoll, turning.rowType);
        // GetValue indexes 0 to 8 as position X, Y, Z, tangent X, Y, Z, then yaw, pitch, roll.
        Assert.Equal(new double[] { 2, 1, -1, 1, 0, -1, 45, 10, 0 }, Enumerable.Range(0, 9).Select(turning.GetValue));
        Assert.Empty(read.valueRows);
        Assert.Equal(RowType.PositionTangent1, read.angularRows.Single().rowType);
    }

    /// <summary>
    /// MainWindow.Apply's chain with the default velocity and angular curves and the time box's
    /// duration.
    /// </summary>
    [Fact]
    public void ApplyTimesThePathAndEndsOnTheLastRowsPlaceAndAttitude()
    {
        List<PositionTangentYawPitchRollRow> rows = Rows();
        List<double> valueIndependants, valueValues, angularValueIndependants, angularValueValues;
        // The bell curve sets the speed along the path; the rise curve sets how far the attitude
        // has turned from the first row to the last.
        Curve1.CreateDefaultBellCurve(out valueIndependants, out valueValues);
        Curve1.CreateDefaultRiseCurve(out angularValueIndependants, out angularValueValues);

        Curve3 curve = new Curve3(PositionTangentYawPitchRollRow.PositionTangentRows(rows));
        // 500 segments give 501 points along the Hermite path.
        List<Vector3> interpolated = curve.Interpolate(500, Vector3.Hermite);
        FullCurve3 fullCurveSpace = new FullCurve3();
        fullCurveSpace.BuildFullCurve(interpolated, valueIndependants, valueValues, 1);
        fullCurveSpace = FullCurve3.ReScaleByTime(fullCurveSpace, 10, 1);
        // The position animator is built from this 0.02 s resample, before the coarser 0.1 s one
        // below replaces fullCurveSpace.
        fullCurveSpace = FullCurve3.ReInterpolateByTime(fullCurveSpace, .02);
        var animator = new AnimatePosition3(fullCurveSpace.positions, fullCurveSpace.times);
        fullCurveSpace = FullCurve3.ReInterpolateByTime(fullCurveSpace, .1);
        // With the 0.1 s step over 10 s there are 10 / 0.1 = 100 steps, hence the 101 positions
        // asserted below.
        double totalTime = fullCurveSpace.times[fullCurveSpace.times.Count - 1] - fullCurveSpace.times[0];
        List<Quaternion> angles = InterpolateRotation.Interpolate(angularValueIndependants, angularValueValues, rows);
        // The angular curve's independants are stretched to totalTime, so the rotation ends when
        // the movement ends.
        var angularAnimator = new AnimateRotation(angles, ReInterpolations.ScaleIndependantsToLength(angularValueIndependants, totalTime));

        Assert.Equal(10, totalTime, 9);
        Assert.Equal(101, fullCurveSpace.positions.Count);
        PathPlanningTests.Near(new Vector3(0, 0, 0), animator.GetPosition(0));
        // Asking past the end (totalTime + 1) must hold the last row's place (4, 0, -3).
        PathPlanningTests.Near(new Vector3(4, 0, -3), animator.GetPosition(totalTime + 1));
        XnaGeometryTests.SameRotation(Quaternion.CreateFromRotationMatrix(rows[0].RotationMatrix()), angularAnimator.GetPosition(0));
        Quaternion last = Quaternion.CreateFromRotationMatrix(rows[2].RotationMatrix());
        XnaGeometryTests.SameRotation(last, angularAnimator.GetPosition(totalTime + 1));

        // As CalcFullCurve exports at a time step of 1/60.
        FullCurve3 exported = FullCurve3.ReInterpolateByTime(fullCurveSpace, 1.0 / 60);
        string[] lines = exported.Export().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        // 10 s at 1/60 s is 600 steps, so 601 rows plus one header line.
        Assert.Equal(601 + 1, lines.Length);
        // The last line ends with the time 10 and the full course length.
        Assert.EndsWith(",10," + exported.courseLengths.Last(), lines.Last());

        // A culture with a decimal comma writes the same lines.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(lines, exported.Export().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
        finally
        {
            // The culture is put back in finally so that a failed assertion does not leave later
            // tests on this thread running under de-DE.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// Apply's chain with a velocity curve from the value window whose rows start at 0.2.
    /// </summary>
    [Fact]
    public void ApplyTakesAVelocityCurveWhoseRowsStartAboveZero()
    {
        // The velocity rows run from 0.2 to 1.0 rather than from 0, with values 1, 2 and 3.
        var velocityRows = new List<PositionTangentRow1>
        {
            new PositionTangentRow1 { PositionIndependant = 0.2, PositionValue = 1 },
            new PositionTangentRow1 { PositionIndependant = 0.6, PositionValue = 2 },
            new PositionTangentRow1 { PositionIndependant = 1.0, PositionValue = 3 },
        };
        List<double> valueIndependants, valueValues;
        // 100 segments give 101 points over 0.2 to 1.0.
        Curve1.CalculatePoints(velocityRows, 100, out valueIndependants, out valueValues);

        List<Vector3> interpolated = new Curve3(PositionTangentYawPitchRollRow.PositionTangentRows(Rows())).Interpolate(500, Vector3.Hermite);
        FullCurve3 fullCurveSpace = new FullCurve3();
        fullCurveSpace.BuildFullCurve(interpolated, valueIndependants, valueValues, 1);
        // The path's first and last velocity lengths take the first and last row values, 1 and 3,
        // even though the curve does not start at 0.
        Assert.Equal(1, fullCurveSpace.velocities[0].Length(), 9);
        Assert.Equal(3, fullCurveSpace.velocities.Last().Length(), 9);

        fullCurveSpace = FullCurve3.ReInterpolateByTime(FullCurve3.ReScaleByTime(fullCurveSpace, 10, 1), .02);
        var animator = new AnimatePosition3(fullCurveSpace.positions, fullCurveSpace.times);
        // Time 11 is past the 10 s end, so the animator holds on the last row's place.
        PathPlanningTests.Near(new Vector3(4, 0, -3), animator.GetPosition(11));
    }
}
