using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using PrimitiveDefinitions;
using Worlds;
using PointLight = System.Windows.Media.Media3D.PointLight;

namespace WpfWorlds
{
    // main wrapper for game interface
    public class WpfGameCore 
    {
        // the 'world'
        public World world = new World();
        // the set of wpf primitives created from the world model, to be shown in Wpf as the 'world' viewport
        public MaterialedWpfPrimitiveInstances wpfWorld = new MaterialedWpfPrimitiveInstances();

        /// <summary>
        /// Empty; calling it does nothing.
        /// </summary>
        public void Draw()
        {
        }
    }



}
