/*
 * Generic curve node that carries only a position, with no tangent, and marks itself with the
 * Position node type; ClonePositionNode builds a new node from its position, node type and
 * dimension type.
 */
namespace PathPlanning
{
    public class PositionNode<VectorT> : Node<VectorT>
    {
        public VectorT position;

        public PositionNode()
        {
            nodeType = NodeType.Position;
        }

        public static PositionNode<VectorT> ClonePositionNode(PositionNode<VectorT> inVector)
        {
            return new PositionNode<VectorT>
            {
                position = inVector.position,
                nodeType = inVector.nodeType,
                dimensionType = inVector.dimensionType
            };
        }
    }
}
