using System;
using System.Collections.Generic;
using TorteDex.Maths.Kinematics;

namespace TorteDex.Maths.LinearAlgebra
{
    /// <summary>
    /// An implementation of a 4 x 4 matrix of doubles. Doubles the size of this matrix should suffice for most cases.
    /// </summary>
    public class Matrix4x4
    {
        #region Class Members
        /// <summary>
        /// A matrix where all values have been initialized to zero.
        /// </summary>
        public static Matrix4x4 Zero { get { return new Matrix4x4(); } }

        /// <summary>
        /// Returns an identity 4 x 4 matrix.
        /// </summary>
        public static Matrix4x4 Identity
        {
            // A fresh array is built on every read, so a caller that changes the returned identity
            // never alters the identity seen by later callers.
            get
            {
                // This goes through the copying constructor, so the literal is cloned and its 4 x
                // 4 shape is checked once per call.
                return new Matrix4x4(new double[,]
                {
                    { 1, 0, 0, 0 },
                    { 0, 1, 0, 0 },
                    { 0, 0, 1, 0 },
                    { 0, 0, 0, 1 }
                });
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// The reference is readonly but the contents are not: the indexer and the C properties
        /// write straight into this array, so every instance stays mutable.
        /// </summary>
        private readonly double[,] _elements;

        #endregion

        #region Data Accessors and Mutators
        /// <summary>
        /// Retrieves the matrix as a string in the current user culture.
        /// </summary>
        /// <returns>The matrix as a string.</returns>
        public override string ToString()
        {
            // The false flag selects the plain number format; the Vector3 overload that takes a
            // flag lets callers choose the sensor number format instead.
            return Matrix.MatrixToString(_elements, false);
        }

        /// <summary>
        /// Retrieves or modifies an element of the matrix using its row and column index. The row index should be between 0 and 3. The column index should be between 0 and 3.
        /// </summary>
        /// <param name="rowIndex">The row index of the item. This value must be between 0 and 3.</param>
        /// <param name="colIndex">The column index of the item. This value must be between 0 and 3.</param>
        /// <remarks>Calling this method with indices that do not exist within this matrix will result in an <see cref="System.IndexOutOfRangeException"/> being thrown within this method.</remarks>
        /// <returns>The item as the specified indices.</returns>
        public double this[int rowIndex, int colIndex]
        {
            get
            {
                // Indices are checked against the live array bounds before access, so a bad index
                // is reported by the Matrix helper and not by the array itself.
                Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                return _elements[rowIndex, colIndex];
            }
            set
            {
                // Setting uses the same check as getting, so an out-of-range write leaves the
                // matrix unchanged.
                Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                _elements[rowIndex, colIndex] = value;
            }
        }
        #endregion

        #region Operator Overloads
        /// <summary>
        /// Explicit cast from a 4 x 4 matrix type to a general purpose instance of the <see cref="Matrix"/> class.
        /// </summary>
        /// <param name="matrix">The matrix object that this <see cref="Matrix"/> instance will become.</param>
        public static explicit operator Matrix4x4(Matrix matrix)
        {
            // This cast is explicit because it can fail: a general matrix that is not 4 x 4 makes
            // the constructor throw an ArgumentException.
            return new Matrix4x4(matrix);
        }

        /// <summary>
        /// Adds one matrix instance to another matrix instance.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the addition operator.</param>
        /// <param name="rightSide">Right side matrix to the addition operator.</param>
        /// <returns>The result of adding the two matrices together.</returns>
        public static Matrix4x4 operator +(Matrix4x4 leftSide, Matrix4x4 rightSide)
        {
            return leftSide.Add(rightSide);
        }

        /// <summary>
        /// Subtracts one matrix instance from another matrix instance.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the subtraction operator.</param>
        /// <param name="rightSide">Right side matrix to the subtraction operator.</param>
        /// <returns>The result of subtracting the two matrices together.</returns>
        public static Matrix4x4 operator -(Matrix4x4 leftSide, Matrix4x4 rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        /// <summary>
        /// Negates a matrix.
        /// </summary>
        /// <param name="toNegate">A matrix to negate.</param>
        /// <returns>A negated matrix.</returns>
        public static Matrix4x4 operator -(Matrix4x4 toNegate)
        {
            return toNegate.Negate();
        }

        /// <summary>
        /// Multiplication between a matrix and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side scalar to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Matrix4x4 operator *(Matrix4x4 leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between a matrix and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side scalar to the multiplication operator.</param>
        /// <param name="rightSide">Right side matrix to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Matrix4x4 operator *(double leftSide, Matrix4x4 rightSide)
        {
            // Scalar multiplication commutes, so the scalar-first form reuses Multiply on the
            // matrix with the operands swapped.
            return rightSide.Multiply(leftSide);
        }

        /// <summary>
        /// Multiplication between a matrix and a vector. 
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side vector to the multiplication operator.</param>
        /// <returns>The result of multiplying a matrix by a vector.</returns>
        public static Vector operator *(Matrix4x4 leftSide, Vector rightSide)
        {
            // The product has the general Vector type because the right side may have any length;
            // only the helper's own rules limit which lengths work.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between a matrix and a vector. 
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side vector to the multiplication operator.</param>
        /// <returns>The result of multiplying a matrix by a vector.</returns>
        public static Vector4 operator *(Matrix4x4 leftSide, Vector4 rightSide)
        {
            // The vector is treated as a column, so each result component is the dot product of
            // one matrix row with the vector.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between two matrix instances.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side matrix to the multiplication operator.</param>
        /// <returns>The result of multiplying two matrix instances together.</returns>
        public static Matrix operator *(Matrix4x4 leftSide, Matrix rightSide)
        {
            // The result is a general Matrix because a 4 x n matrix times an n x p matrix gives 4
            // x p, which need not be square.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between two matrix instances.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side matrix to the multiplication operator.</param>
        /// <returns>The result of multiplying two matrix instances together.</returns>
        public static Matrix4x4 operator *(Matrix4x4 leftSide, Matrix4x4 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Division of a matrix by a scalar.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the division operator.</param>
        /// <param name="rightSide">Right side scalar to the division operator.</param>
        /// <returns>The result of dividing a matrix by a scalar.</returns>
        public static Matrix4x4 operator /(Matrix4x4 leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Retrieves the number of rows in this matrix.
        /// </summary>
        /// <remarks>For a matrix with dimensions 4 x 4, this would return 4.</remarks>
        public int RowDimensions
        {
            // This reads the array's first dimension, so it reports the real row count even if the
            // backing array was wrapped without a shape check.
            get { return _elements.GetLength(0); }
        }

        /// <summary>
        /// Retrieves the number of columns in this matrix.
        /// </summary>
        /// <remarks>For a matrix with dimensions 4 x 4, this would return 4.</remarks>
        public int ColumnDimensions
        {
            get { return _elements.GetLength(1); }
        }


        /// <summary>
        /// Retrieves or modifies the top left element in the matrix.
        /// </summary>
        public double C00
        {
            // The fixed C properties index the array directly with constant indices and skip the
            // indexer's check; the first digit is the row and the second is the column.
            get
            {
                return _elements[0, 0];
            }
            set
            {
                _elements[0, 0] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 1, row 0.
        /// </summary>
        public double C01
        {
            get
            {
                return _elements[0, 1];
            }
            set
            {
                _elements[0, 1] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 2, row 0.
        /// </summary>
        public double C02
        {
            get
            {
                return _elements[0, 2];
            }
            set
            {
                _elements[0, 2] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 3, row 0.
        /// </summary>
        public double C03
        {
            get
            {
                return _elements[0, 3];
            }
            set
            {
                _elements[0, 3] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 0, row 1.
        /// </summary>
        public double C10
        {
            get
            {
                return _elements[1, 0];
            }
            set
            {
                _elements[1, 0] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 1, row 1.
        /// </summary>
        public double C11
        {
            get
            {
                return _elements[1, 1];
            }
            set
            {
                _elements[1, 1] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 2, row 1.
        /// </summary>
        public double C12
        {
            get
            {
                return _elements[1, 2];
            }
            set
            {
                _elements[1, 2] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 3, row 1.
        /// </summary>
        public double C13
        {
            get
            {
                return _elements[1, 3];
            }
            set
            {
                _elements[1, 3] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 0, row 2.
        /// </summary>
        public double C20
        {
            get
            {
                return _elements[2, 0];
            }
            set
            {
                _elements[2, 0] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 1, row 2.
        /// </summary>
        public double C21
        {
            get
            {
                return _elements[2, 1];
            }
            set
            {
                _elements[2, 1] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 2, row 2.
        /// </summary>
        public double C22
        {
            get
            {
                return _elements[2, 2];
            }
            set
            {
                _elements[2, 2] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 3, row 2.
        /// </summary>
        public double C23
        {
            get
            {
                return _elements[2, 3];
            }
            set
            {
                _elements[2, 3] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 0, row 3.
        /// </summary>
        public double C30
        {
            get
            {
                return _elements[3, 0];
            }
            set
            {
                _elements[3, 0] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 1, row 3.
        /// </summary>
        public double C31
        {
            get
            {
                return _elements[3, 1];
            }
            set
            {
                _elements[3, 1] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 2, row 3.
        /// </summary>
        public double C32
        {
            get
            {
                return _elements[3, 2];
            }
            set
            {
                _elements[3, 2] = value;
            }
        }

        /// <summary>
        /// Retrieves or modifies the bottom right element in the matrix.
        /// </summary>
        public double C33
        {
            get
            {
                return _elements[3, 3];
            }
            set
            {
                _elements[3, 3] = value;
            }
        }
        #endregion

        #region String Based Constructors
        /// <summary>
        /// Parses a string of delimited numbers into a 4 x 4 matrix.
        /// </summary>
        /// <param name="matrixString">A string of delimited numbers.</param>
        /// <remarks>An example of how the "to string" would look: "1, 2, 3, 4; 5, 6, 7, 8; 9, 10, 11, 12; 13, 14, 15, 16". Semi-colons define row breaks while commas, spaces, pipes, and hashtags all denote entry delimiters.</remarks>
        /// <returns>A matrix defined using the culture.</returns>
        public static Matrix4x4 Parse(string matrixString)
        {
            // The parsed rows are checked in the general-matrix constructor, so a string whose
            // rows are not all four entries long, or that has other than four rows, ends in an
            // ArgumentException.
            return new Matrix4x4(Matrix.ParseMatrixString(matrixString));
        }
        #endregion

        #region De Facto Standard Constructors

        /// <summary>
        /// A 4 x 4 matrix where all values have been initialized to zero.
        /// </summary>
        public Matrix4x4()
        {
            // A new double array starts filled with zeros, which is what Zero and the chained
            // constructors rely on.
            _elements = new double[4, 4];
        }

        /// <summary>
        /// Wraps the given array directly without copying or checking it.
        /// </summary>
        /// <param name="objectToUseForElements">The array that becomes the backing store of this matrix.</param>
        /// <param name="methodSignatureDifferenter">Only distinguishes this constructor from the copying one.</param>
        Matrix4x4(double[,] objectToUseForElements, bool methodSignatureDifferenter)
        {
            // This wraps the array without copying it and without a shape check. Only pass an
            // array of exactly 4 x 4 that nothing else holds or writes to, or this matrix will
            // change when that array does.
            _elements = objectToUseForElements;
        }

        /// <summary>
        /// Constructs a 4-row by 4-column matrix and initializes the value of all of the
        /// elements to the provided value.
        /// </summary>
        /// <param name="initialValue">The value that all of the items in the matrix should be initialized to.</param>
        public Matrix4x4(double initialValue)
            : this()
        {
            // The loop bounds are read from the array just created by the chained constructor, so
            // they are always 4 x 4.
            for (int rowIndex = 0; rowIndex < RowDimensions; rowIndex++)
            {
                for (int colIndex = 0; colIndex < ColumnDimensions; colIndex++)
                {
                    _elements[rowIndex, colIndex] = initialValue;
                }
            }
        }

        /// <summary>
        /// Creates a matrix by copying the elements from the provided two-dimensional array.
        /// </summary>
        /// <param name="values">The values(s) that this matrix should contain.</param>
        public Matrix4x4(double[,] values)
        {
           
            // Cloning keeps later changes to the caller's array out of this matrix. A null array
            // throws a NullReferenceException here, before the shape check runs.
            _elements = values.Clone() as double[,];
            // The shape is checked after cloning, so a rejected array leaves no partly built
            // matrix behind: the constructor throws.
            EnsureCreatedWithCorrectDimensions();
        }

        /// <summary>
        /// Creates a 4x4 matrix using an existing <see cref="Matrix"/> instance.
        /// </summary>
        /// <param name="matrix">The matrix that this 4x4 matrix should initialize its data with.</param>
        public Matrix4x4(Matrix matrix)
        {
            
            // ToArray gives a separate array, and any shape is accepted at this point. The next
            // line rejects anything other than 4 x 4.
            _elements = matrix.ToArray();
            EnsureCreatedWithCorrectDimensions();
        }

        /// <summary>
        /// Constructs a 4x4 matrix using an existing 4x4 matrix. This is equavalent to a copy constructor.
        /// </summary>
        /// <param name="matrix">The matrix that this 4x4 matrix should initialize its data with.</param>
        public Matrix4x4(Matrix4x4 matrix)
        {
            // No shape check is needed because the source is already a Matrix4x4. Cloning makes
            // the two instances independent.
            _elements = matrix._elements.Clone() as double[,];
        }

        /// <summary>
        /// Creates a matrix by copying the elements from the provided one-dimensional list.
        /// </summary>
        /// <param name="flattenedValues">The values(s) that this matrix should contain, but they're in a flattened, 1D array format.</param>
        /// <param name="dataPackedInSetsOfRows">The order in which the data was packed during flattening.</param>
        public Matrix4x4(IEnumerable<double> flattenedValues, bool dataPackedInSetsOfRows = true)
            : this()
        {
            // The values are copied into a list to count them. Any count other than 16 throws
            // before a single element is written.
            List<double> valueList = new List<double>(flattenedValues);
            if (valueList.Count != 16)
                throw new ArgumentException(string.Format("The number of provided values did not equal 16. {0} values were provided.", valueList.Count));

            // The elements are read from the counted list, so the sequence is enumerated only
            // once.
            var enumerator = valueList.GetEnumerator();

            for (int rowIndex = 0; rowIndex < 4; rowIndex++)
            {
                for (int colIndex = 0; colIndex < 4; colIndex++)
                {
                    enumerator.MoveNext();
                    // In row order, values 1..16 fill row 0 with 1, 2, 3, 4. In column order, the
                    // same values fill column 0 with 1, 2, 3, 4, so element [1, 0] is 2 instead of
                    // 5.
                    if (dataPackedInSetsOfRows)
                        _elements[rowIndex, colIndex] = enumerator.Current;
                    else
                        _elements[colIndex, rowIndex] = enumerator.Current;
                }
            }
        }

        /// <summary>
        /// Constructs a 4x4 matrix by copying the values from a given matrix, which is provided as a list of arrays that
        /// contain the data for each of the rows in that matrix.
        /// </summary>
        /// <param name="values">The values that should be used for initialization of this 4x4 matrix. The given array must be four elements long and each element must be an
        /// array of four elements.</param>
        public Matrix4x4(IList<double[]> values)
            : this()
        {
            // Only the outer count and the first row's length are checked here. The loop below
            // checks every other row against that first row, so every row must hold four entries.
            if (values.Count != 4 || values[0].Length != 4)
                throw new ArgumentException("The provided values was not of dimension 4 x 4.");

            for (int rowIndex = 0; rowIndex < values.Count; rowIndex++)
            {
                // A null row throws a NullReferenceException when its length is read on the next
                // line.
                double[] thisRow = values[rowIndex];
                // Rows are compared with row 0, which is already known to have length 4. A ragged
                // input throws only after the earlier rows have been copied into this new
                // instance, and that instance is then discarded.
                if (thisRow.Length != values[0].Length)
                    throw new ArgumentException("Not all of the sub-arrays had the same length.");

                for (int colIndex = 0; colIndex < thisRow.Length; colIndex++)
                {
                    _elements[rowIndex, colIndex] = thisRow[colIndex];
                }
            }
        }
        #endregion

        #region Instance Methods

        #region Mathematical Methods

        #region Matrix Algebra
        /// <summary>
        /// Adds this m-by-n matrix to a second m-by-n matrix and returns the sum.
        /// </summary>
        /// <param name="toAdd">A matrix to add to this matrix.</param>
        /// <returns>The addition result of this matrix plus the given matrix.</returns>
        public Matrix4x4 Add(Matrix4x4 toAdd)
        {
            // The helper's result array is wrapped without copying. This relies on the result
            // being a new 4 x 4 array that no other object keeps.
            return new Matrix4x4(Matrix.Add(_elements, toAdd._elements), true);
        }
        
        /// <summary>
        /// Subtracts a second m-by-n matrix from this m-by-n matrix and returns the difference.
        /// </summary>
        /// <param name="toSubtract">A matrix to subtract from this matrix.</param>
        /// <returns>The subtraction result of this matrix minus the given matrix.</returns>
        public Matrix4x4 Subtract(Matrix4x4 toSubtract)
        {
            return new Matrix4x4(Matrix.Subtract(_elements, toSubtract._elements), true);
        }

        /// <summary>
        /// Multiplies this matrix by a scalar and returns the result.
        /// </summary>
        /// <param name="scalar">A scalar to multiply by this m-by-n matrix.</param>
        /// <returns>The multiplication result of this matrix times the scalar.</returns>
        public Matrix4x4 Multiply(double scalar)
        {
            return new Matrix4x4(Matrix.Multiply(_elements, scalar), true);
        }

        /// <summary>
        /// Multiples by this m-by-n matrix by a vector of length n and returns the resulting vector.
        /// </summary>
        /// <param name="vector">A vector of lenth n.</param>
        /// <returns>The multiplication result between this matrix of dimension m-by-n and a vector of length n.</returns>
        /// <remarks>The vector will always be interpreted as a column vector in this operation.</remarks>
        public Vector Multiply(Vector vector)
        {
            // Each call copies the vector with ToArray, so the product never shares storage with
            // the argument.
            return new Vector(Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Multiples by this m-by-n matrix by a vector of length n and returns the resulting vector.
        /// </summary>
        /// <param name="vector">A vector of lenth n.</param>
        /// <returns>The multiplication result between this matrix of dimension m-by-n and a vector of length n.</returns>
        /// <remarks>The vector will always be interpreted as a column vector in this operation.</remarks>
        public Vector4 Multiply(Vector4 vector)
        {
            return new Vector4(Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Multiplies this m-by-n matrix by a second matrix with dimension n-by-p and returns the resulting m-by-p matrix.
        /// </summary>
        /// <param name="rightSide">A matrix of dimension n-by-p.</param>
        /// <returns>The multiplication result between this matrix of dimension m-by-n and given matrix with dimension n-by-p.</returns>
        public Matrix Multiply(Matrix rightSide)
        {
            // Both operands are given to the helper as arrays. The rule that the right side must
            // have four rows is enforced there, not here.
            return new Matrix(Matrix.Multiply(_elements, rightSide.ToArray()));
        }

        /// <summary>
        /// Multiplies this 4 x 4 matrix by a second 4 x 4 matrix and returns the resulting 4 x 4 matrix.
        /// </summary>
        /// <param name="rightSide">A 4 x 4 matrix.</param>
        /// <returns>The multiplication result between this matrix 4 x 4 matrix and given matrix.</returns>
        public Matrix4x4 Multiply(Matrix4x4 rightSide)
        {
            return new Matrix4x4(Matrix.Multiply(_elements, rightSide._elements), true);
        }

        /// <summary>
        /// Divides this matrix by a scalar and returns the quotient.
        /// </summary>
        /// <param name="scalar">A scalar by which to divide this 4 x 4 matrix.</param>
        /// <returns>The quotient between this matrix 4 x 4 matrix and the given dividend.</returns>
        public Matrix4x4 Divide(double scalar)
        {
            // Division by zero follows double arithmetic and gives infinities or NaN unless the
            // Matrix helper rejects it.
            return new Matrix4x4(Matrix.Divide(_elements, scalar), true);
        }

        /// <summary>
        /// Computes the transpose of this 4 x 4 matrix. Interchanges the rows and columns.
        /// </summary>
        /// <returns>A transposed version of this 4 x 4 matrix.</returns>
        public Matrix4x4 Transpose()
        {
            return new Matrix4x4(Matrix.Transpose(_elements), true);
        }

        /// <summary>
        /// Computes the negation of this 4 x 4 matrix.
        /// </summary>
        /// <returns>A negation of this 4 x 4 matrix.</returns>
        public Matrix4x4 Negate()
        {
            return new Matrix4x4(Matrix.Negate(_elements), true);
        }

        /// <summary>
        /// Computes the inverse of this 4 x 4 matrix.
        /// </summary>
        /// <returns>The inverse of this 4 x 4 matrix.</returns>
        public Matrix4x4 ComputeInverse()
        {
            // The inverse result is wrapped unchecked. How a singular matrix is handled is decided
            // entirely by Matrix.Inverse.
            return new Matrix4x4(Matrix.Inverse(_elements), true);
        }

        /// <summary>
        /// Computes the trace of this 4 x 4 matrix. The trace is the sum of the diagonal elements.
        /// </summary>
        /// <returns>The trace of this 4 x 4 matrix.</returns>
        public double ComputeTrace()
        {
            // Example: for the identity matrix the trace is 1 + 1 + 1 + 1 = 4.
            return Matrix.Trace(_elements);
        }
        #endregion

        #region Vector Extraction 
        /// <summary>
        /// Extracts the column at the given index and returns it as a column vector.
        /// </summary>
        /// <param name="columnIndex">The column index that the column vector should be extracted from.</param>
        /// <returns>A vector corresponding to the specified column.</returns>
        public Vector4 GetColumnVector(int columnIndex)
        {
            return new Vector4(Matrix.GetColumnVector(_elements, columnIndex));
        }

        /// <summary>
        /// Extracts the row at the given index and returns it as a vector.
        /// </summary>
        /// <param name="rowIndex">The row index that the row vector should be extracted from.</param>
        /// <returns>A vector corresponding to the specified row.</returns>
        public Vector4 GetRowVector(int rowIndex)
        {
            // Row r of a matrix is column r of its transpose. This allocates a full transposed
            // copy just to read four values.
            return new Vector4(Matrix.GetColumnVector(Matrix.Transpose(_elements), rowIndex));
        }
        #endregion
        #endregion

        #region Miscelaneous Methods
        /// <summary>
        /// Converts this matrix into a two-dimensional array of doubles. If modifications
        /// are made to this array, out copy of the data will not be reflected and no exceptions
        /// will be raised.
        /// </summary>
        /// <returns>The two-dimensional array representation of this matrix.</returns>
        public double[,] ToArray()
        {
            // A clone is returned, so callers can change the array freely without touching this
            // matrix.
            return _elements.Clone() as double[,];
        }

        /// <summary>
        /// Converts this matrix into a two-dimensional array of doubles, but in which all of the values 
        /// still in the appropriate location based on the ordering, but they're moved into a one dimensional
        /// array.
        /// </summary>
        /// <param name="inRowOrder">A boolean that indicates if the values should be laid out along the first dimension (rows first) or along the second (columns first). Default in a true, resulting in a array where the rows are placed in sequentially. If false, columns are placed in sequentially.</param>
        /// <returns>A flattened array representing this matrix.</returns>
        public double[] ToFlattenedArray(bool inRowOrder = true)
        {
            // Example: with row order the identity flattens to 1, 0, 0, 0, 0, 1, ...; for the
            // identity, column order gives the same sequence.
            return Matrix.ConvertToFlattenedArray(_elements, inRowOrder);
        }

        /// <summary>
        /// Performs a copy operation on this matrix and returns it.
        /// </summary>
        /// <returns>A copy of this matrix.</returns>
        public Matrix4x4 Copy()
        {
            // Copying goes through the copy constructor, which clones the backing array, so the
            // copy and the original never share storage.
            return new Matrix4x4(this);
        }
        #endregion
        #endregion

        #region Helper Methods

        /// <summary>
        /// Ensures that this matrix was created with the correct dimensions.
        /// </summary>
        void EnsureCreatedWithCorrectDimensions()
        {
            // Example: a 3 x 4 input gives the message "...instead had a dimension of [3, 4]."
            if (RowDimensions != 4 || ColumnDimensions != 4)
                throw new ArgumentException(string.Format("The provided values did not have a dimension of [4, 4] and instead had a dimension of [{0}, {1}].", RowDimensions, ColumnDimensions));
        }
        #endregion
    }
}
