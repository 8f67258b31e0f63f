using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TorteDex.Maths.LinearAlgebra
{
    /// <summary>
    /// An implementation of a vector of length 3 (i.e. 3 components) that may contain doubles as the components.
    /// </summary>
    public class Vector3 : IEnumerable<double>
    {
        #region Class Members

        /// <summary>
        /// A vector where all values have been initialized to zero.
        /// </summary>
        public static Vector3 Zero { get { return new Vector3(); } }

        /// <summary>
        /// A unit vector along the x-axis. x = 1, y = 0, z = 0.
        /// </summary>
        public static Vector3 UnitX { get { return new Vector3(1d, 0d, 0d); } }

        /// <summary>
        /// A unit vector along the y-axis. x = 0, y = 1, z = 0.
        /// </summary>
        public static Vector3 UnitY { get { return new Vector3(0d, 1d, 0d); } }

        /// <summary>
        /// A unit vector along the z-axis. x = 0, y = 0, z = 1.
        /// </summary>
        public static Vector3 UnitZ { get { return new Vector3(0d, 0d, 1d); } }

        /// <summary>
        /// Returns a vector where all values have been initialized to one.
        /// </summary>
        public static Vector3 One { get { return new Vector3(1); } }
        #endregion

        #region Members

        /// <summary>
        /// The reference is fixed after construction, but X, Y, Z and the indexer write into the
        /// array.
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
            // The false flag selects the plain number format; the overload below can switch to the
            // sensor number format.
            return Vector.VectorToString(_components, false);
        }

        /// <summary>
        /// Retrieves the vector as a string in the current user culture.
        /// </summary>
        /// <param name="useSensorNumberFormatting">Specifies whether or not to format the string using the sensor number format. This is useful for display on the screen and for logging.</param>
        /// <returns>The vector as a string with the delimiter used.</returns>
        public string ToString(bool useSensorNumberFormatting)
        {
            return Vector.VectorToString(_components, useSensorNumberFormatting);
        }

        /// <summary>
        /// Retrieves the sequential enumerator of the underlying array that backs this vector type.
        /// </summary>
        /// <returns>An enumerator of <see cref="Double"/> instances.</returns>
        public IEnumerator<double> GetEnumerator()
        {
            // The enumerator runs over a list copy, so a foreach sees a snapshot and changing the
            // vector during the loop does not throw.
            return new List<double>(_components).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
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
                // Only indices 0 to 2 pass the check; anything else fails in the Vector helper
                // before the array is touched.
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
        /// Explicit cast from a 3 vector type to a general purpose instance of the <see cref="Vector"/> class.
        /// </summary>
        /// <param name="vector">The vector object that this <see cref="Vector"/> instance will become.</param>
        public static explicit operator Vector3(Vector vector)
        {
            // The cast is explicit because a general vector whose length is not 3 throws an
            // ArgumentException.
            return new Vector3(vector);
        }

        /// <summary>
        /// Adds one vector instance to another vector instance.
        /// </summary>
        /// <param name="leftSide">Left side vector to the addition operator.</param>
        /// <param name="rightSide">Right side vector to the addition operator.</param>
        /// <returns>The result of adding the two vectors together.</returns>
        public static Vector3 operator +(Vector3 leftSide, Vector3 rightSide)
        {
            return leftSide.Add(rightSide);
        }

        /// <summary>
        /// Subtracts one vector instance from another vector instance.
        /// </summary>
        /// <param name="leftSide">Left side vector to the subtraction operator.</param>
        /// <param name="rightSide">Right side vector to the subtraction operator.</param>
        /// <returns>The result of subtracting the two vectors together.</returns>
        public static Vector3 operator -(Vector3 leftSide, Vector3 rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        /// <summary>
        /// Negates a vector.
        /// </summary>
        /// <param name="toNegate">A vector to negate.</param>
        /// <returns>A negated vector.</returns>
        public static Vector3 operator -(Vector3 toNegate)
        {
            return toNegate.Negate();
        }

        /// <summary>
        /// Multiplication between a vector and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side vector to the multiplication operator.</param>
        /// <param name="rightSide">Right side scalar to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Vector3 operator *(Vector3 leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between a vector and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side scalar to the multiplication operator.</param>
        /// <param name="rightSide">Right side vector to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Vector3 operator *(double leftSide, Vector3 rightSide)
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
        public static Vector3 operator /(Vector3 leftSide, double rightSide)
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
                // X, Y and Z index the array directly and skip the range check; the public
                // constructors always build three components.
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

        /// <summary>
        /// Retrieves or modifies the z value.
        /// </summary>
        public double Z
        {
            get
            {
                return _components[2];
            }
            set
            {
                _components[2] = value;
            }
        }
        #endregion

        #region String Based Constructors
        /// <summary>
        /// Parses a string of delimited numbers into a vector with length 3. For this method to succeed, the
        /// given string must contain <b>only</b> valid numerical values separated by delimiters.
        /// </summary>
        /// <param name="vector3String">A string of delimited numbers.</param>
        /// <remarks>An example of how the "to string" would look: "1, 2, 3". Commas, spaces, pipes, and hashtags all denote valid delimiters. The "to string" is culture dependent.</remarks>
        /// <returns>A vector defined by the contents of the string.</returns>
        public static Vector3 Parse(string vector3String)
        {
            // The parsed numbers go through the length-checked constructor, so anything other than
            // three numbers throws an ArgumentException.
            return new Vector3(Vector.ParseVectorString(vector3String));
        }
        #endregion

        #region De Facto Standard Constructors

        /// <summary>
        /// A vector with length 3 where all values have been initialized to zero.
        /// </summary>
        public Vector3()
            : this(0)
        { }

        /// <summary>
        /// Wraps the given array directly without copying or checking it.
        /// </summary>
        /// <param name="objectToUseForComponents">The array that becomes the backing store of this vector.</param>
        /// <param name="methodSignatureDifferenter">Only distinguishes this constructor from the copying one.</param>
        Vector3(double[] objectToUseForComponents, bool methodSignatureDifferenter)
        {
            // This wraps the array with no copy and no length check. Pass only a fresh
            // three-element array that nothing else keeps.
            _components = objectToUseForComponents;
        }

        /// <summary>
        /// Creates a vector of length 3 with the given components.
        /// </summary>
        /// <param name="x">The x component to this vector.</param>
        /// <param name="y">The y component to this vector.</param>
        /// <param name="z">The z component to this vector.</param>
        public Vector3(double x, double y, double z)
            : this(new[] { x, y, z })
        { }

        /// <summary>
        /// Creates a vector where all of the components are equal to the given value.
        /// </summary>
        /// <param name="v">The value that the components of this vector will be initialized to.</param>
        public Vector3(double v)
            : this(new[] { v, v, v })
        { }

        /// <summary>
        /// Creates a vector by copying the elements from the provided one-dimensional list.
        /// </summary>
        /// <param name="values">The values(s) that this matrix should contain, but they're in a flattened, 1D array format.</param>
        public Vector3(IEnumerable<double> values)
        {
            // Copying into a new array enumerates the sequence once and separates this vector from
            // the caller's data.
            _components = new List<double>(values).ToArray();
            // Example: {1, 2} throws with "instead had a length of 2", naming the parameter
            // "values".
            if (Dimensions != 3)
                throw new ArgumentException(string.Format("The provided values did not have the required length of 3 and instead had a length of {0}.", Dimensions), "values");
        }

        /// <summary>
        /// Constructs a vector using an existing vector of length 3. This is equavalent to a copy constructor.
        /// </summary>
        /// <param name="vector">The value that thie vector should be initialized with.</param>
        public Vector3(Vector3 vector)
        {
            // The source is already a Vector3, so only a clone is needed to make the two
            // independent.
            _components = vector._components.Clone() as double[];
        }

        /// <summary>
        /// Constructs a vector using an existing vector. This is equavalent to a copy constructor. The provided vector must have length of 3.
        /// </summary>
        /// <param name="vector">The value that thie vector should be initialized with.</param>
        public Vector3(Vector vector)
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
        public Vector3 Add(Vector3 toAdd)
        {
            // The helper's result is wrapped without a copy, so it must be a new three-element
            // array that nothing else keeps.
            return new Vector3(Vector.Add(_components, toAdd._components), true);
        }

        /// <summary>
        /// Subtracts a second n length vector from this n length vector and returns the resulting difference.
        /// </summary>
        /// <param name="toSubtract">A vector to subtract from this vector. Both must have the same length n.</param>
        /// <returns>The subtraction result of this vector minus the given vector. Both must have the same length n.</returns>
        public Vector3 Subtract(Vector3 toSubtract)
        {
            return new Vector3(Vector.Subtract(_components, toSubtract._components), true);
        }

        /// <summary>
        /// Multiplies this n length vector by a scalar and returns the resulting vector.
        /// </summary>
        /// <param name="scalar">A scalar to multiply by this vector.</param>
        /// <returns>The multiplication result of this vector times the scalar.</returns>
        public Vector3 Multiply(double scalar)
        {
            return new Vector3(Vector.Multiply(_components, scalar), true);
        }

        /// <summary>
        /// Divides this vector by a scalar and returns the quotient.
        /// </summary>
        /// <param name="scalar">A scalar by which to divide this vector.</param>
        /// <returns>The quotient between this vector and the given dividend.</returns>
        public Vector3 Divide(double scalar)
        {
            // Dividing by zero follows double arithmetic unless the Vector helper rejects it.
            return new Vector3(Vector.Divide(_components, scalar), true);
        }

        /// <summary>
        /// Finds an n length vector with the same direction but magnitude negated of this vector.
        /// </summary>
        /// <returns>An n length vector with the same direction but the magnitude negated of this vector.</returns>
        public Vector3 Negate()
        {
            return new Vector3(Vector.Negate(_components), true);
        }

        /// <summary>
        /// Normalizes this vector by dividing it by its magnitude. A normalized vector (x / magnitude(x)) has a magnitude of unity/one.
        /// </summary>
        /// <returns>A normalized copy of this vector.</returns>
        public Vector3 Normalize()
        {
            // A new vector is returned. Example: (0, 3, 4) has magnitude 5 and becomes (0, 0.6,
            // 0.8).
            return new Vector3(Vector.Normalize(_components), true);
        }

        /// <summary>
        /// Determines if this vector is a normalized vector, i.e. the length of the vector is unity.
        /// </summary>
        /// <returns>True if this vector is normalized, otherwise false.</returns>
        public bool DetermineIfNormalized()
        {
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
            // The argument is copied with ToArray; the helper enforces the rule that its length
            // must be 3.
            return Vector.DotProduct(_components, rightSide.ToArray());
        }

        /// <summary>
        /// Computes the dot product of this vector and the given 3 length vector.
        /// </summary>
        /// <param name="rightSide">The right side 3 length vector to take the dot product with.</param>
        /// <returns>The dot product of this vector and the given vector.</returns>
        public double ComputeDotProduct(Vector3 rightSide)
        {
            return Vector.DotProduct(_components, rightSide._components);
        }

        /// <summary>
        /// Computes the cross product of this vector and the given vector. Both vectors must be of length 3.
        /// </summary>
        /// <param name="rightSide">The right side vector to take the cross product with.</param>
        /// <returns>The cross product of this vector and the given vector.</returns>
        public Vector3 ComputeCrossProduct(Vector rightSide)
        {
            // The cross product is wrapped without a length check. Example: UnitX cross UnitY
            // gives (0, 0, 1), so the order of the operands sets the sign.
            return new Vector3(Vector.CrossProduct(_components, rightSide.ToArray()), true);
        }

        /// <summary>
        /// Computes the cross product of this vector and the given vector. Both vectors must be of length 3.
        /// </summary>
        /// <param name="rightSide">The right side vector to take the cross product with.</param>
        /// <returns>The cross product of this vector and the given vector.</returns>
        public Vector3 ComputeCrossProduct(Vector3 rightSide)
        {
            // Swapping the operands negates the result: UnitY cross UnitX gives (0, 0, -1).
            return new Vector3(Vector.CrossProduct(_components, rightSide._components), true);
        }

        /// <summary>
        /// Computes the magnitude (i.e. length) of this vector. The magnitude of a vector is computed by taking the square root of the sum of values squared.
        /// </summary>
        /// <returns>The magnitude of this vector.</returns>
        public double ComputeMagnitude()
        {
            // Example: (1, 2, 2) gives sqrt(1 + 4 + 4) = 3.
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
            // A clone is returned, so writes to it never reach this vector.
            return _components.Clone() as double[];
        }

        /// <summary>
        /// Performs a copy operation on this vector and returns it.
        /// </summary>
        /// <returns>A copy of this vector.</returns>
        public Vector3 Copy()
        {
            // The copy constructor clones the components, so the copy and the original are
            // independent.
            return new Vector3(this);
        }
        #endregion

        #region String Methods
        /// <summary>
        /// Retrieves the vector as a string in the current user culture using the given formatting description.
        /// </summary>
        /// <returns>The vector as a string using the given formatting description.</returns>
        public string ToString(string numberFormat)
        {
            // The format string is applied by the Vector helper, and the false flag keeps the
            // sensor number format off.
            return Vector.VectorToString(_components, numberFormat, false);
        }
        #endregion
        #endregion
    }
}
