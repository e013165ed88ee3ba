using System;
using System.Collections;
using Alsavo.FormGraphs;
using WordDocumentEditor;
using System.Drawing;

namespace Alsavo.GraphAdaptators
{
    public class GraphAdaptatorDataGrid : GraphAdaptator
    {
        #region Attributs

        /// <summary>
        /// Rôle : le nombre de colonnes dessinées par page
        /// </summary>
        protected int _nbColsPerPart;
        /// <summary>
        /// Rôle : le nombre de lignes dessinées par page
        /// </summary>
        protected int _nbRowsPerPart;
        /// <summary>
        /// Rôle : Nombre de colonnes de pages à copier
        /// </summary>
        protected int _nbColClipboardPart;
        /// <summary>
        /// Rôle : Nombre de lignes de pages à copier
        /// </summary>
        protected int _nbRowClipboardPart;
        /// <summary>
        /// Rôle : dernière colonne à afficher
        /// </summary>
        protected int _maxCol;
        /// <summary>
        /// Rôle : dernière ligne à afficher
        /// </summary>
        protected int _maxRow;
        /// <summary>
        /// Rôle : le nom des lignes
        /// </summary>
        protected ArrayList _rowsNameList;
        /// <summary>
        /// Rôle : le nom des colonnes
        /// </summary>
        protected ArrayList _colsNameList;
        /// <summary>
        /// Rôle : grille en lecture seule ou non
        /// </summary>
        protected bool _readOnly = true;
        /// <summary>
        /// Rôle : affichage avec float ou decimal
        /// </summary>
        protected bool _floatDisplay = true;
        /// <summary>
        /// Rôle : indique le nom propre à chaque type de grille
        /// </summary>
        protected string _legend = "";
        /// <summary>
        /// Rôle : S'ouvre en mode modale ou non
        /// </summary>
        private bool _isModal = false;

		/// <summary>
		/// la font utilisée par le tableau
		/// </summary>
		protected static Font _font = new Font("Arial", 8.0f);

		/// <summary>
		/// permet de savoir comment représenter le nom des lignes et colonnes du tableau
		/// </summary>
		protected static RepresentationType _nameRepresentationType = RepresentationType.shortRepresentation;

		/// <summary>
		/// si vrai, le texte des lignes et colonnes est souligné
		/// </summary>
		protected static bool _alternating = true;

		/// <summary>
		/// si vrai, la légende du tableau est visible
		/// </summary>
		protected static bool _legendVisible = true;

		
		/// <summary>
		/// plage de valeur du tableau (vrai => [0,1], faux => [0,100])
		/// </summary>
		protected static bool _modeProba = true;

        #endregion

        #region Constructeurs
        public GraphAdaptatorDataGrid(Project project)
            : base(project)
        {
        }

        public GraphAdaptatorDataGrid(string name, string description, Project project, string legend)
            : base(project)
        {
            _legend = legend;
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode dont le rôle est de récupérer le nombre de colonnes que doit contenir chaque tableau
        /// </summary>
        public bool BetterInLandscape(DocumentEditor wordEditor)
        {
            // Computes the page count twice, first with the true argument then with false, and
            // reports whether the false layout needs more pages.
            Size landscapeSize = wordEditor.GetDrawingZoneInPixels(true);
            this.WordPageWidth = (float)landscapeSize.Width;
            this.WordPageHeight = (float)landscapeSize.Height;
            this.AutoNbClipBoardParts();
            int nbPartsLandscape = this.NbClipboardParts;

            Size portraitSize = wordEditor.GetDrawingZoneInPixels(false);
            this.WordPageWidth = (float)portraitSize.Width;
            this.WordPageHeight = (float)portraitSize.Height;
            this.AutoNbClipBoardParts();
            int nbPartsPortrait = this.NbClipboardParts;

            // Returns true only when the second layout needs strictly more pages; a tie returns
            // false.
            if (nbPartsPortrait > nbPartsLandscape)
                return true;
            else
                return false;
        }

        /// <summary>
        ///  Méthode renvoyant la FormGraph dessinée par cette classe.
        /// </summary>
        public override FormGraph FormGraphObject()
        {
            // Le Form reste en open apres un ShowDialog
            if (this._formGraph != null)
                return this._formGraph;

            // A stale open flag with no window is reset so a new window can be built below.
            if (_isOpen && _formGraph == null)
                _isOpen = false;

            // Le Form reste en open apres un Application.Run (au cas ou)
            if (_isOpen)
                return this._formGraph;

            // Each new window is registered with the project under this runtime type.
            _formGraph = new FormGraphDataGrid(_project, this);
            _project.ObservedObjectAdd(this.GetType(), this);
            return this._formGraph;
        }

        /// <summary>
        /// Construit le tableau. Ne l'affiche pas.
        /// </summary>
        protected virtual void ComputeAndDrawGraph(FormGraph formGraphDataGrid)
        {
        }

        /// <summary>
        /// Construit le tableau. Ne l'affiche pas.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            ComputeAndDrawGraph(FormGraphObject());
            // Only the full rebuild attaches to the MDI parent and shows; the one-argument
            // overload just fills the grid.
            if (_project.ParentForm != null && _showFormGraph)
            {
                _formGraph.MdiParent = _project.ParentForm;
                _formGraph.Show();
            }
        }

        #region Fonctions publiques

        /// <summary>
        /// construit le dessin du tableau dans le presse papier sans afficher le tableau
        /// </summary>
        public void ConstructFormAndPasteEmfToClipBoard()
        {
            // creation et construction de la FormGraph
            if (this._formGraph == null)
            {
                // Builds off-screen and always closes afterwards, even if a window already
                // existed.
                _formGraph = new FormGraphDataGrid(_project, this);
            }
            ComputeAndDrawGraph(_formGraph);

            // création du dessin du graphe sur le presse papier
            _formGraph.SendToClipboard();

            // fermeture la FormGraph qui lui est associée afin de ne pas garder en mémoire le contenu du tableau
            _formGraph.Close();
            _formGraph = null;
        }

        /// <summary>
        /// Construit le graphe et envoi dans le word
        /// </summary>
        public override void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
        {
            // creation et construction de la FormGraph si elle n’existe pas
            if (this._formGraph == null)
            {
                _formGraph = new FormGraphDataGrid(_project, this);
                // Exported only when maximised, as the inline comment requires; an existing window
                // is sent in its current state.
                _formGraph.WindowState = System.Windows.Forms.FormWindowState.Maximized; // Pour l'impression il est obligatoire qu'il soit maximisé
                ComputeAndDrawGraph(_formGraph);
            }

            // Envoyer le tableau vers le word
            _formGraph.SendToWord(wordEditor);

            // fermeture la FormGraph qui lui est associée afin de ne pas garder en mémoire le contenu du tableau
            this._formGraph.Close();
            // The window is closed after sending even if it was open before the call.
            this._formGraph = null;
        }

        /// <summary>
        /// construit le dessin du tableau (numéro de page donnée) dans le presse papier
        /// </summary>
        /// <param name="part">numéro de page donnée</param>
        public void ConstructFormAndPasteEmfToClipBoard(int part)
        {
            FormGraph savedFormGraph;
            // Saved so a window that existed before the call is left open afterwards.
            savedFormGraph = this._formGraph;

            if (this._formGraph == null)
            {
                _formGraph = new FormGraphDataGrid(_project, this);
                _formGraph.WindowState = System.Windows.Forms.FormWindowState.Maximized; // Je force le Maximize (un peu crade !)
                ComputeAndDrawGraph(_formGraph);
            }

            // regler les colonnes,lignes à placer dans le presse papier en fonction du numéro de page
            AutoSettings(part);

            // création du dessin du graphe correspondant à la page part sur le presse papier
            _formGraph.SendToClipboard();

            // Si la FormGraph n'existait pas au départ, il faut le fermer
            if (savedFormGraph == null)
            {
                _formGraph.Close();
                this._formGraph = null;
            }
        }
        #endregion

        #region fonctions support d'envoi dans le clipBoard
        /// <summary>
        /// Règle les colonnes/lignes a copier dans le presse papier
        /// </summary>
        /// <param name="part">Le numéro de la page à copier dans le presse papier</param>
        public void AutoSettings(int part)
        {
            if (_formGraph != null)
            {
                // With one page column the range is 0 to _nbColsPerPart for every part.
                if (_nbColClipboardPart == 1)
                {
                    ((FormGraphDataGrid)_formGraph).FirstCol = 0;
                    ((FormGraphDataGrid)_formGraph).LastCol = _nbColsPerPart;
                }
                else
                {
                    ((FormGraphDataGrid)_formGraph).FirstCol = _nbColsPerPart * ((part - 1) % _nbColClipboardPart);
                    ((FormGraphDataGrid)_formGraph).LastCol = _nbColsPerPart * ((part - 1) % _nbColClipboardPart + 1);
                }
                // The last page is clipped to the real grid size, e.g. 10 per page and 25 columns
                // gives 20 to 25.
                if (((FormGraphDataGrid)_formGraph).LastCol > _maxCol)
                    ((FormGraphDataGrid)_formGraph).LastCol = _maxCol;

                ((FormGraphDataGrid)_formGraph).FirstRow = _nbRowsPerPart * ((part - 1) / _nbColClipboardPart);
                ((FormGraphDataGrid)_formGraph).LastRow = _nbRowsPerPart * ((part - 1) / _nbColClipboardPart + 1);
                if (((FormGraphDataGrid)_formGraph).LastRow > _maxRow)
                    ((FormGraphDataGrid)_formGraph).LastRow = _maxRow;
            }
        }

        /// <summary>
        /// Dimensionne le tableau en lignes et en colonnes
        /// </summary>
        public void AutoNbClipBoardParts()
        {
            // Saved so a window built only for measuring is closed again at the end.
            FormGraphDataGrid fgSaved = (FormGraphDataGrid)_formGraph;
            if (_formGraph == null)
            {
                _formGraph = new FormGraphDataGrid(_project, this);
                _formGraph.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                ComputeAndDrawGraph(_formGraph);
            }

            SizeF tailleNumerotationLignes = ((FormGraphDataGrid)_formGraph).RowHeaderGDISize;
            SizeF tailleNumerotationColonnes = ((FormGraphDataGrid)_formGraph).ColHeaderGDISize;
            SizeF tailleCase = ((FormGraphDataGrid)_formGraph).CellGDISize;

            // Usable area is the page minus the header band, e.g. 600 wide with a 100 wide row
            // header leaves 500.
            float largeurNivette = this.WordPageWidth - tailleNumerotationLignes.Width;
            float hauteurNivette = this.WordPageHeight - tailleNumerotationColonnes.Height;

            _maxRow = ((FormGraphDataGrid)_formGraph).LastRow;
            _maxCol = ((FormGraphDataGrid)_formGraph).LastCol;

            // Page count is floor(total size / usable size) + 1, e.g. 30 columns of 40 over 500
            // gives floor(2.4) + 1 = 3; an exact fit still adds one.
            _nbColClipboardPart = System.Convert.ToInt32(Math.Floor(tailleCase.Width * _maxCol / largeurNivette) + 1);
            _nbRowClipboardPart = System.Convert.ToInt32(Math.Floor(tailleCase.Height * _maxRow / hauteurNivette) + 1);

            // un peu crade !
            if (_nbColClipboardPart == 0)
                _nbColClipboardPart++;
            if (_nbRowClipboardPart == 0)
                _nbRowClipboardPart++;

            // Ceiling division spreads columns evenly, e.g. 30 over 3 pages gives (29)/3 + 1 = 10
            // per page.
            _nbColsPerPart = (_maxCol - 1) / _nbColClipboardPart + 1;
            _nbRowsPerPart = (_maxRow - 1) / _nbRowClipboardPart + 1;
            // Total parts is page columns times page rows, which callers read through
            // NbClipboardParts.
            _nbClipboardParts = _nbColClipboardPart * _nbRowClipboardPart;

            if (fgSaved == null)
            {
                _formGraph.Close();
                _formGraph = null;
            }
        }
        #endregion
        #endregion

        #region Accesseurs
        public string Legend
        {
            get
            { return _legend; }
            set
            { _legend = value; }
        }

        /// <summary>
		/// plage de valeur du tableau (vrai => [0,1], faux => [0,100])
		/// </summary>
		public static bool ModeProba
		{
			get
			{
				return _modeProba;
			}
			set
			{
				_modeProba = value;
			}
		}

		/// <summary>
		/// si vrai, la légende du tableau est visible
		/// </summary>
        public static bool LegendVisible
		{
			get
			{
				return _legendVisible;
			}
			set
			{
				_legendVisible = value;
			}
		}

		/// <summary>
		/// si vrai, le texte des lignes et colonnes est souligné
		/// </summary>
		public static bool Alternating
		{
			get
			{
				return _alternating;
			}
			set
			{
				_alternating = value;
			}
		}

		/// <summary>
		/// permet de savoir comment représenter le nom des lignes et colonnes du tableau
		/// </summary>
		public static RepresentationType NameRepresentationType
		{
			get
			{
				return _nameRepresentationType;
			}
			set
			{
				_nameRepresentationType = value;
			}
		}
		
        /// <summary>
        /// Rôle : grille en lecture seule ou non
        /// </summary>
        public bool ReadOnly
        {
            get
            { return _readOnly; }
            set
            { _readOnly = value; }
        }

        /// <summary>
        /// Rôle : affichage float ou decimal
        /// </summary>
        public bool FloatDisplay
        {
            get
            { return _floatDisplay; }
            set
            { _floatDisplay = value; }
        }

        /// <summary>
		/// la font utilisée par le tableau
		/// </summary>
		public new static Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}

        /// <summary>
        /// Rôle : le nom des lignes
        /// </summary>
        public ArrayList RowsNameList
        {
            get
            { return _rowsNameList; }
            set
            { _rowsNameList = value; }
        }

        /// <summary>
        /// Rôle : le nom des colonnes
        /// </summary>
        public ArrayList ColsNameList
        {
            get
            { return _colsNameList; }
            set
            { _colsNameList = value; }
        }


        /// <summary>
        /// Rôle : S'ouvre en mode modale ou non
        /// </summary>
        public bool IsModal
        {
            get { return _isModal; }
            set { _isModal = value; }
        }

        #endregion
    }
}
