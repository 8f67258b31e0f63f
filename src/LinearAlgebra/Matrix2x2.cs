using System;
using System.Collections;
using System.Collections.Generic;

namespace TorteDex.Maths.LinearAlgebra
{
    /// <summary>
    /// A <see cref="Matrix"/> of dimension 2x2.
    /// </summary>
    public class Matrix2x2
    {
        /// <summary>
        /// The elements of the <see cref="Matrix2x2"/>.
        /// </summary>
        private readonly double[,] _elements;

        /// <summary>
        /// Gets an identity Matrix with 1's along the diagonal.
        /// </summary>
        public static Matrix2x2 Identity
        {
            get
            {
                // A new double array starts as all zeros, so only the diagonal is set. A new
                // instance on each call keeps callers from sharing a mutable identity.
                double[,] identityValue = new double[2, 2];
                identityValue[0, 0] = 1.0;
                identityValue[1, 1] = 1.0;
                return new Matrix2x2(identityValue);
            }
        }

        /// <summary>
        /// Gets a zero matrix.
        /// </summary>
        public static Matrix2x2 Zero
        {
            // The default constructor already yields all zeros.
            get { return new Matrix2x2(); }
        }

        #region ToString & Equals

        /// <summary>
        /// Gets a string representation of the <see cref="Matrix2x2"/> formatted for debugging rather
        /// than for communication between third parties.
        /// </summary>
        public override string ToString()
        {
            return Matrix.MatrixToString(_elements, false);
        }
        #endregion

        #region Overloaded Operators & Collection-type Behaviors

        /// <summary>
        /// Gets the value at the provided index.
        /// </summary>
        public double this[int rowIndex, int colIndex]
        {
            get
            {
                // Indices are checked against the actual bounds. The named C properties skip this
                // check.
                Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                return _elements[rowIndex, colIndex];
            }
            set
            {
                Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                // Writes in place, so every holder of this instance sees the change.
                _elements[rowIndex, colIndex] = value;
            }
        }

        /// <summary>
        /// Performs an explicit conversion from <see cref="Matrix"/> to <see cref="Matrix2x2"/>.
        /// </summary>
        public static explicit operator Matrix2x2 (Matrix matrix)
        {
            // Size-checked by the Matrix constructor. Anything other than 2x2 throws
            // ArgumentException.
            return new Matrix2x2(matrix);
        }

        /// <summary>
        /// Performs addition between two <see cref="Matrix2x2"/>s.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A <see cref="Matrix2x2"/>.</param>
        public static Matrix2x2 operator +(Matrix2x2 leftSide, Matrix2x2 rightSide)
        {
            return leftSide.Add(rightSide);
        }

        /// <summary>
        /// Performs subtraction between two <see cref="Matrix2x2"/>s.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A <see cref="Matrix2x2"/>.</param>
        public static Matrix2x2 operator -(Matrix2x2 leftSide, Matrix2x2 rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        /// <summary>
        /// Negates the provided <see cref="Matrix2x2"/>.
        /// </summary>
        /// <param name="toNegate">A <see cref="Matrix2x2"/>.</param>
        public static Matrix2x2 operator -(Matrix2x2 toNegate)
        {
            return toNegate.Negate();
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Matrix2x2"/> and a scalar.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A scalar.</param>
        public static Matrix2x2 operator *(Matrix2x2 leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between a scalar and a <see cref="Matrix2x2"/>.
        /// </summary>
        /// <param name="leftSide">A scalar.</param>
        /// <param name="rightSide">A <see cref="Matrix2x2"/>.</param>
        public static Matrix2x2 operator *(double leftSide, Matrix2x2 rightSide)
        {
            // Scalar multiplication commutes, so both operand orders use one method.
            return rightSide.Multiply(leftSide);
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Matrix2x2"/> and a <see cref="Vector"/>.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A <see cref="Vector"/>.</param>
        public static Vector operator *(Matrix2x2 leftSide, Vector rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Matrix2x2"/> and a
        /// <see cref="Vector2"/>.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A <see cref="Vector2"/>.</param>
        public static Vector2 operator *(Matrix2x2 leftSide, Vector2 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between a <see cref="Matrix2x2"/> and a
        /// <see cref="Matrix"/>.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A <see cref="Matrix"/>.</param>
        public static Matrix operator *(Matrix2x2 leftSide, Matrix rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs multiplication between two <see cref="Matrix2x2"/>s.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A <see cref="Matrix2x2"/>.</param>
        public static Matrix2x2 operator *(Matrix2x2 leftSide, Matrix2x2 rightSide)
        {
            // Operand order matters. [[1, 2], [3, 4]] * [[0, 1], [1, 0]] = [[2, 1], [4, 3]], while
            // the reverse order gives [[3, 4], [1, 2]].
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Performs division between a <see cref="Matrix2x2"/> and a scalar.
        /// </summary>
        /// <param name="leftSide">A <see cref="Matrix2x2"/>.</param>
        /// <param name="rightSide">A scalar.</param>
        public static Matrix2x2 operator /(Matrix2x2 leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }
        #endregion

        #region Dimension Properties

        /// <summary>
        /// The dimensionality of the rows.
        /// </summary>
        public int RowDimensions
        {
            // Always 2 for a Matrix2x2 built through a size-checked path.
            get { return _elements.GetLength(0); }
        }

        /// <summary>
        /// The dimensionality of the columns.
        /// </summary>
        public int ColumnDimensions
        {
            get { return _elements.GetLength(1); }
        }

        /// <summary>
        /// The value at row 0, column 0.
        /// </summary>
        public double C00
        {
            // Direct element access with no index check, valid because _elements is kept 2x2. The
            // same holds for the C properties below.
            get { return _elements[0, 0]; }
            set { _elements[0, 0] = value; }
        }

        /// <summary>
        /// The value at row 0, column 1.
        /// </summary>
        public double C01
        {
            get { return _elements[0, 1]; }
            set { _elements[0, 1] = value; }
        }

        /// <summary>
        /// The value at row 1, column 0.
        /// </summary>
        public double C10
        {
            get { return _elements[1, 0]; }
            set { _elements[1, 0] = value; }
        }

        /// <summary>
        /// The value at row 1, column 1.
        /// </summary>
        public double C11
        {
            get { return _elements[1, 1]; }
            set { _elements[1, 1] = value; }
        }
        #endregion

        #region Parsing Methods
        /// <summary>
        /// Constructs a <see cref="Matrix2x2"/> from the provided string in the manner done by
        /// sensor's <c>ToString</c> methods.
        /// </summary>
        /// <param name="matrixString">
        /// The string to parse into a <see cref="Matrix2x2"/>. The string must be of
        /// the form "[[c00,c01],[c10,c11]]".
        /// </param>
        /// <exception cref="ArgumentException">
        /// The <c>{matrixString}</c> is not properly formatted.
        /// </exception>
        /// <exception cref="FormatException">
        /// One of the entries in the string did not represent an actual numeric value.
        /// </exception>
        /// <exception cref="RankException">
        /// One of the entries in the string had a dimension row count of more than one.
        /// </exception>
        public static Matrix2x2 Parse(string matrixString)
        {
            // Text that parses to anything other than 2x2 is rejected by the Matrix constructor.
            return new Matrix2x2(Matrix.ParseMatrixString(matrixString));
        }
        #endregion

        #region Constructors & Base_Methods

        /// <summary>
        /// Default constructor which initializes the <see cref="Matrix2x2"/> to the zero matrix.
        /// </summary>
        public Matrix2x2()
        {
            // A new double array is zero-filled, giving the zero matrix.
            _elements = new double[2, 2];
        }

        /// <summary>
        /// A constructor which allows access to private parts from within this class.
        /// </summary>
        private Matrix2x2(double[,] objectToUseForElements, bool methodSignatureDifferenter)
        {
            // Takes the array as storage with no copy and no size check. The bool only separates
            // this signature from the public array constructor.
            _elements = objectToUseForElements;
        }

        /// <summary>
        /// Constructs a <see cref="Matrix2x2"/> with each indices set to the provided
        /// <paramref name="initialValue"/>.
        /// </summary>
        /// <param name="initialValue">The value to set at each index within the array.</param>
        public Matrix2x2(double initialValue)
            : this()
        {
            // Example: an initial value of 7 gives [[7, 7], [7, 7]].
            for (int rowIndex = 0; rowIndex < RowDimensions; rowIndex++)
                for (int colIndex = 0; colIndex < ColumnDimensions; colIndex++)
                    _elements[rowIndex, colIndex] = initialValue;
        }

        /// <summary>
        /// Constructs a <see cref="Matrix2x2"/> from the provided array of doubles.
        /// </summary>
        /// <param name="values">
        /// The array of doubles from which to construct the <see cref="Matrix2x2"/>. This
        /// must be an array of dimension 2x2.
        /// </param>
        /// <exception cref="ArgumentException">
        /// The provided <paramref name="values"/> was not of dimension 2x2.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The provided value for <paramref name="values"/> was null.
        /// </exception>
        public Matrix2x2(double[,] values)
        {
            // Cloning first means the caller keeps no reference into this matrix. The size check
            // then runs on the copy.
            _elements = values.Clone() as double[,];
            EnsureCreatedWithCorrectDimensions();
        }

        /// <summary>
        /// Constructs a <see cref="Matrix2x2"/> from the provided
        /// <see cref="LinearAlgebra.Matrix"/>.
        /// </summary>
        /// <param name="matrix">The <see cref="LinearAlgebra.Matrix"/> from which
        /// to construct.</param>
        /// <exception cref="ArgumentException">
        /// The provided <paramref name="matrix"/> was not of dimension 2x2.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The provided value for <paramref name="matrix"/> was null.
        /// </exception>
        public Matrix2x2(Matrix matrix)
            : this(matrix.ToArray())
        {
            EnsureCreatedWithCorrectDimensions();
        }

        /// <summary>
        /// Constructs the <see cref="Matrix2x2"/> from the provided
        /// <see cref="Matrix2x2"/>.
        /// </summary>
        /// <param name="matrix">
        /// The <see cref="Matrix2x2"/> from which
        /// to construct.</param>
        public Matrix2x2(Matrix2x2 matrix)
        {
            // The source already holds a 2x2 array, so only the clone is needed.
            _elements = matrix._elements.Clone() as double[,];
        }

        /// <summary>
        /// Constructs the <see cref="Matrix2x2"/> by parsing the provided
        /// <see cref="IEnumerable{T}"/> of doubles. The <paramref name="flattenedValues"/>
        /// should have 4 values ordered into the first row, then the second row, etc.; e.g.,
        /// <c>[c00, c01, c10, c11]</c>
        /// </summary>
        /// <param name="flattenedValues">The flattened array values.</param>
        /// <param name="dataPackedInSetsOfRows">
        /// If true, the values in the <paramref name="flattenedValues"/> will not be reorderd
        /// when being transformed into the 2x2 <see cref="Array"/>; if false, they will be
        /// reordered. For example, if the <paramref name="flattenedValues"/> are
        /// <c>[1, 2, 3, 4]</c>, they will be converted to the 2x2 array as:
        /// <c>[[1, 2],
        ///      [3, 4]]</c>;
        /// if <paramref name="dataPackedInSetsOfRows"/> has a value of false, then the
        /// 2x2 array would instead be
        /// <c>[[1, 3],
        ///      [2, 4]]</c>.
        /// </param>
        /// <exception cref="ArgumentException">
        /// The number of entries in <paramref name="flattenedValues"/> was not 4.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The provided values for <paramref name="flattenedValues"/> was null.
        /// </exception>
        public Matrix2x2(IEnumerable<double> flattenedValues, bool dataPackedInSetsOfRows = true)
            : this ()
        {
            // The values are counted first, so input of the wrong length throws before any element
            // is written.
            List<double> values = new List<double>(flattenedValues);
            if (values.Count != 4)
                throw new ArgumentException(
                    "The number of provided values did not equal 4. " +
                        values.Count + " values were provided.");

            // The counted copy is read exactly four times, row by row, so the sequence is
            // enumerated only once.
            IEnumerator<double> iterator = values.GetEnumerator();
            for (int rowIndex = 0; rowIndex < RowDimensions; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < ColumnDimensions; columnIndex++)
                {
                    iterator.MoveNext();
                    // Only the target indices swap between the two layouts. For [1, 2, 3, 4] this
                    // gives [[1, 2], [3, 4]] or [[1, 3], [2, 4]].
                    if (dataPackedInSetsOfRows)
                        _elements[rowIndex, columnIndex] = iterator.Current;
                    else
                        _elements[columnIndex, rowIndex] = iterator.Current;
                }
            }
        }

        /// <summary>
        /// Constructs a <see cref="Matrix2x2"/> from the provided two-tiered
        /// <see cref="IList{T}"/> of doubles. The provided
        /// <paramref name="values"/> collection must be of dimension 2x2.
        /// </summary>
        /// <param name="values">
        /// The two-tiered collection of doubles from which to construct, packed in sets of
        /// rows.
        /// </param>
        /// <exception cref="ArgumentException">
        /// The provided <paramref name="values"/> was not of dimension 2x2.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The provided value for <paramref name="values"/> was null.
        /// </exception>
        public Matrix2x2(IList<double[]> values)
            : this()
        {
            // Checks the row count and the first row's length. The loop then compares every other
            // row against the first, so each row must hold exactly 2 values.
            if (values.Count != 2 || values[0].Length != 2)
                throw new ArgumentException(
                    "The provided values was not of dimension 2 x 2.");

            for (int rowIndex = 0; rowIndex < values.Count; rowIndex++)
            {
                double[] thisRow = values[rowIndex];
                // A ragged input such as [[1, 2], [3]] throws here.
                if (thisRow.Length != values[0].Length)
                    throw new ArgumentException(
                        "Not all of the sub-arrays had the same length.");

                for (int colIndex = 0; colIndex < thisRow.Length; colIndex++)
                    _elements[rowIndex, colIndex] = thisRow[colIndex];
            }
        }

        /// <summary>
        /// Performs addition.
        /// </summary>
        /// <param name="toAdd">The <see cref="Matrix2x2"/> to add to this one.</param>
        /// <exception cref="ArgumentNullException">The provided matrix was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided matrix does not have the same dimensionality as this one.
        /// </exception>
        public Matrix2x2 Add(Matrix2x2 toAdd)
        {
            // Element-wise sum, stored without cloning. Example: [[1, 2], [3, 4]] + [[1, 1], [1,
            // 1]] = [[2, 3], [4, 5]].
            return new Matrix2x2(Matrix.Add(_elements, toAdd._elements), true);
        }

        /// <summary>
        /// Performs subtraction.
        /// </summary>
        /// <param name="toSubtract">The <see cref="Matrix2x2"/> to subtract from this one.</param>
        /// <exception cref="ArgumentNullException">The provided matrix was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided matrix does not have the same dimensionality as this one.
        /// </exception>
        public Matrix2x2 Subtract(Matrix2x2 toSubtract)
        {
            // Element-wise difference, taken as this minus the argument. Example: [[1, 2], [3, 4]]
            // - [[1, 1], [1, 1]] = [[0, 1], [2, 3]].
            return new Matrix2x2(Matrix.Subtract(_elements, toSubtract._elements), true);
        }

        /// <summary>
        /// Performs multiplication between this <see cref="Matrix2x2"/> and a scalar.
        /// </summary>
        /// <param name="scalar">The scalar to multiply.</param>
        public Matrix2x2 Multiply(double scalar)
        {
            // Example: [[1, 2], [3, 4]] * 2 = [[2, 4], [6, 8]].
            return new Matrix2x2(Matrix.Multiply(_elements, scalar), true);
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="vector">The <see cref="Vector"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="Vector"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided vector was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided vector does not have a compatible dimensionality for multiplication with
        /// this vector.
        /// </exception>
        public Vector Multiply(Vector vector)
        {
            return new Vector(Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="vector">The <see cref="Vector2"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="Vector2"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided vector was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided vector does not have a compatible dimensionality for multiplication with
        /// this vector.
        /// </exception>
        public Vector2 Multiply(Vector2 vector)
        {
            // Example: [[1, 2], [3, 4]] times (5, 6) = (1*5 + 2*6, 3*5 + 4*6) = (17, 39).
            return new Vector2(Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="rightSide">The <see cref="Matrix"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="Matrix"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided matrix was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided matrix does not have a compatible dimensionality for multiplication with
        /// this matrix.
        /// </exception>
        public Matrix Multiply(Matrix rightSide)
        {
            return new Matrix(Matrix.Multiply(_elements, rightSide.ToArray()));
        }

        /// <summary>
        /// Performs multiplication.
        /// </summary>
        /// <param name="rightSide">The <see cref="Matrix2x2"/> to be multiplied by this one.</param>
        /// <returns>A <see cref="Matrix2x2"/>.</returns>
        /// <exception cref="ArgumentNullException">The provided matrix was null.</exception>
        /// <exception cref="ArgumentException">
        /// The provided matrix does not have a compatible dimensionality for multiplication with
        /// this matrix.
        /// </exception>
        public Matrix2x2 Multiply(Matrix2x2 rightSide)
        {
            // The product array is used as storage without cloning. A 2x2 times 2x2 product is
            // 2x2, so the size rule holds.
            return new Matrix2x2(Matrix.Multiply(_elements, rightSide._elements), true);
        }

        /// <summary>
        /// Performs division.
        /// </summary>
        /// <param name="scalar">The scalar by which to divide this object.</param>
        /// <exception cref="ArgumentException">The provided divisor is zero.</exception>
        public Matrix2x2 Divide(double scalar)
        {
            // Example: [[2, 4], [6, 8]] / 2 = [[1, 2], [3, 4]].
            return new Matrix2x2(Matrix.Divide(_elements, scalar), true);
        }

        /// <summary>
        /// Transposes the <see cref="Matrix2x2"/> (rows become columns and columns become rows).
        /// </summary>
        public Matrix2x2 Transpose()
        {
            // Example: [[1, 2], [3, 4]] becomes [[1, 3], [2, 4]].
            return new Matrix2x2(Matrix.Transpose(_elements), true);
        }

        /// <summary>
        /// Negates the <see cref="Matrix2x2"/> object; that is, the sign of all the elements within the
        /// <see cref="Matrix2x2"/> will be swapped.
        /// </summary>
        public Matrix2x2 Negate()
        {
            // Example: [[1, -2], [0, 4]] becomes [[-1, 2], [0, -4]].
            return new Matrix2x2(Matrix.Negate(_elements), true);
        }

        /// <summary>
        /// Performs a matrix inversion when the dimensions of the matrix permit it and the
        /// matrix is invertible.
        /// </summary>
        public Matrix2x2 ComputeInverse()
        {
            // For [[a, b], [c, d]] the inverse is [[d, -b], [-c, a]] / (ad - bc). For example,
            // [[1, 2], [3, 4]] has determinant -2 and inverse [[-2, 1], [1.5, -0.5]].
            return new Matrix2x2(Matrix.Inverse(_elements), true);
        }

        /// <summary>
        /// Computes the trace of the <see cref="Matrix2x2"/>.
        /// </summary>
        public double ComputeTrace()
        {
            // Example: [[1, 2], [3, 4]] has trace 1 + 4 = 5.
            return Matrix.Trace(_elements);
        }

        /// <summary>
        /// Gets the contents of the <see cref="Matrix2x2"/> at the specified column as a
        /// <see cref="Vector2"/>.
        /// </summary>
        /// <param name="columnIndex">The index of the column whose contents are desired.</param>
        public Vector2 GetColumnVector(int columnIndex)
        {
            return new Vector2(Matrix.GetColumnVector(_elements, columnIndex));
        }

        /// <summary>
        /// Gets the contents of the <see cref="Matrix2x2"/> at the specified row as a
        /// <see cref="Vector2"/>.
        /// </summary>
        /// <param name="rowIndex">The index of the row whose contents are desired.</param>
        public Vector2 GetRowVector(int rowIndex)
        {
            // Row i of the matrix is column i of its transpose, so one column helper serves both.
            return new Vector2(Matrix.GetColumnVector(Matrix.Transpose(_elements), rowIndex));
        }

        /// <summary>
        /// Gets the multi-dimensional array representing the matrix.
        /// </summary>
        public double[,] ToArray()
        {
            // Returns a clone, so writes to the returned array do not reach this matrix.
            return _elements.Clone() as double[,];
        }

        /// <summary>
        /// Gets the contents of the Matrix2x2 as a flattened array of doubles in row order by
        /// default or column order if the optional parameter <paramref name="inRowOrder"/> is
        /// set to <c>False</c>.
        /// </summary>
        /// <param name="inRowOrder">
        /// [Optional, Default value: <c>True</c>]. If <c>True</c>, the flattened array is ordered
        /// as <c>[c00 c01 c10 c11]</c>; if <c>False</c>, the flattened array
        /// will be ordered as <c>[[c00 c10 c01 c11]</c>.
        /// </param>
        public double[] ToFlattenedArray(bool inRowOrder = true)
        {
            // For [[1, 2], [3, 4]], row order gives [1, 2, 3, 4] and column order gives [1, 3, 2,
            // 4].
            return Matrix.ConvertToFlattenedArray(_elements, inRowOrder);
        }

        /// <summary>
        /// Copies the Matrix2x2 into a new Matrix2x2.
        /// </summary>
        public Matrix2x2 Copy()
        {
            // The copy constructor clones the array, so the two matrices never share storage.
            return new Matrix2x2(this);
        }

        private void EnsureCreatedWithCorrectDimensions()
        {
            // Runs after the array is stored, so the message can report the rejected shape.
            if (RowDimensions != 2 || ColumnDimensions != 2)
                throw new ArgumentException(
                        "The provided values did not have a dimension of [2, 2] and instead had a dimension of [" +
                            RowDimensions + ", " + ColumnDimensions + "]."
                    );
        }
        #endregion
    }
}
