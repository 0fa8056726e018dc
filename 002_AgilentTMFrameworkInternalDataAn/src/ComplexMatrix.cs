namespace Agilent.TMFrameworkInternal.DataAnalysis
{
    using System;
    using System.Text;

    ///<summary>
    /// Represents a matrix with complex elements with miltiple rows and columns.
    ///</summary>

    public sealed class ComplexMatrix : ICloneable                                                                                            
    {
        private int m_numRows;
        private int m_numColumns;
        private Complex[,] m_array;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexMatrix"/> class.
        /// </summary>
        /// <param name="numRows">The number of rows in the matrix.</param>
        /// <param name="numColumns">The number of columns in the matrix.</param>
        public ComplexMatrix(int numRows, int numColumns)
        {
            // Initialize matrix using provided numRows and numColumns

            if (numRows < 1)
            {
                string message = string.Format(ResMgr.GetString("ArgOutRangeEx_MatrixNumRows"), "numRows");
                throw new ArgumentOutOfRangeException(message);
            }

            if (numColumns < 1)
            {
                string message = string.Format(ResMgr.GetString("ArgOutRangeEx_MatrixNumColumns"), "numColumns");
                throw new ArgumentOutOfRangeException(message);
            }

            m_numRows = numRows;
            m_numColumns = numColumns;
            m_array = new Complex[numRows, numColumns];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexMatrix"/> class.
        /// </summary>
        /// <param name="array">The array that contains the values in the matrix.</param>
        /// <remarks>
        /// The length of the array determines the number of rows and columns in the matrix.
        /// </remarks>
        /// <exception cref="ArgumentNullException"><c>array</c> is null.</exception>
        /// <exception cref="ArgumentException"><c>array</c> contains no elements.</exception>
        public ComplexMatrix(Complex[,] array)
        {
            // Initialize matrix using values in the provided array

            if (array == null)
            {
                throw new ArgumentNullException("array");
            }

            // A zero-length array is rejected because the rest of the class assumes at least one
            // row and one column, as the sized constructor enforces.
            if (array.Length == 0)
            {
                string message = string.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
                throw new ArgumentException(message);
            }

            // The caller's array is kept by reference rather than copied, so later writes to it by
            // the caller show through this matrix.
            m_array = array;
            m_numRows = array.GetLength(0);
            m_numColumns = array.GetLength(1);
        }

        /// <summary>
        /// Gets the 2D array holding the values in the matrix.
        /// </summary>
        public Complex[,] Array
        {
            get
            {
                // A copy is returned so callers cannot change the matrix through this property;
                // InternalArray gives the live array to code inside the assembly.
                return (Complex[,])m_array.Clone();
            }
        }

        /// <summary>
        /// This property supports the ComplexMatrix infrastructure and is not intended to be used directly from your code.
        /// </summary>
        /// <value>The internal array.</value>
        internal Complex[,] InternalArray
        {
            get
            {
                // This returns the live storage without copying; writes through it change the
                // matrix directly.
                return m_array;
            }
        }

        /// <summary>
        /// Gets the number of rows in the matrix.
        /// </summary>
        public int NumRows
        {
            get
            {
                return m_numRows;
            }
        }

        /// <summary>
        /// Gets the number of columns in the matrix.
        /// </summary>
        public int NumColumns
        {
            get
            {
                return m_numColumns;
            }
        }

        /// <summary>
        /// Gets or sets the specified element in the matrix.
        /// </summary>
        public Complex this[int rowIndex, int columnIndex]
        {
            // Returns the value in the specified element of the matrix
            get
            {
                return m_array[rowIndex, columnIndex];
            }
            // Sets the specified element in the matrix to the provided value
            set
            {
                m_array[rowIndex, columnIndex] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the matrix is square.
        /// </summary>
        public bool IsSquare
        {
            get
            {
                return (m_numRows == m_numColumns);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the matrix is symmetric.
        /// </summary>
        public bool IsSymmetric
        {
            get
            {
                if (!this.IsSquare)
                {
                    return false;
                }

                for (int i = 0; i < m_numRows; i++)
                {
                    // Only the lower triangle and diagonal are visited, since each pair (i, j) and
                    // (j, i) needs to be compared just once.
                    for (int j = 0; j <= i; j++)
                    {
                        if (m_array[i, j] != m_array[j, i])
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the matrix is diagonal.
        /// </summary>
        public bool IsDiagonal
        {
            get
            {
                if (!this.IsSquare)
                {
                    return false;
                }

                for (int i = 0; i < m_numRows; i++)
                {
                    for (int j = 0; j < m_numColumns; j++)
                    {
                        // Exact comparison against zero is used, so tiny rounding residue off the
                        // diagonal makes the matrix count as not diagonal.
                        if ((i != j) && (m_array[i, j] != 0))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Returns a portion of the matrix defined by the provided range of rows and columns.
        /// </summary>
        /// <param name="startRow">The starting matrix row value.</param>
        /// <param name="endRow">The ending matrix row value.</param>
        /// <param name="startColumn">The starting matrix column value.</param>
        /// <param name="endColumn">The ending matrix column value.</param>
        /// <returns>The specified portion of the matrix.</returns>
        public ComplexMatrix GetSubMatrix(int startRow, int endRow, int startColumn, int endColumn)
        {
            // Validate the provided startRow, endRow, startColumn, and endColumn values.
            string message;

            // Only the ordering of the bounds is checked here; the row and column array overload
            // rejects indices outside the matrix.
            if (endRow < startRow)
            {
                message = string.Format(ResMgr.GetString("ArgEx_SubMatrixRows"));
                throw new ArgumentException(message);
            }

            if (endColumn < startColumn)
            {
                message = string.Format(ResMgr.GetString("ArgEx_SubMatrixColumns"));
                throw new ArgumentException(message);
            }

            // Initialize arrays to hold row and column indices.
            int row_num = endRow - startRow + 1;
            // The end indices are inclusive; for example rows 1 to 3 give three rows, 1, 2 and 3.
            int col_num = endColumn - startColumn + 1;
            int[] rows = new int[row_num];
            int[] columns = new int[col_num];

            // Populate the arrays with incrementing values between the start and end values

            int temp_row = startRow;
            int temp_column = startColumn;

            for (int i = 0; i < row_num; i++)
            {
                rows[i] = temp_row;
                temp_row++;
            }

            for (int j = 0; j < col_num; j++)
            {
                columns[j] = temp_column;
                temp_column++;
            }

            // Call GetSubMatrix(Integer[], Integer[]) to return the desired portion of the matrix.
            return this.GetSubMatrix(rows, columns);
        }

        /// <summary>
        /// Returns a portion of the matrix defined by the provided range of rows and the provided array of columns.
        /// </summary>
        /// <param name="startRow">The starting matrix row value.</param>
        /// <param name="endRow">The ending matrix row value.</param>
        /// <param name="column">The values contained in the columns in the matrix portion to get.</param>
        /// <returns>The specified portion of the matrix.</returns>
        public ComplexMatrix GetSubMatrix(int startRow, int endRow, int[] column)
        {
            // Validate the provided startRow and endRow values.
            string message;
            if (endRow < startRow)
            {
                message = string.Format(ResMgr.GetString("ArgEx_SubMatrixRows"));
                throw new ArgumentException(message);
            }

            // Initialize an array to hold row indices.
            int row_num = endRow - startRow + 1;
            int[] rows = new int[row_num];

            // Populate the rows array with incrementing values between the start and end values
            int temp_row = startRow;

            for (int i = 0; i < row_num; i++)
            {
                rows[i] = temp_row;
                temp_row++;
            }

            // Call GetSubMatrix(Integer[], Integer[]) to return the desired portion of the matrix.
            return this.GetSubMatrix(rows, column);
        }

        /// <summary>
        /// Returns a portion of the matrix defined by the provided range of columns and the provided array of rows.
        /// </summary>
        /// <param name="row">The values contained in the rows in the matrix portion to get.</param>
        /// <param name="startColumn">The starting matrix column value.</param>
        /// <param name="endColumn">The ending matrix column value.</param>
        /// <returns>The specified portion of the matrix.</returns>
        public ComplexMatrix GetSubMatrix(int[] row, int startColumn, int endColumn)
        {
            // Validate the provided startColumn and endColumn values.
            string message;
            if (endColumn < startColumn)
            {
                message = string.Format(ResMgr.GetString("ArgEx_SubMatrixColumns"));
                throw new ArgumentException(message);
            }

            // Initialize an array to hold column indices.
            int col_num = endColumn - startColumn + 1;
            int[] columns = new int[col_num];

            // Populate the columns array with incrementing values between the start and end values.
            int temp_column = startColumn;

            for (int i = 0; i < col_num; i++)
            {
                columns[i] = temp_column;
                temp_column++;
            }

            // Call GetSubMatrix(Integer[], Integer[]) to return the desired portion of the matrix.
            return this.GetSubMatrix(row, columns);
        }

        /// <summary>
        /// Returns a portion of the matrix defined by the provided array of rows and the provided array of columns.
        /// </summary>
        /// <param name="row">The values contained in the rows in the matrix portion to get.</param>
        /// <param name="column">The values contained in the columns in the matrix portion to get.</param>
        /// <returns>The specified portion of the matrix.</returns>
        public ComplexMatrix GetSubMatrix(int[] row, int[] column)
        {
          
            // Index arrays may repeat or reorder entries, so the result can duplicate or permute
            // rows and columns; an empty array makes the result constructor throw.
            int rowLength = row.Length;
            int columnLength = column.Length;
            string rowMessage = string.Format(ResMgr.GetString("ArgOutRangeEx_InvalidRowNum"));
            string colMessage = string.Format(ResMgr.GetString("ArgOutRangeEx_InvalidColumnNum"));

            
            // Validate values in the provided row array
            for (int i = 0; i < rowLength; i++)
            {
                // Every index is checked before any copying starts, so a bad index throws without
                // building a partial result.
                if (row[i] < 0)
                {
                    throw new ArgumentOutOfRangeException(rowMessage);
                }

                if (row[i] >= this.NumRows)
                {
                    throw new ArgumentOutOfRangeException(rowMessage);
                }
            }

            // Validate values in the provided column array
            for (int i = 0; i < columnLength; i++)
            {
                if (column[i] < 0)
                {
                    throw new ArgumentOutOfRangeException(colMessage);
                }

                if (column[i] >= this.NumColumns)
                {
                    throw new ArgumentOutOfRangeException(colMessage);
                }
            }


            // Create a matrix to hold the sub-matrix
            ComplexMatrix newMatrix = new ComplexMatrix(row.Length, column.Length);

            // Get the internal array
            Complex[,] arrayMatrix = newMatrix.m_array;

            // Populate the elements in the rowMatrix with the appropriate values from the source matrix
            for (int rowIndex = 0; rowIndex < row.Length; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < column.Length; columnIndex++)
                {
                    arrayMatrix[rowIndex, columnIndex] = m_array[row[rowIndex], column[columnIndex]];
                }
            }

            return newMatrix;
        }

        /// <summary>
        /// Calculates the trace of a square matrix.
        /// </summary>
        /// <returns>The trace of the source matrix.</returns>
        /// <remarks>
        /// The trace of a square matrix is the sum of the values along the main diagonal of the matrix.
        /// </remarks>

        public Complex Trace()
        {
            // Confirm that the matrix is square
            string message;
            if (!this.IsSquare)
            {
                message = string.Format(ResMgr.GetString("InvalidOperationEx_MatrixMustBeSquare"));
                throw new InvalidOperationException(message);
            }

            Complex sum = 0;

            // Obtain the sum of the values along the matrix's main diagonal
            for (int diag_index = 0; diag_index < Math.Min(m_numRows, m_numColumns); diag_index++)
            {
                // The real and imaginary sums are accumulated separately on a local value copy, so
                // the matrix's own diagonal is left untouched.
                sum.Real = sum.Real + m_array[diag_index, diag_index].Real;
                sum.Imaginary = sum.Imaginary + m_array[diag_index, diag_index].Imaginary;
            }

            // Return the sum.
            return sum;
        }

        /// <summary>
        /// Calculates the 1-norm of the matrix.
        /// </summary>
        /// <returns>The 1-norm value of the matrix.</returns>
        public double Norm()
        {
            // Norm = max(sum(abs(matrix_elements)));
            double maxSum = 0;
            
            // Loop through the columns in the matrix
            for (int col = 0; col < m_numColumns; col++)
            {
                // Obtain the sum of the absolute value of the matricxs elements
                double columnSum = 0d;
            
                for (int row = 0; row < m_numRows; row++)
                {
                    columnSum = columnSum + EngMath.Abs(m_array[row, col]);
                }
                // maxSum starts at 0, which is safe because every column sum of magnitudes is
                // non-negative.
                maxSum = Math.Max(maxSum, columnSum);
            }
            return maxSum;
        }

        /// <summary>
        /// Creates a new instance of an identity matrix.
        /// </summary>
        /// <param name="numRows">The number of the rows in the matrix.</param>
        /// <returns>A new instance of an identity matrix.</returns>
        /// <remarks>
        /// An identity matrix is a square matrix with 1's along the main diagonal and 0's everywhere else.
        /// </remarks>
        public static ComplexMatrix Identity(int numRows)
        {
            string message;

            if (numRows < 1)
            {
                message = string.Format(ResMgr.GetString("ArgOutRangeEx_MatrixNumRows"), "numRows");
                throw new ArgumentOutOfRangeException(message);
            }

            // Create a square matrix of the specified size
            ComplexMatrix tempMatrix = new ComplexMatrix(numRows, numRows);

            // Populate the elements along the matrix's main diagonal with 1's.
            for (int i = 0; i < numRows; i++)
            {
                // The Complex value 1 has real part 1 and imaginary part 0; every other element
                // keeps its default zero.
                tempMatrix.m_array[i, i] = 1;
            }

            // Return the result.
            return tempMatrix;
        }

        /// <summary>
        /// Creates a new instance of a matrix with values provided along its diagonal.
        /// </summary>
        /// <param name="numRows">The number of rows in the matrix.</param>
        /// <param name="diagonalValue">The value to place along the matrix's diagonal.</param>
        /// <returns>A new instance of a diagonal matrix.</returns>
        /// <remarks>
        /// A diagonal matrix is a square matrix where all values along the main diagonal are the same and all other values are zero.
        /// </remarks>
        public static ComplexMatrix Diagonal(int numRows, Complex diagonalValue)
        {
            string message;

            if (numRows < 1)
            {
                message = string.Format(ResMgr.GetString("ArgOutRangeEx_MatrixNumRows"), "numRows");
                throw new ArgumentOutOfRangeException(message);
            }

            ComplexMatrix tempMatrix = new ComplexMatrix(numRows, numRows);

            // Populate the elements along the matrix's main diagonal with the provided value.
            for (int i = 0; i < numRows; i++)
            {
                tempMatrix.m_array[i, i] = diagonalValue;
            }

            // Return the result.
            return tempMatrix;
        }

        /// <summary>
        /// Creates a new instance of a matrix that is the transpose of the current matrix.
        /// </summary>
        /// <returns>The transpose of the matrix.</returns>
        /// <remarks>
        /// The transpose of a matrix is obtained by reversing the matrix's rows and columns.
        /// </remarks>
        public ComplexMatrix Transpose()
        {
            // Create a matrix which is a transpose of the current matrix
            ComplexMatrix transpose = new ComplexMatrix(m_numColumns, m_numRows);

            // Get the internal representation of the new matrix.
            Complex[,] arrayMatrix = transpose.m_array;

            // Populate the new matrix with the rows and columns of the current matrix reversed.
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    arrayMatrix[j, i] = m_array[i, j];
                }
            }

            // Return result.
            return transpose;
        }

        /// <summary>
        /// Finds the determinant of the matrix.
        /// </summary>
        /// <returns>The determinant of the matrix.</returns>
        /// <remarks>
        /// The determinant is computed using an LU factarization method.
        /// </remarks>
        public Complex Determinant()
        {
            // Create a matrix over the current values
            ComplexMatrix matrix = new ComplexMatrix(this.m_array);

            string message;
            if (!matrix.IsSquare)
            {
                message = string.Format(ResMgr.GetString("InvalidOperationEx_MatrixMustBeSquare"));
                throw new InvalidOperationException(message);
            }

            // Create an LU factorization
            ComplexMatrix.LUFactorization factorization = new ComplexMatrix.LUFactorization(matrix);

            return factorization.Determinant();
        }

        /// <summary>
        /// Finds the inverse of the matrix.
        /// </summary>
        /// <returns>The inverse of the matrix.</returns>
        /// <exception cref="InvalidOperationException">The matrix is not square.</exception>
        public ComplexMatrix Inverse()
        {
            // Create a matrix over the current values
            ComplexMatrix matrix = new ComplexMatrix(this.m_array);

            string message;
            if (!matrix.IsSquare)
            {
                message = string.Format(ResMgr.GetString("InvalidOperationEx_MatrixMustBeSquare"));
                throw new InvalidOperationException(message);
            }

            // A diagonal of ones is the identity; solving against it with the factorization
            // produces the inverse.
            ComplexMatrix identity = ComplexMatrix.Diagonal(m_numRows, 1);

            ComplexMatrix.LUFactorization factorization = new ComplexMatrix.LUFactorization(matrix);

            return factorization.Inverse(identity);
        }

        /// <summary>
        /// Finds the LU factorization of the matrix.
        /// </summary>
        /// <returns>The LU factorization of the matrix.</returns>
        public ComplexMatrix LU()
        {
            // Create a matrix over the current values
            ComplexMatrix matrix = new ComplexMatrix(this.m_array);

            // Create an LU factorization
            ComplexMatrix.LUFactorization factorization = new ComplexMatrix.LUFactorization(matrix);

            // Return the LU factorization
            ComplexMatrix result = factorization.LUFactor();

            return result;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Creates a new instance of the matrix that is a copy of the current matrix.
        /// </summary>
        /// <returns>A copy of the matrix.</returns>
        public object Clone()
        {
            // Creates a new matrix of the same size as the existing matrix
            ComplexMatrix copy = new ComplexMatrix(m_numRows, m_numColumns);

            // Get the internal representations of the two matrices
            Complex[,] arrayMatrix = copy.m_array;

            // Set the values in the new matrix equal to the values in the original matrix
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    arrayMatrix[i, j] = m_array[i, j];
                }
            }

            return copy;
        }

        /// <summary>
        /// Returns a string containing the value of the matrix.
        /// </summary>
        /// <returns>The values of the matrix in string format.</returns>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Loop through each row and column in the matrix
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    // Append the current value to the buffer.
                    stringBuilder.AppendFormat("{0,17:G6}", m_array[i, j]);
                }
                // Ends the line.
                stringBuilder.Append(Environment.NewLine);
            }

            // Return the composed buffer
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Adds two matrices together.
        /// </summary>
        /// <param name="matrix">The matrix to add.</param>
        /// <returns>The sum of the two matrices.</returns>
        public ComplexMatrix Add(ComplexMatrix matrix)
        {
            // Validate the provided matrix references.

            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            string message;
            if (m_numRows != matrix.NumRows || m_numColumns != matrix.NumColumns)
            {
                message = string.Format(ResMgr.GetString("ArgEx_MatrixDimensions"));
                throw new ArgumentException(message);
            }

            // Instantiate a result matrix.
            ComplexMatrix result = new ComplexMatrix(m_numRows, m_numColumns);

            // Get the internal representation of the result matrix.
            Complex[,] arrayMatrix = result.m_array;

            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    arrayMatrix[i, j] = m_array[i, j] + matrix[i, j];
                }
            }
            // Return the result
            return result;
        }

        /// <summary>
        /// Subtracts the provided matrix from the current matrix.
        /// </summary>
        /// <param name="matrix">The matrix to subtract.</param>
        /// <returns>The difference between the two matrices.</returns>
        public ComplexMatrix Subtract(ComplexMatrix matrix)
        {

            // Validate the provided matrix references.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            string message;
            if (m_numRows != matrix.NumRows || m_numColumns != matrix.NumColumns)
            {
                message = string.Format(ResMgr.GetString("ArgEx_MatrixDimensions"));
                throw new ArgumentException(message);
            }

            // Instantiate a result matrix.
            ComplexMatrix result = new ComplexMatrix(m_numRows, m_numColumns);

            // Get the internal representation of the result matrix.
            Complex[,] arrayMatrix = result.m_array;

            // Populate the result matrix with difference between the current matrix and the matrix being subtracted.
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    arrayMatrix[i, j] = m_array[i, j] - matrix[i, j];
                }
            }

            // Return the result
            return result;
        }

        /// <summary>
        /// Multiplies the matrix by the provided value.
        /// </summary>
        /// <param name="value">The value to multiply the matrix by.</param>
        /// <returns>The product of the matrix and value.</returns>
        public ComplexMatrix Multiply(double value)
        {

            // Instantiate a matrix to hold the result.
            ComplexMatrix result = new ComplexMatrix(m_numRows, m_numColumns);

            // Get the internal representation of the result matrix.
            Complex[,] arrayMatrix = result.m_array;

            // Loop through each element in the source matrix multiplying it by the provided value.
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    arrayMatrix[i, j] = m_array[i, j] * value;
                }
            }

            // Return the result
            return result;
        }

        /// <summary>
        /// Multiplies the matrix by the provided value.
        /// </summary>
        /// <param name="value">The value to multiply the matrix by.</param>
        /// <returns>The product of the matrix and value.</returns>
        public ComplexMatrix Multiply(Complex value)
        {

            // Instantiate a matrix to hold the result.
            ComplexMatrix result = new ComplexMatrix(m_numRows, m_numColumns);

            // Get the internal representation of the result matrix.
            Complex[,] arrayMatrix = result.m_array;

            // Loop through each element in the source matrix multiplying it by the provided value.
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    arrayMatrix[i, j] = m_array[i, j] * value;
                }
            }

            // Return the result
            return result;
        }

        /// <summary>
        /// Multiplies the current matrix by the provided matrix.
        /// </summary>
        /// <param name="matrix">The matrix to multiply the current matrix by.</param>
        /// <returns>The product of the current matrix and the provided matrix.</returns>
        public ComplexMatrix Multiply(ComplexMatrix matrix)
        {

            // Validate the provided matrix reference.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            string message;
            if (m_numColumns != matrix.NumRows)
            {
                message = string.Format(ResMgr.GetString("ArgEx_InnerMatrixDimensions"));
                throw new ArgumentException(message);
            }

            // Set a variable to hold the number of columns in the matrix for ease of use.
            int matrixNumColumns = matrix.NumColumns;

            // Instantiate a matrix to hold the result.
            ComplexMatrix result = new ComplexMatrix(m_numRows, matrixNumColumns);

            // Get the internal representation of the result matrix.
            Complex[,] arrayMatrix = result.m_array;

            // Multiply the current matrix by the provided matrix.
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < matrixNumColumns; j++)
                {
                    for (int k = 0; k < m_numColumns; k++)
                    {
                        // The result array starts at zero, so each element gathers its dot product
                        // in place; the inner dimension is this matrix's column count.
                        arrayMatrix[i, j] = arrayMatrix[i, j] + m_array[i, k] * matrix[k, j];
                    }
                }
            }

            // Return the result
            return result;
        }

        /// <summary>
        /// Divides the matrix by the provided value.
        /// </summary>
        /// <param name="value">The value to divide the matrix by.</param>
        /// <returns>The quotient of the matrix and provided value.</returns>
        public ComplexMatrix Divide(double value)
        {
            // Instantiate a matrix to hold the result.
            ComplexMatrix result = new ComplexMatrix(m_numRows, m_numColumns);

            // Get the internal representation of the result matrix.
            Complex[,] arrayMatrix = result.m_array;

            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    // Division by a zero value is not checked here and follows the element type's
                    // division rules.
                    arrayMatrix[i, j] = m_array[i, j] / value;
                }
            }
            // Return the result
            return result;
        }

        /// <summary>
        /// Divides the matrix by the provided value.
        /// </summary>
        /// <param name="value">The value to divide the matrix by.</param>
        /// <returns>The quotient of the matrix and provided value.</returns>
        public ComplexMatrix Divide(Complex value)
        {
            // Instantiate a matrix to hold the result.
            ComplexMatrix result = new ComplexMatrix(m_numRows, m_numColumns);

            // Get the internal representation of the result matrix.
            Complex[,] arrayMatrix = result.m_array;

            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    arrayMatrix[i, j] = m_array[i, j] / value;
                }
            }
            // Return the result
            return result;
        }

        /// <summary>
        /// Divides the current matrix by the provided matrix.
        /// </summary>
        /// <param name="matrix">The matrix to divide the current matrix by.</param>
        /// <returns>The quotient of the two provided matrices</returns>
        public ComplexMatrix Divide(ComplexMatrix matrix)
        {
            // Validate the provided matrix reference.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            string message;
            // Matrix division means multiplying by the inverse of the divisor, so the divisor must
            // be square; Inverse throws if it is not square or if it is singular or nearly
            // singular.
            if (m_numColumns != matrix.NumRows)
            {
                message = string.Format(ResMgr.GetString("ArgEx_MatrixDimensions"));
                throw new ArgumentException(message);
            }

            ComplexMatrix result = this * matrix.Inverse();
            return result;
        }

        /// <summary>
        /// Creates a new matrix containing the negation of the original matrix.
        /// </summary>
        /// <returns>The negation of the original matrix.</returns>
        /// <remarks>
        /// The negation of a matrix is a new matrix with each original value multiplied by -1.
        /// </remarks>
        public ComplexMatrix Negate()
        {

            // Create a deep copy of the matrix
            ComplexMatrix negation = (ComplexMatrix)this.Clone();

            // Get the internal representation of the matrix
            Complex[,] arrayMatrix = negation.m_array;

            // Negate all the real and imaginary values of the elements in the matrix.
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    // The clone has already copied every element, so only the signs are changed
                    // here, using this matrix's values as the source.
                    arrayMatrix[i, j].Real = (-1) * m_array[i, j].Real;
                    arrayMatrix[i, j].Imaginary = (-1) * m_array[i, j].Imaginary;
                }
            }

            // Return the result.
            return negation;
        }

        /// <summary>
        /// Adds two matrices together using the specified matrix's Add() method.
        /// </summary>
        /// <param name="matrixA">The first matrix to add.</param>
        /// <param name="matrixB">The second matrix to add.</param>
        /// <returns>The sum of the two matrices.</returns>
        public static ComplexMatrix operator +(ComplexMatrix matrixA, ComplexMatrix matrixB)
        {
            // Validate matrix references.
            if (matrixA == null)
            {
                throw new ArgumentNullException("matrixA");
            }

            if (matrixB == null)
            {
                throw new ArgumentNullException("matrixB");
            }

            // Call Add().
            return matrixA.Add(matrixB);
        }

        /// <summary>
        /// Subtracts the two matrices using the specified matrix's Subtract() method.
        /// </summary>
        /// <param name="matrixA">The matrix being subtracted from.</param>
        /// <param name="matrixB">The matrix being subtracted.</param>
        /// <returns>The difference between the two matrices.</returns>
        public static ComplexMatrix operator -(ComplexMatrix matrixA, ComplexMatrix matrixB)
        {
            // Validate matrix references.
            if (matrixA == null)
            {
                throw new ArgumentNullException("matrixA");
            }

            if (matrixB == null)
            {
                throw new ArgumentNullException("matrixB");
            }

            // Call Subtract().
            return matrixA.Subtract(matrixB);
        }

        /// <summary>
        /// Multiplies the specified matrix by the provided value using the matrix's Multiply() method.
        /// </summary>
        /// <param name="matrix">The matrix to multiply.</param>
        /// <param name="value">The value to multiply the matrix by.</param>
        /// <returns>The product of the matrix and the provided value.</returns>
        public static ComplexMatrix operator *(ComplexMatrix matrix, double value)
        {
            // Validate matrix references.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            // Call Multiply().
            return matrix.Multiply(value);
        }

        /// <summary>
        /// Multiplies the specified matrix by the provided value using the matrix's Multiply() method.
        /// </summary>
        /// <param name="matrix">The matrix to multiply.</param>
        /// <param name="value">The value to multiply the matrix by.</param>
        /// <returns>The product of the matrix and the provided value.</returns>
        public static ComplexMatrix operator *(ComplexMatrix matrix, Complex value)
        {
            // Validate matrix references.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            // Call Multiply().
            return matrix.Multiply(value);
        }

        /// <summary>
        /// Multiplies the two matrices using the specified matrix's Multiply() method.
        /// </summary>
        /// <param name="matrixA">The first matrix to multiply.</param>
        /// <param name="matrixB">The second matrix to multiply.</param>
        /// <returns>The product of the two matrices.</returns>
        public static ComplexMatrix operator *(ComplexMatrix matrixA, ComplexMatrix matrixB)
        {
            // Validate matrix references.
            if (matrixA == null)
            {
                throw new ArgumentNullException("matrixA");
            }

            if (matrixB == null)
            {
                throw new ArgumentNullException("matrixB");
            }

            // Call Multiply().
            return matrixA.Multiply(matrixB);
        }

        /// <summary>
        /// Divides the specified matrix by the provided value using the matrix's Divide() method.
        /// </summary>
        /// <param name="matrix">The matrix to divde.</param>
        /// <param name="value">The value to divide the matrix by.</param>
        /// <returns>The quotient of the matrix and the provided value.</returns>
        public static ComplexMatrix operator /(ComplexMatrix matrix, double value)
        {
            // Validate matrix references.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            // Call Divide().
            return matrix.Divide(value);
        }

        /// <summary>
        /// Divides the specified matrix by the provided value using the matrix's Divide() method.
        /// </summary>
        /// <param name="matrix">The matrix to divde.</param>
        /// <param name="value">The value to divide the matrix by.</param>
        /// <returns>The quotient of the matrix and the provided value.</returns>
        public static ComplexMatrix operator /(ComplexMatrix matrix, Complex value)
        {
            // Validate matrix references.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            // Call Divide().
            return matrix.Divide(value);
        }

        /// <summary>
        /// Divides the two matrices using the specified matrix's Divide() method.
        /// </summary>
        /// <param name="matrixA">The matrix being divided.</param>
        /// <param name="matrixB">The matrix being used to divide.</param>
        /// <returns>The quotient of the two matrices.</returns>
        public static ComplexMatrix operator /(ComplexMatrix matrixA, ComplexMatrix matrixB)
        {
            // Validate matrix references.
            if (matrixA == null)
            {
                throw new ArgumentNullException("matrixA");
            }

            if (matrixB == null)
            {
                throw new ArgumentNullException("matrixB");
            }

            // Call Divide().
            return matrixA.Divide(matrixB);
        }

        /// <summary>
        /// Negates the values in the elements in the specified matrix using the matrix's Negate() method.
        /// </summary>
        /// <param name="matrix">The matrix to negate.</param>
        /// <returns>The result matrix.</returns>
        public static ComplexMatrix operator -(ComplexMatrix matrix)
        {
            // Validate matrix references.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            // Call Negate().
            return matrix.Negate();
        }

        /// <summary>
        /// Compares this matrix against another matrix for equality.
        /// </summary>
        /// <param name="matrixA">The first matrix to compare.</param>
        /// <param name="matrixB">The second matrix to compare.</param>
        /// <returns><c>true</c> if the two matrices provided are equal; otherwise <c>false</c>.</returns>
        /// <remarks>
        /// Equality requires the matrices to have the same dimensions and each of the lements in the source matrix to be equal to their counterparts in the second matrix.
        /// </remarks>
        public static bool operator ==(ComplexMatrix matrixA, ComplexMatrix matrixB)
        {
            // Check whether the references are equal.
            if (object.ReferenceEquals(matrixA, matrixB))
            {
                return true;
            }

            // Exactly one null gives false here, so Equals is never called with a null argument,
            // which would throw.
            if (object.ReferenceEquals(matrixA, null) || object.ReferenceEquals(matrixB, null))
            {
                return false;
            }
            // Call Equals().
            return matrixA.Equals(matrixB);
        }

        /// <summary>
        /// Compares this matrix against another matrix for inequlity.
        /// </summary>
        /// <param name="matrixA">The first matrix to compare.</param>
        /// <param name="matrixB">The second matrix to compare.</param>
        /// <returns>True if the two matrices provided are not equal; otherwise false.</returns>
        /// <remarks>
        /// Non-equality results when the matrices have different dimensions or at least one element in the source matrix does not equal its counterpart in the second matrix.
        /// </remarks>
        public static bool operator !=(ComplexMatrix matrixA, ComplexMatrix matrixB)
        {
            // Call the equality operator.
            return !(matrixA == matrixB);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="matrix">A matrix to compare with this object</param>
        /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
        public bool Equals(ComplexMatrix matrix)
        {
            // Validation
            if (object.ReferenceEquals(matrix, null))
            {
                // Called directly with null, this overload throws instead of returning false; the
                // object overload and the == operator screen out null first.
                throw new ArgumentNullException("matrix");
            }

            if (m_numRows != matrix.m_numRows || m_numColumns != matrix.m_numColumns)
            {
                return false;
            }

            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    // Elements are compared exactly; use AlmostEquals for values that carry
                    // rounding error.
                    if (m_array[i, j] != matrix.m_array[i, j])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>
        /// True if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            ComplexMatrix matrixA = obj as ComplexMatrix;
            if (object.ReferenceEquals(matrixA, null))
            {
                return false;
            }
            return this.Equals(matrixA);
        }

        /// <summary>
        /// Compares two matrices using the default precision.
        /// </summary>
        /// <param name="matrix1">The first matrix to compare.</param>
        /// <param name="matrix2">The second matrix to compare.</param>
        /// <returns>True if the two matrices are equal within a specified tolerance of 0.00001, false otherwise.</returns>
        /// <exception cref="ArgumentNullException"><c>matrix1</c> or <c>matrix2</c> is null.</exception>
        /// <remarks>
        /// Two matrices are almost equal when the have the same dimensionality and each element in the first matrix is
        /// equal to it counterpart in the second matrix within a specified tollerance.
        /// </remarks>
        public static bool AlmostEquals(ComplexMatrix matrix1, ComplexMatrix matrix2)
        {
            return AlmostEquals(matrix1, matrix2, 0.00001, 0.00001);
        }

        /// <summary>
        /// Compares two matrices using the specified precision.
        /// </summary>
        /// <param name="matrix1">The first matrix to compare.</param>
        /// <param name="matrix2">The second matrix to compare.</param>
        /// <param name="realEpsilon">The real precision used in the comparing the two values.</param>
        /// <param name="imaginaryEpsilon">The imaginary precision used in the comparing the two values.</param>
        /// <returns><c>true</c> if the two matrices are equal within the specified tolerances; otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException"><c>matrix1</c> or <c>matrix2</c> is null.</exception>
        /// <remarks>
        /// Two matrices are almost equal when the have the same dimensionality and each element in the first matrix is
        /// equal to it counterpart in the second matrix within a specified tollerance.
        /// </remarks>
        public static bool AlmostEquals(ComplexMatrix matrix1, ComplexMatrix matrix2, double realEpsilon, double imaginaryEpsilon)
        {
            // These checks use the overloaded ==, which handles null through reference checks, so
            // there is no recursion into this method.
            if (matrix1 == null)
            {
                throw new ArgumentNullException("matrix1");
            }

            if (matrix2 == null)
            {
                throw new ArgumentNullException("matrix2");
            }

            if ((matrix1.NumRows != matrix2.NumRows) || (matrix1.NumColumns != matrix2.NumColumns))
            {
                return false;
            }

            for (int i = 0; i < matrix1.NumRows; i++)
            {
                for (int j = 0; j < matrix1.NumColumns; j++)
                {
                    // Real and imaginary parts are tested against separate tolerances; a miss in
                    // either part makes the matrices unequal.
                    if (!EngMath.AlmostEquals(matrix1[i, j].Real, matrix2[i, j].Real, realEpsilon) ||
                        !EngMath.AlmostEquals(matrix1[i, j].Imaginary, matrix2[i, j].Imaginary, imaginaryEpsilon))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the hash code for the source matrix.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code for the source matrix.</returns>
        public override int GetHashCode()
        {
            // The hash mixes the element values with the dimensions, so matrices that Equals calls
            // equal hash alike.
            int hash = this.m_numRows.GetHashCode() ^ this.m_numColumns.GetHashCode();
            foreach (Complex value in this.m_array)
            {
                hash = hash * 31 + value.GetHashCode();
            }
            return hash;
        }

        private class LUFactorization
        {
            // Decomposition is stored using:
            // L = multipliers (lower triangular with 1's along main diagonal)
            // U = eliminated coefficients (upper triangular)
            private ComplexMatrix LU;
            private int pivotSign;
            private int[] pivotVector;

            /// <summary>
            /// The factorization works on a clone, so the source matrix is never changed; the
            /// combined L and U values live in one array, with L below the diagonal and U on and
            /// above it.
            /// </summary>
            public LUFactorization(ComplexMatrix matrix)
            {
                LU = (ComplexMatrix)matrix.Clone();
                Complex[,] arrayMatrix = LU.InternalArray;

                int numRows = matrix.NumRows;
                int numColumns = matrix.NumColumns;
                pivotVector = new int[numRows];

                for (int index = 0; index < numRows; index++)
                {
                    pivotVector[index] = index;
                }

                pivotSign = 1;

                // Row and column scratch buffers are reused for every column so the inner products
                // read values from before this column's updates.
                Complex[] tempRow = new Complex[numColumns];
                Complex[] tempColumn = new Complex[numRows];

                for (int j = 0; j < numColumns; j++)
                {
                    // Make a copy of the current column
                    for (int i = 0; i < numRows; i++)
                    {
                        tempColumn[i] = arrayMatrix[i, j];
                    }

                    for (int i = 0; i < numRows; i++)
                    {
                        for (int k = 0; k < numColumns; k++)
                        {
                            tempRow[k] = arrayMatrix[i, k];
                        }

                        int m = Math.Min(i, j);
                        Complex s = 0;
                        for (int k = 0; k < m; k++)
                        {
                            s = s + tempRow[k] * tempColumn[k];
                        }

                        // Crout step: each entry of column j becomes its original value minus the
                        // dot product of the first min(i, j) L and U terms, so rows above the
                        // diagonal finish as U and the rest wait for division by the pivot.
                        tempColumn[i] = tempRow[j] = tempColumn[i] - s;
                        arrayMatrix[i, j] = tempRow[j];
                    }

                    int pivotRow = j;
                    for (int i = j + 1; i < numRows; i++)
                    {
                        // Partial pivoting picks the row at or below j whose reduced column value
                        // has the largest magnitude, which keeps the later divisions by the pivot
                        // as well conditioned as this column allows.
                        if (EngMath.Abs(tempColumn[i]) > EngMath.Abs(tempColumn[pivotRow]))
                        {
                            pivotRow = i;
                        }
                    }

                    if (pivotRow != j)
                    {
                        for (int k = 0; k < numColumns; k++)
                        {
                            Complex temp = arrayMatrix[pivotRow, k];
                            arrayMatrix[pivotRow, k] = arrayMatrix[j, k];
                            arrayMatrix[j, k] = temp;
                        }

                        // pivotVector records which original row now sits in each position, and
                        // every swap flips pivotSign, so the determinant can restore the sign that
                        // row exchanges introduce.
                        int tmpPivot = pivotVector[pivotRow];
                        pivotVector[pivotRow] = pivotVector[j];
                        pivotVector[j] = tmpPivot;
                        pivotSign = -pivotSign;
                    }

                    // The j < numRows guard lets a wide matrix (more columns than rows) run the
                    // loop past the last row, and a zero pivot skips the division, leaving that
                    // column below the diagonal unscaled rather than dividing by zero.
                    if (j < numRows && (arrayMatrix[j, j] != 0))
                    {
                        for (int i = j + 1; i < numRows; i++)
                        {
                            // These entries become the L multipliers; L has an implied 1 on its
                            // diagonal, so only the part below the diagonal is stored, for example
                            // a value of 6 under a pivot of 3 is kept as 2.
                            arrayMatrix[i, j] /= arrayMatrix[j, j];
                        }
                    }
                }
            }

            public ComplexMatrix LUFactor()
            {
                return LU;
            }

            public bool IsNonSingular
            {
                get
                {
                    // Only the first NumColumns diagonal entries are checked, which assumes a
                    // square factor; Inverse reaches this only after the outer method has checked
                    // that the matrix is square.
                    for (int i = 0; i < LU.NumColumns; i++)
                    {
                        if ((LU[i, i] == 0))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }

            /// <summary>
            /// A diagonal entry within 5e-13 of zero in both parts counts as near singular; Inverse
            /// refuses such a matrix even when no pivot is exactly zero.
            /// </summary>
            private bool IsAlmostSingular
            {
                get
                {
                    for (int i = 0; i < LU.NumColumns; i++)
                    {
                        if (EngMath.AlmostEquals(LU[i, i], 0, 5e-13, 5e-13))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

            public Complex Determinant()
            {
                string message;
                // Only a square factorization has a determinant; a non-square LU gets this
                // ArgumentException.
                if (!LU.IsSquare)
                {
                    message = string.Format(ResMgr.GetString("ArgEx_MatrixMustBeSquare"));
                    throw new ArgumentException(message);
                }

                // The determinant is the product of the U diagonal times the swap sign, for
                // example pivots 2 and 3 with one row swap give -6.
                Complex determinant = pivotSign;
                for (int i = 0; i < LU.NumColumns; i++)
                {
                    determinant *= LU[i, i];
                }
                return determinant;
            }

            /// <summary>
            /// The matrix argument is the right-hand side to solve for; passing the identity yields
            /// the inverse, and it must have as many rows as the factor.
            /// </summary>
            public ComplexMatrix Inverse(ComplexMatrix matrix)
            {
                string message;
                if (matrix.NumRows != LU.NumRows)
                {
                    message = string.Format(ResMgr.GetString("ArgEx_MatrixDimensions"));
                    throw new ArgumentException(message);
                }
                // The exact-zero check runs before the tolerance check, so an exactly singular
                // matrix reports the singular message rather than the near-singular one.
                if (!this.IsNonSingular)
                {
                    throw new InvalidOperationException(ResMgr.GetString("InvalidOperationEx_MatrixSingular"));
                }
                if (this.IsAlmostSingular)
                {
                    throw new InvalidOperationException(ResMgr.GetString("InvalidOperationEx_MatrixCloseToSingular"));
                }

                int cols = matrix.NumColumns;
                // The right-hand side is first reordered by the recorded pivot rows, so the solves
                // below match the row swaps made during the factorization.
                ComplexMatrix inversion = matrix.GetSubMatrix(this.pivotVector, 0, cols - 1);

                int numColumns = LU.NumColumns;
                Complex[,] arrayMatrix = LU.m_array;

                // Forward substitution with the unit lower factor; no division is needed because
                // L's diagonal is taken as 1.
                for (int k = 0; k < numColumns; k++)
                {
                    for (int i = k + 1; i < numColumns; i++)
                    {
                        for (int j = 0; j < cols; j++)
                        {
                            inversion[i, j] = inversion[i, j] - inversion[k, j] * arrayMatrix[i, k];
                        }
                    }
                }

                // Back substitution with U runs from the last row upward, so each row's solved
                // value is available when earlier rows subtract it.
                for (int k = numColumns - 1; k >= 0; k--)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        inversion[k, j] = inversion[k, j] / arrayMatrix[k, k];
                    }

                    for (int i = 0; i < k; i++)
                    {
                        for (int j = 0; j < cols; j++)
                        {
                            inversion[i, j] = inversion[i, j] - inversion[k, j] * arrayMatrix[i, k];
                        }
                    }
                }
                return inversion;
            }
        }

    }
}
