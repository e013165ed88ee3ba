using System;
using System.Xml;

namespace Alsavo.Matrix
{
	/// <summary>
	/// Classe squelette des Matrices. Cette classe propose les operations de base sur les matrices;
	/// ainsi que des entrées/sorties XML.
	/// </summary>
	public class MatrixDefault
	{
		/// <summary>
		/// _width and _height describe _data's dimensions. The Width and Height setters change them
		/// without touching _data, so they must be kept in step by hand.
		/// </summary>
		protected int _width;
		protected int _height;
        /// <summary>
        /// The owning project. It is null when the matrix is built through the two-argument
        /// constructor.
        /// </summary>
        protected Project _parent;
		protected float[,] _data = null;


		/// <summary>
		/// Constructeur standard
		/// </summary>
		/// <param name="height">taille de la hauteur</param>
		/// <param name="width">taille de la largeur</param>
		public MatrixDefault(int height, int width)
		{
			// _data is indexed [row, column], i.e. [height, width].
			_width=width;
			_height=height;
			_data = new float[height, width];
		}

		/// <summary>
		/// Same as the standard constructor, but also records the owning project, which is exposed
		/// read-only through Parent.
		/// </summary>
		public MatrixDefault(Project parent, int height, int width)
		{
			_width=width;
			_height=height;
			_data = new float[height, width];
            _parent = parent;
		}
        
        /// <summary>
        /// permute 2 ligne
        /// </summary>
        /// <param name="first">index de la ligne 1</param>
        /// <param name="second">index de la ligne 2</param>
        public void SwapRows(int first, int second)
        {
            // Swaps in place across all _width columns. Both indices must be valid rows of _data.
            float inter;
            for(int i = 0 ; i < _width ; i++)
            {
                inter = _data[first, i];
                _data[first, i] = _data[second , i];
                _data[second, i] = inter;
            }
        }
        /// <summary>
        /// permute 2 colomne
        /// </summary>
        /// <param name="first">index de la colonne 1</param>
        /// <param name="second">index de la colonne 2</param>
        public void SwapCols(int first, int second)
        {
            float inter;
            for(int i = 0 ; i < _height ; i++)
            {
                inter = _data[i, first];
                _data[i, first] = _data[i, second];
                _data[i, second] = inter;
            }
        }
		/// <summary>
		/// Affichage de la matrice dans la console
		/// </summary>
		public void Print()
		{
			System.Console.WriteLine("-----" + this.GetType().ToString() + "-----\n");
			for (int i=0;i<this.Height;i++)
			{
				System.Console.Write("[ ");
				for (int j=0;j<this.Width;j++)
				{
					System.Console.Write(this[i, j] + " ");
				}
				System.Console.Write("]\n");
			}
			System.Console.Write("\n");
		}
		


		#region Indexer
		/// <summary>
		/// Indexeur de matrice.
		/// </summary>
		public float this[int i, int j]
		{
			// Indexing is [row, column].
			get
			{
				if(i<0 || i>_height || j<0|| j>_width)
				{throw new System.IndexOutOfRangeException();}
				return _data[i, j];		
			}
			set
			{
				if(i<0 || i>_height || j<0|| j>_width)
				{throw new System.IndexOutOfRangeException();}
				_data[i, j]=value;
			}
		}
		#endregion


		#region Constructeurs de Copy
		/// <summary>
		/// Constructeur de copy
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			// A new array is allocated, so the clone shares no storage with the source. _parent is
			// not carried over.
			MatrixDefault matrix= new MatrixDefault(_height, _width);
			matrix._data = new float[_height, _width];
			for (int i=0; i<_height; i++)
			{
				for (int j=0; j<_width; j++)
				matrix._data[i, j] = _data[i, j];
			}

			return matrix;
		}
		#endregion

		#region Method de base et de dimmension pour l'instanciation
		/// <summary>
		/// Ajoute une colonne à la droite de la matrcie
		/// </summary>
		public void addCol()
		{
			try
			{
			// Width is raised first so the new array is allocated at the new size. Old values are
			// read through the indexer from the old _data, which is replaced only after the copy.
			// The new column starts at 0. An exception is only written to debug output, and by
			// then Width has already been changed.
			this.Width+=1;
			float[, ] _data_inter = new float[Height, Width];
			for(int i=0;i<Height;i++)
			{
				for(int j = 0; j < Width-1; j++)
				{
					_data_inter[i, j] = this[i, j];
				}
			}
			this._data = _data_inter;
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
		}
		/// <summary>
		/// Ajoute une ligne en dessous de la matrice
		/// </summary>
		public void addRow()
		{
			try
			{
			// Same order as addCol: Height grows first, the old rows are copied, and the new
			// bottom row starts at 0.
			this.Height+=1;
			float[, ] _data_inter = new float[Height, Width];
			for(int i=0;i<Height-1;i++)
			{
				for(int j = 0; j < Width; j++)
				{
					_data_inter[i, j] = this[i, j];
				}
			}
			this._data = _data_inter;
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
		}
		/// <summary>
		/// Supprime un colonne
		/// </summary>
		/// <param name="index">numero de la colonne à supprimer</param>
		public void delCol(int index)
		{
			try
			{
				// After Width drops, each new column j at or past index takes old column j + 1.
				// For example, deleting index 1 from a 3-column matrix keeps old columns 0 and 2.
				this.Width-=1;
			float[, ] _data_inter = new float[Height, Width];
			for(int i=0;i<Height;i++)
			{
				for(int j = 0; j < Width; j++)
				{
					_data_inter[i, j] = this[i, (j>=index)? j+1 : j];
				}
			}
			this._data = _data_inter;
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
		}
		/// <summary>
		/// Supprime une ligne
		/// </summary>
		/// <param name="index">numero de la ligne à supprimer</param>
		public void delRow(int index)
		{
			try
			{
				// Rows are shifted the same way: each new row i at or past index takes old row i +
				// 1.
				this.Height-=1;
			float[, ] _data_inter = new float[Height, Width];
			for(int i=0;i<Height;i++)
			{
				for(int j = 0; j < Width; j++)
				{
					_data_inter[i, j] = this[(i>=index)? i+1 : i,j];
				}
			}
			this._data = _data_inter;
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
		}
		/// <summary>
		/// Remplit la matrice à partir d'une matrice de taille inférieure ou égale
		/// </summary>
		/// <param name="matrix">matrice</param>
		/// <returns></returns>
		public MatrixDefault Fill(MatrixDefault matrix)
		{
			// Copies matrix into the top-left corner, and cells outside it keep their values.
			// Returns this so calls can be chained.
			if(matrix.Width>this.Width || matrix.Height>this.Height)
			{throw new Exception("Error in Fill computation: dimensions aren't compatible.\n");}
			for(int i=0;i<matrix.Height;i++)
			{
				for(int j=0;j<matrix.Width;j++)
				{
					this._data[i, j] = matrix[i, j] ;
				}
			}
			return this;
		}
		/// <summary>
		/// Transformer une matrice en XML
		/// </summary>
		/// <param name="RootElement">la racine de l'arbre XML</param>
		/// <returns>chaine de charactère qui est la matrice en XML</returns>
		public string toXml(string RootElement)
		{
			// The layout is <RootElement><row><col>v</col>...</row>...</RootElement>, with one row
			// element per matrix row and one col per column. FillFromXml reads this same layout.
			// Values are written with the current culture's ToString.
			XmlDocument xml= new XmlDocument();
			try
			{
				XmlElement element;
				XmlElement root = xml.CreateElement("",RootElement,"");
				xml.AppendChild(root);

				// Pour chaque Ligne : "j"
				for(int j = 0; j < Height ; j++)
				{
					element = xml.CreateElement("","row","");

					// Pour chaque Colonne : "k"
					for(int k=0; k< Width ; k++)
					{
						XmlNode node = xml.CreateElement("","col","");
						node.AppendChild(xml.CreateTextNode(this[j,k].ToString()));

						element.AppendChild(node);
					}
                    root.AppendChild(element);
				}


			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString()); throw;}

			return xml.OuterXml;
		}
		/// <summary>
		/// Instancie une matrice en fonction d'une matrice donné en XML
		/// </summary>
		/// <param name="xml">la matrice en XML</param>
		public void FillFromXml(string xml)
		{
            // XmlResolver is cleared so that external entities and DTDs are not resolved while
            // loading.
            XmlDocument file = new XmlDocument();
            file.XmlResolver = null;
			file.LoadXml(xml);

			XmlNodeList rows, cols;

			// A scratch element that holds one row at a time. AppendChild moves rows[0] out of
			// the document, and the list from GetElementsByTagName is live, so index 0 is always
			// the next unread row.
			XmlElement element = file.CreateElement("element");
			rows = file.GetElementsByTagName("row", "");
			// The matrix size must already be set. The row count must equal Height, and each row's
			// col count must equal Width.
			if(! (rows.Count==this.Height))
				throw new Exception("[ERROR] this XML file isn't valid.");
			for(int i=0;i<this.Height;i++)
			{
				element.AppendChild(rows[0]);
				cols =element.GetElementsByTagName("col", "");
				if(! (cols.Count==this.Width))
					throw new Exception("[ERROR] : this XML file isn't valid.");
				for(int j=0;j<this.Width;j++)
				{
					string value = cols[j].InnerText;
					this[i, j] = (float)Convert.ToDouble(value);
				}
				// Empties the scratch element so that the next col search sees only the next row.
				element.RemoveAll();
			}
		}
		#endregion

		#region Method private
		private int puiss(int a, int b)
		{
			if(b==0)
				return 1;
			else
			{
				for(int i = 0; i< b; i++)
				{a*=a;}
				return a;
			}
		}
		#endregion

		#region Operateur arithmetique (+ */)
		/// <summary>
		/// Effectue le produit de 2 matrice
		/// </summary>
		/// <param name="left_matrix">Matrice de gauche</param>
		/// <param name="right_matrix">Matrice de droite</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator *(MatrixDefault left_matrix, MatrixDefault right_matrix)
		{
			float Sum;
			MatrixDefault matrix = null;

			//On vér que les matrices sont multiplicables
			if(left_matrix.Width != right_matrix.Height)
			{throw new Exception("Error in Matrix Multiplication: Matrix dimensions are not compatible.\n");}
		
			try
			{
				// The result is left.Height x right.Width, and each cell is the float dot product
				// of row i and column j. Exceptions inside the loop are only logged.
				matrix = new MatrixDefault(left_matrix.Height, right_matrix.Width);
				for(int i=0;i < left_matrix.Height; i++)
				{
					for(int j=0;j < right_matrix.Width; j++)
					{
						Sum = 0;
						for(int k=0;k < left_matrix.Width; k++)
						{
							Sum+=left_matrix[i, k] * right_matrix[k, j];
						}
						matrix[i, j] = Sum;
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return matrix;
		}
		/// <summary>
		/// Effectue le produit d'une matrice avec un vecteur 
		/// </summary>
		/// <param name="matrix">la matrice</param>
		/// <param name="vector">le vecteur</param>
		/// <returns>Vecteur resultant de type VectorDefault</returns>
		public static VectorDefault operator *(MatrixDefault matrix, VectorDefault vector)
		{
			float Sum;
			VectorDefault result= null;

			//On vér que les matrices sont multiplicables
			if(matrix.Width != vector.Height)
			{throw new Exception("Error in Matrix Multiplication: Matrix dimensions are not compatible.\n");}
			try
			{
			// The result has one entry per matrix row.
			result = new VectorDefault(matrix.Height);
			for(int i=0;i < matrix.Height; i++)
			{
				Sum = 0;
				for(int j=0;j < vector.Height; j++)
				{
					Sum+=matrix[i,j] * vector[j];
				}
				result[i] = Sum;
			}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return result;
		}
		/// <summary>
		/// multiplie une matrice par un reel
		/// </summary>
		/// <param name="matrix">la matrice</param>
		/// <param name="scalar">un reel</param>
		/// <returns></returns>
		public static MatrixDefault operator *(MatrixDefault matrix, float scalar)
		{
			MatrixDefault result= null;
			try
			{
				// Both operand orders give the same element-wise product.
				result = new MatrixDefault(matrix.Height, matrix.Width);
				for(int i=0;i< matrix.Height;i++)
				{
					for(int j=0;j< matrix.Width; j++)
					{
						result[i, j] = matrix[i, j] * scalar; 
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return result;
		}
		/// <summary>
		/// multiplie nu reel par une matrice
		/// </summary>
		/// <param name="scalar">un reel</param>
		/// <param name="matrix">la matrice</param>
		/// <returns></returns>
		public static MatrixDefault operator *(float scalar, MatrixDefault matrix)
		{
			MatrixDefault result= null;
			try
			{
				result = new MatrixDefault(matrix.Height, matrix.Width);
				for(int i=0;i< matrix.Height;i++)
				{
					for(int j=0;j< matrix.Width; j++)
					{
						result[i, j] = matrix[i, j]*scalar;
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return result;
		}
		/// <summary>
		/// Effectue l'addition entre deux matrices
		/// </summary>
		/// <param name="left_matrix">matrice de gauche</param>
		/// <param name="right_matrix">matrice de droite</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator +(MatrixDefault left_matrix, MatrixDefault right_matrix)
		{
			MatrixDefault matrix= null;

			//On vér que les matrices ont les meme dimensions
			if(left_matrix.Width != right_matrix.Width || left_matrix.Height != right_matrix.Height)
			{throw new Exception("Error in Matrix Addition: Matrix dimensions are not compatible.\n");}

			try
			{
				// Element-wise. The dimension check throws to the caller, while errors inside the
				// loop are only logged.
				matrix = new MatrixDefault(left_matrix.Height, left_matrix.Width);
				for(int i=0;i< left_matrix.Height;i++)
				{
					for(int j=0; j< left_matrix.Width; j++)
					{
						matrix[i, j] = left_matrix[i, j] + right_matrix[i, j];
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return matrix;
		}
		/// <summary>
		/// Effectue la soustraction entre 2 matrices
		/// </summary>
		/// <param name="left_matrix">matrice de gauche</param>
		/// <param name="right_matrix">matrice de droite</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator -(MatrixDefault left_matrix, MatrixDefault right_matrix)
		{
			MatrixDefault matrix= null;

			//On vér que les matrices ont les meme dimensions
			if(left_matrix.Width != right_matrix.Width || left_matrix.Height != right_matrix.Height)
			{throw new Exception("Error in Matrix Addition: Matrix dimensions are not compatible.\n");}

			try
			{
				matrix = new MatrixDefault(left_matrix.Height, left_matrix.Width);
				for(int i=0;i< left_matrix.Height;i++)
				{
					for(int j=0; j< left_matrix.Width; j++)
					{
						matrix[i, j] = left_matrix[i, j] - right_matrix[i, j];
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}

			return matrix;
		}
		/// <summary>
		/// Ajoute un reel a une matrice
		/// </summary>
		/// <param name="matrix">Matric</param>
		/// <param name="scalar">Reel</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator +(MatrixDefault matrix, float scalar)
		{
			MatrixDefault result = null;

			try
			{
				result = new MatrixDefault(matrix.Height, matrix.Width);
				for(int i =0; i< matrix.Height; i++)
				{
					for(int j = 0; j< matrix.Width; j++)
					{
						result[i, j] = matrix[i, j] + scalar;
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return result;
		}
		/// <summary>
		/// Soustrait un reel a une matrice
		/// </summary>
		/// <param name="matrix">Matric</param>
		/// <param name="scalar">Reel</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator -(MatrixDefault matrix, float scalar)
		{
			MatrixDefault result = null;

			try
			{
				result = new MatrixDefault(matrix.Height, matrix.Width);
				for(int i =0; i< matrix.Height; i++)
				{
					for(int j = 0; j< matrix.Width; j++)
					{
						result[i, j] = matrix[i, j] - scalar;
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return result;
		}
		/// <summary>
		/// Ajoute un reel a une matrice
		/// </summary>
		/// <param name="scalar">Reel</param>
		/// <param name="matrix">Matric</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator +(float scalar, MatrixDefault matrix)
		{
			MatrixDefault result = null;
			try
			{
				result = new MatrixDefault(matrix.Height, matrix.Width);
				for(int i =0;i<matrix.Height;i++)
				{
					for(int j = 0; j< matrix.Width;j++)
					{
						result[i, j] = scalar + matrix[i, j];
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}

			return result;
		}
		/// <summary>
		/// Soustrait une matrice à un reel
		/// </summary>
		/// <param name="scalar">Reel</param>
		/// <param name="matrix">Matric</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator -(float scalar, MatrixDefault matrix)
		{
			MatrixDefault result= null;
			try
			{
				result = new MatrixDefault(matrix.Height, matrix.Width);
				for(int i =0;i<matrix.Height;i++)
				{
					for(int j = 0; j< matrix.Width;j++)
					{
						result[i, j] = scalar - matrix[i, j];
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}
			return result;
		}
		/// <summary>
		/// Effectue la division d'une matrice par une autre
		/// </summary>
		/// <param name="left_matrix">matrice de gauche</param>
		/// <param name="right_matrix">matrice de droite</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator /(MatrixDefault left_matrix, MatrixDefault right_matrix)
		{
			MatrixDefault matrix=null;
			if(left_matrix.Width != right_matrix.Width || left_matrix.Height != right_matrix.Height)
			{throw new Exception("Error in Matrix 'Division': Matrix dimensions are not compatible.\n");}
			try	
			{
				matrix = new MatrixDefault(left_matrix.Height, left_matrix.Width);
				for(int i=0;i< left_matrix.Height;i++)
				{
					for(int j=0; j< left_matrix.Width; j++)
					{
						// A zero divisor throws here. The catch below logs it and passes it on, so
						// the caller gets the exception rather than a partly filled matrix.
						if(right_matrix[i, j] != 0)
						{
							matrix[i, j] = left_matrix[i, j] / right_matrix[i, j];
						}
						else
						{throw new DivideByZeroException("Division by 0");}
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString()); throw;}

			return matrix;
		}
		/// <summary>
		/// Effectue la division d'une matrice par un reel
		/// </summary>
		/// <param name="matrix">matrice</param>
		/// <param name="scalar">reel</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator /(MatrixDefault matrix, float scalar)
		{
			MatrixDefault result= null;
			try	
			{
				result = new MatrixDefault(matrix.Height, matrix.Width);
				for(int i=0;i< matrix.Height;i++)
				{
					for(int j=0; j<matrix.Width; j++)
					{
						// A zero scalar gives float infinity or NaN in each cell, with no
						// exception.
						result[i, j] = matrix[i, j] / scalar;	
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}

			return result;
		}
		/// <summary>
		/// Transpose une matrice
		/// </summary>
		/// <param name="matrix">matrice</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault operator ~(MatrixDefault matrix)
		{
			MatrixDefault result= null;
			
			try	
			{
				// The result is Width x Height.
				result = new MatrixDefault(matrix.Width, matrix.Height);
				for(int i = 0; i < matrix.Height; i++)
				{
					for(int j = 0; j < matrix.Width; j++)
					{
						result[j, i] = matrix[i, j];
					}
				}
			}catch(Exception e){System.Diagnostics.Debug.WriteLine(e.ToString());}

			return result;
		}
		#endregion

		#region Differente matrices (Id,U,Abs,Sign)
		#region "Instanciation statique"
		/// <summary>
		/// Méthode statique pour construire une matrice identitée
		/// </summary>
		/// <param name="dimension">Dimension de la matrice</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault IdentityMatrix(int dimension)
		{
			// New arrays are zero-filled, so only the diagonal needs setting.
			MatrixDefault result = new MatrixDefault(dimension, dimension);

			for(int i=0;i<dimension;i++)
			{
				result[i, i]= 1;
			}
			return result;
		}
		/// <summary>
		/// Méthode statique pour construire une matrice remplie de 1
		/// </summary>
		/// <param name="height">taille de la hauteur</param>
		/// <param name="width">taille de la largeur</param>
		/// <returns>Matric resultante de type MatrixDefault</returns>
		public static MatrixDefault UnitMatrix(int height, int width)
		{
			MatrixDefault result = new MatrixDefault(height, width);
			
			for(int i = 0; i<height;i++)
			{
				for(int j = 0; j<width; j++)
				{
					result[i, j]=1;
				}
			}
			return result;
		}
		#endregion
		/// <summary>
		/// Méthode pour ecrire la valeur absolue d'une matrice
		/// </summary>
		/// <returns>Matrice resultante de type MatrixDefault</returns>
		public MatrixDefault Absolute_Value()
		{
			// Returns a new matrix and leaves this unchanged.
			MatrixDefault result= new MatrixDefault(this.Height, this.Width);
			try
			{
				for(int i=0;i<this.Height;i++)
				{
					for(int j=0;j<this.Width;j++)
						result[i,j] =  (this[i,j] >=0)? this[i, j] : -this[i, j];	
				}
			}
			catch(Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.ToString());
			}
			return result;
		}
		/// <summary>
		/// Méthode pour écrire la valeur signe(*) d'une matrice 
		/// </summary>
		/// <returns>MatrixDefault contenant -1,0 ou 1</returns>
		public MatrixDefault Sign()
		{
			MatrixDefault result = new MatrixDefault(Height, Width);
			try	
			{
				for(int i=0; i< Height;i++)
				{
					for(int j=0;j< Width; j++)
						result[i, j] = (this[i, j] != 0)? ((this[i, j]>=0)? 1:-1):0;
				}
			}
			catch(Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.ToString());
			}
			return result;
		}
		#endregion

		#region Accesseurs
		/// <summary>
		/// Accesseur pour la taille de la hauteur de la matrice
		/// </summary>
		public int Height
		{
			get
			{
				return _height;
			}
			// Setting Height or Width alone does not resize _data. The add and del methods
			// reallocate right after changing them.
			set
			{
				_height= value;
			}
		}
		/// <summary>
		/// Accesseur pour la taille de la largeur de la matrice
		/// </summary>
		/// <returns>La taille de la largeur</returns>
		public int Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}		
		/// <summary>
		/// Accesseur. Cette methode recopie la valeur d'un VectorDefault dnas la diagonale de la Matrice.
		/// </summary>
		public VectorDefault Diag
		{
			get
			{
				// The vector has Height entries, but only min(Height, Width) are filled and the
				// rest stay 0.
				VectorDefault result = new VectorDefault(Height);
				int size = (Height>Width)? Width : Height;
				for(int i=0;i<size; i++)
				{
					result[i] = this[i, i];
				}
				return result;
			}
			set
			{
				// Overwrites the whole matrix: the diagonal takes the vector's values and every
				// other cell is set to 0.
				if(Width != Height)
				{throw new Exception("Error in Diag computation: Matrix isn't sqare.\n");}
				if(Height != value.Height)
				{throw new Exception("Error in Matrix Addition: Matrix dimensions are not compatible.\n");}
				
				for(int i=0;i<Height;i++)
				{
					for(int j =0;j< Height;j++)
					{
						this[i, j] = (i==j)? value[i]: 0;
					}
				}

			}
		}
        /// <summary>
        /// Parent
        /// </summary>
        public Project Parent
        {
            get { return _parent; }        
        }
        /// <summary>
        /// Retourne la matrice en float[,]
        /// </summary>
        public float[,] Data
        {
            // Returns the live array, not a copy. Assigning a new array does not update Width or
            // Height.
            get { return _data; }
            set { _data = value; }
        }
		#endregion
	}
}
