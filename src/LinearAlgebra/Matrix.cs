namespace TorteDex.Maths.LinearAlgebra
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A simple representation of a matrix (2D array of values). Provides functionality to perform scalar
    /// multiplication, vector multiplication, matrix multiplication, and inversion.
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// Allowance that we'll use when comparing matrices to see if they're "close enough": elements must
        /// differ by less than this amount to be "equal."
        /// </summary>
        internal const double DefaultAllowanceInComparisons = 1e-6;

        /// <summary>
        /// The 2D array of matrix elements. The first dimension is the row index and the second is the
        /// column index.
        /// </summary>
        private readonly double[,] _elements;

        /// <summary>
        /// Factory method to generate an identity matrix (ones on diagonal, zeros elsewhere) of the
        /// dimensions requested.
        /// </summary>
        /// <param name="numOfDimensions">Number of row and column dimensions for the matrix (we only support
        /// square matrices to be created via this method).</param>
        /// <returns>The resulting matrix.</returns>
        public static Matrix CreateIdentity(int numOfDimensions)
        {
            // Wraps the fresh identity array without copying it, because nothing else holds a
            // reference to it. Throws ArgumentException when numOfDimensions is below 1.
            return new Matrix(Matrix.CreateIdentity(numOfDimensions, true), true);
        }

        /// <summary>
        /// Factory method to create a zero'ed matrix of the specified dimensions.
        /// </summary>
        /// <param name="numOfDimensions">Number of row and column dimensions for the matrix (we only support
        /// square matrices to be created via this method).</param>
        /// <returns>The resulting matrix.</returns>
        public static Matrix CreateZero(int numOfDimensions)
        {
            // Delegates to the square constructor, which rejects dimensions below 1 with
            // ArgumentException.
            return new Matrix(numOfDimensions);
        }

        /// <summary>
        /// Factory method to create a zero'ed matrix of the specified dimensions.
        /// </summary>
        /// <param name="rowDimensions">Number of row dimensions for the matrix (number of rows).</param>
        /// <param name="columnDimensions">Number of column dimensions for the matrix (number of columns).</param>
        /// <returns>The resulting matrix.</returns>
        public static Matrix CreateZero(int rowDimensions, int columnDimensions)
        {
            // Both dimensions must be at least 1, otherwise the constructor throws
            // ArgumentException.
            return new Matrix(rowDimensions, columnDimensions);
        }

        /// <summary>
        /// <see cref="Object.ToString"/>
        /// </summary>
        /// <returns>A descriptive string of this matrix.</returns>
        public override string ToString()
        {
            return MatrixToString(this._elements);
        }

        /// <summary>
        /// Returns a string representation of the matrix ... maybe with enhanced quaternion printing math.
        /// </summary>
        /// <param name="useSensorNumberFormatting">True to use enhanced math printing, false to use built-in .NET
        /// formatting.</param>
        /// <returns>Description of matrix.</returns>
        public string ToString(bool useSensorNumberFormatting)
        {
            return MatrixToString(this._elements, useSensorNumberFormatting);
        }

        /// <summary>
        /// Allows element-based access to the elements of this matrix via bracket operators.
        /// </summary>
        /// <param name="rowIndex">Zero-based row index.</param>
        /// <param name="colIndex">Zero-based column index.</param>
        /// <returns></returns>
        public double this[int rowIndex, int colIndex]
        {
            get
            {
                // Rejects negative or out-of-range indices with ArgumentException rather than
                // letting the array throw IndexOutOfRangeException, so callers of the indexer see
                // one exception type.
                EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                return this._elements[rowIndex, colIndex];
            }

            set
            {
                // Same check as the getter. The write goes straight into the backing array, so a
                // matrix created by one of the internal wrapping paths shares nothing with its
                // caller.
                EnsureIndicesValid(rowIndex, colIndex, RowDimensions, ColumnDimensions);
                this._elements[rowIndex, colIndex] = value;
            }
        }

        #region Matrix Operators

        /// <summary>
        /// Allows conversion from <see cref="Matrix2x2"/> to <see cref="Matrix"/> via a cast.
        /// </summary>
        /// <param name="matrix">The matrix to convert.</param>
        public static implicit operator Matrix(Matrix2x2 matrix)
        {
            // Takes the array returned by ToArray as it is, so this conversion copies only as much
            // as ToArray does.
            return new Matrix(matrix);
        }

        /// <summary>
        /// Allows conversion from <see cref="Matrix3x3"/> to <see cref="Matrix"/> via a cast.
        /// </summary>
        /// <param name="matrix">The matrix to convert.</param>
        public static implicit operator Matrix(Matrix3x3 matrix)
        {
            return new Matrix(matrix);
        }

        /// <summary>
        /// Allows conversion from <see cref="Matrix4x4"/> to <see cref="Matrix"/> via a cast.
        /// </summary>
        /// <param name="matrix">The matrix to convert.</param>
        public static implicit operator Matrix(Matrix4x4 matrix)
        {
            return new Matrix(matrix);
        }

        /// <summary>
        /// Allows two matrices to be added together. We support this as a static operator so that other
        /// types of matrices (ex: 4x4 quaternion-based matrices) can define their own instance-based Add
        /// methods with support for the return type (ex: TorteDex.Maths.Quaternion).
        /// </summary>
        /// <param name="leftSide">Addition operator leftSide value.</param>
        /// <param name="rightSide">Addition operator rightSide value.</param>
        /// <returns>Sum of the two matrices.</returns>
        public static Matrix operator +(Matrix leftSide, Matrix rightSide)
        {
            // Dimensions must match exactly, otherwise a RankException is thrown. The result is
            // always a new matrix and neither operand changes.
            return leftSide.Add(rightSide);
        }

        /// <summary>
        /// Allows two matrices to be subtracted. We support this as a static operator so that other
        /// types of matrices (ex: 4x4 quaternion-based matrices) can define their own instance-based Subtract
        /// methods with support for the return type (ex: TorteDex.Maths.Quaternion).
        /// </summary>
        /// <param name="leftSide">Subtraction operator leftSide value.</param>
        /// <param name="rightSide">Subtraction operator rightSide value.</param>
        /// <returns>Diference of the two matrices.</returns>
        public static Matrix operator -(Matrix leftSide, Matrix rightSide)
        {
            // Computes leftSide minus rightSide element by element. Dimensions must match,
            // otherwise a RankException is thrown.
            return leftSide.Subtract(rightSide);
        }

        /// <summary>
        /// Allows a matrix to be negated.
        /// </summary>
        /// <param name="toNegate">The matrix to negate.</param>
        /// <returns></returns>
        public static Matrix operator -(Matrix toNegate)
        {
            return toNegate.Negate();
        }

        /// <summary>
        /// Allows a matrix to be multiplied by a scalar (one double-precision floating-point value).
        /// </summary>
        /// <param name="leftSide">Left matrix in multiplication operation.</param>
        /// <param name="rightSide">Right scalar (single value) in multiplication operation.</param>
        /// <returns>Product of two values.</returns>
        public static Matrix operator *(Matrix leftSide, double rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Allows a matrix to be multiplied by a scalar (one double-precision floating-point value).
        /// </summary>
        /// <param name="leftSide">Left scalar (single value) in multiplication operation.</param>
        /// <param name="rightSide">Right matrix in multiplication operation.</param>
        /// <returns>Product of two values.</returns>
        public static Matrix operator *(double leftSide, Matrix rightSide)
        {
            return rightSide.Multiply(leftSide);
        }

        /// <summary>
        /// Allows a matrix to be multiplied by an arbitrary-dimensioned vector.
        /// </summary>
        /// <param name="leftSide">Matrix portion of this operation.</param>
        /// <param name="rightSide">Vector portion of this operation.</param>
        /// <returns>Product.</returns>
        public static Vector operator *(Matrix leftSide, Vector rightSide)
        {
            // The vector length must equal ColumnDimensions, otherwise a RankException is thrown.
            // The result has RowDimensions entries.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Allows a matrix to be multiplied by a 2D vector.
        /// </summary>
        /// <param name="leftSide">Matrix portion of this operation.</param>
        /// <param name="rightSide">Vector portion of this operation.</param>
        /// <returns>Product.</returns>
        public static Vector2 operator *(Matrix leftSide, Vector2 rightSide)
        {
            // The product is passed to the Vector2 constructor as a sequence, so the matrix must
            // produce exactly the number of entries that constructor accepts.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Allows a matrix to be multiplied by a 3D vector.
        /// </summary>
        /// <param name="leftSide">Matrix portion of this operation.</param>
        /// <param name="rightSide">Vector portion of this operation.</param>
        /// <returns>Product.</returns>
        public static Vector3 operator *(Matrix leftSide, Vector3 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Allows a matrix to be multiplied by a 4D vector.
        /// </summary>
        /// <param name="leftSide">Matrix portion of this operation.</param>
        /// <param name="rightSide">Vector portion of this operation.</param>
        /// <returns>Product.</returns>
        public static Vector4 operator *(Matrix leftSide, Vector4 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Allows one matrix to be multiplied by another matrix.
        /// </summary>
        /// <param name="leftSide">Matrix on left side of multiplication operation.</param>
        /// <param name="rightSide">Matrix on right side of multiplication operation.</param>
        /// <returns>Product of two matrices.</returns>
        public static Matrix operator *(Matrix leftSide, Matrix rightSide)
        {
            // leftSide.ColumnDimensions must equal rightSide.RowDimensions. For example, a 2x3
            // times a 3x4 gives a 2x4 result.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Same as Matrix-to-Matrix but we can internally accelerate some of these with fixed-length multiplication.
        /// </summary>
        /// <param name="leftSide">Matrix on left side of multiplication operation.</param>
        /// <param name="rightSide">Matrix on right side of multiplication operation.</param>
        /// <returns>Product of two matrices.</returns>
        public static Matrix operator *(Matrix leftSide, Matrix2x2 rightSide)
        {
            // Both sides go through the same general triple loop. The fixed-size operand is only
            // converted to an array first.
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Same as Matrix-to-Matrix but we can internally accelerate some of these with fixed-length multiplication.
        /// </summary>
        /// <param name="leftSide">Matrix on left side of multiplication operation.</param>
        /// <param name="rightSide">Matrix on right side of multiplication operation.</param>
        /// <returns>Product of two matrices.</returns>
        public static Matrix operator *(Matrix leftSide, Matrix3x3 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Same as Matrix-to-Matrix but we can internally accelerate some of these with fixed-length multiplication.
        /// </summary>
        /// <param name="leftSide">Matrix on left side of multiplication operation.</param>
        /// <param name="rightSide">Matrix on right side of multiplication operation.</param>
        /// <returns>Product of two matrices.</returns>
        public static Matrix operator *(Matrix leftSide, Matrix4x4 rightSide)
        {
            return leftSide.Multiply(rightSide);
        }

        /// <summary>
        /// Allows a matrix to be divided by a scalar (one double-precision floating-point value).
        /// </summary>
        /// <param name="leftSide">Left matrix in division operation.</param>
        /// <param name="rightSide">Right scalar (single value) in division operation.</param>
        /// <returns></returns>
        public static Matrix operator /(Matrix leftSide, double rightSide)
        {
            // No check is made for zero. Under IEEE rules each element becomes infinity, or NaN
            // where the element is itself zero.
            return leftSide.Divide(rightSide);
        }

        #endregion

        /// <summary>
        /// Number of row dimensions in this matrix (the first "dimension" in the matrix).
        /// </summary>
        public int RowDimensions
        {
            // GetLength(0) is the row count because _elements is stored as [row, column]
            // throughout.
            get { return this._elements.GetLength(0); }
        }

        /// <summary>
        /// Number of column dimensions in this matrix (the second "dimension" in the matrix).
        /// </summary>
        public int ColumnDimensions
        {
            get { return this._elements.GetLength(1); }
        }

        /// <summary>
        /// Converts a string into a Matrix.
        /// </summary>
        /// <param name="matrixString">Should be formatted like MATLAB matrix definitions, such as: { (0, 1, 2;) (2, 4, 5;) (7, -2, 20) }</param>
        /// <returns>Resulting matrix from parsing matrixString.</returns>
        public static Matrix Parse(string matrixString)
        {
            // ParseMatrixString already returns a new array, but the public constructor clones it
            // again.
            double[,] matrixElements = ParseMatrixString(matrixString);
            return new Matrix(matrixElements);
        }

        /// <summary>
        /// Throws an exception if the two provided matricies do not have the same dimensions.
        /// </summary>
        /// <param name="m1"></param>
        /// <param name="m2"></param>
        private static void EnsureSameDimensions(double[,] m1, double[,] m2)
        {
            // Only the shapes are compared. Element values are never examined here.
            if (m1.GetLength(0) != m2.GetLength(0) || m1.GetLength(1) != m2.GetLength(1))
            {
                throw new RankException(String.Format("The two matrices did not have the same dimensions. Dimensions of matrix 1 are [{0}, {1}]; dimensions of matrix 2 are [{2}, {3}].",
                                                                  m1.GetLength(0), m1.GetLength(1),
                                                                  m2.GetLength(0), m2.GetLength(1)));
            }
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix with dimensions 3x3 and entries of 0.
        /// </summary>
        public Matrix()
        {
            // The parameterless form is always 3x3 and all zeros. It is not 0x0.
            this._elements = new double[3, 3];                                      // creates a 3x3 matrix with values of 0
        }

        /// <summary>
        /// CONSTRUCTOR (internal)
        /// Create a matrix around elements that are known to be valid; used for public creation methods.
        /// </summary>
        /// <param name="objectToUseForElements">Elements of the matrix.</param>
        /// <param name="methodSignatureDifferenter">Only distinguishes this constructor from the public one that
        /// copies its elements; the elements passed in here are used directly without being re-created.</param>
        private Matrix(double[,] objectToUseForElements, bool methodSignatureDifferenter)
        {
            // Verification of these elements done on public creation.
            this._elements = objectToUseForElements;
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix with the specified number of dimensions for rows and columns and
        /// entries of 0.
        /// </summary>
        public Matrix(int rowAndColumnDimensions) : this(rowAndColumnDimensions, rowAndColumnDimensions)
        {
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix with the specified number of rows and columns and entries of 0.
        /// </summary>
        public Matrix(int rowDimension, int colDimension)
        {
            //Verify that the requested size is at least 1x1
            if (rowDimension < 1 || colDimension < 1)
            {
                // A zero-sized matrix is rejected, so every matrix made by this path has at least
                // one element.
                throw new ArgumentException(
                    String.Format("The matrix must be created with row and column dimensions of 1 or greater. Instead, a matrix was requested to be made with dimensions of [{0}, {1}].",
                                  rowDimension, colDimension));
            }

            this._elements = new double[rowDimension, colDimension];                // creates a matrix of zeros with the given size
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix with the specified number of rows and columns and entries each filled with the
        /// provided initial value.
        /// </summary>
        public Matrix(int rowDimension, int colDimension, double initializeValue) : this(rowDimension, colDimension)
        {
            //Iterate through the matrix, putting the initializeValue into each entry
            for (int i = 0; i < this.RowDimensions; i++)
            {
                // Loops over the dimensions of the array allocated by the chained constructor,
                // which has already rejected sizes below 1.
                for (int j = 0; j < this.ColumnDimensions; j++)
                {
                    this._elements[i, j] = initializeValue;
                }
            }
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix from a given two-dimensional array.
        /// </summary>
        public Matrix(double[,] values)
        {
            // Clones the array so later changes to the caller's array cannot reach this matrix.
            // This path does not check the size, so a null or empty array is accepted as given.
            this._elements = values.Clone() as double[,];   // Save the values as a new matrix
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix from one with another given.
        /// </summary>
        public Matrix(Matrix matrix)
        {
            // Copies the elements, so the two matrices can be changed independently.
            this._elements = matrix._elements.Clone() as double[,];   // Save the values as a new matrix
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates matrix from explicit matrix
        /// </summary>
        public Matrix(Matrix2x2 matrix)
        {
            this._elements = matrix.ToArray();
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates matrix from explicit matrix
        /// </summary>
        public Matrix(Matrix3x3 matrix)
        {
            this._elements = matrix.ToArray();
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates matrix from explicit matrix
        /// </summary>
        public Matrix(Matrix4x4 matrix)
        {
            this._elements = matrix.ToArray();
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix from a given flattened array.
        /// </summary>
        /// <param name="numOfRows">The number rows that the matrix should have.</param>
        /// <param name="numOfCols">The number of columns that the matrix should have.</param>
        /// <param name="flattenedValues">The values that should be placed into the matrix in
        /// the order given by dataPackedInSetsOfRows.</param>
        /// <param name="dataPackedInSetsOfRows">If true, then the flattenedValues are arranged in sets of rows; i.e., given the values
        /// provided on construction, all of the values for the 0th row are flattened into the list, followed by all of the values for
        /// the 1st row, etc. If false, then all of the first column values are packed, followed by all of the second column values,
        /// etc.</param>
        public Matrix(int numOfRows, int numOfCols, IEnumerable<double> flattenedValues, bool dataPackedInSetsOfRows = true) : this(numOfRows, numOfCols)
        {
            // Copy the list of flattenedValues into a new list.
            var flattenedList = new List<double>(flattenedValues);

            // Check that the size of the flattened data is valid.
            if (flattenedList.Count != numOfRows * numOfCols)
            {
                // The count comes from the list copy, not the original sequence. A 2x3 matrix
                // needs exactly 6 values.
                throw new ArgumentException(
                    String.Format("The number of provided values does not match the specified dimensions for the matrix. The matrix was specified with dimensions of [{0}, {1}] requiring a list of {2} elements. However, a list containing {3} elements was provided.",
                                  numOfRows, numOfCols, numOfRows*numOfCols, flattenedList.Count));
            }

            // Convert the data into the matrix.
            var enumerator = flattenedList.GetEnumerator();   // creates an object we can iterate through the list

            // Iterate through the matrix, storing the values.
            for (var rowIndex = 0; rowIndex < numOfRows; rowIndex++)
            {
                for (var colIndex = 0; colIndex < numOfCols; colIndex++)
                {
                    // Reads the list copy, so flattenedValues is enumerated only once.
                    enumerator.MoveNext();

                    //If we're in rows mode, then we want to pull from the list as we go.
                    if (dataPackedInSetsOfRows)
                    {
                        this._elements[rowIndex, colIndex] = enumerator.Current;    // [rowIndex, colIndex]  (0,0), (0,1), (0,2), (1,0), etc.
                    }
                    else
                    {
                        // In column mode the k-th value (k = rowIndex * numOfCols + colIndex) goes
                        // down the columns: row k % numOfRows, column k / numOfRows, for any shape.
                        this._elements[(rowIndex * numOfCols + colIndex) % numOfRows, (rowIndex * numOfCols + colIndex) / numOfRows] = enumerator.Current;    // (0,0), (1,0), (2,0), (0,1), etc.
                    }
                }
            }
        }

        /// <summary>
        /// CONSTRUCTOR
        /// Creates a matrix from a given series of row arrays.  The first element of the list
        /// will be the first row.
        /// </summary>
        public Matrix(IList<double[]> values)
        {
            // The width comes from the first row. An empty list makes values[0] throw before any
            // check is made.
            this._elements = new double[values.Count, values[0].Length];

            for (var i = 0; i < values.Count; i++)
            {
                var rowValues = values[i];

                // Every row must match the first row's length. Rows before a bad row have already
                // been copied when this throws.
                if (rowValues.Length != values[0].Length)
                {
                    throw new ArgumentException("Not all of the sub-arrays had the same length.");
                }

                for (var j = 0; j < rowValues.Length; j++)
                {
                    this._elements[i, j] = rowValues[j];
                }
            }
        }

        /// <summary>
        /// Parses a matrix string into its elements.
        /// </summary>
        /// <param name="matrixString"></param>
        /// <returns></returns>
        internal static double[,] ParseMatrixString(string matrixString)
        {
            var rowList = new List<double[]>();

            // Grab the first open brace to the first close brace.
            int beginBraceIndex = matrixString.IndexOf('{');
            int endBraceIndex = matrixString.IndexOf('}');
            // Only text between the first '{' and the first '}' is read. Anything after the first
            // closing brace is ignored.
            string bracketedStr = matrixString.Substring(beginBraceIndex + 1, endBraceIndex - (beginBraceIndex + 1));

            // Grab the first open paren, and the first close paren. These must be a vector.
            while (true)
            {
                // Each "(...)" group becomes one row. Text between the groups, such as the ';'
                // separators, is discarded.
                int parenStart = bracketedStr.IndexOf('(');
                int parenEnd = bracketedStr.IndexOf(')');

                // If we ran out, then we're done.
                if (parenStart == -1)
                {
                    // The only exit from the loop is running out of '(' characters.
                    break;
                }

                // Retrieve the substring.
                string vectorSubstr = bracketedStr.Substring(parenStart, parenEnd - parenStart + 1);

                // Parse the vector string.
                double[] newRow = Vector.ParseVectorString(vectorSubstr);

                // Add this to the list.
                rowList.Add(newRow);

                // Move our search forward for the next vector.
                bracketedStr = bracketedStr.Substring(parenEnd + 1);
            }

            // If we didn't find any numbers, this was an invalid string.
            if (rowList.Count == 0)
            {
                // A string with braces but no parenthesised groups ends up here.
                throw new ArgumentException("Provided string does not appear to be a matrix.");
            }

            // Revert the list into rows and columns.
            var result = new double[rowList.Count, rowList[0].Length];

            // Convert the rows into elements.
            for (var i = 0; i < rowList.Count; i++)
            {
                // Every row must match the first row's length, as in the row-list constructor.
                double[] rowValues = rowList[i];
                if (rowValues.Length != rowList[0].Length)
                {
                    throw new ArgumentException("Not all of the rows in the provided string had the same length.");
                }

                for (var j = 0; j < rowValues.Length; j++)
                {
                    result[i, j] = rowValues[j];
                }
            }

            // Convert the values.
            return result;
        }

        /// <summary>
        /// Copies the matrix into a single-line string.
        /// </summary>
        /// <param name="matrixElements"></param>
        /// <param name="useSensorNumberFormating"></param>
        /// <returns></returns>
        internal static string MatrixToString(double[,] matrixElements, bool useSensorNumberFormating = false)
        {
            // Start off the matrix.
            var sb = new System.Text.StringBuilder("{ ");

            // Builds output in the same "{ (...); (...) }" form that Parse reads. The number text
            // itself comes from Vector.VectorToString.
            int numColsOneVector = matrixElements.GetLength(1);
            int numRowsOneVector = matrixElements.GetLength(0);

            //Iterate through the rows of the matrix
            for (var i = 0; i < numRowsOneVector; i++)
            {
                // Convert to vectors and save.
                var oneVector = new double[numColsOneVector];

                for (int j = 0; j < numColsOneVector; j++)
                {
                    oneVector[j] = matrixElements[i, j];
                }

                // Convert with the argument.
                string oneVectorStr = Vector.VectorToString(oneVector, useSensorNumberFormating);

                // Save off this vector string.
                sb.Append(oneVectorStr);

                // Add ; for all but the last one.
                if (i < numRowsOneVector - 1)
                {
                    // The separator goes only between rows. For example, two rows print as "{ r0;
                    // r1 }".
                    sb.Append("; ");
                }
            }

            // Terminate and return the string.
            sb.Append(" }");
            return sb.ToString();
        }


        /// <summary>
        /// Adds two matrices of arbitrary dimensions. Provided matrices must both have
        /// the same dimensions.
        /// </summary>
        internal static double[,] Add(double[,] leftSide, double[,] rightSide)
        {
            // Checks the shapes before allocating, so mismatched inputs never produce a partial
            // result.
            EnsureSameDimensions(leftSide, rightSide);  // check that the matricies have the same dimensions
            int rowDimensions = leftSide.GetLength(0);      // number of rows
            int colDimensions = leftSide.GetLength(1);      // number of columns
            var result = new double[rowDimensions, colDimensions];      // creates the result matrix
            for (int i = 0; i < rowDimensions; i++)
            {
                for (int j = 0; j < colDimensions; j++)
                {
                    // Writes into a new array, so leftSide and rightSide are left unchanged.
                    result[i, j] = leftSide[i, j] + rightSide[i, j];
                }
            }
            return result;
        }

        /// <summary>
        /// Subtracts one matrix from another, where both matricies are arbitrary dimensions.
        /// Both provided matricies must have the same dimensions.
        /// <returns>Result of the converison (new Matrix).</returns>
        /// </summary>
        internal static double[,] Subtract(double[,] leftSide, double[,] rightSide)
        {
            EnsureSameDimensions(leftSide, rightSide);              // check that the matricies have the same dimensions
            int rowDimensions = leftSide.GetLength(0);              // number of rows
            int colDimensions = leftSide.GetLength(1);              // number of columns
            var result = new double[rowDimensions, colDimensions];      // creates the result matrix
            for (int i = 0; i < rowDimensions; i++)
            {
                for (int j = 0; j < colDimensions; j++)
                {
                    result[i, j] = leftSide[i, j] - rightSide[i, j];
                }
            }
            return result;
        }

        /// <summary>
        /// Multiplies a matrix by a scalar.
        /// </summary>
        internal static double[,] Multiply(double[,] leftSide, double rightSide)
        {
            int rowDimensions = leftSide.GetLength(0);              // number of rows
            int colDimensions = leftSide.GetLength(1);              // number of columns

            var result = new double[rowDimensions, colDimensions];  // creates the result matrix
            for (var i = 0; i < rowDimensions; i++)
            {
                for (var j = 0; j < colDimensions; j++)
                {
                    // NaN and infinity propagate under normal IEEE arithmetic.
                    result[i, j] = leftSide[i, j] * rightSide;
                }
            }
            return result;
        }

        /// <summary>
        /// Multiplies a matrix by a scalar (one dimensional value).
        /// </summary>
        internal static double[,] Multiply(double leftSide, double[,] rightSide)
        {
            // Scalar multiplication commutes, so this overload just swaps the arguments.
            return Multiply(rightSide, leftSide);
        }

        /// <summary>
        /// Multiplies a matrix by a vector, generating a vector.
        /// </summary>
        internal static double[] Multiply(double[,] leftSide, double[] rightSide)
        {
            int leftRows = leftSide.GetLength(0);
            int leftCols = leftSide.GetLength(1);
            int rightRows = rightSide.Length;

            // The matrix column count must equal the vector length. For example, 3x2 times a
            // length-2 vector gives a length-3 vector.
            if (leftCols != rightRows)
            {
                throw new RankException(
                    String.Format("The provided matrix and vector did not have compatible dimensions for multiplication. The matrix had dimensions of [{0}, {1}] while the vector had dimension of {2}.",
                    leftRows, leftCols, rightRows));
            }

            var result = new double[leftRows];

            for (var i = 0; i < leftRows; i++)
            {
                for (var j = 0; j < leftCols; j++)
                {
                    // Accumulates into entries that start at zero, because new double arrays are
                    // zero-filled.
                    result[i] += leftSide[i, j] * rightSide[j];
                }
            }
            return result;
        }

        /// <summary>
        /// Multiplies two full matricies of random dimensions.
        /// Requires that the number of columns of the left side matrix
        /// is the same as the number of rows of the right side matrix.
        /// </summary>
        internal static double[,] Multiply(double[,] leftSide, double[,] rightSide)
        {
            // Get the dimensions of each of the two matricies.
            int leftRows = leftSide.GetLength(0);
            int leftCols = leftSide.GetLength(1);
            int rightRows = rightSide.GetLength(0);
            int rightCols = rightSide.GetLength(1);

            //Verify that the left matrix column count is the same as the right matrix row count
            if (leftCols != rightRows)
            {
                // The message includes both shapes, so a caller can see which operand was
                // transposed the wrong way.
                throw new RankException(
                    String.Format("The two matrices did not have compatible dimensions for multiplication. The left-side matrix has dimensions [{0}, {1}] and the right-side matrix has dimensions [{2}, {3}].",
                                        leftRows, leftCols, rightRows, rightCols));
            }

            var result = new double[leftRows, rightCols];

            for (var i = 0; i < leftRows; i++)
            {
                for (var j = 0; j < rightCols; j++)
                {
                    for (var k = 0; k < leftCols; k++)
                    {
                        // Plain O(n·m·p) triple loop. Each result[i, j] is the dot product of row
                        // i of the left matrix and column j of the right matrix.
                        result[i, j] += leftSide[i, k] * rightSide[k, j];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Divides a matrix by a scalar value.
        /// </summary>
        internal static double[,] Divide(double[,] leftSide, double rightSide)
        {
            int rowDimensions = leftSide.GetLength(0);            // Number of rows
            int colDimensions = leftSide.GetLength(1);            // Number of columns
            var result = new double[rowDimensions, colDimensions];    // Creates the result matrix
            for (var i = 0; i < rowDimensions; i++)
            {
                for (var j = 0; j < colDimensions; j++)
                {
                    // Dividing by zero gives infinity or NaN and does not throw.
                    result[i, j] = leftSide[i, j] / rightSide;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a matrix representing an identity matrix of any dimensions.
        /// </summary>
        internal static double[,] CreateIdentity(int numberOfDimensions, bool differienciateMethodSignature)
        {
            // Rejects zero and negative sizes. The bool parameter only separates this method from
            // the public one that returns a Matrix.
            if (numberOfDimensions < 1)
            {
                throw new ArgumentException(
                    String.Format("A positive number is required for the matrix. The requested dimensions was {0}.", numberOfDimensions));
            }

            // Create a square identity matrix for the number of dimensions specified.
            var result = new double[numberOfDimensions, numberOfDimensions];                        //Creates the result matrix
            for (var i = 0; i < numberOfDimensions; i++)                                            //Iterate through the matrix
            {
                result[i, i] = 1;                                                                //Put a one on the diagonal
            }

            return result;                                                                          //Returns the identity matrix
        }

        /// <summary>
        /// Computes the inverse of a full matrix of any dimensions. Our inverse function is a simple 
        /// Gauss Jordan elimination. Does not require a 3 x 3 matrix.
        /// </summary>
        internal static double[,] Inverse(double[,] matrix)
        {
            // Every inverse goes through the Gauss-Jordan routine below.
            return SimpleGaussJordanEliminationInverse(matrix);
        }

        /// <summary>
        /// Computes the inverse of a full matrix of any dimensions. Our inverse function is a simple 
        /// Gauss Jordan elimination. Does not require a 3 x 3 matrix.
        /// </summary>
        internal static double[,] SimpleGaussJordanEliminationInverse(double[,] matrix)
        {
            // Grab the current dimensions.
            EnsureSquare(matrix);
            // Only square matrices are accepted. A non-square one throws RankException from
            // EnsureSquare.
            int dimensions = matrix.GetLength(0);

            // Create our identity matrix, which we'll use as an inversion matrix. This can't be done incorrectly.
            var identityMatrix = Matrix.CreateIdentity(dimensions, true);

            // Work on a copy so the provided matrix is left untouched.
            var workingMatrix = matrix.Clone() as double[,];

            // Iterate through the columns, fixing the values.
            for (var colIndex = 0; colIndex < dimensions; colIndex++)
            {
                // Swap in the row at or below this one with the largest entry in this column
                // (partial pivoting), in both matrices, so a zero diagonal entry is not used.
                int pivotRowIndex = colIndex;
                for (var rowIndex = colIndex + 1; rowIndex < dimensions; rowIndex++)
                {
                    if (Math.Abs(workingMatrix[rowIndex, colIndex]) > Math.Abs(workingMatrix[pivotRowIndex, colIndex]))
                        pivotRowIndex = rowIndex;
                }
                if (pivotRowIndex != colIndex)
                {
                    RowOperationSwap(workingMatrix, colIndex, pivotRowIndex);
                    RowOperationSwap(identityMatrix, colIndex, pivotRowIndex);
                }

                // Grab the diagonal element.
                double diagonalValue = workingMatrix[colIndex, colIndex];

                // Normalize the rowAndColumnDimensions.
                RowOperationMultiply(workingMatrix, colIndex, 1.0 / diagonalValue);
                // Only a singular matrix leaves a zero pivot here. That makes this scale factor
                // infinite, and the outputs become infinity or NaN rather than an exception. The
                // identity matrix receives the same scaling, so it builds up the inverse.
                RowOperationMultiply(identityMatrix, colIndex, 1.0 / diagonalValue);

                // Start cancelling out rows below and above this one.
                for (var rowIndex = 0; rowIndex < dimensions; rowIndex++)
                {
                    // Skip reducing rows that we're currently normalizing.
                    if (rowIndex == colIndex)
                    {
                        // Skips the pivot row, so it keeps its normalised value of 1 on the
                        // diagonal.
                        continue;
                    }

                    // Otherwise, cancel out this coefficient.
                    var multiplier = -workingMatrix[rowIndex, colIndex];

                    // Shift the rows to cancel this one out.
                    RowOperationAddRow(workingMatrix, colIndex, rowIndex, multiplier);
                    // The multiplier was read from workingMatrix before either row operation ran,
                    // so both matrices receive the same operation.
                    RowOperationAddRow(identityMatrix, colIndex, rowIndex, multiplier);
                }
            }

            // Return the resulting inverse.
            return identityMatrix;
        }

        /// <summary>
        /// Scales one row in place. Both callers above depend on this, and the change is visible to
        /// them.
        /// </summary>
        internal static void RowOperationMultiply(double[,] matrix, int rowIndex, double value)
        {
            // Retrieve the number of columns.
            int numOfCols = matrix.GetLength(1);

            // Scale the values.
            for (var colIndex = 0; colIndex < numOfCols; colIndex++)
            {
                matrix[rowIndex, colIndex] *= value;
            }
        }

        /// <summary>
        /// Swaps two rows in place.
        /// </summary>
        internal static void RowOperationSwap(double[,] matrix, int rowIndex1, int rowIndex2)
        {
            // Retrieve the number of columns.
            int numOfCols = matrix.GetLength(1);

            // Exchange the values.
            for (var colIndex = 0; colIndex < numOfCols; colIndex++)
            {
                double swapValue = matrix[rowIndex1, colIndex];
                matrix[rowIndex1, colIndex] = matrix[rowIndex2, colIndex];
                matrix[rowIndex2, colIndex] = swapValue;
            }
        }

        /// <summary>
        /// Adds multiplier times the source row to the destination row, in place.
        /// </summary>
        internal static void RowOperationAddRow(double[,] matrix, int sourceRowIndex, int destRowIndex, double multiplier)
        {
            // Retrieve the number of columns.
            int numOfCols = matrix.GetLength(1);

            // Scale the values.
            for (var colIndex = 0; colIndex < numOfCols; colIndex++)
            {
                matrix[destRowIndex, colIndex] += matrix[sourceRowIndex, colIndex] * multiplier;
            }
        }

        /// <summary>
        /// Gets a single column vector from the matrix (by copy).
        /// </summary>
        internal static double[] GetColumnVector(double[,] matrix, int columnIndex)
        {
            // Retrieve the number of dimensions.
            int numOfRows = matrix.GetLength(0);
            // The bounds check throws ArgumentException, which matches the indexer instead of
            // letting the array throw IndexOutOfRangeException.
            int numOfCols = matrix.GetLength(1);

            // Validate the column index.
            if (columnIndex < 0 || columnIndex >= numOfCols)
            {
                throw new ArgumentException(
                    String.Format("The requested column index is invalid for the given matrix. The matrix has dimensions [{0}, {1}] and the requested column index was {2}.",
                                    numOfRows, numOfCols, columnIndex));
            }

            // Iterate through the rows, getting this column's contents.
            var colValues = new double[numOfRows];

            for (int i = 0; i < numOfRows; i++)
            {
                colValues[i] = matrix[i,columnIndex];
            }

            // Returns a new array, so changes to it do not reach the matrix.
            return colValues;
        }

        /// <summary>
        /// Gets a single row vector from the matrix (by copy).
        /// </summary>
        internal static double[] GetRowVector(double[,] matrix, int rowIndex)
        {
            // Retrieve the number of dimensions.
            int numOfRows = matrix.GetLength(0);
            int numOfCols = matrix.GetLength(1);

            // Validate the row index.
            if (rowIndex < 0 || rowIndex >= numOfRows)
            {
                throw new ArgumentException(
                    string.Format("The requested row index is invalid for the given matrix. The matrix has dimensions [{0}, {1}] and the requested row index was {2}.",
                                    numOfRows, numOfCols, rowIndex));
            }

            // Iterate through the columns, getting this row's contents.
            var rowValues = new double[numOfCols];

            for (int i = 0; i < numOfCols; i++)
            {
                rowValues[i] = matrix[rowIndex, i];
            }

            // Returns a copy of row rowIndex. For example, row 1 of a 3x4 matrix gives 4 values.
            return rowValues;
        }

        /// <summary>
        /// Computes the tranpose of the given matrix.
        /// </summary>
        internal static double[,] Transpose(double[,] toTranspose)
        {
            // Grab the current dimensions.
            int numOfRows = toTranspose.GetLength(0);
            int numOfCols = toTranspose.GetLength(1);

            // For example, a 2x3 input gives a 3x2 result.
            var result = new double[numOfCols, numOfRows];  // number of rows and columns reversed

            // Iterate through all of the elements.
            for (int i = 0; i < numOfRows; i++)
            {
                for (int j = 0; j < numOfCols; j++)
                {
                    result[j, i] = toTranspose[i, j];
                }
            }
            return result;
        }

        /// <summary>
        /// Negates all of the elements in a matrix.
        /// </summary>
        internal static double[,] Negate(double[,] toNegate)
        {
            // Get the dimensions of this matrix.
            int numOfRows = toNegate.GetLength(0);
            int numOfCols = toNegate.GetLength(1);

            // Create the negated version.
            var result = new double[numOfRows, numOfCols];  // same number of rows and columns

            // Iterate through all of the elements.
            for (var i = 0; i < numOfRows; i++)
            {
                for (var j = 0; j < numOfCols; j++)
                {
                    // Negating 0.0 gives -0.0, which compares equal to 0.0.
                    result[i, j] = -toNegate[i, j];
                }
            }

            return result;
        }

        /// <summary>
        /// Computes and returns the trace of the matrix, which is the sum of the diagonal values.
        /// </summary>
        internal static double Trace(double[,] toTrace)
        {
            // Ensure it's square.
            EnsureSquare(toTrace);

            // Compute the trace.
            var numRowsAndCols = toTrace.GetLength(0);
            var trace = 0.0;

            // The square check above guarantees that every [i, i] exists.
            for (var i = 0; i < numRowsAndCols; i++)
            {
                trace += toTrace[i, i];
            }

            return trace;
        }

        /// <summary>
        /// Converts the given matrix into a flattened array in the selected order (row or column order)
        /// </summary>
        internal static double[] ConvertToFlattenedArray(double[,] matrix, bool inRowOrder = true)
        {
            // Create the new flattened array.
            int numRows = matrix.GetLength(0);
            int numCols = matrix.GetLength(1);
            var flattenedArray = new double[numRows * numCols];

            // Now we'll pack it in the array.
            for (int i = 0; i < numRows; i++)
            {
                for (int j = 0; j < numCols; j++)
                {
                    // Row order places [i, j] at index i*numCols + j, and column order places it
                    // at j*numRows + i. In a 2x3 matrix, [1, 2] lands at 5 in both orders, while
                    // [0, 1] lands at 1 in row order and at 2 in column order.
                    if (inRowOrder)
                    {
                        flattenedArray[i*numCols + j] = matrix[i, j];
                    }
                    else
                    {
                        flattenedArray[j*numRows + i] = matrix[i, j];
                    }
                }
            }

            return flattenedArray;
        }

        /// <summary>
        /// Throws an error if this matrix is not square.
        /// </summary>
        internal static void EnsureSquare(double[,] matrix)
        {
            // Ensure it's square.
            int rowSize = matrix.GetLength(0);
            int colSize = matrix.GetLength(1);

            // Only the shape is checked. A singular square matrix still passes.
            if (rowSize != colSize)
            {
                throw new RankException(
                    string.Format("The matrix is not square. It has dimensions of [{0}, {1}].",
                    rowSize, colSize));
            }
        }

        /// <summary>
        /// Ensures that a matrix indexing operation is valid (throws an exception otherwise).
        /// </summary>
        /// <param name="rowIndex">Row index (zero-based).</param>
        /// <param name="colIndex">Column index (zero-based).</param>
        /// <param name="rowDimensions">Number of row dimensions that the matrix has.</param>
        /// <param name="columnDimensions">Number of column dimensions that the matrix has.</param>
        internal static void EnsureIndicesValid(int rowIndex, int colIndex, int rowDimensions, int columnDimensions)
        {
            // Negative indices are checked separately so the exception message can say which rule
            // was broken.
            if (rowIndex < 0 || colIndex < 0)
            {
                throw new ArgumentException(
                    string.Format("Negative indices are not allowed for matrices. The requested indices were [{0},{1}].",
                        rowIndex, colIndex));
            }

            if (rowIndex >= rowDimensions || colIndex >= columnDimensions)
            {
                throw new ArgumentException(String.Format("The provided indices exceeded the number of dimensions represented by this matrix. The matrix has dimensions of [{0},{1}] and the requested indices was [{2},{3}] (zero-based indexing).",
                            rowDimensions, columnDimensions, rowIndex, colIndex));
            }
        }

        #region Public instance methods

        /// <summary>
        /// Adds a single matrix to the one it was called from, returning the result.
        /// </summary>
        /// <param name="toAdd">The matrix to add (on right-side of addition operation)</param>
        /// <returns>A new matrix with the result.</returns>
        public Matrix Add(Matrix toAdd)
        {
            // Wraps the new array from the static Add without copying it again. The array is not
            // shared with anything else.
            var result = new Matrix(Add(this._elements, toAdd._elements), true);

            return result;
        }

        /// <summary>
        /// Subtracts one matrix from another, where both matricies are arbitrary dimensions.
        /// Both provided matricies must have the same dimensions.
        /// </summary>
        /// <param name="toSubtract">The matrix to subtract from this one.</param>
        /// <returns>Result of the converison (new Matrix).</returns>
        public Matrix Subtract(Matrix toSubtract)
        {
            var result = new Matrix(Subtract(this._elements, toSubtract._elements), true);

            return result;
        }

        /// <summary>
        /// Multiplies a matrix by a scalar, saving the results in a new matrix.
        /// <returns>Result of the scalar multiplcation in a new matrix.</returns>
        /// </summary>
        public Matrix Multiply(double scalar)
        {
            var result = new Matrix(Multiply(this._elements, scalar), true);

            return result;
        }

        public Vector Multiply(Vector vector)
        {
            // The vector length must equal ColumnDimensions, otherwise the static Multiply throws
            // RankException.
            var result = new Vector(Multiply(this._elements, vector.ToArray()));

            return result;
        }

        public Vector2 Multiply(Vector2 vector)
        {
            var result = new Vector2(Multiply(this._elements, vector.ToArray()));

            return result;
        }

        public Vector3 Multiply(Vector3 vector)
        {
            var result = new Vector3(Multiply(this._elements, vector.ToArray()));

            return result;
        }

        public Vector4 Multiply(Vector4 vector)
        {
            var result = new Vector4(Multiply(this._elements, vector.ToArray()));

            return result;
        }

        /// <summary>
        /// Multiplies a matrix by an arbitrary matrix, saving the results in a new matrix.
        /// Requires that the number of columns of this matrix is the same as the
        /// number of rows of the provided matrix.
        /// <returns>Result of the matrix multiplcation in a new matrix.</returns>
        /// </summary>
        public Matrix Multiply(Matrix rightSide)
        {
            var result = new Matrix(Multiply(this._elements, rightSide._elements), true);

            return result;
        }

        public Matrix Multiply(Matrix2x2 rightSide)
        {
            // The right-hand side's array is multiplied directly. The fixed-size operand gets no
            // special-case fast path here.
            var result = new Matrix(Multiply(this._elements, rightSide.ToArray()), true);

            return result;
        }

        public Matrix Multiply(Matrix3x3 rightSide)
        {
            var result = new Matrix(Multiply(this._elements, rightSide.ToArray()), true);

            return result;
        }

        public Matrix Multiply(Matrix4x4 rightSide)
        {
            var result = new Matrix(Multiply(this._elements, rightSide.ToArray()), true);

            return result;
        }

        /// <summary>
        /// Divides a matrix by a scalar, saving the results in a new matrix.
        /// <returns>Result of the scalar division in a new matrix.</returns>
        /// </summary>
        public Matrix Divide(double scalar)
        {
            var result = new Matrix(Divide(this._elements, scalar), true);

            return result;
        }

        /// <summary>
        /// Computes the transpose of this matrix.
        /// </summary>
        /// <returns>A new matrix representing the transpose of this matrix.</returns>
        public Matrix Transpose()
        {
            var result = new Matrix(Transpose(this._elements), true);

            return result;
        }

        /// <summary>
        /// Negates the values in the matrix, returning as a result.
        /// </summary>
        /// <returns>New matrix representing the negated matrix.</returns>
        public Matrix Negate()
        {
            var result = new Matrix(Negate(this._elements), true);

            return result;
        }

        /// <summary>
        /// Computes the inverse of this matrix, resulting in a new matrix.
        /// </summary>
        public Matrix ComputeInverse()
        {
            // Throws RankException for a non-square matrix. A singular matrix gives infinity or
            // NaN values instead of an exception.
            var result = new Matrix(Inverse(this._elements), true);

            return result;
        }

        /// <summary>
        /// Computes the trace of this matrix (is the sum of diagonal values)
        /// </summary>
        public double ComputeTrace()
        {
            var trace = Trace(this._elements);

            return trace;
        }

        /// <summary>
        /// Gets the values of a matrix column into the resulting vector.
        /// </summary>
        public Vector GetColumnVector(int columnIndex)
        {
            var result = new Vector(Matrix.GetColumnVector(this._elements, columnIndex));

            return result;
        }

        /// <summary>
        /// Gets the values of a matrix row into the resulting vector.
        /// </summary>
        public Vector GetRowVector(int rowIndex)
        {
            var result = new Vector(Matrix.GetRowVector(this._elements, rowIndex));

            return result;
        }

        /// <summary>
        /// Converts this object into a .NET multi-dimensional array.
        /// </summary>
        /// <returns>A copy of the elements of this matrix.</returns>
        public double[,] ToArray()
        {
            // Clone the elements to generate a new array.
            var result = this._elements.Clone() as double[,];

            // Returns a copy, so callers cannot change this matrix through the array.
            return result;
        }

        /// <summary>
        /// Converts this matrix into a flattened array in the selected order (row or column order).
        /// </summary>
        public double[] ToFlattenedArray(bool inRowOrder = true)
        {
            var result = ConvertToFlattenedArray(_elements, inRowOrder);

            return result;
        }

        /// <summary>
        /// Creates a copy of this matrix.
        /// </summary>
        public Matrix Copy()
        {
            // Goes through the copy constructor, so the copy shares no storage with this matrix.
            return new Matrix(this);
        }

        #endregion

    }
}
