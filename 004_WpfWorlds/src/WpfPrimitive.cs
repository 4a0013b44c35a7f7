using System.Windows.Media.Media3D;
using XnaGeometry;
using PrimitiveDefinitions;

namespace WpfWorlds
{
    // wpf primitive  - converts passed in geometric primitive into an easily renderable wpf object
    public class WpfPrimitive
    {
        // 'mesh' to use inside WPF
        public MeshGeometry3D meshGeometry3D = new MeshGeometry3D();

  
        // helper one: build from primitive definition
        public static WpfPrimitive Build(PrimitiveDefinition primitiveDefinition)
        {
            // A definition is first expanded to a geometric primitive, then converted like any
            // other.
            Primitives.GeometricPrimitive gp = Primitives.GeometricPrimitive.Build(primitiveDefinition);

            return Build(gp);
        }



        // create drawable object from geometric primitive 
        public static WpfPrimitive Build(Primitives.GeometricPrimitive geometricPrimitive)
        {
            return Build(geometricPrimitive.vertices.ToArray(), geometricPrimitive.indices.ToArray()); 
        }

        // create primitive from positionNormalTextures
        public static WpfPrimitive Build(   System.Tuple<Vector3, Vector3, Vector2>[] positionNormalTextures,
                                            int[] indices)
        {
            // Positions, normals and texture coordinates are added per vertex at the same index,
            // so the three collections stay the same length.
            WpfPrimitive wpfPrimitive = new WpfPrimitive();

            // build primitive from position normals and textures
            for (int i = 0; i < positionNormalTextures.Length; i++)
            {
                wpfPrimitive.meshGeometry3D.Positions.Add(Point3DExtensions.XnaGeometryVectorToPoint3D(positionNormalTextures[i].Item1));
                wpfPrimitive.meshGeometry3D.Normals.Add(Vector3DExtensions.XnaGeometryVectorToVector3D(positionNormalTextures[i].Item2));
                wpfPrimitive.meshGeometry3D.TextureCoordinates.Add(PointExtensions.XnaGeometryVector2ToPoint(positionNormalTextures[i].Item3));
            }

            // yes... vertex/index
            for (int i = 0; i < indices.Length; i++)
            {
                // Indices are copied as given and must refer to vertices added above; each three
                // form one triangle.
                wpfPrimitive.meshGeometry3D.TriangleIndices.Add(indices[i]);
            }

            return wpfPrimitive;
        }


        public void Draw()
        {

        }


    }
}
