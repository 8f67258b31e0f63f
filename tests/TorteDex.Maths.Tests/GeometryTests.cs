/*
 * Checks lines built from two points: slope, y-intercept, distance to a point, dimension count,
 * and conversion of a two-dimensional Line into Line2.
 */
using TorteDex.Maths.Geometry;
using TorteDex.Maths.LinearAlgebra;
using Xunit;

namespace TorteDex.Maths.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void LinesFromTwoPointsGiveSlopeInterceptAndDistance()
        {
            var line = Line2.FromTwoPoints(new Vector2(0, 1), new Vector2(2, 5));

            Assert.Equal(2.0, line.ComputeSlope());
            Assert.Equal(1.0, line.ComputeYIntercept());
            // Through (0; 1) and (2; 5) the line is y = 2x + 1, or 2x - y + 1 = 0, so the distance
            // from (3; 0) is |6 + 1| / sqrt(5).
            Assert.Equal(7 / System.Math.Sqrt(5), line.ShortestDistanceToPoint(new Vector2(3, 0)), 12);
            Assert.Equal(3, Line.FromTwoPoints(new Vector(1.0, 2, 3), new Vector(4.0, 5, 6)).Dimensions);
            // The vertical line x = 1 has no finite slope, yet its distance to (3; 7) is still the
            // horizontal gap of 2.
            Assert.Equal(2.0, Line2.FromTwoPoints(new Vector2(1, 0), new Vector2(1, 5)).ShortestDistanceToPoint(new Vector2(3, 7)));
            Assert.Equal(-1.0, new Line2(Line.FromTwoPoints(new Vector(0.0, 0), new Vector(1.0, -1))).ComputeSlope());
        }
    }
}
