using System;
using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Dialogs;
using System.Drawing;
using System.Windows.Forms;


namespace Alsavo.GraphAdaptators
{
    /// <summary>
    /// Un graphe qui s'accorde.
    /// </summary>
    public abstract class GraphAdaptator : IObserver
    {
        #region Attributs

        /// <summary>
        ///    Le projet 
        /// </summary>
        protected Project _project;

        /// <summary>
        ///    Le tableau sur lequel seront affichées les données.
        /// </summary>
        protected FormGraph _formGraph;

        /// <summary>
        ///    Titre de la fenêtre du graphe.
        /// </summary>
        protected string _formTitle;

        /// <summary>
        /// Indique si la fenêtre est ouverte.
        /// </summary>
        protected bool _isOpen = false;

        /// <summary>
        /// Indique si la fenêtre du graphe doit s'afficher.
        /// </summary>
        protected bool _showFormGraph = true;

        /// <summary>
        /// Indique le nombre de pages (de fragments) que sur lesquels sera dessiné le graphe.
        /// </summary>
        protected int _nbClipboardParts = 1;

        /// <summary>
        /// La Font choisie par l'utilisateur
        /// </summary>
        private Font _font = new Font("Arial", 8.0f);

        /// <summary>
        /// Largeur des pages du document pour dessiner  l'objet
        /// </summary>
        protected float _wordPageWidth;

        /// <summary>
        /// Hauteur des pages du document pour dessiner  l'objet
        /// </summary>
        protected float _wordPageHeight;
        #endregion Attributs

        /// <summary>
        /// A null project is rejected at once, since every member dereferences _project without
        /// further checks.
        /// </summary>
        public GraphAdaptator(Project project)
        {
            if (project != null)
                _project = project;
            else
                throw new InvalidOperationException("Le projet ne peut pas être nulle pour créer un GraphAdaptator !");
        }
        #region Accesseurs

        #region Propriétés
        /// <summary>
        /// Indique si la fenêtre du graphe doit s'afficher.
        /// </summary>
        public bool ShowFormGraph
        {
            get
            { return _showFormGraph; }
            set
            { _showFormGraph = value; }
        }

        /// <summary>
        /// Récupère la FormGraph associé à ce GraphAdaptator
        /// </summary>
        public FormGraph FormGraph
        {
            get { return _formGraph; }
        }

        /// <summary>
        /// Instance font of the base adaptator; the curves and data grid subclasses declare their
        /// own static fonts that hide this one.
        /// </summary>
        public Font Font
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
        /// Titre de la fenêtre du graphe.
        /// </summary>
        public string FormTitle
        {
            get
            {
                return _formTitle;
            }
            set
            {
                _formTitle = value;
            }
        }

        /// <summary>
        /// Le nombre de  page dessiné par un SendToClipboard.
        /// </summary>
        public virtual int NbClipboardParts
        {
            // Subclasses may override this; the data grid adaptator recomputes the field itself in
            // AutoNbClipBoardParts.
            get { return _nbClipboardParts; }
            set
            {
                // Values below 1, including zero and negatives, are clamped to 1 so there is
                // always at least one page.
                if (value < 1)
                    _nbClipboardParts = 1;
                else
                    _nbClipboardParts = value;
            }
        }

        /// <summary>
        /// Largeur de la page d'un document Word sur laquelle apparaît le graphe.
        /// </summary>
        public virtual float WordPageWidth
        {
            get { return _wordPageWidth; }
            set { _wordPageWidth = value; }
        }

        /// <summary>
        /// Hauteur de la page d'un document Word sur laquelle apparaît le graphe.
        /// </summary>
        public virtual float WordPageHeight
        {
            get { return _wordPageHeight; }
            set { _wordPageHeight = value; }
        }


        /// <summary>
        /// Fenêtre du graphe associée à l'adaptator est en ouverte ?
        /// </summary>
        /// <returns>true si open</returns>
        public bool IsOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }
        #endregion
        #endregion

        #region Méthodes

        /// <summary>
        /// Met à jour les données du graphe.
        /// </summary>
        public void UpdateData()
        {
            // Change le curseur sur le sablier.
            _project.ParentForm.Cursor = Cursors.WaitCursor;

            // The cursor is reset only if ComputeAndDrawGraph returns normally; an exception
            // leaves the wait cursor on the parent form.
            ComputeAndDrawGraph();

            // Change le curseur à l'état par défaut.
            _project.ParentForm.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Méthode appelée par l'évènement fermeture (principalement) lorsque 
        /// l'utilisateur demande à fermer le graphe
        /// </summary>
        public void FormGraphClosed()
        {
            // Unregisters by runtime type, so the project can hold at most one observer entry per
            // concrete adaptator class.
            _project.ObservedObjectRemove(this.GetType());
            // Clearing the reference makes the next FormGraphObject call build a fresh window
            // rather than reuse the closed one.
            _formGraph = null;
        }

        /// <summary>
        ///  Méthode renvoyant la FormGraph dessinée par cette classe.
        /// </summary>
        public abstract FormGraph FormGraphObject();

      
        /// <summary>
        /// Méthode permettant de copier le graphe sur le presse-papier.
        /// </summary>
        public virtual void SendToClipboard()
        {
            // Si la FormGraph associée reste en Open apres passage de ShowDialog, on le ferme
            if (_formGraph == null)
            {
                // With no window open, a hidden one is built just for the copy, then closed and
                // unregistered; the flag is restored so later calls show the window again.
                this._showFormGraph = false;
                ComputeAndDrawGraph();
                // The window must be computed before copying, because ComputeAndDrawGraph is what
                // creates _formGraph here.
                _formGraph.SendToClipboard();
                _formGraph.Close();
                this.FormGraphClosed();
                this._showFormGraph = true;
            }
            else  _formGraph.SendToClipboard();
        }

        /// <summary>
        /// Méthode permettant de copier un graphe dans un document Word.
        /// </summary>
        public virtual void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
        {
            // Si la FormGraph associée reste en Open apres passage de ShowDialog, on le ferme
            if (_formGraph == null)
            {
                // Same hidden build, send and close sequence as SendToClipboard, targeting the
                // word document instead.
                this._showFormGraph = false;
                ComputeAndDrawGraph();
                _formGraph.SendToWord(wordEditor);
                _formGraph.Close();
                this.FormGraphClosed();
                this._showFormGraph = true;
            }
            else _formGraph.SendToWord(wordEditor);
        }

        /// <summary>
        /// Construit le graph à partir des données du projet. 
        /// Ne le montre pas.
        /// </summary>
        protected abstract void ComputeAndDrawGraph();
        #endregion
    }


}
