using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WordDocumentEditor;

namespace Alsavo.FormGraphs
{
	/// <summary>
	/// Classe de base pour les grahiques de la 2D.
	/// </summary>
	public class FormGraph : CopyrightedForm, IObserver
	{
		#region champs
		/// <summary>
		/// Not set by the constructor that takes only an adaptator; SendToWord() needs it.
		/// </summary>
		protected Project _project;
		#endregion
		
		#region constructeurs
		/// <summary>
		/// Constructeur sans paramètre.
		/// </summary>
		protected FormGraph()
		{
			// Nécessaire à la prise en charge du Concepteur Windows Forms
			InitializeComponent();
		}
		
		/// <summary>
		/// Constructeur à 3 paramètres.
		/// </summary>
		public FormGraph( Project project, global::Alsavo.GraphAdaptators.GraphAdaptator adaptator, string text) : this()
		{
			_project = project;
			// _graphAdaptator may stay null when the window is built without an adaptator, so every use of it
			// has to check for null.
			_graphAdaptator = adaptator;
			this.Text = text;
		}

		/// <summary>
		/// Constructeur à 2 paramètres.
		/// </summary>
		public FormGraph( Project project, global::Alsavo.GraphAdaptators.GraphAdaptator adaptator) : this()
		{
			_project = project;
			_graphAdaptator = adaptator;
			// Reads FormTitle immediately, so a null adaptator throws here.
			this.Text = adaptator.FormTitle;
		}
			
		/// <summary>
		/// Constructeur à 2 paramètres.
		/// </summary>
		public FormGraph( Project project, string text) : this()
		{
			_project = project;
			this.Text = text;
		}

		/// <summary>
		/// Constructeur à 1 paramètres.
		/// </summary>
		public FormGraph( global::Alsavo.GraphAdaptators.GraphAdaptator adaptator) : this()
		{
			_graphAdaptator = adaptator;
		}
		#endregion

		protected global::Alsavo.GraphAdaptators.GraphAdaptator _graphAdaptator = null;
		/// <summary>
		/// Opens a new Word document, lets the overload fill it, then closes the editor; throws if
		/// _project was never set.
		/// </summary>
		public virtual void SendToWord()
		{
			DocumentEditor wordEditor = _project.CreateWordDocument(true);
			try
			{
				this.SendToWord(wordEditor);
			}
			finally
			{
				wordEditor.Close();
			}
		}

		/// <summary>
		/// Does nothing here; derived charts write their own content.
		/// </summary>
		public virtual void SendToWord(DocumentEditor wordEditor)
		{
		}
		
		/// <summary>
		/// Copie le graphique dans le presse-papier.
		/// </summary>
		public virtual void SendToClipboard()
		{
		}
		
		/// <summary>
		/// Met à jour les données du graphique.
		/// </summary>
		public virtual void UpdateData()
		{
		}

		/// <summary>
		/// Envoi le contenu du graphique à l'imprimante.
		/// </summary>
		/// <param name="g"></param>
		public virtual void SendToPrinter( System.Drawing.Graphics g)
		{
		}

		/// <summary>
		/// Informer l'adaptateur que l'onglet Onglets.2D est fermé.
		/// </summary>
		private void FormGraph_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Lets the adaptator know its window is going away; windows without an adaptator skip
			// this.
			if ( _graphAdaptator != null )
				_graphAdaptator.FormGraphClosed();
		}
		
		public global::Alsavo.GraphAdaptators.GraphAdaptator GraphAdaptator
		{
			get 
			{ 
				return _graphAdaptator; 
			}
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du Concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraph));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 271);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormGraph";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGraph_Closing);

		}
		#endregion
	}
}
