/*
 * Builds a plane curve over Vector2, either from grid rows or from a node list, and tags it
 * DimensionType.Plane. The node-list constructor does the work: it keeps the nodes, turns them
 * into segments, then has the generic base fill tangents using the CatmullRom2 calculator. The
 * static helpers adapt the generic two-node tangent builders for Vector2.
 */
using System;
using System.Collections.Generic;
using XnaGeometry;
using Geometry;
using Functional;

namespace PathPlanning
{
    public class Curve2 :Curve<Vector2>
    {
        public Curve2() { dimensionType = DimensionType.Plane; }

        #region Constructors

        /// <summary>
        /// Each row becomes a node through PositionTangentRow2.Nodes. A row whose rowType is
        /// neither Position2 nor PositionTangent2 gives a null entry in that list.
        /// </summary>
        public Curve2(List<PositionTangentRow2> rows)
            : this(PositionTangentRow2.Nodes(rows))
        {
            dimensionType = DimensionType.Plane;
        }

        public Curve2(List<Node<Vector2>> inNodes)
        {
            dimensionType = DimensionType.Plane;
            nodes = inNodes;
            NodesToSegments();
            NodesToHermiteOnly();
        }


        #endregion

        public void NodesToHermiteOnly()
        {
            NodesToHermiteOnlyWithZeroEndTangents(
                TangentCalculators.CatmullRom2,
                () => new Vector2()
              );
        }

        public static PositionTangentNode<Vector2> StartPositionTangentNodeFromTwoNodes(
            int startNodeIndex,
            int endNodeIndex,
            List<Node<Vector2>> nodes)
        {
            // The generic base cannot subtract or normalize an unknown T, so both operations are
            // passed in as delegates.
            return StartPositionTangentNodeFromTwoNodes(
                startNodeIndex,
                endNodeIndex,
                nodes,
                (x, y) => x - y,
                Vector2.Normalize
                );
        }

        public static PositionTangentNode<Vector2> EndPositionTangentNodeFromTwoNodes(
            int startNodeIndex,
            int endNodeIndex,
            List<Node<Vector2>> nodes)
        {
            return EndPositionTangentNodeFromTwoNodes(
                startNodeIndex,
                endNodeIndex,
                nodes,
                (x, y) => x - y,
                Vector2.Normalize
                );
        }



    }
}
