/*
 * Test assertion helper that copies two double sequences into arrays, requires them to have equal
 * lengths, then checks each pair of elements within an absolute tolerance. A failure reports the
 * index and both values.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TorteDex.Maths.Tests
{
    /// <summary>
    /// Compares sequences of doubles element by element within an absolute tolerance.
    /// </summary>
    internal static class Close
    {
        public static void Equal(IEnumerable<double> expected, IEnumerable<double> actual, double tolerance = 1e-8)
        {
            var e = expected.ToArray();
            var a = actual.ToArray();
            Assert.Equal(e.Length, a.Length);
            for (int i = 0; i < e.Length; i++)
            {
                // The bound is inclusive, so a difference exactly equal to the tolerance passes.
                Assert.True(System.Math.Abs(e[i] - a[i]) <= tolerance,
                    string.Format("Element {0}: expected {1}, actual {2}.", i, e[i], a[i]));
            }
        }
    }
}
