/*
 * Measures seconds between successive reads of Elapsed, using the wall clock.
 */
using System;

namespace WpfWorlds
{
    public class ElapsedTime
    {
        DateTime last;

        public ElapsedTime()
        {
            last = System.DateTime.Now;
        }
        public double Elapsed
        {
            get
            {
                DateTime now = System.DateTime.Now;
                TimeSpan timeSpan = now - last;
                last = now;
                
                double elapsedSeconds = timeSpan.TotalMilliseconds / 1000;
                // A gap longer than half a second counts as zero, so the frame after a pause does
                // not jump.
                if (elapsedSeconds > 0.5)
                {
                    elapsedSeconds = 0.0; 
                }

                return elapsedSeconds;
            }
        }
    }
}
