/*
 * Turns a World's primitive instances into WPF models. Each instantiable gets one
 * MaterialedWpfPrimitive, and each instance gets a Matrix3D pose that points at one of them.
 * ModelGroup then wraps every instance's shared model in its own transformed group.
 */
using System.Collections.Generic;
using XnaGeometry;
using System.Windows.Media.Media3D;

using Instancing;
using Worlds;
using Geometry;

namespace WpfWorlds
{
    public class MaterialedWpfPrimitiveInstances
    {
         /// <summary>
         /// Instantiables hold the meshes with their materials, and instances pair a pose with one
         /// of them.
         /// </summary>
         public SelectableInstantationSet<Matrix3D,MaterialedWpfPrimitive> instances = new SelectableInstantationSet<Matrix3D,MaterialedWpfPrimitive>();

        public MaterialedWpfPrimitiveInstances()
        {
        }

        public MaterialedWpfPrimitiveInstances(World world)
        {
            instances = new SelectableInstantationSet<Matrix3D,MaterialedWpfPrimitive>();

            for (int instantiableIndex = 0; instantiableIndex < world.primitiveInstances.instantiables.Count; instantiableIndex++)
            {
                Primitive primitive = world.primitiveInstances.instantiables[instantiableIndex];
                // The definition-based constructor starts with a default material. The world's
                // material is swapped in next, and completePrim is rebuilt so the model uses it.
                MaterialedWpfPrimitive materialWpfPrimitive = new MaterialedWpfPrimitive(primitive.primitiveDefinition);
                materialWpfPrimitive.material = new WpfMaterial(primitive.material);
                materialWpfPrimitive.UpdateCompletePrim();
                instances.instantiables.Add(materialWpfPrimitive);
            }

            for (int instanceIndex = 0; instanceIndex < world.primitiveInstances.instances.Count; instanceIndex++)
            {
                NamedPositionAttitude namedPositionAttitude = world.primitiveInstances.instances[instanceIndex].instance;
                // Converts the pose first to an XnaGeometry matrix and then to WPF's layout.
                Matrix matrix = PositionAttitude.PositionAttitudeToMatrix(namedPositionAttitude);
                Matrix3D matrix3D=Converters.XnaGeometryMatrixToMatrix(matrix);
                Instance<Matrix3D,MaterialedWpfPrimitive> instance = new Instance<Matrix3D,MaterialedWpfPrimitive>(matrix3D);
    
                // Maps each instance position to an instantiable index. It is computed again on
                // every pass, and indexes[instanceIndex] must fall inside the instantiables built
                // above, which follow the world's instantiables in order.
                List<int> indexes = world.primitiveInstances.CalculateInstantiableIndexes();
    
                instance.instantiable = instances.instantiables[indexes[instanceIndex]];

                instances.instances.Add(instance);
            }
        }

        /// <summary>
        /// Each call adds a new instantiable with a single identity instance and selects that
        /// instance.
        /// </summary>
        public void AddPrimitive(PrimitiveDefinitions.PrimitiveDefinition primitiveDefinition)
        {
            MaterialedWpfPrimitive materialedWpfPrimitive = new MaterialedWpfPrimitive(primitiveDefinition);
            instances.instantiables.Add(materialedWpfPrimitive);
            instances.AddInstance(Matrix3D.Identity,materialedWpfPrimitive);
            instances.selectedInstanceIndex = instances.instances.Count - 1;
        }

        public void AddPrimitive(Primitive primitive)
        {
            MaterialedWpfPrimitive materialedWpfPrimitive = new MaterialedWpfPrimitive(primitive);
            materialedWpfPrimitive.material = new WpfMaterial(primitive.material);
            instances.instantiables.Add(materialedWpfPrimitive);
            instances.AddInstance(Matrix3D.Identity, materialedWpfPrimitive);
            instances.selectedInstanceIndex = instances.instances.Count - 1;
        }

        /// <summary>
        /// Builds a new group on every read. Instances of the same instantiable share one
        /// GeometryModel3D, each inside its own group that carries the instance matrix.
        /// </summary>
        public Model3DGroup ModelGroup
        {
            get
            {
                Model3DGroup model = new Model3DGroup();

                for (int i = 0; i < instances.instances.Count; i++)
                {
                    GeometryModel3D mVisual = instances.instances[i].instantiable.completePrim;
                 
                    Model3DGroup m = new Model3DGroup();
                    m.Children.Add(mVisual);
                    m.Transform = new MatrixTransform3D(instances.instances[i].instance);

                    model.Children.Add(m);
                }

                return model;
            }
        }

    }
}
