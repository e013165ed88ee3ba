using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace Alsavo.GraphAdaptators
{
    /// <summary>
    /// Classe tableau des actions.
    /// </summary>
    public abstract class GraphAdaptatorListSimple : GraphAdaptator
    {
        #region Attributs

        /// <summary>
        ///   Les noms des colonnes de la liste visible.
        /// </summary>
        protected string[] _column;

        #endregion
    
        /// <summary>
        /// _column is left null here; subclasses must fill it before ColumnList is read.
        /// </summary>
        public GraphAdaptatorListSimple(Project project)
            :base(project)
        { 
        
        }

        #region Accesseurs

        /// <summary>
        /// Renvoie les entêtes de colonne.
        /// </summary>
        public string[] ColumnList
        {
            get
            {
                // Returns a new array one longer than _column, with the number column prepended,
                // e.g. 3 columns give 4 headers.
                String[] columnListN = new String[_column.Length + 1];
                columnListN[0] = "N°";		// La première colonne est le numéro.
                _column.CopyTo(columnListN, 1);
                return columnListN;
            }
        }
        #endregion

    }

    /// <summary>
    /// Classe tableau des actions.
    /// </summary>
    public abstract class GraphAdaptatorListAdvanced : GraphAdaptatorListSimple
    {
        #region Attributs
		/// <summary>
        ///   Correspondance entre noms et booléen de visibilité des colonnes de la liste visible.
		/// </summary>
		protected Hashtable _visibleColumns = new Hashtable();
        #endregion

        public GraphAdaptatorListAdvanced(Project project)
            : base(project)
        {
            // The number column is marked visible up front, matching the header that ColumnList
            // always prepends.
            _visibleColumns["N°"] = true;
        }

        #region Accesseurs

		/// <summary>
		///   Permet de savoir les colonnes qui sont visibles.
		/// </summary>
		public Hashtable VisibleColumns
		{
			get
			{
				return _visibleColumns;
			}
			set
			{
				_visibleColumns = value;
			}
		}
        #endregion
    }
}
