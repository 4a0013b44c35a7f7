/*
 * Builds a space curve over Vector3, either from grid rows or from a node list, and tags it
 * DimensionType.Space. The node-list constructor keeps the nodes, turns them into segments, then
 * has the generic base fill tangents using the CatmullRom3 calculator. The static helpers adapt
 * the generic two-node tangent builders for Vector3.
 */
using System;
using System.Collections.Generic;
using XnaGeometry;
using Geometry;
using Functional;

namespace PathPlanning
{
    public class Curve3 :Curve<Vector3>
    {
        public Curve3() { dimensionType = DimensionType.Space; }

        #region Constructors

        /// <summary>
        /// Rows become nodes through PositionTangentRow3.Nodes. Only the Position3,
        /// PositionTangent3 and the two yaw-pitch-roll row types give nodes; any other rowType
        /// gives a null entry.
        /// </summary>
        public Curve3(List<PositionTangentRow3> rows)
            : this(PositionTangentRow3.Nodes(rows))
        {
            dimensionType = DimensionType.Space;
        }

        public Curve3(List<Node<Vector3>> inNodes)
        {
            dimensionType = DimensionType.Space;
            nodes = inNodes;
            NodesToSegments();
            NodesToHermiteOnly();
        }


        #endregion

        public void NodesToHermiteOnly()
        {
            NodesToHermiteOnlyWithZeroEndTangents(
                TangentCalculators.CatmullRom3,
                () => new Vector3()
              );
        }

                
        public static PositionTangentNode<Vector3> StartPositionTangentNodeFromTwoNodes(
            int startNodeIndex,
            int endNodeIndex,
            List<Node<Vector3>> nodes)
        {
            // Subtraction and normalization are passed as delegates because the generic base has
            // no operators for T.
            return StartPositionTangentNodeFromTwoNodes(
                startNodeIndex,
                endNodeIndex,
                nodes,
                (x, y) => x - y,
                Vector3.Normalize
                );
        }

        public static PositionTangentNode<Vector3> EndPositionTangentNodeFromTwoNodes(
            int startNodeIndex,
            int endNodeIndex,
            List<Node<Vector3>> nodes)
        {
            return EndPositionTangentNodeFromTwoNodes(
                startNodeIndex,
                endNodeIndex,
                nodes,
                (x, y) => x - y,
                Vector3.Normalize
                );
        }



    }
}
