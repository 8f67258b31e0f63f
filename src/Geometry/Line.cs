using System;

namespace TorteDex.Maths.Geometry
{
    /// <summary>
    /// Provides a means for representing a line.
    /// </summary>
    public class Line : ILine
    {
        /// <summary>
        /// The first point defining the line.
        /// </summary>
        protected readonly LinearAlgebra.Vector Point1;

        /// <summary>
        /// The second point defining the line.
        /// </summary>
        protected readonly LinearAlgebra.Vector Point2;

        /// <summary>
        /// The dimensionality of the line.
        /// </summary>
        public int Dimensions
        {
            // Only the first point is read. The factory has already required both points to share
            // this dimension.
            get { return Point1.Dimensions; }
        }

        /// <summary>
        /// Gets a line object that passes through the two provided points.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <exception cref="RankException">
        /// The <paramref name="point1"/> and <paramref name="point2"/> must have the same
        /// dimension.
        /// </exception>
        public static Line FromTwoPoints(LinearAlgebra.Vector point1, LinearAlgebra.Vector point2)
        {
            // The constructor is private, so this is the only place that checks that the two
            // points agree in dimension.
            if (point1.Dimensions != point2.Dimensions)
                throw new RankException(
                    string.Format(
                        "The two points provided do not have the same dimensions. Dimension of point1 is {0}; dimension of point2 is {1}.",
                        point1.Dimensions, point2.Dimensions
                        )
                    );

            return new Line(point1, point2);
        }

        /// <summary>
        /// Private, so every base Line is created through FromTwoPoints and passes its dimension
        /// check.
        /// </summary>
        private Line(LinearAlgebra.Vector point1, LinearAlgebra.Vector point2)
        {
            // Copies are stored so that later changes to the caller's vectors do not move the
            // line.
            Point1 = new LinearAlgebra.Vector(point1);
            Point2 = new LinearAlgebra.Vector(point2);
        }

        /// <summary>
        /// For subclasses. The source line already passed the dimension check, so only the points
        /// are copied here.
        /// </summary>
        protected Line(Line line)
        {
            Point1 = new LinearAlgebra.Vector(line.Point1);
            Point2 = new LinearAlgebra.Vector(line.Point2);
        }
    }
}
