using System.Collections;
using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Elements;
using Alsavo.Matrix;
using System.Drawing;

namespace Alsavo.GraphAdaptators
{
    public abstract class GraphAdaptatorCurves : GraphAdaptator
    {
		#region Attributs

		/// <summary>
		/// These display options are static, so changing them affects every curve graph at once.
		/// </summary>
		protected static bool _showLabels;

        protected static bool _showShadows;

        protected static bool _showGradients;

        protected static bool _showGrid;

        protected static bool _highQualityRendering;

		/// <summary>
		/// Police d'écriture.
		/// </summary>
        protected static Font _font;

		/// <summary>
		/// Hashtable contenant les actions étudiées
		/// </summary>
		protected Hashtable _map;

		#endregion


        /// <summary>
        /// Each new curve adaptator resets the shared static options and font to their defaults,
        /// overriding earlier user choices.
        /// </summary>
        public GraphAdaptatorCurves(Project project)
            : base(project)
        {
			_showLabels = true;
	        _showShadows = true;
	        _showGradients = true;
	        _showGrid = true;
	        _highQualityRendering = true;
            _font = new Font("Arial", 8.0f);
        }


        #region Accesseurs

        #region Accesseurs Static

        public static bool ShowLabels
        {
            get { return _showLabels; }
            set { _showLabels = value; }
        }

		public static bool ShowShadows
        {
            get { return _showShadows; }
            set { _showShadows = value; }
        }

		public static bool ShowGradients
        {
            get { return _showGradients; }
            set { _showGradients = value; }
        }

		public static bool ShowGrid
        {
            get { return _showGrid; }
            set { _showGrid = value; }
        }

		public static bool HighQualityRendering
        {
            get { return _highQualityRendering; }
            set { _highQualityRendering = value; }
        }

		/// <summary>
		/// Police d'écriture.
		/// </summary>
        public static Font Font
        {
            get { return _font; }
            set { _font = value; }
        }
        #endregion
		

		#region Accesseurs non Static

		/// <summary>
		/// récupère la Hashtable contenant les actions étudiées
		/// </summary>
		public Hashtable Map
		{
			get
			{
				return _map;
			}
			set
			{
				_map = value;
			}
		}
		
		#endregion
	
        #endregion


        #region Méthodes

        /// <summary>
        ///  Méthode renvoyant la FormGraph dessinée par cette classe.
        /// </summary>
        public override FormGraph FormGraphObject()
        {
            // Unlike the list adaptators, this always builds a new window and never reuses
            // _formGraph.
            FormGraphCurves formGraphCurves = new FormGraphCurves(_project, this, this.FormTitle);
            if (_project.ParentForm != null && _showFormGraph)
                formGraphCurves.MdiParent = _project.ParentForm;


            _formGraph = formGraphCurves;
            _project.ObservedObjectAdd(this.GetType(), this);
            return _formGraph;            
        }



		#region Méthodes computeAndDrawGraph

		/// <summary>
        /// Construit le graphe à partir des données du projet. 
        /// Ne le montre pas.
        /// </summary>
        protected virtual void ComputeAndDrawGraph(FormGraph formGraph)
        {
                     
        }


        /// <summary>
        /// Construit le graphe à partir des données du projet. 
        /// Ne le montre pas.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            ComputeAndDrawGraph(this.FormGraphObject());
        }

		#endregion


		
		

		/// <summary>
		/// permet de calculer la Hashtable associée à l'action
		/// </summary>
		protected void FillMap(ElementList elementList)
		{
			this._map = new Hashtable();

			int i = 0;
			foreach (Element element in elementList)
			{
				// Only the first 10 elements start selected; the rest are present but unchecked.
				if (i < 10)
					this._map.Add(element.ShortLabel, true);
				else
					this._map.Add(element.ShortLabel, false);
				i++;
			}
		}

		#endregion

	}
}
