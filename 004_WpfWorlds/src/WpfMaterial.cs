using Worlds;

namespace WpfWorlds
{ // materials are colors or a texture

    /// <summary>
    /// Which of WpfMaterial's fields holds the material: color or textureFileName.
    /// </summary>
    public enum MaterialType
    {
        Color,
        Texture
    }

    // wrapper class of materials to make near parity with world Material class, which could be color or texture
    public class WpfMaterial
    {
        // stores if this material is color or texture
        public MaterialType materialType;

        // if the material is a texture, stores the textureFileName
        public string textureFileName;

        // if the material is a color, stores the color material
        public System.Windows.Media.Color color;

        // the actual material -- the material group is either a colored material, or texture material
        public System.Windows.Media.Media3D.MaterialGroup materialGroup;


        // set transparent to false to override the texture transparency (like clouds).  Mostly a hack for WPF, since WPF does not
        // appear to much like textures with full alpha transparency.  Have to manually optimize if true/false on color values
        // completely
        public bool IsTransparent = false;


        // default constructor, set color to gray
        public WpfMaterial()
        {
            // Gray material but materialType stays at its default, Color, and color is left at its
            // default value.
            materialGroup = MaterialHelper.ColorToMaterial(System.Windows.Media.Colors.Gray);
        }

        // constructor to set internal wolds material storage from passed in world material
        public WpfMaterial(Material material)
        {
            // A world material that is neither color nor texture leaves materialGroup null, so
            // check it before use.
            if (material.materialType == Worlds.MaterialType.Color)
            {
                SetToColor(material.color);
            }
            else
            {
                if (material.materialType == Worlds.MaterialType.Texture)
                {
                    SetToTexture(material.textureFileName);
                }
            }
        }

        // set this material to be a texture material
        public void SetToTexture(string inFileName)
        {
            // textureFileName is kept alongside the built material; color is left as it was.
            textureFileName = inFileName;
            materialType = MaterialType.Texture;
            materialGroup = MaterialHelper.TextureToMaterial(inFileName);
        }

        // set this material to be a colored material
        public void SetToColor(System.Windows.Media.Color inColor)
        {
            // textureFileName is not cleared, so read materialType before trusting either field.
            materialType = MaterialType.Color;
            color = inColor;
            materialGroup = MaterialHelper.ColorToMaterial(inColor);
        }
    }
}
