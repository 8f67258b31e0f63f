using System;

namespace TorteDex.Maths{ public class MathUtil {
        public const double TwoPi = 2*Math.PI;
		public const double HalfPi = Math.PI / 2;
               
        public static double RelativeDifference(double x, double y)
        {
            // Both zero returns 0 instead of 0/0. Example: 1 and 2 give 1/2 = 0.5.
            if(x==0.0 && y==0.0) { return 0; }return Math.Abs(x - y) / Math.Max(Math.Abs(x), Math.Abs(y));
        }
        
		public static bool IsSame(double x, double y, double allowedAbsoluteTolerance) 
		{ 
			// A strict comparison, so a difference exactly equal to the tolerance counts as not
			// the same.
			return (Math.Abs(x-y) < allowedAbsoluteTolerance); 
		}        

        /// <summary>
        /// This method is to replace the Math.Clamp method (which doesn't exist for Doubles in .NET), and provides the Matlab
        /// Min functionality.
        /// </summary>
        /// <param name="val">Value/th element</param>
        /// <param name="min">Minimum of value/min value to return minimum value.</param>
        /// <param name="max">Maximum value/max val to return maximum value</param>
        public static double Clamp(double val, double min, double max)
        {
            // Written as !(val > min) so that a NaN val returns min rather than passing through.
            if (!(val > min))
            {
                return min;
            }
            // Assumes min <= max. Otherwise min wins, because it is tested first.
            if (!(val < max))
            {
                return max;
            }
            return val;
        }
}}
