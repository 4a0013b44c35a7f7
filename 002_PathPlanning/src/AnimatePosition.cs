/*
 * Plays back keyframed values by pairing each position with a time. A segment searcher built from
 * the times picks the pair of keys around a query time, and the ratio within that segment is
 * passed to a caller-supplied interpolation. The overloads with no time argument read the
 * stopwatch started in the constructor, so playback time is seconds since construction. The typed
 * subclasses fix the interpolation to Lerp for doubles, 2D vectors, 3D vectors and quaternions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using M = Functional.Maps;
using QuatT = XnaGeometry.Quaternion;
using XnaGeometry;

namespace PathPlanning {
	public class AnimatePosition<VectorT> {
		public List<VectorT> positions;
		public List<double> times;
		public SegmentSearcher segmentSearcher;
		public Stopwatch stopWatch;
		public AnimatePosition(List<VectorT> inPositions, List<double> inTimes) {
			positions = inPositions;
			times = inTimes;
			segmentSearcher = new SegmentSearcher(times);
			stopWatch = new Stopwatch();
			stopWatch.Start();
		}
		public VectorT GetPosition(double time, Func<VectorT,VectorT,double,VectorT> Interpolate) {
			// The index picks both the time segment and the position pair, so positions needs an
			// entry at segmentIndex+1 for every segment the searcher can return.
			var segmentIndex = segmentSearcher.GetSegmentIndex(time);
			var segment = segmentSearcher.segments[segmentIndex];
			
			var segmentTimeRatio = ReInterpolations.Ratio(segment.Item1, segment.Item2, time);

			// A ratio above 1.0 in the last segment means the time is beyond the final key, so the
			// last position is held instead of extrapolating the final pair.
			if (segmentIndex == segmentSearcher.segments.Count-1 && segmentTimeRatio>1.0) {
				return positions[positions.Count - 1];		//past the end of the animation
			}

			var newPosition = Interpolate(positions[segmentIndex],positions[segmentIndex+1], segmentTimeRatio);

			return newPosition;
		}
		
		public VectorT GetPosition(Func<VectorT,VectorT,double,VectorT> Interpolate) {
			// ElapsedMilliseconds is a whole count, so the time has 1 ms resolution; for example,
			// 1500 ms becomes 1.5 seconds.
			var timeSeconds = Convert.ToDouble(stopWatch.ElapsedMilliseconds) / 1000.0;	// convert to seconds
			return GetPosition(timeSeconds, Interpolate);
		}
	}
	/// <summary>
	/// Linear blending of scalars; the variants below differ only in the Lerp they pass.
	/// </summary>
	public class AnimatePosition1:AnimatePosition<double> {
		public AnimatePosition1(List<double> inPositions, List<double> inTimes):base(inPositions, inTimes) {}
		public double GetPosition(double time) {
			return GetPosition(time, MathHelper.Lerp);
		}
		public double GetPosition() {
			return GetPosition(MathHelper.Lerp);
		}
	}

	public class AnimatePosition2:AnimatePosition<Vector2> {
		public AnimatePosition2(List<Vector2> inPositions, List<double> inTimes):base(inPositions, inTimes) {}
		public Vector2 GetPosition(double time) {
			return GetPosition(time, Vector2.Lerp);
		}
		public Vector2 GetPosition() {
			return GetPosition(Vector2.Lerp);
		}
	}
	public class AnimatePosition3:AnimatePosition<Vector3> {
		public AnimatePosition3(List<Vector3> inPositions, List<double> inTimes):base(inPositions, inTimes) {}
		public Vector3 GetPosition(double time) {
			return GetPosition(time, Vector3.Lerp);
		}
		public Vector3 GetPosition() {
			return GetPosition(Vector3.Lerp);
		}
	}
	/// <summary>
	/// Quaternions are blended with a plain Lerp of the two keys, using the same segment lookup as
	/// the position variants.
	/// </summary>
	public class AnimateRotation:AnimatePosition<QuatT> {
		public AnimateRotation(List<QuatT> inPositions, List<double> inTimes):base(inPositions, inTimes) {}
		public QuatT GetPosition(double time) {
			return GetPosition(time, QuatT.Lerp);
		}
		public QuatT GetPosition() {
			return GetPosition(QuatT.Lerp);
		}
	}
}
