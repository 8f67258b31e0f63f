using System;

namespace TorteDex.Maths.Geometry
{
    /// <summary>
    /// Specialization for <see cref="Line"/>s of dimension 2.
    /// </summary>
    public class Line2 : Line
    {
        /// <summary>
        /// Computes the shortest distance from the provided point to the provided line.
        /// </summary>
        /// <param name="line">The line to use.</param>
        /// <param name="point">The point to use in the distance calculation.</param>
        /// <returns>The shortest disance from the provided point to the provided line.</returns>
        public static double ShortestDistanceOfPointToLine(Line2 line, LinearAlgebra.Vector2 point)
        {
            // Checked even for a Vector2, because the formula below reads only indices 0 and 1.
            if (point.Dimensions != 2)
                throw new RankException(
                    string.Format(
                        "The provided point did not have a dimension of 2. The provided point's dimension was {0}.",
                        point.Dimensions
                        )
                    );

            // The line is used in slope-intercept form, y = m x + b. A vertical line has an
            // infinite slope and no such form, so its distance is the horizontal one, |x0 - x1|.
            double slope = line.ComputeSlope();
            if (double.IsInfinity(slope))
                return Math.Abs(point[0] - line.Point1[0]);
            double yIntercept = line.ComputeYIntercept();

            // y = m x + b is rewritten as y - m x - b = 0, so the distance is |y0 - m x0 - b| /
            // sqrt(1 + m^2). Example: the line through (0, 1) and (2, 5) has m = 2 and b = 1. For
            // the point (3, 0) this gives |0 - 6 - 1| / sqrt(5) = 7 / 2.236, about 3.13.
            return
                Math.Abs(1*point[1] + -slope*point[0] + -yIntercept)/
                Math.Sqrt(1 + slope*slope);
        }

        /// <summary>
        /// Constructs a line using the two provided points.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <exception cref="RankException">
        /// The provided points must be of dimension 2.
        /// </exception>
        public static Line2 FromTwoPoints(LinearAlgebra.Vector2 point1, LinearAlgebra.Vector2 point2)
        {
            // Both points are checked before conversion, so the message can report both
            // dimensions.
            if (point1.Dimensions != 2 || point2.Dimensions != 2)
                throw new RankException(
                    string.Format(
                        "The provided points did not have dimensions of 2. The first point had dimension of {0}; the second point had dimension of {1}.",
                        point1.Dimensions, point2.Dimensions
                        )
                    );

            // The points become general vectors through ToArray, so the base factory's check and
            // copy apply. The Line2 constructor then copies the points again.
            return new Line2(Line.FromTwoPoints(
                    new LinearAlgebra.Vector(point1.ToArray()),
                    new LinearAlgebra.Vector(point2.ToArray())));
        }

        /// <summary>
        /// Constructs a line from the provided line object.
        /// </summary>
        /// <param name="line">The line to use.</param>
        /// <exception cref="RankException">
        /// The provided line must be dimension 2.
        /// </exception>
        public Line2(Line line)
            : base(line)
        {
            // The base constructor has already copied the points, so the check runs on the copy.
            // Any line that is not 2-dimensional is rejected.
            if (Dimensions != 2)
                throw new RankException(
                    string.Format(
                        "The provided line object did not have a dimension of 2. The provided line has a dimension of {0}.",
                        line.Dimensions
                        )
                    );
        }

        /// <summary>
        /// Computes the slope of the line.
        /// </summary>
        public double ComputeSlope()
        {
            // Rise over run from the stored points. For example, (0, 1) and (2, 5) give 4 / 2 = 2.
            // If both points share an x value the divisor is zero, and double division then yields
            // infinity or NaN rather than throwing.
            return (Point2[1] - Point1[1])/(Point2[0] - Point1[0]);
        }

        /// <summary>
        /// Computes the y-intercept of the line.
        /// </summary>
        public double ComputeYIntercept()
        {
            // b = y1 - m x1. With (0, 1) and slope 2 this gives 1. The slope is recomputed on each
            // call.
            return Point1[1] - ComputeSlope()*Point1[0];
        }

        /// <summary>
        /// Computes the shortest distance from the provided point to the line.
        /// </summary>
        /// <param name="point">The point to use in the distance calculation.</param>
        /// <returns>The shortest distance from the provided point to the line.</returns>
        public double ShortestDistanceToPoint(LinearAlgebra.Vector2 point)
        {
            return ShortestDistanceOfPointToLine(this, point);
        }
    }
}
