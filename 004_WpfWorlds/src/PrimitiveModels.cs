/*
 * Builds a single-color WPF model from a primitive definition, with one helper per shape that only
 * narrows the argument type.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;

using PrimitiveDefinitions;

namespace WpfWorlds
{
    public class PrimitiveModels
    {
        public static Model3D BuildPrimitive(PrimitiveDefinition primitiveDefinition, Color color)
        {
            // The mesh comes from the definition, and a fresh WpfMaterial set to the color goes on
            // both faces.
            WpfPrimitive part = WpfPrimitive.Build(primitiveDefinition);

            WpfMaterial material= new WpfMaterial();
            material.SetToColor(color);
            GeometryModel3D model = new GeometryModel3D(part.meshGeometry3D, material.materialGroup);
            // Using the same material on the back makes faces show from both sides, for example
            // inside an open cylinder.
            model.BackMaterial = material.materialGroup;

            return model;
        }

        public static Model3D Cylinder(CylinderDefinition cylinderDefinition, System.Windows.Media.Color color)
        {
            return BuildPrimitive(cylinderDefinition, color);
        }

        public static Model3D Cube(CubeDefinition cubeDefinition, System.Windows.Media.Color color)
        {
            return BuildPrimitive(cubeDefinition, color);
        }

        public static Model3D Cone(ConeDefinition coneDefinition, System.Windows.Media.Color color)
        {
            return BuildPrimitive(coneDefinition, color);
        }

        public static Model3D Sphere(SphereDefinition sphereDefinition, System.Windows.Media.Color color)
        {
            return BuildPrimitive(sphereDefinition,color);
        }
    }
}
