namespace PrimitiveDefinitions
{
    /// <summary>
    /// The sizes of a shape, from which Primitives builds its mesh. Every shape stands on the Y
    /// axis.
    /// </summary>
    public class PrimitiveDefinition
    {
    }

    /// <summary>
    /// A box of these full sizes, centred on the origin.
    /// </summary>
    public class CubeDefinition : PrimitiveDefinition
    {
        public double sizeX;
        public double sizeY;
        public double sizeZ;

        public CubeDefinition(double sizeX, double sizeY, double sizeZ)
        {
            this.sizeX = sizeX;
            this.sizeY = sizeY;
            this.sizeZ = sizeZ;
        }
    }

    /// <summary>
    /// A base circle of this diameter at the origin and the apex at +Y height.
    /// </summary>
    public class ConeDefinition : PrimitiveDefinition
    {
        public double height;
        public double diameter;

        public ConeDefinition(double height, double diameter)
        {
            this.height = height;
            this.diameter = diameter;
        }
    }

    /// <summary>
    /// A closed cylinder along Y, centred on the origin.
    /// </summary>
    public class CylinderDefinition : PrimitiveDefinition
    {
        public double height;
        public double diameter;

        public CylinderDefinition(double height, double diameter)
        {
            this.height = height;
            this.diameter = diameter;
        }
    }

    /// <summary>
    /// A sphere centred on the origin.
    /// </summary>
    public class SphereDefinition : PrimitiveDefinition
    {
        public double diameter;

        public SphereDefinition(double diameter)
        {
            this.diameter = diameter;
        }
    }
}
