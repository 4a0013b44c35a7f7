/*
 * Builds a curve from a list of nodes and the segments that join each node to the next. It first
 * turns plain position nodes into position-plus-tangent nodes for Hermite interpolation, then
 * samples the segments into a list of points. Callers fill nodes, then call one of the
 * NodesToHermiteOnly methods or NodesToSegments, and only then call Interpolate or
 * InterpolateBySubSegment, because those methods read segments and not nodes. Vector arithmetic
 * comes in as delegates, so one class serves every vector type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using M = Functional.Maps;
using XnaGeometry;

namespace PathPlanning {
	public class Curve<VectorT> {
    public List<Node<VectorT>> nodes = new List<Node<VectorT>>();
		public List<Segment<VectorT>> segments = new List<Segment<VectorT>>();
		public DimensionType dimensionType;
		public double hermiteTangentMultiplier = 0.5;

		/// <summary>
		/// N nodes give N-1 segments, and each segment's node2 is the next segment's node1. Fewer
		/// than two nodes give an empty list.
		/// </summary>
		public static List<Segment<VectorT>> NodesToSegments(List<Node<VectorT>> nodes) {
			var segments = new List<Segment<VectorT>>();
			for (var i = 0;i<nodes.Count-1;i++) {
				var segment = new Segment<VectorT>();
				segment.node1 = nodes[i+0];
				segment.node2 = nodes[i+1];
				segments.Add(segment);
			}
			return segments;
		}
		
		public void NodesToSegments() {
			segments = NodesToSegments(nodes);
		}
		/// <summary>
		/// Each segment's sampled points end at the node where the next segment starts, so the last
		/// point of every segment is dropped to avoid duplicates, and the final node's position is
		/// appended once at the end. This needs at least one node.
		/// </summary>
		public List<VectorT> InterpolateBySubSegment(int totalInterpolatedSubSegments, Func<VectorT,VectorT,VectorT,VectorT,double,VectorT> hermiteInterpolationFunction) {
			var returnList = new List<VectorT>();
			for (var i = 0;i<segments.Count;i++) {
				var segmentOfPoints = segments[i].Interpolate(totalInterpolatedSubSegments,hermiteInterpolationFunction);
				segmentOfPoints.RemoveAt(segmentOfPoints.Count-1);
				returnList.AddRange(segmentOfPoints);
			}
			returnList.Add(nodes[nodes.Count-1].Position());
			return returnList;
		}
		/// <summary>
		/// Samples the whole curve evenly by one global parameter rather than per segment. For
		/// example, with 4 samples over 2 segments, i=0..3 scale to 0, 0.5, 1.0 and 1.5, which
		/// gives segment 0 at 0 and 0.5 and segment 1 at 0 and 0.5. Because i stays below the
		/// total, the index is always in range. The end point is then added, so the result holds
		/// total+1 points, or only the end point when the total is 0.
		/// </summary>
		public List<VectorT> Interpolate(int totalInterpolatedSegments, Func<VectorT,VectorT,VectorT,VectorT,double,VectorT> hermiteInterpolationFunction) {
			if (segments.Count == 0) { return null; }
			var returnList = new List<VectorT>();
			for (var i = 0;i<totalInterpolatedSegments;i++) {
				var interpValue = Convert.ToDouble(i);
				var ratio = interpValue / Convert.ToDouble(totalInterpolatedSegments);
				var scaled = ratio*Convert.ToDouble(this.segments.Count);
				var index = Convert.ToInt32(Math.Floor(scaled));
				var fraction = scaled - Math.Floor(scaled);
				var value = this.segments[index].Interpolate(fraction,hermiteInterpolationFunction);
				returnList.Add(value);
			}
			var lastValue = segments[this.segments.Count-1].Interpolate(1.0,hermiteInterpolationFunction);
			returnList.Add(lastValue);
			return returnList;
		}
		public static PositionTangentNode<VectorT> StartPositionTangentNodeFromTwoNodes(int startNodeIndex, int endNodeIndex, List<Node<VectorT>> nodes, Func<VectorT,VectorT,VectorT> Subtract, Func<VectorT,VectorT> Normalize) {
			return PositionTangentNodeFromTwoNodes(startNodeIndex, endNodeIndex, nodes, Subtract, Normalize, startNodeIndex);
		}
		public static PositionTangentNode<VectorT> EndPositionTangentNodeFromTwoNodes(int startNodeIndex, int endNodeIndex, List<Node<VectorT>> nodes, Func<VectorT,VectorT,VectorT> Subtract, Func<VectorT,VectorT> Normalize) {
			return PositionTangentNodeFromTwoNodes(startNodeIndex, endNodeIndex, nodes, Subtract, Normalize, endNodeIndex);
		}
		/// <summary>
		/// The tangent is the raw difference of end minus start, so its length equals the distance
		/// between the two nodes. Only the position comes from positionNodeIndex.
		/// </summary>
		public static PositionTangentNode<VectorT> PositionTangentNodeFromTwoNodes(int startNodeIndex, int endNodeIndex, List<Node<VectorT>> nodes, Func<VectorT,VectorT,VectorT> Subtract, Func<VectorT,VectorT> Normalize, int positionNodeIndex) {
			var returnNode = new PositionTangentNode<VectorT>();
			var startPosition = nodes[startNodeIndex].Position();
			var endPosition = nodes[endNodeIndex].Position();
			returnNode.position = nodes[positionNodeIndex].Position();
			returnNode.tangent = Subtract(endPosition, startPosition);
			return returnNode;
		}

		/// <summary>
		/// Interior position nodes get a tangent from their two neighbours, and nodes that already
		/// carry a tangent are left alone. Replacing nodes in place during the loop is fine because
		/// the new node keeps the same position its neighbours read. The two end nodes have only
		/// one neighbour, so they take the chord to it instead. This needs at least two nodes.
		/// </summary>
		public void NodesToHermiteOnlyWithCalculatedEndTangents(Func<VectorT,VectorT,double,double,VectorT> CatmullRom, Func<VectorT,VectorT,VectorT> Subtract, Func<VectorT,VectorT> Normalize) {

			for (var i = 1;i<nodes.Count-1;i++) {
				if (nodes[i].nodeType == NodeType.Position) {
					var newNode = new PositionTangentNode<VectorT>();
					newNode.position = nodes[i].Position();
					newNode.tangent = CatmullRom(nodes[i-1].Position(), nodes[i+1].Position(), -1.0, 1.0);
					nodes[i] = newNode;
				}
			}
			
			//special cases for beginning and end:
			if (nodes[0].nodeType == NodeType.Position) {
				// The start node keeps its own position and gets the chord from node 0 toward node
				// 1.
				nodes[0] = StartPositionTangentNodeFromTwoNodes(0, 1, nodes, Subtract, Normalize);
			}
			if (nodes[nodes.Count-1].nodeType == NodeType.Position) {
				nodes[nodes.Count-1] = EndPositionTangentNodeFromTwoNodes(nodes.Count-2, nodes.Count-1, nodes, Subtract, Normalize);
			}
			// Segments hold references to the old node objects, so they must be rebuilt after the
			// replacements.
			this.NodesToSegments();
		}
		/// <summary>
		/// Same as the version above, except that end position nodes get a zero tangent, so the
		/// curve starts and stops flat.
		/// </summary>
		public void NodesToHermiteOnlyWithZeroEndTangents(Func<VectorT,VectorT,double,double,VectorT> CatmullRom, Func<VectorT> Zero) {

			for (var i = 1;i<nodes.Count-1;i++) {
				if (nodes[i].nodeType == NodeType.Position) {
					var newNode = new PositionTangentNode<VectorT>();
					newNode.position = nodes[i].Position();
					newNode.tangent = CatmullRom(nodes[i-1].Position(), nodes[i+1].Position(), -1.0, 1.0);
					nodes[i] = newNode;
				}
			}
			
			//special cases for beginning and end:
			if (nodes[0].nodeType == NodeType.Position) {
				// With a single node, this branch replaces node 0 with a tangent node. The end
				// check below then sees PositionTangent and skips it.
				var i = 0;
				var newNode = new PositionTangentNode<VectorT>();
				newNode.position = nodes[i].Position();
				newNode.tangent = Zero();
				nodes[i] = newNode;
			}
			if (nodes[nodes.Count-1].nodeType == NodeType.Position) {
				var i = nodes.Count-1;
				var newNode = new PositionTangentNode<VectorT>();
				newNode.position = nodes[i].Position();
				newNode.tangent = Zero();
				nodes[i] = newNode;
			}
			this.NodesToSegments();
		}
	}
}
