using System;
using System.Collections.Generic;
using TorteDex.Maths.Kinematics;

namespace TorteDex.Maths.LinearAlgebra
{
    /// <summary>
    /// An implementation of a 3 x 3 matrix of doubles. Doubles the size of this matrix should suffice for most cases.
    /// </summary>
    public class Matrix3x3
    {
        #region Class Members
        /// <summary>
        /// A matrix where all values have been initialized to zero.
        /// </summary>
        public static Matrix3x3 Zero { get { return new Matrix3x3(); } }

        /// <summary>
        /// Returns an identity 3 x 3 matrix.
        /// </summary>
        public static Matrix3x3 Identity
        {
            // A fresh array is built on every read, so changing the returned identity never alters
            // later reads.
            get
            {
                // The literal goes through the copying constructor, so it is cloned and its 3 x 3
                // shape is checked each time.
                return new Matrix3x3(new double[,] 
                {
                    { 1, 0, 0 },
                    { 0, 1, 0 },
                    { 0, 0, 1 }
                });
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// The reference is readonly but the elements are writable through the indexer and the C
        /// properties.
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
            // The false flag selects the plain number format.
            return Matrix.MatrixToString(_elements, false);
        }

        /// <summary>
        /// Retrieves or modifies an element of the matrix using its row and column index. The row index should be between 0 and 2. The column index should be between 0 and 2.
        /// </summary>
        /// <param name="rowIndex">The row index of the item. This value must be between 0 and 2.</param>
        /// <param name="colIndex">The column index of the item. This value must be between 0 and 2.</param>
        /// <remarks>Calling this method with indices that do not exist within this matrix will result in an <see cref="System.IndexOutOfRangeException"/> being thrown within this method.</remarks>
        /// <returns>The item as the specified indices.</returns>
        public double this[int rowIndex, int colIndex]
        {
            get
            {
                // Indices are checked against the array's real bounds before access; the Matrix
                // helper decides how a bad index is reported.
                Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                return _elements[rowIndex, colIndex];
            }
            set
            {
                // The same check guards writes, so an out-of-range set leaves the matrix
                // unchanged.
                Matrix.EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                _elements[rowIndex, colIndex] = value;
            }
        }
        #endregion

        #region Operator Overloads
        /// <summary>
        /// Explicit cast from a 3 x 3 matrix type to a general purpose instance of the <see cref="Matrix"/> class.
        /// </summary>
        /// <param name="matrix">The matrix object that this <see cref="Matrix"/> instance will become.</param>
        public static explicit operator Matrix3x3(Matrix matrix)
        {
            // This cast is explicit because it throws an ArgumentException when the general matrix
            // is not 3 x 3.
            return new Matrix3x3(matrix);
        }

        /// <summary>
        /// Implicit cast from a <see cref="Dcm"/> to a 3 x 3 matrix.
        /// </summary>
        /// <param name="dcm">The <see cref="Dcm"/> that should be converted.</param>
        public static implicit operator Matrix3x3(Dcm dcm)
        {
            // This cast is implicit, so a Dcm can be passed wherever a Matrix3x3 is expected. The
            // constructor copies the Dcm's array without a shape check.
            return new Matrix3x3(dcm);
        }

        /// <summary>
        /// Adds one matrix instance to another matrix instance.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the addition operator.</param>
        /// <param name="rightSide">Right side matrix to the addition operator.</param>
        /// <returns>The result of adding the two matrices together.</returns>
        public static Matrix3x3 operator +(Matrix3x3 leftSide, Matrix3x3 rightSide)
        {
            return leftSide.Add(rightSide);
        }

        /// <summary>
        /// Subtracts one matrix instance from another matrix instance.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the subtraction operator.</param>
        /// <param name="rightSide">Right side matrix to the subtraction operator.</param>
        /// <returns>The result of subtracting the two matrices together.</returns>
        public static Matrix3x3 operator -(Matrix3x3 leftSide, Matrix3x3 rightSide)
        {
            return leftSide.Subtract(rightSide);
        }

        /// <summary>
        /// Negates a matrix.
        /// </summary>
        /// <param name="toNegate">A matrix to negate.</param>
        /// <returns>A negated matrix.</returns>
        public static Matrix3x3 operator -(Matrix3x3 toNegate)
        {
            return toNegate.Negate();
        }

        /// <summary>
        /// Multiplication between a matrix and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side scalar to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Matrix3x3 operator *(Matrix3x3 leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between a matrix and a scalar.
        /// </summary>
        /// <param name="leftSide">Left side scalar to the multiplication operator.</param>
        /// <param name="rightSide">Right side matrix to the multiplication operator.</param>
        /// <returns>The result of multiplying a vector by a scalar.</returns>
        public static Matrix3x3 operator *(double leftSide, Matrix3x3 rightSide)
        {
            // Scalar multiplication commutes, so this form reuses Multiply on the matrix.
            return rightSide.Multiply(leftSide);
        }


        /// <summary>
        /// Multiplication between a matrix and a vector. 
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side vector to the multiplication operator.</param>
        /// <returns>The result of multiplying a matrix by a vector.</returns>
        public static Vector operator *(Matrix3x3 leftSide, Vector rightSide)
        {
            // The vector is treated as a column, and the result keeps the general Vector type.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between a matrix and a vector.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side vector to the multiplication operator.</param>
        /// <returns>The result of multiplying a matrix by a vector.</returns>
        public static Vector3 operator *(Matrix3x3 leftSide, Vector3 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between two matrix instances.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side matrix to the multiplication operator.</param>
        /// <returns>The result of multiplying two matrix instances together.</returns>
        public static Matrix operator *(Matrix3x3 leftSide, Matrix rightSide)
        {
            // A 3 x n matrix times an n x p matrix gives 3 x p, so the result is the general
            // Matrix type.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Multiplication between two matrix instances.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the multiplication operator.</param>
        /// <param name="rightSide">Right side matrix to the multiplication operator.</param>
        /// <returns>The result of multiplying two matrix instances together.</returns>
        public static Matrix3x3 operator *(Matrix3x3 leftSide, Matrix3x3 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Division of a matrix by a scalar.
        /// </summary>
        /// <param name="leftSide">Left side matrix to the division operator.</param>
        /// <param name="rightSide">Right side scalar to the division operator.</param>
        /// <returns>The result of dividing a matrix by a scalar.</returns>
        public static Matrix3x3 operator /(Matrix3x3 leftSide, double rightSide)
        {
            return leftSide.Divide(rightSide);
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Retrieves the number of rows in this matrix.
        /// </summary>
        /// <remarks>For a matrix with dimensions 3 x 3, this would return 3.</remarks>
        public int RowDimensions
        {
            // This reads the array's first dimension, so it reports the true row count.
            get { return _elements.GetLength(0); }
        }

        /// <summary>
        /// Retrieves the number of columns in this matrix.
        /// </summary>
        /// <remarks>For a matrix with dimensions 3 x 3, this would return 3.</remarks>
        public int ColumnDimensions
        {
            get { return _elements.GetLength(1); }
        }

        /// <summary>
        /// Retrieves or modifies the element at column 0, row 0.
        /// </summary>
        public double C00
        {
            get
            {
                // The C properties use constant indices and skip the indexer's check; the first
                // digit is the row and the second is the column.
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
        #endregion

        #region String Based Constructors
        /// <summary>
        /// Parses a string of delimited numbers into a 3 x 3 matrix.
        /// </summary>
        /// <param name="matrixString">A string of delimited numbers.</param>
        /// <remarks>An example of how the "to string" would look: "1, 2, 3; 4, 5, 6; 7, 8, 9". Semi-colons define row breaks while commas, spaces, pipes, and hashtags all denote entry delimiters.</remarks>
        /// <returns>A matrix defined using the culture.</returns>
        public static Matrix3x3 Parse(string matrixString)
        {
            // A string that does not describe three rows of three entries is rejected by the
            // general-matrix constructor with an ArgumentException.
            return new Matrix3x3(Matrix.ParseMatrixString(matrixString));
        }
        #endregion

        #region De Facto Standard Constructors

        /// <summary>
        /// A 3 x 3 matrix where all values have been initialized to zero.
        /// </summary>
        public Matrix3x3()
        {
            // A new double array starts filled with zeros; Zero and the chained constructors
            // depend on that.
            _elements = new double[3, 3];
        }

        /// <summary>
        /// Wraps the given array directly without copying or checking it.
        /// </summary>
        /// <param name="objectToUseForElements">The array that becomes the backing store of this matrix.</param>
        /// <param name="methodSignatureDifferenter">Only distinguishes this constructor from the copying one.</param>
        Matrix3x3(double[,] objectToUseForElements, bool methodSignatureDifferenter)
        {
            // This wraps the array without a copy or a shape check. Pass only a 3 x 3 array that
            // no other object holds or writes to.
            _elements = objectToUseForElements;
        }

        /// <summary>
        /// Constructs a 3-row by 3-column matrix and initializes the value of all of the
        /// elements to the provided value.
        /// </summary>
        /// <param name="initialValue">The value that all of the items in the matrix should be initialized to.</param>
        public Matrix3x3(double initialValue)
            : this()
        {
            for (int rowIndex = 0; rowIndex < RowDimensions; rowIndex++)
            {
                for (int colIndex = 0; colIndex < ColumnDimensions; colIndex++)
                {
                    // Every element is overwritten, so the zeros from the chained constructor
                    // never remain.
                    _elements[rowIndex, colIndex] = initialValue;
                }
            }
        }

        /// <summary>
        /// Creates a matrix by copying the elements from the provided two-dimensional array.
        /// </summary>
        /// <param name="values">The values(s) that this matrix should contain.</param>
        public Matrix3x3(double[,] values)
        {
           
            // Cloning keeps the caller's array separate from this matrix. A null array throws a
            // NullReferenceException here.
            _elements = values.Clone() as double[,];
            // The shape is checked after cloning; a wrong shape throws instead of leaving a
            // misshaped matrix.
            EnsureCreatedWithCorrectDimensions();
        }

        /// <summary>
        /// Creates a 3x3 matrix using an existing <see cref="Matrix"/> instance.
        /// </summary>
        /// <param name="matrix">The matrix that this 3x3 matrix should initialize its data with.</param>
        public Matrix3x3(Matrix matrix)
        {
            
            // ToArray gives a separate array of any shape; the next line rejects anything other
            // than 3 x 3.
            _elements = matrix.ToArray();
            EnsureCreatedWithCorrectDimensions();
        }

        /// <summary>
        /// Constructs a 3x3 matrix using an existing 3x3 matrix. This is equavalent to a copy constructor.
        /// </summary>
        /// <param name="matrix">The matrix that this 3x3 matrix should initialize its data with.</param>
        public Matrix3x3(Matrix3x3 matrix)
        {
            // The source is already a Matrix3x3, so only a clone is needed to make the two
            // independent.
            _elements = matrix._elements.Clone() as double[,];
        }

        /// <summary>
        /// Constructs a 3x3 matrix using an existing <see cref="Dcm"/>instance.
        /// </summary>
        /// <param name="dcm">The <see cref="Dcm"/> that this 3x3 matrix should initialize its data with.</param>
        public Matrix3x3(Dcm dcm)
        {
            // Unlike the other converting constructors, this one runs no dimension check, so its
            // shape depends on what Dcm.ToArray returns.
            _elements = dcm.ToArray();
        }

        /// <summary>
        /// Creates a matrix by copying the elements from the provided one-dimensional list.
        /// </summary>
        /// <param name="flattenedValues">The values(s) that this matrix should contain, but they're in a flattened, 1D array format.</param>
        /// <param name="dataPackedInSetsOfRows">The order in which the data was packed during flattening.</param>
        public Matrix3x3(IEnumerable<double> flattenedValues, bool dataPackedInSetsOfRows = true)
            : this()
        {
            // The list is built to count the values; any count other than 9 throws before any
            // element is written.
            List<double> valueList = new List<double>(flattenedValues);
            if (valueList.Count != 9)
                throw new ArgumentException(string.Format("The number of provided values did not equal 9. {0} values were provided.", valueList.Count));

            // The elements come from the counted list, so the sequence is enumerated only once.
            var enumerator = valueList.GetEnumerator();

            for (int rowIndex = 0; rowIndex < 3; rowIndex++)
            {
                for (int colIndex = 0; colIndex < 3; colIndex++)
                {
                    enumerator.MoveNext();
                    // Example: for values 1..9 in column order, column 0 gets 1, 2, 3, so element
                    // [0, 1] is 4 instead of 2.
                    if (dataPackedInSetsOfRows)
                        _elements[rowIndex, colIndex] = enumerator.Current;
                    else
                        _elements[colIndex, rowIndex] = enumerator.Current;
                }
            }
        }

        /// <summary>
        /// Constructs a 3x3 matrix by copying the values from a given matrix, which is provided as a list of arrays that
        /// contain the data for each of the rows in that matrix.
        /// </summary>
        /// <param name="values">The values that should be used for initialization of this 3x3 matrix. The given array must be three elements long and each element must be an
        /// array of three elements.</param>
        public Matrix3x3(IList<double[]> values)
            : this()
        {
            // Only the row count and the first row's length are checked here; the loop below holds
            // every other row to that first length.
            if (values.Count != 3 || values[0].Length != 3)
                throw new ArgumentException("The provided values was not of dimension 3 x 3.");
      
            for (int rowIndex = 0; rowIndex < values.Count; rowIndex++)
            {
                // A null row throws a NullReferenceException when its length is read.
                double[] thisRow = values[rowIndex];
                // A ragged input throws partway through filling this new instance, which is then
                // discarded.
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
        public Matrix3x3 Add(Matrix3x3 toAdd)
        {
            // The helper's result array is wrapped without copying, so it must be a new 3 x 3
            // array that nothing else keeps.
            return new Matrix3x3(Matrix.Add(_elements, toAdd._elements), true);
        }
        
        /// <summary>
        /// Subtracts a second m-by-n matrix from this m-by-n matrix and returns the difference.
        /// </summary>
        /// <param name="toSubtract">A matrix to subtract from this matrix.</param>
        /// <returns>The subtraction result of this matrix minus the given matrix.</returns>
        public Matrix3x3 Subtract(Matrix3x3 toSubtract)
        {
            return new Matrix3x3(Matrix.Subtract(_elements, toSubtract._elements), true);
        }

        /// <summary>
        /// Multiplies this matrix by a scalar and returns the result.
        /// </summary>
        /// <param name="scalar">A scalar to multiply by this m-by-n matrix.</param>
        /// <returns>The multiplication result of this matrix times the scalar.</returns>
        public Matrix3x3 Multiply(double scalar)
        {
            return new Matrix3x3(Matrix.Multiply(_elements, scalar), true);
        }

        /// <summary>
        /// Multiplies this matrix by a vector and returns the result.
        /// </summary>
        /// <param name="vector">A vector of length 3, interpreted as a column vector.</param>
        /// <returns>The multiplication result of this matrix times the vector.</returns>
        public Vector Multiply(Vector vector)
        {
            // The vector is copied by ToArray, and whether its length matches is decided by the
            // Matrix helper.
            return new Vector(Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Multiples by this m-by-n matrix by a vector of length 3 and returns the resulting vector.
        /// </summary>
        /// <param name="vector">A 3 length vector.</param>
        /// <returns>The multiplication result between this matrix of dimension m-by-n and a 3 length.</returns>
        /// <remarks>The vector will always be interpreted as a column vector in this operation.</remarks>
        public Vector3 Multiply(Vector3 vector)
        {
            // The product passes through the length-checked Vector3 constructor, so a result of
            // any other length would throw there.
            return new Vector3(Matrix.Multiply(_elements, vector.ToArray()));
        }

        /// <summary>
        /// Multiplies this m-by-n matrix by a second matrix with dimension n-by-p and returns the resulting m-by-p matrix.
        /// </summary>
        /// <param name="rightSide">A matrix of dimension n-by-p.</param>
        /// <returns>The multiplication result between this matrix of dimension m-by-n and given matrix with dimension n-by-p.</returns>
        public Matrix Multiply(Matrix rightSide)
        {
            // The right side must have three rows; that is enforced by the helper, not here.
            return new Matrix(Matrix.Multiply(_elements, rightSide.ToArray()));
        }

        /// <summary>
        /// Multiplies this 3 x 3 matrix by a second 3 x 3 matrix and returns the resulting 3 x 3 matrix.
        /// </summary>
        /// <param name="rightSide">A 3 x 3 matrix.</param>
        /// <returns>The multiplication result between this matrix 3 x 3 matrix and given matrix.</returns>
        public Matrix3x3 Multiply(Matrix3x3 rightSide)
        {
            return new Matrix3x3(Matrix.Multiply(_elements, rightSide._elements), true);
        }

        /// <summary>
        /// Divides this matrix by a scalar and returns the quotient.
        /// </summary>
        /// <param name="scalar">A scalar by which to divide this 3 x 3 matrix.</param>
        /// <returns>The quotient between this matrix 3 x 3 matrix and the given dividend.</returns>
        public Matrix3x3 Divide(double scalar)
        {
            // Division by zero follows double arithmetic unless the Matrix helper rejects it.
            return new Matrix3x3(Matrix.Divide(_elements, scalar), true);
        }

        /// <summary>
        /// Computes the transpose of this 3 x 3 matrix. Interchanges the rows and columns.
        /// </summary>
        /// <returns>A transposed version of this 3 x 3 matrix.</returns>
        public Matrix3x3 Transpose()
        {
            return new Matrix3x3(Matrix.Transpose(_elements), true);
        }

        /// <summary>
        /// Computes the negation of this 3 x 3 matrix.
        /// </summary>
        /// <returns>A negation of this 3 x 3 matrix.</returns>
        public Matrix3x3 Negate()
        {
            return new Matrix3x3(Matrix.Negate(_elements), true);
        }

        /// <summary>
        /// Computes the inverse of this 3 x 3 matrix.
        /// </summary>
        /// <returns>The inverse of this 3 x 3 matrix.</returns>
        public Matrix3x3 ComputeInverse()
        {
            // The inverse is wrapped unchecked; how a singular matrix is handled is decided by
            // Matrix.Inverse.
            return new Matrix3x3(Matrix.Inverse(_elements), true);
        }

        /// <summary>
        /// Computes the trace of this 3 x 3 matrix. The trace is the sum of the diagonal elements.
        /// </summary>
        /// <returns>The trace of this 3 x 3 matrix.</returns>
        public double ComputeTrace()
        {
            // Example: for the identity matrix the trace is 1 + 1 + 1 = 3.
            return Matrix.Trace(_elements);
        }
        #endregion

        #region Vector Extraction 
        /// <summary>
        /// Extracts the column at the given index and returns it as a column vector.
        /// </summary>
        /// <param name="columnIndex">The column index that the column vector should be extracted from.</param>
        /// <returns>A vector corresponding to the specified column.</returns>
        public Vector3 GetColumnVector(int columnIndex)
        {
            // The column goes through the length-checked Vector3 constructor, so any length other
            // than 3 throws.
            return new Vector3(Matrix.GetColumnVector(_elements, columnIndex));
        }

        /// <summary>
        /// Extracts the row at the given index and returns it as a vector.
        /// </summary>
        /// <param name="rowIndex">The row index that the row vector should be extracted from.</param>
        /// <returns>A vector corresponding to the specified row.</returns>
        public Vector3 GetRowVector(int rowIndex)
        {
            // Row r equals column r of the transpose; this allocates a full transposed copy to
            // read three values.
            return new Vector3(Matrix.GetColumnVector(Matrix.Transpose(_elements), rowIndex));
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
            // A clone is returned, so writes to it do not reach this matrix.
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
            // Example: with row order, [[1, 2, 3], [4, 5, 6], [7, 8, 9]] flattens to 1..9; with
            // column order it flattens to 1, 4, 7, 2, 5, 8, 3, 6, 9.
            return Matrix.ConvertToFlattenedArray(_elements, inRowOrder);
        }

        /// <summary>
        /// Performs a copy operation on this matrix and returns it.
        /// </summary>
        /// <returns>A copy of this matrix.</returns>
        public Matrix3x3 Copy()
        {
            // The copy constructor clones the backing array, so the copy and the original never
            // share storage.
            return new Matrix3x3(this);
        }
        #endregion
        #endregion

        #region Helper Methods

        /// <summary>
        /// Ensures that this matrix was created with the correct dimensions.
        /// </summary>
        void EnsureCreatedWithCorrectDimensions()
        {
            // Example: a 2 x 3 input gives "...instead had a dimension of [2, 3]."
            if (RowDimensions != 3 || ColumnDimensions != 3)
                throw new ArgumentException(string.Format("The provided values did not have a dimension of [3, 3] and instead had a dimension of [{0}, {1}].", RowDimensions, ColumnDimensions));
        }
        #endregion
    }
}
