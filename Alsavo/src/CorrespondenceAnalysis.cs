/*
 * Runs a correspondence analysis on a table held in a MatrixDefault. The constructor stores the
 * table and immediately calls Analyse, which fills the row coordinates, column coordinates and
 * eigenvalues that the three properties expose. Analyse first shifts a table with negative cells
 * so that none are negative. It then builds the row and column weight diagonals and the proportion
 * matrix from the marginal sums and combines them into Z and then H. Finally it decomposes H,
 * finds the two largest eigenvalues and projects rows and columns through the matrix built from
 * their positions. The caller's table is changed in place by the shift, and the weight diagonals
 * are changed in place by InvDiagMatrix.
 */
using System;
using Alsavo.Matrix;


namespace Alsavo
{
	public class CorrespondenceAnalysis
	{
		/// <summary>
		/// Held by reference, not copied, so ConvertToPositive writes its shifted values back into
		/// the caller's matrix.
		/// </summary>
		private MatrixDefault _matrixAnalysed;
		private MatrixDefault _colValues;
		private MatrixDefault _rowValues;
		private VectorDefault _eigenValues;
		private int _nbRows;
		private int _nbCols;

		public CorrespondenceAnalysis(MatrixDefault matrixAnalysed)
		{
			_matrixAnalysed = matrixAnalysed;
			// These initial sizes of Width×2 and Height×2 are replaced by Analyse with the
			// products computed in ComputeColAxis and ComputeRowAxis.
			_colValues = new MatrixDefault(_matrixAnalysed.Width, 2);
			_rowValues = new MatrixDefault(_matrixAnalysed.Height, 2);
			_nbRows = matrixAnalysed.Height;
			_nbCols = matrixAnalysed.Width;
			Analyse();
		}

		public void Analyse()
		{
			// Subtracting the negative minimum lifts every cell by the same amount so the smallest
			// becomes 0: with a minimum of -3, a cell of 2 becomes 5 and the -3 cell becomes 0.
			if (ContainsNegative())
				ConvertToPositive(GetMin());
			
			MatrixDefault matrixH = new MatrixDefault(_matrixAnalysed.Height, _matrixAnalysed.Height);
			MatrixDefault matrixDj = ComputeDiagMatrixDj();
			MatrixDefault matrixDi = ComputeDiagMatrixDi();
			// The grand total is taken from the row sums. For an all-zero table it is 0, and the
			// float divisions that follow yield NaN or infinity instead of throwing.
			float totalValues = ComputeTotalValues(ComputeMarginalsI());
			MatrixDefault matrixP = ComputeMatrixP(totalValues);
			// matrixP here is the table divided by the grand total (the P matrix), not a
			// diagonal matrix.
			MatrixDefault matrixZ = ComputeZMatrix(matrixDi, matrixDj, matrixP);
			// InvDiagMatrix, called inside ComputeZMatrix, has already written 0.001 over any zero
			// diagonal entry of matrixDi and matrixDj, so H and later the axes are built from
			// those adjusted weights rather than from zeros.
			matrixH = ComputeHMatrix(matrixDi, matrixZ, matrixDj);
			SymmetricMatrixSVD matSVD = new SymmetricMatrixSVD(matrixH);
			MatrixDefault matrixEigenVectors = MatricialAnalysisTools.GetEigenVectors(matSVD.Eigenvectors);

			MatrixDefault matrixEigenValues = MatricialAnalysisTools.GetDiagMatrix(matSVD.Eigenvalues);
			_eigenValues = new VectorDefault(matrixEigenValues.Height);
			// Only the diagonal of the matrix from GetDiagMatrix is kept, one eigenvalue per entry
			// of _eigenValues.
			for (int i = 0; i < matrixEigenValues.Height; i++)
				_eigenValues[i] = matrixEigenValues[i,i];
			double maxEigenValue = MatricialAnalysisTools.GetMaxEigenValues(matSVD.Eigenvalues);
			double secondMaxEigenValue = MatricialAnalysisTools.GetSecondMaxEigenValues(matSVD.Eigenvalues, maxEigenValue);
			MatrixDefault maDiag = MatricialAnalysisTools.GetReduceDiagMatrix(maxEigenValue, secondMaxEigenValue);
			// Both selected eigenvalues are cast to float before their positions are looked up, so
			// they are compared against the float entries of matrixEigenValues.
			int j1 = MatricialAnalysisTools.GetPosValue(matrixEigenValues, (float)maxEigenValue);
			int j2 = MatricialAnalysisTools.GetPosValue(matrixEigenValues, (float)secondMaxEigenValue);



			MatrixDefault passageMat = MatricialAnalysisTools.GetReducePassageMatrix(matrixEigenVectors, j1, j2);

			// Row coordinates are Z · sqrt(Dj) · passageMat, one result row per table row. Column
			// coordinates are sqrt(Dj⁻¹) · passageMat · sqrt(maDiag), one result row per table
			// column.
			ComputeRowAxis(matrixZ, matrixDj, passageMat);
			ComputeColAxis(matrixDj, passageMat, maDiag);

		}

		/// <summary>
		/// The search starts from 0, so the result is never above 0: for a table whose smallest
		/// cell is 4 it returns 0.
		/// </summary>
		private float GetMin()
		{
			float min = 0;
			for (int i = 0; i<_matrixAnalysed.Height; i++)
			{
				for (int j = 0 ; j < _matrixAnalysed.Width; j++)
				{
					if (_matrixAnalysed[i,j] < min)
						min = _matrixAnalysed[i,j];
				}
			}

			return min;
		}

		private bool ContainsNegative()
		{
			for (int i = 0; i<_matrixAnalysed.Height; i++)
				for (int j = 0; j<_matrixAnalysed.Width; j++)
					if (_matrixAnalysed[i,j] < 0)
						return true;

			return false;
		}

		/// <summary>
		/// Shifts every cell by -minNeg in place; with minNeg = -2, each cell grows by 2.
		/// </summary>
		private void ConvertToPositive(float minNeg)
		{
			for (int i = 0; i<_matrixAnalysed.Height; i++)
				for (int j = 0; j<_matrixAnalysed.Width; j++)
					_matrixAnalysed[i,j] = _matrixAnalysed[i,j] - minNeg;
		}

		

		
		private float ComputeMarginalNi ( int i ) 
		{
			// Renvoi la somme de la ligne i
			float q = 0;

			for ( int j = 0 ; j < _matrixAnalysed.Width ; j++ )
				q = q + _matrixAnalysed[ i , j ];
			
			return q ;
		}

		private float ComputeMarginalNj ( int j )
		{
			// Renvoi la somme de la colone j
			float q = 0;

			for ( int i = 0 ; i < _matrixAnalysed.Height ; i++ )
				q = q + _matrixAnalysed[ i , j ];
			
			return q ;
		}

		private float[] ComputeMarginalsJ () // Sommes des colones
		{
			float[] margCols = new float[ _matrixAnalysed.Width ];

			for ( int j = 0 ; j < _matrixAnalysed.Width ; j++ )
			{
				margCols[j] = ComputeMarginalNj ( j );
			}

			return margCols ;
		}

		private float[] ComputeMarginalsI() // somme des lignes
		{
			float[] margRows = new float[ _matrixAnalysed.Height ];

			for ( int i = 0 ; i < _matrixAnalysed.Height ; i++ )
			{
				margRows[i] = ComputeMarginalNi ( i );
			}

			return margRows ;
		}

		/// <summary>
		/// Summing the row marginals or the column marginals gives the same grand total, apart from
		/// float rounding.
		/// </summary>
		private float ComputeTotalValues(float[] marginals) // Somme total des lignes ou des colones
		{
			float q = 0;
			for (int l = 0; l<marginals.Length; l++)
				q = q + marginals[l];

			return q;
		}

		/// <summary>
		/// Builds the Height×Height diagonal of row weights, each being the row sum over the grand
		/// total: for row sums 3 and 1 the diagonal is 0.75 and 0.25.
		/// </summary>
		private MatrixDefault ComputeDiagMatrixDi()
		{
			MatrixDefault mat = new MatrixDefault( _matrixAnalysed.Height , _matrixAnalysed.Height ) ;
			float[] marginals = ComputeMarginalsI () ;

			float total = ComputeTotalValues ( marginals );

			for ( int i = 0 ; i < _matrixAnalysed.Height ; i++ )
			{
				for ( int j = 0 ; j < _matrixAnalysed.Height ; j++ )
				{
					if ( i == j )
						mat [ i , j ] = marginals [ i ] / total ;
					else
						mat [ i , j ] = 0 ;
				}
			}

			return mat ;
		}

		/// <summary>
		/// Works like ComputeDiagMatrixDi but for columns, giving a Width×Width diagonal of column
		/// sum over grand total.
		/// </summary>
		private MatrixDefault ComputeDiagMatrixDj()
		{
			MatrixDefault mat = new MatrixDefault( _matrixAnalysed.Width , _matrixAnalysed.Width );
			float[] marginals = ComputeMarginalsJ();

			float total = ComputeTotalValues(marginals);

			for (int i = 0; i<_matrixAnalysed.Width; i++)
			{
				for (int j = 0; j<_matrixAnalysed.Width; j++)
				{
					if (i == j)
						mat[i,j] = marginals[j] / total;
					else
						mat[i,j] = 0;
				}
			}

			return mat;
		}
		
		/// <summary>
		/// Divides each cell by the grand total, so the entries of the result add up to 1 when the
		/// total is not zero.
		/// </summary>
		private MatrixDefault ComputeMatrixP(float totalValues)
		{
			MatrixDefault mat = new MatrixDefault(_matrixAnalysed.Height, _matrixAnalysed.Width);

			for (int i = 0; i<_matrixAnalysed.Height; i++)
			{
				for (int j = 0; j<_matrixAnalysed.Width; j++)
				{
					mat[i,j] = _matrixAnalysed[i,j] / totalValues;
				}
			}

			return mat;
		}
		
		
		/// <summary>
		/// Inverts a diagonal matrix entry by entry. A zero diagonal entry is first replaced by
		/// 0.001 in the argument itself, so its inverse becomes 1000 and the caller's matrix keeps
		/// the 0.001.
		/// </summary>
		private MatrixDefault InvDiagMatrix(MatrixDefault matrixDiag)
		{
			MatrixDefault mat = new MatrixDefault(matrixDiag.Height , matrixDiag.Height );

			for (int i = 0; i<matrixDiag.Height; i++)
			{
				for (int j = 0; j<matrixDiag.Height; j++)
				{
					if (i == j)
					{
						if (matrixDiag[i,j] == 0)
							matrixDiag[i,j] = 0.001f;
						mat[i,j] = 1 / matrixDiag[i,j];
					}
					else
						mat[i,j] = 0;
				}
			}

			return mat;
		}

		/// <summary>
		/// Takes the square root of the diagonal only and leaves zeros elsewhere; a negative
		/// diagonal entry gives NaN.
		/// </summary>
		private MatrixDefault SqrtDiagMatrix(MatrixDefault diagMatrix) 
		{
			MatrixDefault mat = new MatrixDefault ( diagMatrix.Height , diagMatrix.Height ) ;

			for ( int i = 0 ; i < mat.Height ; i++ )
			{
				for ( int j = 0 ; j < mat.Height ; j++ )
				{
					if ( i == j )
						mat [ i , j ] = (float) System.Math.Sqrt ( System.Convert.ToDouble ( diagMatrix [ i , j ] ) );
					else
						mat [ i , j ] = 0 ;
				}
			}

			return mat;
		}

		/// <summary>
		/// Computes Z = Di⁻¹ · P · Dj⁻¹ − U, a Height×Width matrix, where U comes from
		/// MatrixDefault.UnitMatrix with the table's dimensions.
		/// </summary>
		private MatrixDefault ComputeZMatrix(MatrixDefault matrixDi, MatrixDefault matrixDj, MatrixDefault matrixP) 
		{
			MatrixDefault DivDi = InvDiagMatrix(matrixDi);
			
			MatrixDefault DivDj = InvDiagMatrix(matrixDj);
			
			MatrixDefault matZ = new MatrixDefault ( _matrixAnalysed.Height, _matrixAnalysed.Width   ) ;
			
			MatrixDefault matU = MatrixDefault.UnitMatrix ( _matrixAnalysed.Height , _matrixAnalysed.Width );

			matZ = DivDi * matrixP * DivDj - matU ;

			return matZ ;
		}

		private MatrixDefault ComputeHMatrix(MatrixDefault matrixDi, MatrixDefault matrixZ,MatrixDefault matrixDj) 
		{
			MatrixDefault matH = new MatrixDefault ( _matrixAnalysed.Height , _matrixAnalysed.Width ) ;
			MatrixDefault tmatZ = ~ matrixZ;
			
			MatrixDefault SqrtDj = SqrtDiagMatrix ( matrixDj ) ;
			
			// Because sqrt(Dj) is applied on both sides, H has the column count as both its height
			// and its width.
			matH = SqrtDj * tmatZ * matrixDi * matrixZ * SqrtDj ;

			return matH ;
		}

		private void ComputeRowAxis ( MatrixDefault matrixZ , MatrixDefault matrixDiagDj , MatrixDefault matrixEigenVectors ) 
		{ 
			MatrixDefault matDiagCols = SqrtDiagMatrix ( matrixDiagDj ) ;

			_rowValues = matrixZ * matDiagCols * matrixEigenVectors ;
		} 

		private void ComputeColAxis(MatrixDefault matrixDiagDj, MatrixDefault matrixEigenVectors, MatrixDefault matrixDiag) 
		{ 
			// d becomes sqrt(Dj⁻¹): a column weight of 0.25 inverts to 4, whose root is 2, so that
			// column's coordinates are doubled.
			MatrixDefault d = InvDiagMatrix(matrixDiagDj);

			d = SqrtDiagMatrix ( d ) ;

			MatrixDefault s = SqrtDiagMatrix ( matrixDiag ) ;

			_colValues = d * matrixEigenVectors* s ;
		} 

		/// <summary>
		/// The setters replace the computed results directly, and nothing recomputes them
		/// afterwards.
		/// </summary>
		public MatrixDefault MatrixColValues
		{
			get { return _colValues; }
			set { _colValues = value; }
		}

		public MatrixDefault MatrixRowValues
		{
			get { return _rowValues; }
			set { _rowValues = value; }
		}
		public VectorDefault EigenValues
		{
			get { return _eigenValues; }
			set { _eigenValues = value; }
		}

	}
}
