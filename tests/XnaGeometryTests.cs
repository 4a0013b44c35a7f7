/*
 * Geometry checks shared by the other tests and run here: SameRotation compares quaternions up to
 * sign, and Transform applies a matrix to a point. The tests cover Hermite end values, quaternion
 * and matrix conversion in both directions, the yaw and pitch axes, and rotating one vector onto
 * another, including the same, opposite and zero-length cases.
 */
using System;
using Geometry;
using XnaGeometry;
using Xunit;

public class XnaGeometryTests
{
    public static void SameRotation(Quaternion expected, Quaternion actual)
    {
        // q and -q are the same rotation.
        double sign = expected.X * actual.X + expected.Y * actual.Y + expected.Z * actual.Z + expected.W * actual.W < 0 ? -1 : 1;
        Assert.Equal(expected.X, sign * actual.X, 9);
        Assert.Equal(expected.Y, sign * actual.Y, 9);
        Assert.Equal(expected.Z, sign * actual.Z, 9);
        Assert.Equal(expected.W, sign * actual.W, 9);
    }

    // A row vector times the matrix, translation included.
    public static Vector3 Transform(Vector3 v, Matrix m)
    {
        // The point is taken with w = 1, so the fourth row (M41 to M43) adds the translation.
        return new Vector3(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43);
    }

    [Fact]
    public void HermiteStartsAndEndsOnItsValues()
    {
        // The arguments are value, tangent, value, tangent and amount: amount 0 gives the first
        // value (1) and amount 1 the second (3).
        Assert.Equal(1, MathHelper.Hermite(1, 5, 3, -2, 0), 12);
        Assert.Equal(3, MathHelper.Hermite(1, 5, 3, -2, 1), 12);
        // Zero tangents: symmetric smooth step.
        Assert.Equal(2, MathHelper.Hermite(1, 0, 3, 0, 0.5), 12);
        // At amount 1 the vector Hermite returns its second position (4, 5, 6), whatever the
        // tangents.
        PathPlanningTests.Near(new Vector3(4, 5, 6), Vector3.Hermite(new Vector3(1, 2, 3), new Vector3(9, 9, 9), new Vector3(4, 5, 6), new Vector3(1, 0, 0), 1));
    }

    [Theory]
    [InlineData(0.3, 0.2, 0.1)]
    [InlineData(Math.PI, 0, 0)]
    [InlineData(0, Math.PI, 0)]
    [InlineData(0, 0, Math.PI)]
    [InlineData(2.5, -1.2, 3.0)]
    public void QuaternionsAndMatricesConvertBothWays(double yaw, double pitch, double roll)
    {
        Quaternion q = Quaternion.CreateFromYawPitchRoll(yaw, pitch, roll);
        Matrix m = Matrix.CreateFromYawPitchRoll(yaw, pitch, roll);
        // Turning the matrix back into a quaternion, and that into a matrix again, must give the
        // same rotation. Three off-diagonal entries are compared.
        Quaternion back = Quaternion.CreateFromRotationMatrix(m);
        SameRotation(q, back);
        Matrix again = Matrix.CreateFromQuaternion(back);
        Assert.Equal(m.M12, again.M12, 9);
        Assert.Equal(m.M23, again.M23, 9);
        Assert.Equal(m.M31, again.M31, 9);
    }

    [Fact]
    public void YawTurnsAboutUpAndPitchAboutX()
    {
        Matrix yaw = Matrix.CreateFromYawPitchRoll(Math.PI / 2, 0, 0);
        // Yaw π/2 turns +X to -Z, and pitch π/2 turns -Z to +Y.
        PathPlanningTests.Near(new Vector3(0, 0, -1), Transform(new Vector3(1, 0, 0), yaw));
        Matrix pitch = Matrix.CreateFromYawPitchRoll(0, Math.PI / 2, 0);
        PathPlanningTests.Near(new Vector3(0, 1, 0), Transform(new Vector3(0, 0, -1), pitch));
    }

    [Fact]
    public void RotationFromVectorToVector()
    {
        Vector3 target = new Vector3(1, 2, -2);
        Matrix turn = MatrixHelper.CreateRotateFromVector1ToVector2(Vector3.Up, target);
        // Up is turned onto the target's direction: (1, 2, -2) has length 3, so the result is
        // (1/3, 2/3, -2/3).
        PathPlanningTests.Near(Vector3.Normalize(target), Transform(Vector3.Up, turn));

        Matrix same = MatrixHelper.CreateRotateFromVector1ToVector2(Vector3.Up, new Vector3(0, 3, 0));
        // A target along Up leaves other vectors unturned, whatever its length (here 3).
        PathPlanningTests.Near(new Vector3(1, 0, 0), Transform(new Vector3(1, 0, 0), same));

        Matrix opposite = MatrixHelper.CreateRotateFromVector1ToVector2(Vector3.Up, new Vector3(0, -2, 0));
        // For the opposite direction, Up must turn to down, while (1, 0, 0) only has to keep its
        // length of 1.
        PathPlanningTests.Near(new Vector3(0, -1, 0), Transform(Vector3.Up, opposite));
        Assert.Equal(1, Transform(new Vector3(1, 0, 0), opposite).Length(), 9);

        // A ray of no length, such as a velocity at rest, is drawn unturned.
        Assert.Equal(Matrix.Identity, MatrixHelper.CreateRotateFromVector1ToVector2(Vector3.Up, new Vector3()));
    }
}
