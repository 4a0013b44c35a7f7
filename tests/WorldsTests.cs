/*
 * Tests that built meshes are sound triangle lists of the expected size, that instances sharing
 * one instantiable get its index, and that a named position and attitude becomes a matrix that
 * turns and then moves. WellFormed checks indices, normals and winding for every mesh and returns
 * it for the size checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Geometry;
using Instancing;
using PrimitiveDefinitions;
using Primitives;
using XnaGeometry;
using Xunit;

public class WorldsTests
{
    /// <summary>
    /// Every three indices form one triangle, and each index must fall within the vertex list. Each
    /// vertex pairs a position (Item1) with a unit normal (Item2).
    /// </summary>
    static GeometricPrimitive WellFormed(PrimitiveDefinition definition)
    {
        GeometricPrimitive mesh = GeometricPrimitive.Build(definition);
        Assert.NotEmpty(mesh.indices);
        Assert.Equal(0, mesh.indices.Count % 3);
        Assert.All(mesh.indices, index => Assert.InRange(index, 0, mesh.vertices.Count - 1));
        Assert.All(mesh.vertices, vertex => Assert.Equal(1, vertex.Item2.Length(), 9));
        // Each triangle runs counter-clockwise seen from the side its normals point to.
        for (int i = 0; i < mesh.indices.Count; i += 3)
        {
            var a = mesh.vertices[mesh.indices[i]];
            Vector3 ab = mesh.vertices[mesh.indices[i + 1]].Item1 - a.Item1, ac = mesh.vertices[mesh.indices[i + 2]].Item1 - a.Item1;
            // The cross product ab × ac gives the face normal. Its dot product with the first
            // vertex's normal must be positive for the triangle to be counter-clockwise from the
            // normal's side.
            Vector3 faceNormal = new Vector3(ab.Y * ac.Z - ab.Z * ac.Y, ab.Z * ac.X - ab.X * ac.Z, ab.X * ac.Y - ab.Y * ac.X);
            Assert.True(faceNormal.X * a.Item2.X + faceNormal.Y * a.Item2.Y + faceNormal.Z * a.Item2.Z > 0);
        }
        return mesh;
    }

    [Fact]
    public void CubeMeshSpansItsFullSizesAboutTheOrigin()
    {
        // The sizes are full widths centred on the origin, so 0.5 spans -0.25 to 0.25, 0.025 spans
        // ±0.0125 and 0.2 spans ±0.1.
        List<Vector3> positions = WellFormed(new CubeDefinition(0.5, 0.025, 0.2)).vertices.Select(v => v.Item1).ToList();
        Assert.Equal(-0.25, positions.Min(p => p.X), 12);
        Assert.Equal(0.25, positions.Max(p => p.X), 12);
        Assert.Equal(-0.0125, positions.Min(p => p.Y), 12);
        Assert.Equal(0.0125, positions.Max(p => p.Y), 12);
        Assert.Equal(-0.1, positions.Min(p => p.Z), 12);
        Assert.Equal(0.1, positions.Max(p => p.Z), 12);
    }

    [Fact]
    public void ConeStandsOnItsBaseAtTheOriginWithItsApexAtItsHeight()
    {
        // Height 3 runs from y = 0 to y = 3. The base size 0.4 is a diameter, so the base radius
        // is 0.2, and the apex lies on the Y axis.
        List<Vector3> positions = WellFormed(new ConeDefinition(3, 0.4)).vertices.Select(v => v.Item1).ToList();
        Assert.Equal(0, positions.Min(p => p.Y), 12);
        Assert.Equal(3, positions.Max(p => p.Y), 12);
        Assert.All(positions.Where(p => p.Y == 3), apex => Assert.Equal(0, Math.Sqrt(apex.X * apex.X + apex.Z * apex.Z), 12));
        Assert.Equal(0.2, positions.Where(p => p.Y == 0).Max(p => Math.Sqrt(p.X * p.X + p.Z * p.Z)), 12);
    }

    [Fact]
    public void RoundMeshesHaveTheirSizes()
    {
        // The cylinder's height 2 is centred on the origin, from y = -1 to y = 1. The sphere's
        // size 2 is a diameter, so every vertex lies at distance 1.
        List<Vector3> cylinder = WellFormed(new CylinderDefinition(2, 1)).vertices.Select(v => v.Item1).ToList();
        Assert.Equal(-1, cylinder.Min(p => p.Y), 12);
        Assert.Equal(1, cylinder.Max(p => p.Y), 12);
        List<Vector3> sphere = WellFormed(new SphereDefinition(2)).vertices.Select(v => v.Item1).ToList();
        Assert.All(sphere, p => Assert.Equal(1, p.Length(), 9));
    }

    [Fact]
    public void InstancesSharingAnInstantiableGetItsIndex()
    {
        var set = new SelectableInstantationSet<string, object>();
        object cone = new object(), cube = new object();
        set.instantiables.Add(cone);
        set.instantiables.Add(cube);
        set.AddInstance("first cube", cube);
        set.AddInstance("cone", cone);
        set.AddInstance("second cube", cube);
        // Each instance's index points into instantiables: both cubes give 1 and the cone gives 0.
        Assert.Equal(new List<int> { 1, 0, 1 }, set.CalculateInstantiableIndexes());
    }

    [Fact]
    public void PositionAttitudeTurnsThenMoves()
    {
        // A yaw of π/2 turns (1, 0, 0) to (0, 0, -1), and the move by (1, 2, 3) then puts it at
        // (1, 2, 2); the origin lands on the position itself.
        var place = new NamedPositionAttitude { name = "plane", position = new Vector3(1, 2, 3), attitude = new YawPitchRoll(Math.PI / 2, 0, 0) };
        Matrix matrix = PositionAttitude.PositionAttitudeToMatrix(place);
        PathPlanningTests.Near(new Vector3(1, 2, 3), XnaGeometryTests.Transform(new Vector3(0, 0, 0), matrix));
        PathPlanningTests.Near(new Vector3(1, 2, 2), XnaGeometryTests.Transform(new Vector3(1, 0, 0), matrix));
    }
}
