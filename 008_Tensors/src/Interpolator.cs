using System.Collections.Generic;

namespace Tensors
{
    /// <summary>
    /// Evenly spaced values from start to end in a number of steps, both ends included.
    /// </summary>
    public class Interpolator
    {
        public double start;
        public double end;
        public int steps;

        public Interpolator(double start, double end, int steps)
        {
            this.start = start;
            this.end = end;
            this.steps = steps;
        }

        /// <summary>
        /// steps + 1 values; the first is start and the last is exactly end.
        /// </summary>
        public static IEnumerable<double> Interpolate(Interpolator interpolator)
        {
            for (int i = 0; i <= interpolator.steps; i++)
            {
                double ratio = (double)i / interpolator.steps;
                yield return interpolator.start * (1 - ratio) + interpolator.end * ratio;
            }
        }
    }
}
