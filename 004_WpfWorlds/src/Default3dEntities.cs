/*
 * Builds a default camera and two default lights for a WPF 3D scene; each call returns a new
 * object.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace WpfWorlds
{
    public class Default3dEntities
    {
        public static PerspectiveCamera CreateDefaultCamera()
        {
            PerspectiveCamera camera = new PerspectiveCamera();

            // The camera sits 20 units up the Z axis looking back toward the origin, with +Y up, a
            // 70-degree field of view and clipping between 0.1 and 10000 units.
            Point3D position = new Point3D(0, 0, 20);
            Vector3D lookDirection = new Vector3D(0, 0, -1);

            camera.Position = position;
            camera.LookDirection = lookDirection;
            camera.FarPlaneDistance = 10000.0;

            camera.UpDirection = new Vector3D(0, 1, 0);
            camera.NearPlaneDistance = 0.1;
            camera.FieldOfView = 70.0;

            return camera;
        }

        public static ModelVisual3D CreateDefaultDirectionalLightModel()
        {
            ModelVisual3D light3D = new ModelVisual3D();
            DirectionalLight dl = new DirectionalLight();

            dl.Color = Colors.White;
            // White light travelling toward +X, +Y and +Z.
            dl.Direction = new Vector3D(1.0, 1.0, 1.0);

            light3D.Content = dl;

            return light3D;
        }

        public static ModelVisual3D CreateDefaultAmbientLightModel()
        {
            ModelVisual3D light3D = new ModelVisual3D();
            AmbientLight al = new AmbientLight();

            // A dim gray ambient light keeps faces turned away from the directional light visible.
            al.Color = Colors.DimGray;

            light3D.Content = al;

            return light3D;
        }

    }
}
