namespace Agilent.TMFrameworkInternal.DataAnalysis
{
    using System;

    ///<summary>
    /// Represents a matrix with real elements with multiple rows and columns; the real-valued
    /// counterpart of <see cref="ComplexMatrix"/>.
    ///</summary>
    public sealed class Matrix
    {
        private int m_numRows;
        private int m_numColumns;
        private double[,] m_array;

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix"/> class, with every element zero.
        /// </summary>
        /// <param name="numRows">The number of rows in the matrix.</param>
        /// <param name="numColumns">The number of columns in the matrix.</param>
        public Matrix(int numRows, int numColumns)
        {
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
            m_array = new double[numRows, numColumns];
        }

        /// <summary>
        /// The live storage of the matrix, not a copy: writes through it change the matrix.
        /// </summary>
        internal double[,] InternalArray
        {
            get { return m_array; }
        }

        /// <summary>
        /// Gets the number of rows in the matrix.
        /// </summary>
        public int NumRows
        {
            get { return m_numRows; }
        }

        /// <summary>
        /// Gets the number of columns in the matrix.
        /// </summary>
        public int NumColumns
        {
            get { return m_numColumns; }
        }

        /// <summary>
        /// Gets or sets the specified element in the matrix.
        /// </summary>
        public double this[int rowIndex, int columnIndex]
        {
            get { return m_array[rowIndex, columnIndex]; }
            set { m_array[rowIndex, columnIndex] = value; }
        }

        /// <summary>
        /// Returns the portion of the matrix from startRow to endRow and from startColumn to
        /// endColumn, the end indices included.
        /// </summary>
        public Matrix GetSubMatrix(int startRow, int endRow, int startColumn, int endColumn)
        {
            if (endRow < startRow)
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_SubMatrixRows"));
            }

            if (endColumn < startColumn)
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_SubMatrixColumns"));
            }

            Matrix subMatrix = new Matrix(endRow - startRow + 1, endColumn - startColumn + 1);
            for (int i = startRow; i <= endRow; i++)
            {
                for (int j = startColumn; j <= endColumn; j++)
                {
                    subMatrix.m_array[i - startRow, j - startColumn] = m_array[i, j];
                }
            }
            return subMatrix;
        }

        /// <summary>
        /// Creates a new instance of a matrix that is the transpose of the current matrix.
        /// </summary>
        public Matrix Transpose()
        {
            Matrix transpose = new Matrix(m_numColumns, m_numRows);
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    transpose.m_array[j, i] = m_array[i, j];
                }
            }
            return transpose;
        }

        /// <summary>
        /// Finds the inverse of the matrix.
        /// </summary>
        /// <remarks>
        /// The values are inverted by <see cref="ComplexMatrix.Inverse"/>, whose LU factorization
        /// refuses a matrix that is not square, singular or close to singular.
        /// </remarks>
        public Matrix Inverse()
        {
            ComplexMatrix complexMatrix = new ComplexMatrix(m_numRows, m_numColumns);
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    complexMatrix[i, j] = m_array[i, j];
                }
            }

            ComplexMatrix complexInverse = complexMatrix.Inverse();
            Matrix inverse = new Matrix(m_numRows, m_numColumns);
            for (int i = 0; i < m_numRows; i++)
            {
                for (int j = 0; j < m_numColumns; j++)
                {
                    inverse.m_array[i, j] = complexInverse[i, j].Real;
                }
            }
            return inverse;
        }

        /// <summary>
        /// Creates a new instance of the matrix that is a deep copy of the current matrix.
        /// </summary>
        public Matrix Clone()
        {
            Matrix copy = new Matrix(m_numRows, m_numColumns);
            Array.Copy(m_array, copy.m_array, m_array.Length);
            return copy;
        }

        /// <summary>
        /// Multiplies the two matrices; the columns of the first must match the rows of the
        /// second.
        /// </summary>
        public static Matrix operator *(Matrix matrixA, Matrix matrixB)
        {
            if (matrixA == null)
            {
                throw new ArgumentNullException("matrixA");
            }

            if (matrixB == null)
            {
                throw new ArgumentNullException("matrixB");
            }

            if (matrixA.m_numColumns != matrixB.m_numRows)
            {
                throw new ArgumentException(ResMgr.GetString("ArgEx_InnerMatrixDimensions"));
            }

            Matrix product = new Matrix(matrixA.m_numRows, matrixB.m_numColumns);
            for (int i = 0; i < matrixA.m_numRows; i++)
            {
                for (int j = 0; j < matrixB.m_numColumns; j++)
                {
                    for (int k = 0; k < matrixA.m_numColumns; k++)
                    {
                        product.m_array[i, j] += matrixA.m_array[i, k] * matrixB.m_array[k, j];
                    }
                }
            }
            return product;
        }
    }
}
