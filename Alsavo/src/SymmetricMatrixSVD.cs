using System;
using Alsavo.Matrix;

namespace Alsavo
{
	/// <summary> Singular Value Decomposition, <I>A = U &Sigma; V<SUP>T</SUP></I> for determining
	/// the principal eigenvector. In this decomposition, <I>A</I> is a symmetric
	/// matrix while <I>U</I> and <I>V</I> are orthogonal matrices with the same
	/// characteristic polynomial as <I>A</I>. <I>&Sigma;</I> is the diagonal
	/// matrix consisting of <I>n</I> eigenvalues of <I>A</I> arranged along
	/// the diagonal in descending order. Column <I>i</I> of <I>U</I> corresponds
	/// to the eigenvector corresponding to the eigenvalue stored in row <I>i</I>.
	/// This class uses the <I>Jacobi eigenvalue algorithm</I> to find the eigenvectors
	/// of a matrix. <I>Note: This algorithm is inefficient for matrices of order
	/// greater than 40</I>.
	/// 
	/// <P>
	/// <B> Sources </B><UL>
	/// <LI> Numerical Methods in C, 2nd ed.,
	/// by W.H. Press, S. Teukolsky, W. Vettering, and B.P. Flannery, Cambridge
	/// University Press, 1992.
	/// <LI> The Symmetric Eigenvalue Problem by
	/// B.N. Parlett, Prentice-Hall, 1980.
	/// </P> </UL>
	/// 
	/// </summary>
	public class SymmetricMatrixSVD
	{
		/// <summary>
		/// La taille de la matrice carrée
		/// </summary>
		private int size;
		private double[,] eigenVectors;
		private double[] diagonal;
		/// <summary>
		/// Limit on sweeps; if it is reached, the last approximation is kept without any warning.
		/// </summary>
		private static readonly int maxIterations = 100;
		private static readonly double epsPrec = 1.0e-15;

		/// <summary> Creates a new <code>SMatrixSVD</code> instance.
		/// 
		/// </summary>
		///
		/// <param name="symmetricMatrix">the symmetric matrix
		/// </param>		
		public SymmetricMatrixSVD(MatrixDefault symmetricMatrix)
		{
			// Rows and columns must match; otherwise a message is shown and the results stay null.
			size = symmetricMatrix.Height;

            if(size != symmetricMatrix.Width)
            {
                System.Windows.Forms.MessageBox.Show("La matrice n'est pas une matrice carrée");
                return;
            }

            // Only the top-left square of the source is copied, using the row count.
            double[,] m = ConvertDataMatrixToDouble(symmetricMatrix.Data);

            diagonal = this.CopyDiag(m);
			eigenVectors = new double[size, size];

			// Eigenvectors start as the identity matrix, since new arrays are zero-filled; each
			// rotation is then accumulated into them.
			FillDiag(eigenVectors);
			compute(m);

		}

        /// <summary>
        /// Recopier la diagonal principal de la matrice
        /// </summary>
        /// <param name="matrix">matrice double</param>
        /// <returns>table</returns>
        double[] CopyDiag(double[,] matrix)
        {
            double[] result = new double[size];

            for(int i = 0; i < size; ++i)
                for(int j = 0; j < size; ++j)
                {
                    if(i == j) result[i] = matrix[i, j];
                }
            return result;
        }

        /// <summary>
        /// Remplacer la diagonal par 1.0
        /// </summary>
        /// <param name="matrix">matrice double</param>
        void FillDiag(double[,] matrix)
        {
            for (int i = 0; i < size; ++i)
                for (int j = 0; j < size; ++j)
                {
                    if (i == j) matrix[i, j] = 1.0;
                }
        }

        /// <summary>
        /// Copier un table d'un double
        /// </summary>
        /// <param name="vector">table à cloner</param>
        /// <returns>table cloner</returns>
        double[] CloneVector(double[] vector)
        {
            double[] result = new double[vector.Length];
            for (int i = 0; i < vector.Length; ++i)
                result[i] = vector[i];
            return result;
        }

        /// <summary>
        /// Copier une matrice double
        /// </summary>
        /// <param name="matrix">matrice à cloner</param>
        /// <returns>matrice cloner</returns>
        double[,] CloneMatrix(double[,] matrix)
        {
            double[,] result = new double[size, size];

            for (int i = 0; i < size; ++i)
                for (int j = 0; j < size; ++j)
                    result[i, j] = matrix[i, j];

            return result;
        }

        /// <summary>
        /// Convertir la matrice de Alsavo en matrice double
        /// </summary>
        /// <param name="dataMatrix">matrice data Alsavo</param>
        /// <returns>matrice de notre algorithme</returns>
        double[,] ConvertDataMatrixToDouble(float[,] dataMatrix)
        {

            int len = dataMatrix.GetLength(0);
            double[,] matrix = new double[len, len];

            for (int i = 0; i < len; ++i)
                for (int j = 0; j < len; ++j)
                {
                    matrix[i, j] = Convert.ToDouble(dataMatrix[i, j]);
                }
            return matrix;
        }

		/// <summary> Performs the Singular Value Decomposition on the given square
		/// symmetric matrix using the Jacobi eigenvalue algorithm. The method
		/// runs for at most 100 iterations or until the convergence of the
		/// eigenvalues to within machine precision. Note that for a matrix A,
		/// the eigenvalues indicate the convergence of the algorithm i.e. 
		/// <I>A = U &Lambda; U<SUP>T</SUP></I> where &Lambda; is the diagonal matrix
		/// of eigenvalues and <I>U</I> is an orthogonal matrix.
		/// 
		/// </summary>
		///
		/// <param name="symmetricMatrix">the symmetric matrix
		/// </param>
		void compute(double[,] symmetricMatrix)
		{
			try
			{

				// seuil
				double threshold;
				double[] diagonalClone = CloneVector(diagonal);
				// Holds the diagonal changes made in one sweep; they are added to the sweep's
				// starting values at its end, which limits rounding error.
				double[] D = new double[size];
				double[,] sym = CloneMatrix(symmetricMatrix);
				double delta;
				double tan;
				double cos;
				double sin;

				// nombre maximal d'itérations
				for (int iter = 1; iter <= maxIterations; iter++)
				{
					double sum = 0.0;

					for (int x = 0; x < size - 1; x ++)
						for (int y = x + 1; y < size; y++)
							sum += System.Math.Abs(sym[x, y]);

					// All off-diagonal values are exactly zero, so the diagonal already holds the
					// eigenvalues.
					if (sum == 0.0)
						return;

					// The first four sweeps rotate only large entries. Example: size 4 and sum 8
					// give a threshold of 0.2*8/16 = 0.1.
					if (iter < 5)
						threshold = 0.2 * sum / (size * size);
					else
						threshold = 0.0;

					// on parcours le dessus diagonal de la matrice
					for (int x = 0; x < size - 1; x ++)
					{
						for (int y = x + 1; y < size; y++)
						{
							double va = System.Math.Abs(sym[x, y]);

							// on annule les termes devenus negligeables
							if (iter > 5 &&
							va < epsPrec * System.Math.Abs(diagonal[x]) &&
							va < epsPrec * System.Math.Abs(diagonal[y]))
								sym[x, y] = 0.0;
							else if (System.Math.Abs(sym[x, y]) > threshold)
							{
                                delta = diagonal[y] - diagonal[x];

								// When the diagonal gap dominates, tan = a/h is used directly so
								// that theta squared cannot overflow.
								if (va < epsPrec * System.Math.Abs(delta))
								{
									tan = sym[x, y] / delta;
								}
								else
								{
									// calcul du déplacement
									double theta = 0.5 * delta / sym[x, y];
									// calcul de la tangente de l'angle de rotation
									tan = 1.0 / (System.Math.Abs(theta) + System.Math.Sqrt(1.0 + theta * theta));
									// Picks the smaller rotation angle, so |tan| <= 1.
									if (theta < 0.0) tan = -tan;
								}

								// calculer cosinus
								cos = 1.0 / System.Math.Sqrt(1.0 + tan * tan);

								// calcul du sinus
								sin = tan * cos;

								// tau = sin/(1+cos) lets each rotation update the current value
								// instead of rebuilding it.
								double tau = sin / (1.0 + cos);

								delta = tan * sym[x, y];
								D[x] -= delta;
								D[y] += delta;
								diagonal[x] -= delta;
								diagonal[y] += delta;
								sym[x, y] = 0.0;

								// Only the upper triangle is kept, so the index order changes
								// around rows x and y; z skips x and y.
								int z = 0;
								for (; z < x; z++) jacobiRotate(sym, tau, sin, z, x, z, y);
								z++;
								for (; z < y; z++) jacobiRotate(sym, tau, sin, x, z, z, y);
								z++;
								for (; z < size; z++) jacobiRotate(sym, tau, sin, x, z, y, z);
								for (z = 0; z < size; z++) jacobiRotate(eigenVectors, tau, sin, z, x, z, y);
							}
						}
					}

					// mettre à jour les valeurs propre.
					for (int x = 0; x < size; x ++)
					{
						diagonalClone[x] += D[x];
						diagonal[x] = diagonalClone[x];
						D[x] = 0.0;
					}
				}
			}
			catch (SystemException e)
			{
				Console.WriteLine(e.Message);
				return;
		}
		}

		private void jacobiRotate(double[,] m, double tau, double sin, int j1, int k1, int j2, int k2)
		{
			double tmp1 = m[j1, k1];
			double tmp2 = m[j2, k2];
			m[j1, k1] = tmp1 - sin * (tmp2 + tmp1 * tau);
			m[j2, k2] = tmp2 + sin * (tmp1 - tmp2 * tau);
		}
		
		/// <summary> Returns the Eigenvalues corresponding to the binary vectors
		/// as an array of <I>doubles</I>.
		/// 
		/// </summary>
		///
		/// <returns> a <code>double[]</code> value
		/// </returns>
		public double[] Eigenvalues
		{
			get
			{
				return diagonal;
			}
			
		}
		
		/// <summary> Returns the matrix consisting of the eigenvectors of a symmetric
		/// matrix passed to the constructor. Column <I>i</I> corresponds to the
		/// eigenvector of the eigenvalue of <I>D[i]</I>.
		/// 
		/// </summary>
		///
		/// <returns> a <code>double[,]</code> value
		/// </returns>
		public double[,] Eigenvectors
		{
			get
			{
				return eigenVectors;
			}
			
		}
	}
}
