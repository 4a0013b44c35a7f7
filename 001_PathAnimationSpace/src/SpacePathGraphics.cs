/*
 * Builds WPF 3D cone geometry from paths in space, where each cone stands for one step of the
 * path. A list of points becomes rays between consecutive points, and each ray becomes a cone: its
 * height is the ray's length, it is rotated so its up axis follows the ray, and it is moved to the
 * ray's start. The results are gathered into one Model3D group. Segments can also be turned into
 * positioned cone definitions, with or without a material, so other code can assemble its own
 * primitives.
 */
using System;
using System.Collections.Generic;
using PathPlanning;
using XnaGeometry;
using System.Windows.Media.Media3D;
using System.Windows.Media;
using System.Windows.Controls;
using Worlds;
using WpfWorlds;
using PrimitiveDefinitions;
using System.IO;
using Functional;
using Matrix = XnaGeometry.Matrix;

namespace PathAnimationSpace
{
    public class SpacePathGraphics
    {

        /// <summary>
        /// Converts the generic rays to XNA rays by copying position and direction, then hands them
        /// to the overload below.
        /// </summary>
        public static Model3D RaysToCones(double diameter, List<Ray<Vector3>> rays)
        {
            List<XnaGeometry.Ray> xnaRays = rays.Map(x => new XnaGeometry.Ray(x.position, x.direction));
            return RaysToCones(diameter, xnaRays);
        }


        /// <summary>
        /// Each ray becomes one cone sharing the given diameter. For example, a ray at (1,0,0) with
        /// direction (0,3,0) gives a cone of height 3 with no rotation, since its normalized
        /// direction equals Vector3.Up, and it is then moved to (1,0,0).
        /// </summary>
        public static Model3D RaysToCones(double diameter, List<XnaGeometry.Ray> rays)
        {
            int rayIndex;

            Worlds.Primitive primitive;

            PositionedMaterialedWpfPrimitives primitives = new PositionedMaterialedWpfPrimitives();

            Matrix transform;

            ConeDefinition coneDefinition;

            Matrix rotation;

            Matrix translation;

            Vector3 up;

            for (rayIndex = 0; rayIndex < rays.Count; rayIndex++)
            {
                // The direction is not normalized, so its length is the distance the cone must
                // span.
                double height = rays[rayIndex].Direction.Length();

                coneDefinition = new ConeDefinition(height, diameter);
                primitive = new Worlds.Primitive(coneDefinition);

                translation = Matrix.CreateTranslation(rays[rayIndex].Position);

                up = rays[rayIndex].Direction;
                
                up.Normalize();

                rotation = Geometry.MatrixHelper.CreateRotateFromVector1ToVector2(Vector3.Up, up);

                // With XNA-style row-vector matrices, this product turns the cone about its own
                // origin first and then moves it to the ray position.
                transform = rotation * translation;

                primitives.wpfPrimitives.Add(new PositionedMaterialedWpfPrimitive(transform, primitive));

            }

            Model3D group = primitives.ModelGroup;
            return group;
        }

        /// <summary>
        /// Pairs consecutive points, so n points give n-1 rays, and fewer than two points give an
        /// empty list. For example, [A,B,C] gives rays A→B and B→C.
        /// </summary>
        public static List<XnaGeometry.Ray> VectorsToRays(List<Vector3> vectors)
        {
            int i; 
            XnaGeometry.Ray ray;
            List<XnaGeometry.Ray> ret = new List<XnaGeometry.Ray>();
            for (i = 0; i < vectors.Count - 1; i++)
            {
                ray = VectorsToRay(vectors[i], vectors[i + 1]);
                ret.Add(ray);
            }
            return ret;
        }

        public static XnaGeometry.Ray VectorsToRay(Vector3 baseCenter, Vector3 tip)
        {
            // The direction is left unnormalized so its length carries the distance from base to
            // tip.
            Vector3 direction = tip - baseCenter;
            return new XnaGeometry.Ray(baseCenter, direction);
        }

        /// <summary>
        /// Wraps each positioned cone definition in a Primitive that carries the given material,
        /// keeping the matrix unchanged.
        /// </summary>
        public static List<Tuple<Matrix,Worlds.Primitive>> SpaceSegmentsToPositionedMaterialedConeDefinitions(List<Segment<Vector3>> segments, double inDiameter, Worlds.Material inMaterial)
        {
            return SpaceSegmentsToPositionedConeDefinitions(segments, inDiameter)
                .Map(x => Tuple.Create(x.Item1, new Worlds.Primitive(x.Item2, inMaterial)));
        }
        
        public static List<Tuple<Matrix, ConeDefinition>> SpaceSegmentsToPositionedConeDefinitions(List<Segment<Vector3>> segments, double inDiameter)
        {
            return segments.Map(x => SpacePathGraphics.SpaceSegmentToPositionedConeDefinition(x, inDiameter));

        }


        /// <summary>
        /// Node1 is taken as the base and node2 as the tip, and the cone's up axis is turned to
        /// point from the tip toward the base. For example, with node1 (0,0,0) and node2 (0,3,0),
        /// the direction is (0,-1,0), the length is 3, the offset is 1 and the translation is
        /// (0,2,0), which is one third of the way from the tip toward the base.
        /// </summary>
        public static Tuple<Matrix, ConeDefinition> SpaceSegmentToPositionedConeDefinition(Segment<Vector3> segment, double inDiameter)
        {
            Vector3 tip = segment.node2.Position();
            Vector3 baseCenter = segment.node1.Position();

            Vector3 direction = baseCenter - tip;
            double length = direction.Length();
            direction.Normalize();

            ConeDefinition coneDefinition = new ConeDefinition(length, inDiameter);

            Matrix rotation = Geometry.MatrixHelper.CreateRotateFromVector1ToVector2(Vector3.Up, direction);

            double offset = length / 3;

            Vector3 translateVector = tip + (offset * direction); //center position for lathe primitives
            Matrix translation = Matrix.CreateTranslation(translateVector);
            Matrix transform = rotation * translation;

            Tuple<Matrix, ConeDefinition> ret = new Tuple<Matrix, ConeDefinition>(transform, coneDefinition);
            return ret;
        }

    }
}
