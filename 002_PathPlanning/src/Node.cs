/*
 * Tags each curve node with a NodeType and reads or clones it by switching on that tag and casting
 * to PositionNode or PositionTangentNode. The tag must match the node's actual subclass, or the
 * cast throws InvalidCastException. DoubleNode wraps a plain double.
 */
using System.Collections.Generic;
using M = Functional.Maps;

namespace PathPlanning {
	public class Node<VectorT> {
		public NodeType nodeType;
		public DimensionType dimensionType;
		
 		public static Node<VectorT> Clone(Node<VectorT> inNode) {
			if (inNode.nodeType == NodeType.Position) {
				return PositionNode<VectorT>.ClonePositionNode((PositionNode<VectorT>) inNode);
		    } else if (inNode.nodeType == NodeType.PositionTangent) {
				return PositionTangentNode<VectorT>.ClonePositionTangentNode((PositionTangentNode<VectorT>) inNode);
			} 
			// Any other node type has no clone and yields null.
			return null;
		}

		public VectorT Position() {
			return Position(this);
		}

		public static VectorT Position(Node<VectorT> inNode) {
			if (inNode.nodeType == NodeType.Position) {
                return ((PositionNode<VectorT>) inNode).position;
            } else {
				return ((PositionTangentNode<VectorT>) inNode).position;
			} 
		}
	}

	public class DoubleNode : Node<double> {
		public double doubleVar;
		public DoubleNode(double inDouble) {
			this.doubleVar = inDouble;
		}
		/// <summary>
		/// Wraps each double in its own node, keeping the input order.
		/// </summary>
		public static List<DoubleNode> Nodes(List<double> inDoubles) {
			return M.Map(inDoubles, x=>new DoubleNode(x));
		}
	}
}
