/*
 * A curve piece between two nodes that evaluates a Hermite function over them. Both Interpolate
 * overloads cast node1 and node2 to PositionTangentNode and pass position, tangent, position,
 * tangent and an amount to the caller's function. A segment whose nodes are not
 * PositionTangentNode instances throws InvalidCastException when evaluated.
 */
namespace PathPlanning
{
    using System;
    using System.Collections.Generic;

    public class Segment<VectorT>
    {
        public Node<VectorT> node1;
        public Node<VectorT> node2;

        public static Segment<VectorT> Clone(Segment<VectorT> inSegment)
        {
            return new Segment<VectorT>
            {
                node1 = Node<VectorT>.Clone(inSegment.node1),
                node2 = Node<VectorT>.Clone(inSegment.node2)
            };
        }

        /// <summary>
        /// Evaluates totalInterpolatedSegments + 1 amounts evenly spaced from 0 to 1 inclusive; for
        /// 4 these are 0, 0.25, 0.5, 0.75 and 1.0.
        /// </summary>
        public List<VectorT> Interpolate(int totalInterpolatedSegments,
            Func<VectorT, VectorT, VectorT, VectorT, double, VectorT> hermiteInterpolationFunction)
        {
            List<VectorT> outNodes = new List<VectorT>();
            VectorT interpolatedNode;
            double independant;
            PositionTangentNode<VectorT> positionTangentNode1;
            PositionTangentNode<VectorT> positionTangentNode2;
            double interval = 1.0 / Convert.ToDouble(totalInterpolatedSegments);

            for (int i = 0; i < totalInterpolatedSegments + 1; i++)
            {
                independant = Convert.ToDouble(i) * interval;
                positionTangentNode1 = (PositionTangentNode<VectorT>)this.node1;
                positionTangentNode2 = (PositionTangentNode<VectorT>)this.node2;

                interpolatedNode = hermiteInterpolationFunction(positionTangentNode1.position,
                    positionTangentNode1.tangent, positionTangentNode2.position, positionTangentNode2.tangent, independant);

                outNodes.Add(interpolatedNode);
            }

            return outNodes;
        }

        /// <summary>
        /// Evaluates at a single amount; InterpolateIndependant can pass fractions outside 0..1 for
        /// samples past the node range.
        /// </summary>
        public VectorT Interpolate(double amount,
            Func<VectorT, VectorT, VectorT, VectorT, double, VectorT> hermiteInterpolationFunction)
        {
            PositionTangentNode<VectorT> node1 = (PositionTangentNode<VectorT>)this.node1;
            PositionTangentNode<VectorT> node2 = (PositionTangentNode<VectorT>)this.node2;

            return hermiteInterpolationFunction(node1.position, node1.tangent,
                node2.position, node2.tangent, amount);
        }
    }
}
