/*
 * Finds which consecutive pair of sorted breakpoints contains a value. The constructor pairs the
 * nodes into segments. GetSegmentIndex scans forward from lastUsedSegment, a cursor kept between
 * calls, so a run of ascending queries costs one pass over the segments overall.
 */
namespace PathPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Geometry;
    using Tensors;

    // used to extract the index and ratio between two points
    public class SegmentSearcher
    {
        public List<double> nodes;
        public List<Tuple<double, double>> segments;
        /// <summary>
        /// Moves only forward during a search; it is reset to 0 only for a value below the first
        /// node.
        /// </summary>
        public int lastUsedSegment = 0;

        public SegmentSearcher(List<double> inNodes)
        {
            this.nodes = inNodes;
            NodesToSegments();
        }

        public void NodesToSegments()
        {
            segments = NodesToSegments<double>(nodes);
        }

        /// <summary>
        /// n nodes give n - 1 overlapping pairs, so [0, 1, 3] gives (0, 1) and (1, 3); fewer than
        /// two nodes give an empty list.
        /// </summary>
        public static List<Tuple<T, T>> NodesToSegments<T>(List<T> nodes)
        {
            List<Tuple<T, T>> segments = new List<Tuple<T, T>>();

            for (int i = 0; i < nodes.Count - 1; i++)
            {
                Tuple<T, T> tempSeg = new Tuple<T, T>(nodes[i], nodes[i + 1]);
                segments.Add(tempSeg);
            }

            return segments;
        }

        // assumes that the inValue is asscendingly sequential
        public int GetSegmentIndex(double inValue)
        {
            int segmentIndex;

            while (true)
            {
                if (IsInSegment(inValue, segments[lastUsedSegment]))
                {
                    segmentIndex = lastUsedSegment;
                    break;
                }
                else
                {
                    lastUsedSegment++;

                    if (lastUsedSegment < segments.Count)
                    {
                        continue;
                    }
                    else
                    {
                        if (lastUsedSegment >= segments.Count)
                        {
                            // The cursor is left on the last segment, or on the first for a value
                            // below the range, so later queries can still resolve.
                            lastUsedSegment = segments.Count - 1;
                        }

                        if (inValue < nodes[0])
                        {
                            lastUsedSegment = 0;
                            segmentIndex = 0;
                            break;
                        }
                        else if (inValue > nodes[nodes.Count - 1])
                        {
                            segmentIndex = segments.Count - 1;
                            break;
                        }

                        segmentIndex = -1;
                        break;
                    }
                }
            }

            return segmentIndex;
        }

        /// <summary>
        /// Both ends are inclusive, so a value on a shared breakpoint matches the earlier segment
        /// when the cursor reaches it first; NaN matches no segment.
        /// </summary>
        public static bool IsInSegment(double inValue, Tuple<double, double> segment)
        {
            if (inValue >= segment.Item1)
            {
                if (inValue <= segment.Item2)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
