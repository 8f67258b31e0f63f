using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TorteDex.Maths.LinearAlgebra
{
    /// <summary>
    /// An implementation of a vector of length 2 (i.e. 2 components) that may contain doubles as the components.
    /// </summary>
    public class Vector2 : IEnumerable<double>
    {
        #region Class Members

        /// <summary>
        /// A vector where all values have been initialized to zero.
        /// </summary>
        public static Vector2 Zero { get { return new Vector2(); } }

        /// <summary>
        /// A unit vector along the x-axis. x = 1, y = 0.
        /// </summary>
        public static Vector2 UnitX { get { return new Vector2(1d, 0d); } }

        /// <summary>
        /// A unit vector along the y-axis. x = 0, y = 1.
        /// </summary>
        public static Vector2 UnitY { get { return new Vector2(0d, 1d); } }

        /// <summary>
        /// Returns a vector where all values have been initialized to one.
        /// </summary>
        public static Vector2 One { get { return new Vector2(1); } }
        #endregion

        #region Members

        /// <summary>
        /// The array reference never changes after construction, but X, Y and the indexer write
        /// into it, so the vector is mutable.
        /// </summary>
        private readonly double[] _components;

        #endregion

        #region Data Accessors and Mutators

        /// <summary>
        /// Retrieves the vector as a string in the current user culture.
        /// </summary>
        /// <returns>The vector as a string with the delimiter used.</returns>
        public override string ToString()
        {
            // The false flag selects the plain number format, not the sensor number format.
            return Vector.VectorToString(_components, false);
        }

        /// <summary>
        /// Retrieves the sequential enumerator of the underlying array that backs this vector type.
        /// </summary>
        /// <returns>An enumerator of <see cref="Double"/> instances.</returns>
        public IEnumerator<double> GetEnumerator()
        {
            // The enumerator runs over a list copy, so changing the vector during a foreach
            // neither throws nor shows up in that loop.
            return new List<double>(_components).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic interface passes through to the generic enumerator so both give the
            // same snapshot.
            return GetEnumerator();
        }

        /// <summary>
        /// Retrieves or modifies a value in the underlying array at the specified position.
        /// </summary>
        /// <param name="index">The index of the item.</param>
        /// <returns>The item at the specified index.</returns>
        public double this[int index]
        {
            get
            {
                // The index is checked against the component count first, so only 0 and 1 are
                // accepted; anything else fails in the Vector helper.
                Vector.EnsureValidIndex(index, Dimensions);
                return _components[index];
            }
            set
            {
                Vector.EnsureValidIndex(index, Dimensions);
                _components[index] = value;
            }
        }
        #endregion

        #region Operator Overloads
        /// <summary>
        /// Explicit cast from a 2 vector type to a general purpose instance of the <see cref="Vector"/> class.
        /// </summary>
        /// <param name="vector">The vector object that this <see cref="Vector"/> instance will become.</param>
        public static explicit operator Vector2(Vector vector)
        {
            // The cast is explicit because a general vector whose length is not 2 makes the
            // constructor throw an ArgumentException.
            return new Vector2(vector);
        }

        /// <summary>
        /// Adds one vector instance to another vector instance.
        /// </summary>
        /// <param name="leftSide">Left side vector to the addition operator.</param>
        /// <param name="rightSide">Right side vector to the addition operator.</param>
        /// <returns>The result of adding the two vectors together.</returns>
        public static Vector2 operator +(Vector2 leftSide, Vector2 rightSide)
        {
            return leftSide.Add(rightSide);
        }

        /// <summary>
        /// Subtracts one vector instance from another vector instance.
        /// </summary>
        /// <param name="leftSide">Left side vector to the subtraction operator.</param>
        /// <param name="rightSide">Right side vector to the subtraction operator.</param>
        /// <returns>The result of subtracting the two vectors together.</returns>
        public static Vector2 operator -(Vector2 leftSide, Vector2 rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        /// <summary>
        /// Negates a vector.
        /// </summary>
        /// <param name="toNegate">A vector to negate.</param>
        /// <returns>A negated vector.</returns>
        public static Vector2 operator -(Vector2 toNegate)
        {
            return toNegate.Negate();
        }

        /// <summary>
        /// Multiplication between a vector and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side vector to the multiplication operator.</param>
        /// <param name="rightSide">Right side scalar to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Vector2 operator *(Vector2 leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between a vector and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side scalar to the multiplication operator.</param>
        /// <param name="rightSide">Right side vector to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Vector2 operator *(double leftSide, Vector2 rightSide)
        {
            // Scalar multiplication commutes, so this form reuses Multiply on the vector.
            return rightSide.Multiply(leftSide);
        }

        /// <summary>
        /// Division of a vector by a scalar.
        /// </summary>
        /// <param name="leftSide">Left side vector to the division operator.</param>
        /// <param name="rightSide">Right side scalar to the division operator.</param>
        /// <returns>The result of dividing a vector by a scalar.</returns>
        public static Vector2 operator /(Vector2 leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }
        #endregion

        #region Instance Properties

        /// <summary>
        /// Retrieves the number of components the vector has.
        /// </summary>
        public int Dimensions { get { return _components.Length; } }

        /// <summary>
        /// Retrieves or modifies the x value.
        /// </summary>
        public double X
        {
            get
            {
                // X and Y index the array directly and skip the indexer's range check; the array
                // always has two entries when built through the public constructors.
                return _components[0];
            }
            set
            {
                _components[0] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the y value.
        /// </summary>
        public double Y
        {
            get
            {
                return _components[1];
            }
            set
            {
                _components[1] = value;
            }
        }
        #endregion

        #region String Based Constructors
        /// <summary>
        /// Parses a string of delimited numbers into a vector with length 2. For this method to succeed, the
        /// given string must contain <b>only</b> valid numerical values separated by delimiters.
        /// </summary>
        /// <param name="vector2String">A string of delimited numbers.</param>
        /// <remarks>An example of how the "to string" would look: "1, 2". Commas, spaces, pipes, and hashtags all denote valid delimiters. The "to string" is culture dependent.</remarks>
        /// <returns>A vector defined by the contents of the string.</returns>
        public static Vector2 Parse(string vector2String)
        {
            // The parsed numbers pass through the length-checked constructor, so a string with
            // other than two numbers throws an ArgumentException.
            return new Vector2(Vector.ParseVectorString(vector2String));
        }
        #endregion

        #region De Facto Standard Constructors

        /// <summary>
        /// A vector with length 2 where all values have been initialized to zero.
        /// </summary>
        public Vector2()
            : this(0)
        { }

        /// <summary>
        /// Wraps the given array directly without copying or checking it.
        /// </summary>
        /// <param name="objectToUseForComponents">The array that becomes the backing store of this vector.</param>
        /// <param name="methodSignatureDifferenter">Only distinguishes this constructor from the copying one.</param>
        Vector2(double[] objectToUseForComponents, bool methodSignatureDifferenter)
        {
            // This wraps the array without copying or checking its length. Pass only a fresh
            // two-element array that nothing else keeps.
            _components = objectToUseForComponents;
        }

        /// <summary>
        /// Creates a vector of length 2 with the given components.
        /// </summary>
        /// <param name="x">The x component to this vector.</param>
        /// <param name="y">The y component to this vector.</param>
        public Vector2(double x, double y)
            : this(new[] { x, y })
        { }

        /// <summary>
        /// Creates a vector where all of the components are equal to the given value.
        /// </summary>
        /// <param name="v">The value that the components of this vector will be initialized to.</param>
        public Vector2(double v)
            : this(new[] { v, v })
        { }

        /// <summary>
        /// Creates a vector by copying the elements from the provided one-dimensional list.
        /// </summary>
        /// <param name="values">The values(s) that this matrix should contain, but they're in a flattened, 1D array format.</param>
        public Vector2(IEnumerable<double> values)
        {
            // Copying into a new array separates this vector from the caller's sequence, and the
            // sequence is enumerated only once.
            _components = new List<double>(values).ToArray();
            // Example: passing {1, 2, 3} throws with "instead had a length of 3", naming the
            // parameter "values".
            if (Dimensions != 2)
                throw new ArgumentException(string.Format("The provided values did not have the required length of 2 and instead had a length of {0}.", Dimensions), "values");
        }

        /// <summary>
        /// Constructs a vector using an existing vector of length 2. This is equavalent to a copy constructor.
        /// </summary>
        /// <param name="vector">The value that thie vector should be initialized with.</param>
        public Vector2(Vector2 vector)
        {
            // No length check is needed because the source is already a Vector2; cloning keeps the
            // two vectors independent.
            _components = vector._components.Clone() as double[];
        }

        /// <summary>
        /// Constructs a vector using an existing vector. This is equavalent to a copy constructor. The provided vector must have length of 2.
        /// </summary>
        /// <param name="vector">The value that thie vector should be initialized with.</param>
        public Vector2(Vector vector)
            : this(vector.ToArray())
        { }
        #endregion

        #region Instance Methods

        #region Mathematical Methods

        /// <summary>
        /// Adds this n length vector to a second n length vector and returns the resulting sum.
        /// </summary>
        /// <param name="toAdd">A vector to add to this vector. Both must have the same length n.</param>
        /// <returns>The addition result of this vector plus the given vector.</returns>
        public Vector2 Add(Vector2 toAdd)
        {
            // The helper's result is wrapped without a copy. This relies on it being a new
            // two-element array that nothing else keeps.
            return new Vector2(Vector.Add(_components, toAdd._components), true);
        }

        /// <summary>
        /// Subtracts a second n length vector from this n length vector and returns the resulting difference.
        /// </summary>
        /// <param name="toSubtract">A vector to subtract from this vector. Both must have the same length n.</param>
        /// <returns>The subtraction result of this vector minus the given vector. Both must have the same length n.</returns>
        public Vector2 Subtract(Vector2 toSubtract)
        {
            return new Vector2(Vector.Subtract(_components, toSubtract._components), true);
        }

        /// <summary>
        /// Multiplies this n length vector by a scalar and returns the resulting vector.
        /// </summary>
        /// <param name="scalar">A scalar to multiply by this vector.</param>
        /// <returns>The multiplication result of this vector times the scalar.</returns>
        public Vector2 Multiply(double scalar)
        {
            return new Vector2(Vector.Multiply(_components, scalar), true);
        }

        /// <summary>
        /// Divides this vector by a scalar and returns the quotient.
        /// </summary>
        /// <param name="scalar">A scalar by which to divide this vector.</param>
        /// <returns>The quotient between this vector and the given dividend.</returns>
        public Vector2 Divide(double scalar)
        {
            // Dividing by zero follows double arithmetic unless the Vector helper rejects it,
            // giving infinities or NaN.
            return new Vector2(Vector.Divide(_components, scalar), true);
        }

        /// <summary>
        /// Finds an n length vector with the same direction but magnitude negated of this vector.
        /// </summary>
        /// <returns>An n length vector with the same direction but the magnitude negated of this vector.</returns>
        public Vector2 Negate()
        {
            return new Vector2(Vector.Negate(_components), true);
        }

        /// <summary>
        /// Normalizes this vector by dividing it by its magnitude. A normalized vector (x / magnitude(x)) has a magnitude of unity/one.
        /// </summary>
        /// <returns>A normalized copy of this vector.</returns>
        public Vector2 Normalize()
        {
            // The result is a new vector and this one is left unchanged. Example: (3, 4) has
            // magnitude 5 and becomes (0.6, 0.8).
            return new Vector2(Vector.Normalize(_components), true);
        }

        /// <summary>
        /// Determines if this vector is a normalized vector, i.e. the length of the vector is unity.
        /// </summary>
        /// <returns>True if this vector is normalized, otherwise false.</returns>
        public bool DetermineIfNormalized()
        {
            // Whether a tolerance is used is decided by Vector.IsNormalized.
            return Vector.IsNormalized(_components);
        }

        /// <summary>
        /// Computes the dot product of this vector and the given vector. The lengths of the given vector and this vector
        /// must be equal.
        /// </summary>
        /// <param name="rightSide">The right side vector to take the dot product with. This vector must expected to have the same length as this vector.</param>
        /// <returns>The dot product of this vector and the given vector.</returns>
        public double ComputeDotProduct(Vector rightSide)
        {
            // The argument is copied with ToArray. Its length must be 2 for the product to match,
            // and that rule is enforced by the helper.
            return Vector.DotProduct(_components, rightSide.ToArray());
        }

        /// <summary>
        /// Computes the dot product of this vector and the given 2 length vector.
        /// </summary>
        /// <param name="rightSide">The right side 2 length vector to take the dot product with.</param>
        /// <returns>The dot product of this vector and the given vector.</returns>
        public double ComputeDotProduct(Vector2 rightSide)
        {
            return Vector.DotProduct(_components, rightSide._components);
        }

        /// <summary>
        /// Computes the magnitude (i.e. length) of this vector. The magnitude of a vector is computed by taking the square root of the sum of values squared.
        /// </summary>
        /// <returns>The magnitude of this vector.</returns>
        public double ComputeMagnitude()
        {
            // Example: (3, 4) gives sqrt(9 + 16) = 5.
            return Vector.ComputeMagnitude(_components);
        }
        #endregion

        #region Miscelaneous Methods

        /// <summary>
        /// Converts this vector into an array of doubles.
        /// </summary>
        /// <returns>The array representation of this vector.</returns>
        public double[] ToArray()
        {
            // A clone is returned, so changes to the result never reach this vector.
            return _components.Clone() as double[];
        }

        /// <summary>
        /// Performs a copy operation on this vector and returns it.
        /// </summary>
        /// <returns>A copy of this vector.</returns>
        public Vector2 Copy()
        {
            // The copy constructor clones the components, so the copy and the original are
            // independent.
            return new Vector2(this);
        }
        #endregion
        #endregion
    }
}
