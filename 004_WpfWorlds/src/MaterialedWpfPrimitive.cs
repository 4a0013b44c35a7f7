using System.Windows.Media.Media3D;

using Worlds;
using PrimitiveDefinitions;

namespace WpfWorlds
{
    /// <summary>
    /// MaterialedWpfPrimitive gives a Wpf Primitive a WpfMaterial 
    /// </summary>
    public class MaterialedWpfPrimitive
    {
        public WpfMaterial material;
        public WpfPrimitive meshPart;
        public GeometryModel3D completePrim;

        /// <summary>
        /// MaterialWpfPrimitive constructor based on the properties of a Primitive
        /// </summary>
        /// <param name="primitive">The Primitive to copy</param>
        public MaterialedWpfPrimitive(Primitive primitive)
        {
            // A null primitive leaves every field null, so completePrim stays null.
            // PositionedMaterialedWpfPrimitives skips such entries.
            if (primitive != null)
            {
                 material = new WpfMaterial(primitive.material);
                 meshPart = WpfPrimitive.Build(primitive.primitiveDefinition);
                 UpdateCompletePrim();
            }
        }

        /// <summary>
        /// MaterialWpfPrimitive constructor based on a specifed PrimitiveDefinition
        /// </summary>
        /// <param name="primitiveDefinition">The PrimitiveDefinition to use as the basis of the geometry</param>
        public MaterialedWpfPrimitive(PrimitiveDefinition primitiveDefinition)
        {
            material = new WpfMaterial();
            meshPart = WpfPrimitive.Build(primitiveDefinition);
            UpdateCompletePrim();
        }

        /// <summary>
        /// Rebuilds the complete model from the mesh and the material
        /// </summary>
        public void UpdateCompletePrim()
        {
            completePrim = new GeometryModel3D(meshPart.meshGeometry3D, material.materialGroup);
            // The back faces share the front material, so open or inside faces stay visible.
            completePrim.BackMaterial = material.materialGroup;
        }
    }
}
