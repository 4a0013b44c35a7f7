using System.Windows.Media;
using System.Windows.Media.Media3D;

using System;
using System.Windows.Media.Imaging;

namespace WpfWorlds
{
    public class MaterialHelper
    {
        /// <summary>
        /// Creates a GeometryModel3D from a MeshGeometry3D with a DiffuseMaterial,
        /// SpecularMaterial, and BackMaterial of the specified color.
        /// </summary>
        /// <param name="geometry3D">The geometry part of the GeometryModel3D</param>
        /// <param name="color">The color of the model's material</param>
        /// <returns>The GeometryModel3D with a back-facing material</returns>
        public static GeometryModel3D CreateBackMaterialedModel(MeshGeometry3D geometry3D, System.Windows.Media.Color color)
        {
            Material material = ColorToMaterial(color);
            // Freezing makes the material immutable and shareable across threads. The later Freeze
            // on the model requires its parts to be freezable.
            material.Freeze();
            GeometryModel3D model3D = new GeometryModel3D(geometry3D, material);
            model3D.BackMaterial = material;
            model3D.Freeze();

            return model3D;
        }

        /// <summary>
        /// Generates a MaterialGroup from a brush
        /// </summary>
        /// <param name="brush">The brush to be used by the diffuse material</param>
        /// <param name="color">The ambient color of the diffuse material and the color of the specular material</param>
        /// <returns>The MaterialGroup made from the given brush and color</returns>
        public static MaterialGroup BrushToMaterial(Brush brush, System.Windows.Media.Color color)
        {
            // The colour brush is replaced at once by the brush argument. Only the ambient and
            // specular colours come from the colour.
            DiffuseMaterial diffuseMaterial = new DiffuseMaterial(new SolidColorBrush(color));
            diffuseMaterial.AmbientColor = color;
            diffuseMaterial.Brush = brush;

            // A specular power of 50 gives a fairly tight highlight. The same value is used in
            // every method here.
            SpecularMaterial specMaterial = new SpecularMaterial(new SolidColorBrush(color), 50.0);

            MaterialGroup mg = new MaterialGroup();
            mg.Children.Add(diffuseMaterial);
            mg.Children.Add(specMaterial);

            return mg;
        }

        /// <summary>
        /// Generates a MaterialGroup from a color
        /// </summary>
        /// <param name="color">The color of the MaterialGroup to be generated</param>
        /// <returns>The MaterialGroup generated from the requested color</returns>
        public static MaterialGroup ColorToMaterial(System.Windows.Media.Color color)
        {
            DiffuseMaterial diffuseMaterial = new DiffuseMaterial(new SolidColorBrush(color));
            diffuseMaterial.AmbientColor = color;

            SpecularMaterial specMaterial = new SpecularMaterial(new SolidColorBrush(color), 50.0);

            MaterialGroup mg = new MaterialGroup();
            mg.Children.Add(diffuseMaterial);
            mg.Children.Add(specMaterial);

            return mg;
        }

        /// <summary>
        /// generates a MaterialGroup for a texture of a given filepath location
        /// </summary>
        /// <param name="path">The path to the texture to be used</param>
        /// <returns>The generated MaterialGroup for the requested texture</returns>
        public static MaterialGroup TextureToMaterial(string path)
        {
            ImageBrush brush = new ImageBrush();
            // The path must form an absolute URI, or the Uri constructor throws
            // UriFormatException. The image loads through BitmapImage.
            brush.ImageSource = new BitmapImage(new Uri(path));

            // No ambient colour is set here, unlike the colour-based methods, so the diffuse
            // material keeps its default ambient colour.
            DiffuseMaterial diffuseMaterial = new DiffuseMaterial(brush);
            SpecularMaterial specMaterial = new SpecularMaterial(brush, 50.0);

            MaterialGroup matGroup = new MaterialGroup();
            matGroup.Children.Add(diffuseMaterial);
            matGroup.Children.Add(specMaterial);

            return matGroup;
        }
    }
}
