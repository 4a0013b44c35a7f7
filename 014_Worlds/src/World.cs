using System.Windows.Media;
using Geometry;
using Instancing;
using PrimitiveDefinitions;

namespace Worlds
{
    /// <summary>
    /// Which of Material's fields holds the material: color or textureFileName.
    /// </summary>
    public enum MaterialType
    {
        Color,
        Texture
    }

    public class Material
    {
        public MaterialType materialType;
        public Color color;
        public string textureFileName;
    }

    /// <summary>
    /// A shape and what it is made of.
    /// </summary>
    public class Primitive
    {
        public PrimitiveDefinition primitiveDefinition;
        public Material material;

        public Primitive(PrimitiveDefinition primitiveDefinition)
            : this(primitiveDefinition, new Material { materialType = MaterialType.Color, color = Colors.Gray })
        {
        }

        public Primitive(PrimitiveDefinition primitiveDefinition, Material material)
        {
            this.primitiveDefinition = primitiveDefinition;
            this.material = material;
        }
    }

    /// <summary>
    /// Primitives placed in space by name, position and attitude.
    /// </summary>
    public class World
    {
        public SelectableInstantationSet<NamedPositionAttitude, Primitive> primitiveInstances = new SelectableInstantationSet<NamedPositionAttitude, Primitive>();
    }
}
