/*
 * Static helpers for reducing an eigen decomposition to two components. They put eigenvalues on a
 * diagonal, copy eigenvectors into a passage matrix, pick the largest and second largest
 * eigenvalues, and locate a value's row. They then keep two chosen columns and build a 2x2
 * diagonal of the two values. No state is kept: each call builds a new matrix or returns a number,
 * and every double is cast to float on the way into MatrixDefault.
 */
#region using

using System;
using System.Windows.Forms;
using Alsavo.Matrix;

#endregion
namespace Alsavo
{
    public class MatricialAnalysisTools
    {
        public MatricialAnalysisTools()
        {
        }

        #region method permettant de renvoyer la matrice D
        /// <summary>
        /// Builds an n by n matrix with eigenValues[i] at [i, i] and zero elsewhere; an empty array
        /// gives a 0 by 0 matrix.
        /// </summary>
        public static MatrixDefault GetDiagMatrix(double[] eigenValues)
        {
            MatrixDefault matrix = new MatrixDefault(eigenValues.Length, eigenValues.Length);

            for (int i = 0; i < eigenValues.Length; i++)
            {
                for (int j = 0; j < eigenValues.Length; j++)
                {
                    if (i == j)
                        matrix[i, j] = (float)eigenValues[i];
                    else
                        matrix[i, j] = 0;
                }
            }
            
            return matrix;
        }
        #endregion

        #region method permettant de renvoyer la matrice des vecteurs propres (matrice de passage)
        public static MatrixDefault GetEigenVectors(double[,] eigenVectors)
        {
            // The side is the square root of the total element count, truncated: a 3x3 array has
            // Length 9, giving dim 3.
            int dim = (int)Math.Sqrt(eigenVectors.Length);
            MatrixDefault matrixPassage = new MatrixDefault(dim, dim);

            for (int i = 0; i < dim; i++)
            {
                for (int j = 0; j < dim; j++)
                    matrixPassage[i, j] = (float)eigenVectors[i, j];
            }

            return matrixPassage;
        }
        #endregion

        #region MAX - MIN - SECOND
        public static double GetMaxEigenValues(double[] eigenValues)
        {
            // The running maximum starts at 0, so an empty array or all values at or below zero
            // returns 0, e.g. {-1, -2} gives 0.
            double max = 0;
            
            for (int i = 0; i < eigenValues.Length; i++)
            {
                if (eigenValues[i] > max)
                    max = eigenValues[i];
            }

            return max;
        }

        public static double GetSecondMaxEigenValues(double[] eigenValues, double max1)
        {
            double max2 = 0;
            
            for (int i = 0; i < eigenValues.Length; i++)
            {
                // Skips every entry equal to max1, so duplicates of the maximum are never chosen:
                // {3, 3, 1} with max1 = 3 gives 1.
                if (eigenValues[i] > max2 && eigenValues[i] != max1)
                    max2 = eigenValues[i];
            }

            return max2;
        }
        #endregion

        #region method permettant de retourner la position d'une valeur de la matrice
        /// <summary>
        /// Returns the row index of the first exact float match, scanning rows top to bottom; for a
        /// diagonal matrix that row also equals the column.
        /// </summary>
        public static int GetPosValue(MatrixDefault matrix, float value)
        {
            for (int i = 0; i < matrix.Width; i++)
            {
                for (int j = 0; j < matrix.Width; j++)
                {
                    if (matrix[i, j] == value)
                        return i;
                }
            }

            // A value that is not found also yields 0, the same result as a match in row 0.
            return 0;
        }
        #endregion

        #region method permettant de retourner la matrice de passage des deux composantes principales 
        /// <summary>
        /// Copies column pos1 of the passage matrix into result column 0 and column pos2 into
        /// column 1, keeping every row.
        /// </summary>
        public static MatrixDefault GetReducePassageMatrix(MatrixDefault matrixPassage, int pos1, int pos2)
        {
            MatrixDefault matrixMain = new MatrixDefault(matrixPassage.Height, 2);

            for (int i = 0; i < matrixPassage.Height; i++)
            {
                for (int j = 0; j < matrixPassage.Height; j++)
                {
                    if (j == pos1)
                    {
                        matrixMain[i, 0] = matrixPassage[i, j];
                    }

                    if (j == pos2)
                    {
                        matrixMain[i, 1] = matrixPassage[i, j];
                    }
                }
            }

            return matrixMain;
        }
        #endregion
        #region conversion Matrice de donnee float en Matrice double
        public static double[,] ConvertDataMatrixToDouble(float[,] dataMatrix)
        {
            // Both dimensions come from GetLength(0), so the input is read as square.
            int mat_size = dataMatrix.GetLength(0);
            double[,] matrix = new double[mat_size, mat_size];

            for (int i = 0; i < mat_size; i++)
            {
                for (int j = 0; j < mat_size; j++)
                    matrix[i, j] = Convert.ToDouble(dataMatrix[i, j]);
            }

            return matrix;
        }
        #endregion

        #region method permettant de renvoyer la matrice de passage reduite
        /// <summary>
        /// Builds the 2x2 diagonal whose entries match the column order from
        /// GetReducePassageMatrix: max1 first, max2 second.
        /// </summary>
        public static MatrixDefault GetReduceDiagMatrix(double max1, double max2)
        {
            MatrixDefault diagMatrix = new MatrixDefault(2, 2);
            diagMatrix[0, 0] = (float)max1;
            diagMatrix[1, 1] = (float)max2;
            diagMatrix[0, 1] = 0;
            diagMatrix[1, 0] = 0;

            return diagMatrix;
        }
        #endregion
    }
}
