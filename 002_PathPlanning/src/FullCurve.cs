/*
 * Stores per-sample motion data as parallel lists indexed by sample. BuildFullCurve derives the
 * lists in a fixed chain: course lengths and tangents from positions, velocities from unit
 * tangents times speeds, times from distance over average speed, accelerations from velocity
 * changes over time, and forces as mass times acceleration. ReScaleByTime stretches the times to a
 * new total and recomputes the derived lists from the unchanged positions. ReInterpolateByTime
 * resamples every list at a fixed time step, and the ray builders pair the lists into Ray values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XnaGeometry;
using Logic;
using Functional;

using M = Functional.Maps;

namespace PathPlanning {
	public class FullCurve<VectorT> {
        /// <summary>
        /// After BuildFullCurve, index i of every list describes the same sample.
        /// </summary>
        public List<VectorT> positions = new List<VectorT>();
        public List<VectorT> velocities = new List<VectorT>();
        public List<VectorT> accelerations = new List<VectorT>();
        public List<VectorT> forces = new List<VectorT>();
        public List<double> times = new List<double>();
        public List<double> courseLengths = new List<double>();
        public List<VectorT> tangents = new List<VectorT>();
        
        public  static FullCurve<VectorT> ReInterpolateByTime(FullCurve<VectorT> inFullCurve, double timeStep, Func<VectorT, VectorT, double, VectorT> Interpolate) {
            var returnFC = new FullCurve<VectorT>();
            var timesInterpolated = InterpolationsByStep(inFullCurve.times, timeStep);
            returnFC.times = timesInterpolated;

            // The ratios are computed once from the old and new times and reused for every list,
            // so the resampled lists stay aligned with each other.
            var ratios = ReInterpolations.IndexedRatios(inFullCurve.times, returnFC.times);

            returnFC.positions = ReInterpolations.ReInterpolate<VectorT>(inFullCurve.positions, ratios, Interpolate);
            returnFC.velocities = ReInterpolations.ReInterpolate<VectorT>(inFullCurve.velocities, ratios, Interpolate);
            returnFC.accelerations = ReInterpolations.ReInterpolate<VectorT>(inFullCurve.accelerations, ratios, Interpolate);
            returnFC.forces = ReInterpolations.ReInterpolate<VectorT>(inFullCurve.forces, ratios, Interpolate);
            returnFC.tangents = ReInterpolations.ReInterpolate<VectorT>(inFullCurve.tangents, ratios, Interpolate);
            // Course lengths are scalars, so they use MathHelper.Lerp instead of the vector
            // interpolation.
            returnFC.courseLengths = ReInterpolations.ReInterpolate<double>(inFullCurve.courseLengths, ratios, MathHelper.Lerp);

            return returnFC;
		} 

        public static FullCurve<VectorT> ReScaleByTime(FullCurve<VectorT> inFullCurve, double newTotalTime, double mass, Func<VectorT, double, VectorT> Multiply, Func<VectorT, VectorT, VectorT> Subtract, Func<VectorT, double> Length, Func<VectorT, double, VectorT> Divide) {
			var returnCurve = new FullCurve<VectorT>();
			// Only the times change here. Positions, lengths and tangents are copied across
			// unchanged.
			returnCurve.times = ReInterpolations.ScaleIndependantsToLength(inFullCurve.times, newTotalTime);
			returnCurve.positions = inFullCurve.positions.Clone();		//no scaling to position to time done here
			returnCurve.courseLengths = inFullCurve.courseLengths.Clone();		//no scaling to length to time done here
			returnCurve.tangents = inFullCurve.tangents.Clone();
			// Velocities are recomputed from the same positions over the new times. If every gap
			// is halved, velocities double, accelerations quadruple and forces quadruple too.
			returnCurve.velocities = BuildVelocitiesFromPositionsAndTimes(returnCurve.positions, returnCurve.times, Subtract, Divide);
			returnCurve.accelerations = BuildAccelerationsFromVelocitiesAndTimes(returnCurve.velocities, returnCurve.times, Subtract, Divide);
			returnCurve.forces = FullCurve<VectorT>.BuildForcesFromMassAndAccelerations(mass, returnCurve.accelerations, Multiply);
			return returnCurve;
		}

		/// <summary>
		/// Times 0 to 1.05 with step 0.25 give 0, 0.25, 0.5, 0.75, 1.0 and then 1.05; the limit is
		/// always added, so the last gap can be shorter.
		/// </summary>
		public static List<double> InterpolationsByStep(List<double> inArray, double step) {
            var start = inArray[0];
            var limit = inArray[inArray.Count - 1];
            var distance = limit - start;
            // Ceiling rounds up, so the regular steps cover the range. For a distance of 1.0 and a
            // step of 0.25 this gives 4 values (0 to 0.75), and the added limit of 1.0 is not a
            // duplicate. A zero distance gives no steps, so the result is just the limit.
            var totalValues = Convert.ToInt32(Math.Ceiling(distance / step));
            var listOfIntegers = Enumerable.Range(0, totalValues).ToList();
            var returnArray = M.Map(listOfIntegers, x => (Convert.ToDouble(x)) * step + start);
            returnArray.Add(limit);
            return returnArray;
		}

		/// <summary>
		/// The order matters because each step reads fields set by the steps before it.
		/// velocityScalars needs one speed per position.
		/// </summary>
		public void BuildFullCurve(List<VectorT> inPositions, List<double> velocityScalars, double mass, Func<VectorT,double,VectorT> Multiply, Func<VectorT,VectorT> Normalize, Func<VectorT,VectorT,VectorT> Subtract, Func<VectorT,double> Length, Func<VectorT,double,VectorT> Divide, Func<VectorT,VectorT,double> Distance) {
			this.positions = inPositions;
			this.courseLengths = BuildCourseLengthsFromPositions(inPositions, Distance);
            this.tangents = PositionsToTangents(inPositions, Normalize, Subtract);
            this.velocities = FullCurve<VectorT>.BuildVelocitiesFromTangentsAndVelocityScalars(tangents, velocityScalars, Multiply);
            this.times = FullCurve<VectorT>.BuildTimesFromPositionsAndVelocities(positions, velocities, Length, Subtract);
            this.accelerations = FullCurve<VectorT>.BuildAccelerationsFromVelocitiesAndTimes(velocities, times, Subtract, Divide);
            this.forces = FullCurve<VectorT>.BuildForcesFromMassAndAccelerations(mass, accelerations, Multiply);
		}

		/// <summary>
		/// Joins each position to the next, so N positions give N-1 rays.
		/// </summary>
		public List<Ray<VectorT>> BuildPositionRays(Func<VectorT, VectorT, VectorT> Subtract) {
			return VectorsToRays(positions, Subtract);
		}
		/// <summary>
		/// Gives one ray per sample, based at the position and pointing along the force.
		/// </summary>
		public List<Ray<VectorT>> BuildForceRays() {
			return BuildRays(positions, forces);
		}
		public List<Ray<VectorT>> BuildAccelerationRays() {
			return BuildRays(positions, accelerations);
		}
		public List<Ray<VectorT>> BuildVelocityRays() {
			return BuildRays(positions, velocities);
		}
		public List<Ray<VectorT>> BuildTangentRays() {
			return BuildRays(positions, tangents);
		}

		public static List<Ray<VectorT>> VectorsToRays(List<VectorT> vectors, Func<VectorT,VectorT,VectorT> Subtract) {
			var returnRays = new List<Ray<VectorT>>();
			for (var i = 0;i<vectors.Count-1;i++) {
				var ray = FullCurve<VectorT>.VectorsToRay(vectors[i],vectors[i+1],Subtract);
				returnRays.Add(ray);
			}
			return returnRays;
		}
		public static Ray<VectorT> VectorsToRay(VectorT baseCenter, VectorT tip, Func<VectorT,VectorT,VectorT> Subtract) {
			return new Ray<VectorT>(baseCenter, Subtract(tip, baseCenter));
		}

		public static List<Ray<VectorT>> BuildRays(List<VectorT> positions, List<VectorT> directions) {
			return positions.Map(directions,(x,y) => new Ray<VectorT>(x, y));
		}

		public static List<VectorT> BuildForcesFromMassAndAccelerations(double mass, List<VectorT> accelerations, Func<VectorT,double,VectorT> Multiply) {
			var returnList = accelerations.Map(x=>(Multiply(x,mass)));
			return returnList;
		}

		/// <summary>
		/// Running total of straight-line distances. For example, (0,0), (3,4) and (3,10) give 0, 5
		/// and 11.
		/// </summary>
		public static List<double> BuildCourseLengthsFromPositions(List<VectorT> positions, Func<VectorT,VectorT,double> Distance) {
            var courseLengths = new List<double>();
            courseLengths.Add(0.0);
            var length = 0.0;
            for(var i = 1;i<positions.Count;i++){
                var newLength = Distance(positions[i-1],positions[i]);
                length = length+newLength;
                courseLengths.Add(length);
            }
            return courseLengths;
		}
		/// <summary>
		/// The first entry repeats the difference between samples 0 and 1, so the list has one
		/// acceleration per velocity and entries 0 and 1 are equal. This needs at least two
		/// velocities and neighbouring times that differ.
		/// </summary>
		public static List<VectorT> BuildAccelerationsFromVelocitiesAndTimes(List<VectorT> velocities, List<double> times, Func<VectorT,VectorT,VectorT> Subtract, Func<VectorT,double,VectorT> Divide) {
			var accelerations = new List<VectorT>();
			var changeVelocity = Subtract(velocities[1], velocities[0]);
			var duration = times[1] - times[0];
			var acl = Divide(changeVelocity, duration);
			accelerations.Add(acl);
			for (var i = 1;i<velocities.Count;i++) {
				changeVelocity = Subtract(velocities[i], velocities[i-1]);
				duration = times[i] - times[i-1];
				acl = Divide(changeVelocity, duration);
				accelerations.Add(acl);
			}
			return accelerations;
		}
		/// <summary>
		/// Uses the same pattern as the accelerations: the first-gap velocity is duplicated at
		/// index 0 so the count matches the positions.
		/// </summary>
		public static List<VectorT> BuildVelocitiesFromPositionsAndTimes(List<VectorT> positions, List<double> times, Func<VectorT,VectorT,VectorT> Subtract, Func<VectorT,double,VectorT> Divide) {
			var velocities = new List<VectorT>();
			var changePositions = Subtract(positions[1], positions[0]);
			var duration = times[1] - times[0];
			var velocity = Divide(changePositions, duration);
			velocities.Add(velocity);
			for (var i = 1;i<positions.Count;i++) {
				changePositions = Subtract(positions[i], positions[i-1]);
				duration = times[i] - times[i-1];
				velocity = Divide(changePositions, duration);
				velocities.Add(velocity);
			}
			return velocities;
		}
		/// <summary>
		/// Each gap's time is its distance divided by the mean of its end speeds. For example, a
		/// distance of 10 with speeds 4 and 6 takes 2. If both speeds are zero, double division
		/// gives Infinity, or NaN when the points also coincide.
		/// </summary>
		public static List<double> BuildTimesFromPositionsAndVelocities(List<VectorT> positions, List<VectorT> velocities, Func<VectorT,double> Length, Func<VectorT,VectorT,VectorT> Subtract) {
			var times = new List<double>();
			times.Add(0.0);
			for (var i = 1;i<positions.Count;i++) {
				var averageVelocity = (Length(velocities[i]) + Length(velocities[i-1]))/2.0;
				var distance = Length(Subtract(positions[i], positions[i-1]));
				var deltaTime = distance/averageVelocity;
				times.Add(deltaTime + times[i-1]);
			}
			return times;
		}

		/// <summary>
		/// Each velocity is the unit tangent scaled by that sample's speed.
		/// </summary>
		public static List<VectorT> BuildVelocitiesFromTangentsAndVelocityScalars(List<VectorT> tangents, List<double> velocityScalars, Func<VectorT,double,VectorT> Multiply) {
			var returnVelocities = tangents.Map(velocityScalars, (x,y)=> Multiply(x,y));
			return returnVelocities;
		}
		/// <summary>
		/// The end points use a one-sided difference to their only neighbour. Interior points use
		/// the direction from the previous point to the next, ignoring the point itself. This needs
		/// at least two positions.
		/// </summary>
		public static List<VectorT> PositionsToTangents(List<VectorT> positions, Func<VectorT,VectorT> Normalize, Func<VectorT,VectorT,VectorT> Subtract) {
			var tangents = new List<VectorT>();
			var tangent = Subtract(positions[1],positions[0]);
			tangent = Normalize(tangent);
			tangents.Add(tangent);
			for (var i = 1;i<positions.Count-1;i++) {
				tangent = Tangent(positions[i-1],positions[i+1],Normalize, Subtract);
				tangent = Normalize(tangent);
				tangents.Add(tangent);
			}
			tangent = Subtract(positions[positions.Count-1],positions[positions.Count-2]);
			tangent = Normalize(tangent);
			tangents.Add(tangent);
			return tangents;
		}
		/// <summary>
		/// The direction from before to after, normalized.
		/// </summary>
		public static VectorT Tangent(VectorT before, VectorT after, Func<VectorT,VectorT> Normalize, Func<VectorT,VectorT,VectorT> Subtract) {
			var tangent = Subtract(after, before);
			tangent = Normalize(tangent);	
			return tangent;
		}
	}
}
