/*
 * Collects placed primitives and combines them into one WPF Model3DGroup for display.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Worlds;

namespace WpfWorlds
{
    public class PositionedMaterialedWpfPrimitives
    {
        public List<PositionedMaterialedWpfPrimitive> wpfPrimitives = new List<PositionedMaterialedWpfPrimitive>();
        
        public Model3DGroup ModelGroup
        {
            get
            {
                Model3DGroup model = new Model3DGroup();

                for (int i = 0; i < wpfPrimitives.Count; i++)
                {
                    // Entries that are null, or whose completePrim is null, are left out; a
                    // MaterialedWpfPrimitive built from a null Primitive has no completePrim.
                    if (wpfPrimitives[i] != null)
                    {
                        GeometryModel3D mVisual = wpfPrimitives[i].completePrim;

                        if (mVisual != null)
                        {
                            Model3DGroup m = new Model3DGroup();
                            m.Children.Add(mVisual);
                            // Each model gets its own group so its position matrix applies to it
                            // alone.
                            m.Transform = new MatrixTransform3D(wpfPrimitives[i].position);

                            model.Children.Add(m);
                        }
                    }
                }

                return model;
            }
        }
    }
}
