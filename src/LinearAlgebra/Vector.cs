/*
 * Wraps a fixed-length array of doubles as a vector of any dimension and provides element-wise
 * arithmetic, dot and cross products, magnitude, normalization, and string round-tripping. The
 * work happens in internal static helpers that take raw arrays and return new arrays. The instance
 * methods pass their own array to these helpers and wrap the result through a private constructor
 * that does not copy it. Quaternion and YawPitchRoll reuse the same helpers for index checks,
 * magnitude, normalization, parsing and formatting. No operation changes its operands; only the
 * indexer setter writes to an existing vector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TorteDex.Maths.LinearAlgebra
{
    public class Vector : IEnumerable<double>
    {
        #region Constants and Fields

        /// <summary>
        /// The tolerance IsNormalized accepts: any magnitude within 1e-6 of 1 counts as normalized,
        /// so 1.0000005 passes and 1.00001 fails.
        /// </summary>
        internal const double DefaultAllowanceInComparisons = 1e-06;

        /// <summary>
        /// Used only when sensor formatting is requested, so numbers print with a '.' decimal point
        /// whatever the current culture is.
        /// </summary>
        private static readonly CultureInfo _usaCulture = new CultureInfo("en-US");

        /// <summary>
        /// The length is fixed at construction and gives Dimensions, but the elements stay writable
        /// through the indexer.
        /// </summary>
        private readonly double[] _components;

        #endregion

        #region Properties

        public int Dimensions
        {
            get { return _components.Length; }
        }

        /// <summary>
        /// Reports an out-of-range index as a RankException from EnsureValidIndex, not as the
        /// array's own IndexOutOfRangeException.
        /// </summary>
        public double this[int index]
        {
            get
            {
                EnsureValidIndex(index, Dimensions);
                return _components[index];
            }
            set
            {
                EnsureValidIndex(index, Dimensions);
                _components[index] = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A three-dimensional zero vector.
        /// </summary>
        public Vector()
        {
            _components = new double[3];
        }

        /// <summary>
        /// Takes ownership of the given array without copying it, so callers must pass an array
        /// nothing else holds. Every caller here passes a result that a static helper has just
        /// built. The bool only gives this constructor a signature distinct from the params one.
        /// </summary>
        private Vector(double[] objectToUseForComponents, bool methodSignatureDifferenter)
        {
            _components = objectToUseForComponents;
        }

        /// <summary>
        /// Only this constructor checks the dimension: 0 or a negative value throws, so
        /// CreateZero(0) fails. The params and enumerable constructors accept an empty input and
        /// build a zero-dimensional vector.
        /// </summary>
        public Vector(int dimension)
        {
            if (dimension < 1)
            {
                throw new ArgumentException(string.Format("The vector must be created with a dimension of 1 or greater. Instead, a vector was requested to be made with dimension of {0}.", dimension));
            }

            _components = new double[dimension];
        }

        /// <summary>
        /// Chains to the sized constructor first, so a bad dimension throws before the fill loop
        /// runs.
        /// </summary>
        public Vector(int dimension, double initializeValue)
            : this(dimension)
        {
            for (int index = 0; index < Dimensions; index++)
            {
                _components[index] = initializeValue;
            }
        }

        /// <summary>
        /// Clones the array, so later writes to the caller's array do not reach this vector.
        /// </summary>
        public Vector(params double[] components)
        {
            _components = components.Clone() as double[];
        }

        /// <summary>
        /// Enumerates the source once and copies it, so the vector does not track later changes to
        /// the source.
        /// </summary>
        public Vector(IEnumerable<double> values)
        {
            _components = new List<double>(values).ToArray();
        }

        /// <summary>
        /// ToArray returns a clone, so the new vector shares no storage with the old one.
        /// </summary>
        public Vector(Vector vector)
        {
            _components = vector.ToArray();
        }

        public Vector(Vector2 vector)
        {
            _components = vector.ToArray();
        }

        public Vector(Vector3 vector)
        {
            _components = vector.ToArray();
        }

        public Vector(Vector4 vector)
        {
            _components = vector.ToArray();
        }

        #endregion

        #region Operators

        /// <summary>
        /// The implicit conversions let Vector2, Vector3 and Vector4 be passed wherever a Vector
        /// parameter is expected.
        /// </summary>
        public static implicit operator Vector(Vector2 vector)
        {
            return new Vector(vector);
        }

        public static implicit operator Vector(Vector3 vector)
        {
            return new Vector(vector);
        }

        public static implicit operator Vector(Vector4 vector)
        {
            return new Vector(vector);
        }

        public static Vector operator +(Vector leftSide, Vector rightSide)
        {
            return leftSide.Add(rightSide);
        }

        public static Vector operator -(Vector leftSide, Vector rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        public static Vector operator -(Vector toNegate)
        {
            return toNegate.Negate();
        }

        public static Vector operator *(Vector leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        public static Vector operator *(double leftSide, Vector rightSide)
        {
            return rightSide.Multiply(leftSide);
        }

        public static Vector operator /(Vector leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }

        #endregion

        #region Static Methods

        public static Vector CreateZero(int numOfDimensions)
        {
            return new Vector(numOfDimensions);
        }

        public static Vector CreateOne(int numOfDimensions)
        {
            return new Vector(numOfDimensions, 1d);
        }

        /// <summary>
        /// Parse a string resulting from "Vector::ToString()" into a Vector object.
        /// </summary>
        /// <param name="vectorString">String expected to be in the following format: "(a; b; c;...)"</param>
        public static Vector Parse(string vectorString)
        {
            var asVectorComponentList = ParseVectorString(vectorString);

            return new Vector(asVectorComponentList);
        }

        /// <summary>
        /// Takes ICollection so that plain double[] arrays can be passed; a length mismatch throws
        /// RankException.
        /// </summary>
        private static void EnsureSameDimensions(ICollection<Double> v1, ICollection<Double> v2)
        {
            if (v1.Count != v2.Count)
            {
                throw new RankException(string.Format("The two vectors did not have the same dimensions. Dimension of vector 1 is {0}; dimensions of vector 2 is {1}.", v1.Count, v2.Count));
            }
        }

        /// <summary>
        /// Adds element by element into a new array, so (1; 2) + (3; 4) gives (4; 6).
        /// </summary>
        internal static double[] Add(double[] leftSide, double[] rightSide)
        {
            EnsureSameDimensions(leftSide, rightSide);

            int length = leftSide.Length;
            var result = new double[length];

            for (int index = 0; index < length; index++)
            {
                result[index] = leftSide[index] + rightSide[index];
            }

            return result;
        }

        internal static double[] Subtract(double[] leftSide, double[] rightSide)
        {
            EnsureSameDimensions(leftSide, rightSide);

            int length = leftSide.Length;
            var result = new double[length];

            for (int index = 0; index < length; index++)
            {
                result[index] = leftSide[index] - rightSide[index];
            }

            return result;
        }

        /// <summary>
        /// Has no dimension check because the scalar applies to every element.
        /// </summary>
        internal static double[] Multiply(double[] leftSide, double rightSide)
        {
            int length = leftSide.Length;
            var result = new double[length];

            for (int index = 0; index < length; index++)
            {
                result[index] = leftSide[index] * rightSide;
            }

            return result;
        }

        internal static double[] Multiply(double leftSide, double[] rightSide)
        {
            return Multiply(rightSide, leftSide);
        }

        /// <summary>
        /// Follows IEEE division, so dividing by zero throws nothing: (1; -1; 0) / 0 gives
        /// (+Infinity; -Infinity; NaN).
        /// </summary>
        internal static double[] Divide(double[] leftSide, double rightSide)
        {
            int length = leftSide.Length;
            var result = new double[length];

            for (int index = 0; index < length; index++)
            {
                result[index] = leftSide[index] / rightSide;
            }

            return result;
        }

        /// <summary>
        /// Sums the pairwise products, for example (1; 2; 3)·(4; 5; 6) = 4 + 10 + 18 = 32.
        /// </summary>
        internal static double DotProduct(double[] leftSide, double[] rightSide)
        {
            EnsureSameDimensions(leftSide, rightSide);

            int length = leftSide.Length;
            double sum = 0d;

            for (int index = 0; index < length; index++)
            {
                sum += leftSide[index] * rightSide[index];
            }

            return sum;
        }

        /// <summary>
        /// Defined only for two 3-D inputs. The cross product is anticommutative, so swapping the
        /// operands negates the result.
        /// </summary>
        internal static double[] CrossProduct(double[] leftSide, double[] rightSide)
        {
            int leftLength = leftSide.Length;
            int rightLength = rightSide.Length;

            if (leftLength != 3 || rightLength != 3)
            {
                throw new ArgumentException(string.Format("The provided vectors were not both 3-dimensional. Vector 1 had a dimension of {0} and vector 2 had a dimension of {1}.", leftLength, rightLength));
            }

            var result = new double[3];

            result[0] = leftSide[1] * rightSide[2] - rightSide[1] * leftSide[2];
            // The negated form equals l2·r0 − l0·r2. Worked example: (1; 0; 0) × (0; 1; 0) gives
            // 0, 0 and 1·1 − 0·0 = 1, which is (0; 0; 1).
            result[1] = -(leftSide[0] * rightSide[2] - rightSide[0] * leftSide[2]);
            result[2] = leftSide[0] * rightSide[1] - rightSide[0] * leftSide[1];

            return result;
        }

        internal static double[] Negate(double[] toNegate)
        {
            int length = toNegate.Length;
            var result = new double[length];

            for (int index = 0; index < length; index++)
            {
                result[index] = -toNegate[index];
            }

            return result;
        }

        /// <summary>
        /// Euclidean length: (3; 4) gives √25 = 5, and an empty array gives 0.
        /// </summary>
        internal static double ComputeMagnitude(double[] components)
        {
            double sumOfSquares = 0d;

            foreach (var component in components)
            {
                sumOfSquares += component * component;
            }

            return Math.Sqrt(sumOfSquares);
        }

        /// <summary>
        /// Divides each element by the magnitude: (3; 4) becomes (0.6; 0.8). A zero vector divides
        /// 0 by 0, so every element becomes NaN.
        /// </summary>
        internal static double[] Normalize(double[] vector)
        {
            double magnitude = ComputeMagnitude(vector);
            int length = vector.Length;
            var result = new double[length];

            for (int index = 0; index < length; index++)
            {
                result[index] = vector[index] / magnitude;
            }

            return result;
        }

        internal static bool IsNormalized(double[] vector)
        {
            return Math.Abs(ComputeMagnitude(vector) - 1d) <= DefaultAllowanceInComparisons;
        }

        /// <summary>
        /// Uses the parentheses and semicolons only as cut points, and drops the empty pieces they
        /// leave. "(1; 2.5; 3)" yields 1, 2.5 and 3, while "()" yields an empty array. Each piece
        /// goes through double.Parse with the current culture, and any piece that is not a number
        /// throws FormatException.
        /// </summary>
        internal static double[] ParseVectorString(string vectorString)
        {
            var separators = new[] { "(", ")", "; ", ";" };

            var parts = vectorString.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            var components = new double[parts.Length];

            for (int index = 0; index < components.Length; index++)
            {
                components[index] = double.Parse(parts[index]);
            }

            return components;
        }

        /// <summary>
        /// Passes a null format, so each number uses its default formatting.
        /// </summary>
        internal static string VectorToString(double[] vectorComponents, bool useSensorNumberFormating = false)
        {
            return VectorToString(vectorComponents, null, useSensorNumberFormating);
        }

        /// <summary>
        /// Produces text in the form Parse reads. {1, 2.5} gives "(1; 2.5)" under a culture whose
        /// decimal point is '.', and an empty array gives "()".
        /// </summary>
        internal static string VectorToString(double[] vectorComponents, string numberFormat, bool useSensorNumberFormating = false)
        {
            var builder = new StringBuilder("(");

            for (int index = 0; index < vectorComponents.Length; index++)
            {
                string componentString;

                if (useSensorNumberFormating)
                {
                    componentString = vectorComponents[index].ToString(numberFormat, _usaCulture);
                }
                else
                {
                    // Without sensor formatting the current culture decides the decimal separator,
                    // which matches the culture double.Parse uses when the text is read back.
                    componentString = vectorComponents[index].ToString(numberFormat);
                }

                builder.Append(componentString);

                // The separator goes only between elements, so the last number is followed
                // directly by ")".
                if (index + 1 < vectorComponents.Length)
                {
                    builder.Append("; ");
                }
            }

            builder.Append(")");

            return builder.ToString();
        }

        /// <summary>
        /// Valid indices run from 0 to vectorDimensions − 1. Both failure cases throw
        /// RankException, which callers outside this class also rely on for their own arrays.
        /// </summary>
        internal static void EnsureValidIndex(int index, int vectorDimensions)
        {
            if (index < 0)
            {
                throw new RankException(string.Format("Negative indices are not allowed for vectors. The requested index was {0}.", index));
            }

            if (index >= vectorDimensions)
            {
                throw new RankException(string.Format("The provided index exceeded the number of dimensions represented by this vector. The vector has dimensions of {0} and the requested index was {1} (zero-based indexing).", vectorDimensions, index));
            }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return VectorToString(_components, false);
        }

        public string ToString(bool useSensorNumberFormatting)
        {
            return VectorToString(_components, useSensorNumberFormatting);
        }

        /// <summary>
        /// Enumerates a copy taken at the moment of the call, so writes through the indexer during
        /// a foreach neither show up nor break the loop.
        /// </summary>
        public IEnumerator<double> GetEnumerator()
        {
            return new List<double>(_components).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Fails with RankException when the dimensions differ; both operands stay unchanged.
        /// </summary>
        public Vector Add(Vector toAdd)
        {
            return new Vector(Add(_components, toAdd._components), true);
        }

        public Vector Subtract(Vector toSubtract)
        {
            return new Vector(Subtract(_components, toSubtract._components), true);
        }

        public Vector Multiply(double scalar)
        {
            return new Vector(Multiply(_components, scalar), true);
        }

        public Vector Divide(double scalar)
        {
            return new Vector(Divide(_components, scalar), true);
        }

        public Vector Negate()
        {
            return new Vector(Negate(_components), true);
        }

        public Vector Normalize()
        {
            return new Vector(Normalize(_components), true);
        }

        public bool DetermineIfNormalized()
        {
            return IsNormalized(_components);
        }

        public double ComputeDotProduct(Vector rightSide)
        {
            return DotProduct(_components, rightSide._components);
        }

        public double ComputeDotProduct(Vector2 rightSide)
        {
            return DotProduct(_components, rightSide.ToArray());
        }

        public double ComputeDotProduct(Vector3 rightSide)
        {
            return DotProduct(_components, rightSide.ToArray());
        }

        public double ComputeDotProduct(Vector4 rightSide)
        {
            return DotProduct(_components, rightSide.ToArray());
        }

        /// <summary>
        /// Both vectors must be 3-D, otherwise ArgumentException is thrown.
        /// </summary>
        public Vector ComputeCrossProduct(Vector rightSide)
        {
            return new Vector(CrossProduct(_components, rightSide._components), true);
        }

        public Vector ComputeCrossProduct(Vector3 rightSide)
        {
            return new Vector(CrossProduct(_components, rightSide.ToArray()), true);
        }

        public double ComputeMagnitude()
        {
            return ComputeMagnitude(_components);
        }

        /// <summary>
        /// Returns a clone, so editing the returned array does not change this vector.
        /// </summary>
        public double[] ToArray()
        {
            return _components.Clone() as double[];
        }

        public Vector Copy()
        {
            return new Vector(this);
        }

        #endregion
    }
}
