using System;
using System.Collections.Generic;
using PrimitiveDefinitions;
using XnaGeometry;

namespace Primitives
{
    /// <summary>
    /// The triangle mesh of a primitive definition: each vertex is a position, a unit normal and a
    /// texture coordinate, and every three indices make a triangle, counter-clockwise seen from
    /// outside.
    /// </summary>
    public class GeometricPrimitive
    {
        public List<Tuple<Vector3, Vector3, Vector2>> vertices = new List<Tuple<Vector3, Vector3, Vector2>>();
        public List<int> indices = new List<int>();

        /// <summary>
        /// Slices round the Y axis of the round shapes, and the sphere's stacks.
        /// </summary>
        const int Tessellation = 16;

        public static GeometricPrimitive Build(PrimitiveDefinition primitiveDefinition)
        {
            GeometricPrimitive primitive = new GeometricPrimitive();
            CubeDefinition cube = primitiveDefinition as CubeDefinition;
            ConeDefinition cone = primitiveDefinition as ConeDefinition;
            CylinderDefinition cylinder = primitiveDefinition as CylinderDefinition;
            SphereDefinition sphere = primitiveDefinition as SphereDefinition;
            if (cube != null)
            {
                primitive.AddBox(cube.sizeX / 2, cube.sizeY / 2, cube.sizeZ / 2);
            }
            else if (cone != null)
            {
                double radius = cone.diameter / 2;
                double slope = Math.Sqrt(cone.height * cone.height + radius * radius);
                primitive.AddLathe(new[] { radius, 0 }, new[] { 0, cone.height }, new[] { cone.height / slope, cone.height / slope }, new[] { radius / slope, radius / slope });
                primitive.AddDisc(radius, 0, -1);
            }
            else if (cylinder != null)
            {
                double radius = cylinder.diameter / 2, half = cylinder.height / 2;
                primitive.AddLathe(new[] { radius, radius }, new[] { -half, half }, new[] { 1.0, 1.0 }, new[] { 0.0, 0.0 });
                primitive.AddDisc(radius, -half, -1);
                primitive.AddDisc(radius, half, 1);
            }
            else if (sphere != null)
            {
                int rings = Tessellation + 1;
                double[] radii = new double[rings], heights = new double[rings], normalRadials = new double[rings], normalHeights = new double[rings];
                for (int i = 0; i < rings; i++)
                {
                    double latitude = Math.PI * i / Tessellation;
                    normalRadials[i] = Math.Sin(latitude);
                    normalHeights[i] = -Math.Cos(latitude);
                    radii[i] = normalRadials[i] * sphere.diameter / 2;
                    heights[i] = normalHeights[i] * sphere.diameter / 2;
                }
                primitive.AddLathe(radii, heights, normalRadials, normalHeights);
            }
            else
            {
                throw new ArgumentException("No mesh for " + primitiveDefinition.GetType().Name);
            }
            return primitive;
        }

        void AddVertex(double x, double y, double z, double normalX, double normalY, double normalZ, double u, double v)
        {
            vertices.Add(Tuple.Create(new Vector3(x, y, z), new Vector3(normalX, normalY, normalZ), new Vector2(u, v)));
        }

        void AddTriangle(int a, int b, int c)
        {
            indices.Add(a);
            indices.Add(b);
            indices.Add(c);
        }

        /// <summary>
        /// Six faces, each with its own four corners so the normals stay square to the face.
        /// </summary>
        void AddBox(double halfX, double halfY, double halfZ)
        {
            double[] half = { halfX, halfY, halfZ };
            for (int axis = 0; axis < 3; axis++)
            {
                for (int sign = -1; sign <= 1; sign += 2)
                {
                    // u x v points along the face normal, so the corners below run counter-clockwise.
                    int u = (axis + (sign > 0 ? 1 : 2)) % 3, v = (axis + (sign > 0 ? 2 : 1)) % 3;
                    int first = vertices.Count;
                    double[][] corners = { new[] { -1.0, -1.0 }, new[] { 1.0, -1.0 }, new[] { 1.0, 1.0 }, new[] { -1.0, 1.0 } };
                    foreach (double[] corner in corners)
                    {
                        double[] position = new double[3], normal = new double[3];
                        position[axis] = sign * half[axis];
                        position[u] = corner[0] * half[u];
                        position[v] = corner[1] * half[v];
                        normal[axis] = sign;
                        AddVertex(position[0], position[1], position[2], normal[0], normal[1], normal[2], (corner[0] + 1) / 2, (1 - corner[1]) / 2);
                    }
                    AddTriangle(first, first + 1, first + 2);
                    AddTriangle(first, first + 2, first + 3);
                }
            }
        }

        /// <summary>
        /// Turns rings about the Y axis and joins each ring to the next, from the lowest up; each
        /// ring has a radius, a height and the radial and upward parts of its normal.
        /// </summary>
        void AddLathe(double[] radii, double[] heights, double[] normalRadials, double[] normalHeights)
        {
            int first = vertices.Count, perRing = Tessellation + 1;
            for (int ring = 0; ring < radii.Length; ring++)
            {
                for (int slice = 0; slice <= Tessellation; slice++)
                {
                    double angle = 2 * Math.PI * slice / Tessellation;
                    double sin = Math.Sin(angle), cos = Math.Cos(angle);
                    AddVertex(radii[ring] * sin, heights[ring], radii[ring] * cos,
                        normalRadials[ring] * sin, normalHeights[ring], normalRadials[ring] * cos,
                        (double)slice / Tessellation, 1 - (double)ring / (radii.Length - 1));
                }
            }
            for (int ring = 0; ring < radii.Length - 1; ring++)
            {
                for (int slice = 0; slice < Tessellation; slice++)
                {
                    int lower = first + ring * perRing + slice, upper = lower + perRing;
                    // A ring of radius 0 is a point, where one of the two triangles would be empty.
                    if (radii[ring] > 0)
                    {
                        AddTriangle(lower, lower + 1, upper);
                    }
                    if (radii[ring + 1] > 0)
                    {
                        AddTriangle(upper, lower + 1, upper + 1);
                    }
                }
            }
        }

        /// <summary>
        /// A flat disc at the height, facing up (side 1) or down (side -1).
        /// </summary>
        void AddDisc(double radius, double height, int side)
        {
            int center = vertices.Count;
            AddVertex(0, height, 0, 0, side, 0, 0.5, 0.5);
            for (int slice = 0; slice <= Tessellation; slice++)
            {
                double angle = 2 * Math.PI * slice / Tessellation;
                double sin = Math.Sin(angle), cos = Math.Cos(angle);
                AddVertex(radius * sin, height, radius * cos, 0, side, 0, (1 + sin) / 2, (1 + cos) / 2);
                if (slice > 0)
                {
                    int previous = center + slice, current = previous + 1;
                    if (side > 0)
                    {
                        AddTriangle(center, previous, current);
                    }
                    else
                    {
                        AddTriangle(center, current, previous);
                    }
                }
            }
        }
    }
}
