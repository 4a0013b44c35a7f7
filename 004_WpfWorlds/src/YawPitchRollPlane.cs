/*
 * Builds a small gray test aircraft as one Model3DGroup of three box models: a long body along Z,
 * a wide flat wing and an upright tail fin, each placed by a translation.
 */
using System.Windows.Media.Media3D;
using PrimitiveDefinitions;

namespace WpfWorlds
{
    // quick function for testing... a plane
    public class YawPitchRollPlane
    {
        //  Construct a plane
        public static Model3D CreatePlane()
        {
            Model3DGroup result = new Model3DGroup();

            // the plane itself
            Model3D mid = PrimitiveModels.Cube(new CubeDefinition(0.1d, 0.1d, 1.0d), System.Windows.Media.Colors.Gray);

            // thin wing piece
            Model3D wing = PrimitiveModels.Cube(new CubeDefinition(0.5d, 0.025d, 0.2d), System.Windows.Media.Colors.Gray);
            // Moves the wing 0.25 toward negative Z, off the body's center.
            wing.Transform = new TranslateTransform3D(0.0d, 0.0d, -0.25d);

            //  thin piece at back
            Model3D tail = PrimitiveModels.Cube(new CubeDefinition(0.025d, 0.2d, 0.2d), System.Windows.Media.Colors.Gray);
            // Raises the tail 0.1 and moves it 0.4 toward positive Z, opposite the wing.
            tail.Transform = new TranslateTransform3D(0.0d, 0.1d, 0.4d);

            result.Children.Add(mid);
            result.Children.Add(wing);
            result.Children.Add(tail);
            return result;
        }
    }
}
