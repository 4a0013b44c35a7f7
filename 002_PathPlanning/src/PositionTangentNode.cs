/*
 * Curve node carrying a position and a tangent, the kind that Segment.Interpolate casts its nodes
 * to for Hermite evaluation; the clone builds a new node with the same position, tangent, node
 * type and dimension type.
 */
namespace PathPlanning
{
    public class PositionTangentNode<VectorT> : Node<VectorT>
    {
        public VectorT position;
        public VectorT tangent;

        public PositionTangentNode()
        {
            nodeType = NodeType.PositionTangent;
        }

        public static PositionTangentNode<VectorT> ClonePositionTangentNode(PositionTangentNode<VectorT> inVector)
        {
            return new PositionTangentNode<VectorT>{
                position = inVector.position,
                tangent = inVector.tangent,
                nodeType = inVector.nodeType,
                dimensionType = inVector.dimensionType
            };
        }
    }
}
