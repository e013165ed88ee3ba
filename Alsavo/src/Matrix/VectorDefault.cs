using System;
using System.Windows.Forms;

namespace Alsavo.Matrix
{
	/// <summary>
	/// Classe VectorDefault, classe derivée de MatricDefault permettant de stocker un vecteur des dimensions(1xn) ou (mx1)
	/// </summary>
	public class VectorDefault : MatrixDefault     
	{
		/// <summary>
		/// A column vector of height x 1.
		/// </summary>
		public VectorDefault(int height)
			:base(height, 1)
		{}

        /// <summary>
        /// The width argument is ignored, and the vector is always height x 1.
        /// </summary>
        public VectorDefault(Project parent, int height, int width)
            : base(parent, height, 1)
        { }
        #region Methode
        /// <summary>
        /// Indexeur de Vector
        /// </summary>
        /// <param name="i">index de la ligne</param>
        /// <returns>La valeur demander</returns>
		public float this[int i]
		{
			get
			{
				if(i<0 || i>=Height)
				{throw new System.IndexOutOfRangeException();}
				
				return this[i, 0];
			}
			set
			{
				if(i<0 || i>=Height)
				{throw new System.IndexOutOfRangeException();}
				
				this[i, 0]=value;
			}
		}
        /// <summary>
        /// Méthode permettant de retourner la valeur maxi
        /// </summary>
        /// <returns>la valeur max</returns>
		public float max_value()
		{
            // Reads element 0 first, so the vector needs at least one element.
            float value = this[0];
			for(int i=0;i<Height;i++)
			{
                if (this[i] > value)
                    value = this[i];
			}

			return value;
		}

        /// <summary>
        /// Méthode permettant de retourner la plus petite valeur
        /// </summary>
        /// <returns>Plus petite Valeur</returns>
        public float min_value()
        {
            // Same as max_value: at least one element is required.
            float value = this[0];
            for (int i = 0; i < Height; i++)
            {
                if (this[i] < value)
                    value = this[i];
            }

            return value;
        }
        /// <summary>
        /// permet de remplire le vecteur par les valeur de la diagonale d'une matrice
        /// </summary>
        /// <param name="matrix"></param>
        /// <returns></returns>
		public VectorDefault FillDiag(MatrixDefault matrix)
		{
			if(matrix.Width != matrix.Height)
			{throw new Exception("Error in FillDiag computation: Matrix isn't sqare.\n");}
			if(matrix.Width != this.Height)
			{throw new Exception("Error in FillDiag computation: Vector dimension isn't compatible .\n");}
			for(int i = 0; i<this.Height; i++)
			{
				this[i] = matrix[i, i];
			}
			return this;
		}
        /// <summary>
        /// Méthode permettant de somme des cellule du vecteur en une valeur
        /// </summary>
        /// <returns>valeur reel</returns>
		public float Sum()
		{
			// A 1 x n row of ones times the vector gives a 1 x 1 result holding the total; {1, 2,
			// 3} gives 6.
			return (~MatrixDefault.UnitMatrix(this.Height, 1) * this)[0, 0];  
		}

        /// <summary>
        /// Méthode permettant de retourner la valeur absolue d'une matrice
        /// </summary>
        /// <returns>La matrice resultante</returns>
        public new VectorDefault Absolute_Value()
        {
            // Unlike the base version, this changes the vector in place and returns this.
            for (int i = 0; i < this.Height; i++)
            {
                for (int j = 0; j < this.Width; j++)
                    this[i, j] = (this[i, j] >= 0) ? this[i, j] : -this[i, j];
            }

            return this;
        }
        #endregion
		
        #region Operateur arithmétique de Base
        /// <summary>
        /// Méthode permettant de calculer l'addition de deux vecteurs
        /// </summary>
        /// <param name="left_matrix">Vecteur de gauche</param>
        /// <param name="right_matrix">Vecteur de droite</param>
        /// <returns></returns>
        public static VectorDefault operator +(VectorDefault left_matrix, VectorDefault right_matrix)
        {
            VectorDefault result = null;

            //On vér que les matrices ont les meme dimensions
            if (left_matrix.Height != right_matrix.Height)
                throw new Exception("Error in Matrix Addition: Matrix dimensions are not compatible.\n");

            try
            {
                // Exceptions in the loop are swallowed without logging.
                result = new VectorDefault(left_matrix.Height);
                for (int i = 0; i < left_matrix.Height; i++)
                {
                    result[i] = left_matrix[i] + right_matrix[i];
                }
            }
            catch (Exception) { }
            return result;
        }
        #endregion
    }

    /// <summary>
    /// A height x 1 vector with an optional owning project.
    /// </summary>
    public class VectorProbabilities : VectorDefault
    {
        public VectorProbabilities(Project parent, int height)
            : base(parent, height, 1)
        {}

        public VectorProbabilities(int height)
            : base(height)
        {}


    }
}
