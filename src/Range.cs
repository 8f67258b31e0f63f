/*
 * Holds a mutable minimum/maximum pair and reports their difference as Delta.
 */
using System;

namespace TorteDex.Maths
{
    public class Range
    {
        #region Properties

        public double Minimum { get; set; }
        public double Maximum { get; set; }

        /// <summary>
        /// <c>Maximum - Minimum</c>
        /// </summary>
        public double Delta
        {
            get { return Maximum - Minimum; }
        }

        #endregion

        #region Constructors

        public Range()
        {
        }

        /// <summary>
        /// The order is not checked: Range(5, 2) gives a Delta of -3.
        /// </summary>
        public Range(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        #endregion
    }
}
