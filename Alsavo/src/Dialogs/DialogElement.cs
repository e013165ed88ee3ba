using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.ElementLists;
using Alsavo.Matrix;
using WordDocumentEditor;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue de base pour la création ou la modification d'un élément (critère,
	/// action, politique, scénario, utilisateur).
	/// </summary>
	/// <remarks>
	/// It builds the controls shared by every element card: the labels, the description and the
	/// OK, Cancel, Word export and print buttons. The derived dialog builds its own controls in
	/// CommonTasks and writes the element in ApplyChanges.
	/// </remarks>
	public class DialogElement : global::Alsavo.CopyrightedForm
	{
		#region Form components
		protected System.Windows.Forms.GroupBox groupBoxName;
		protected System.Windows.Forms.Label labelShortLabel;
		protected System.Windows.Forms.TextBox textBoxShortLabel;
		protected System.Windows.Forms.Label labelLongLabel;
		protected System.Windows.Forms.TextBox textBoxLongLabel;
		protected System.Windows.Forms.GroupBox groupBoxDescription;
		protected System.Windows.Forms.TextBox textBoxDescription;
		protected System.Windows.Forms.Button buttonOK;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonExportWord;
		protected System.Windows.Forms.Button buttonPrint;
		protected System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// Projet auquel appartient l'élément.
		/// </summary>
		protected Project _project;

		/// <summary>
		/// Elément modifié; null en mode création.
		/// </summary>
		protected Element _element;

		/// <summary>
		/// Types of the adaptators refreshed after OK. The derived dialogs fill it in CommonTasks,
		/// and it is given as is to Project.UpdateData.
		/// </summary>
		protected ArrayList _dependance;

		/// <summary>
		/// Nécessaire au concepteur : ne reçoit aucun projet.
		/// </summary>
		public DialogElement()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructeur en mode création.
		/// </summary>
		/// <param name="project">Projet auquel sera ajouté l'élément.</param>
		/// <param name="title">Titre de la fenêtre.</param>
		public DialogElement(Project project, string title) : this(project, title, null)
		{
		}

		/// <summary>
		/// Constructeur en mode modification.
		/// </summary>
		/// <param name="project">Projet contenant l'élément.</param>
		/// <param name="title">Titre de la fenêtre.</param>
		/// <param name="element">Elément à modifier, ou null pour en créer un.</param>
		public DialogElement(Project project, string title, Element element)
		{
			InitializeComponent();

			_project = project;
			_element = element;
			_dependance = new ArrayList();

			// The common texts are set before CommonTasks, so a derived dialog may replace them.
			this.Text = title;
			groupBoxName.Text = title;
			groupBoxDescription.Text = XmlLabelHandler.GetMsg("Element.Description");
			labelShortLabel.Text = XmlLabelHandler.GetMsg("Element.ShortLabel") + " : ";
			labelLongLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel") + " : ";
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			buttonExportWord.Text = XmlLabelHandler.GetMsg("DialogElement.ButtonExportWord");
			buttonPrint.Text = XmlLabelHandler.GetMsg("DialogElement.ButtonPrint");
			toolTip.SetToolTip(buttonExportWord, XmlLabelHandler.GetMsg("ToolTip.ToWord"));
			toolTip.SetToolTip(buttonPrint, XmlLabelHandler.GetMsg("ToolTip.Print"));

			// Contrôles propres à la classe fille.
			CommonTasks();

			// En modification, les champs communs montrent l'élément.
			if (_element != null)
			{
				textBoxShortLabel.Text = _element.ShortLabel;
				textBoxLongLabel.Text = _element.LongLabel;
				textBoxDescription.Text = _element.Description;
			}

			// The card written to Word is the stored element, so there is none to export or print
			// while creating.
			buttonExportWord.Enabled = (_element != null);
			buttonPrint.Enabled = (_element != null);
		}

		#region Methodes
		/// <summary>
		/// Called by the constructor once the common controls exist. The derived dialog builds its
		/// own controls here and adds the types to refresh to _dependance.
		/// </summary>
		protected virtual void CommonTasks()
		{
		}

		/// <summary>
		/// Writes the fields into the project. Returns false to keep the dialog open.
		/// </summary>
		protected virtual bool ApplyChanges()
		{
			return true;
		}

		/// <summary>
		/// En modification, écrit les champs communs dans l'élément.
		/// </summary>
		protected void WriteCommonFields()
		{
			_element.ShortLabel = textBoxShortLabel.Text;
			_element.LongLabel = textBoxLongLabel.Text;
			_element.Description = textBoxDescription.Text;
		}

		/// <summary>
		/// En création, ajoute l'élément à sa liste dans la limite max (the limit is appended to
		/// the message, as for the criteria); the evaluation table, when it exists, gains one row.
		/// Add refuses a label already used and has then shown the error itself: the dialog stays
		/// open and the evaluation table keeps its shape.
		/// </summary>
		protected bool AddWithRow(ElementList list, Element element, MatrixDefault matrixEval, int max, string infoKey)
		{
			if (list.Count >= max)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg(infoKey) + max);
				return false;
			}
			if (list.Add(element) == null)
				return false;
			if (matrixEval != null)
				matrixEval.addRow();
			return true;
		}

		/// <summary>
		/// Ecrit la fiche de l'élément dans le document Word.
		/// </summary>
		private void ElementToWord(DocumentEditor wordEditor)
		{
			_element.ToWordDetailed(wordEditor, "MorpholHeading2", "MorpholBlockText", true);
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Button Events
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (ApplyChanges())
			{
				Project.HasChanged = true;
				// Rafraîchit les fenêtres dépendantes.
				_project.UpdateData(_dependance);
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Opens a new document made from the report template with the element's card.
		/// </summary>
		private void buttonExportWord_Click(object sender, System.EventArgs e)
		{
			try
			{
				DocumentEditor wordEditor = _project.CreateWordDocument(true);
				ElementToWord(wordEditor);
				wordEditor.Close();
			}
			catch (Exception except)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + except.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same card as the Word export, in a hidden document that is saved, then printed.
		/// </summary>
		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				DocumentEditor wordEditor = _project.CreateWordDocument(false);
				ElementToWord(wordEditor);
				// The document must be saved before the shell prints it.
				wordEditor.Close();
				wordEditor.Print();
			}
			catch (Exception except)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + except.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBoxName = new System.Windows.Forms.GroupBox();
			this.labelShortLabel = new System.Windows.Forms.Label();
			this.textBoxShortLabel = new System.Windows.Forms.TextBox();
			this.labelLongLabel = new System.Windows.Forms.Label();
			this.textBoxLongLabel = new System.Windows.Forms.TextBox();
			this.groupBoxDescription = new System.Windows.Forms.GroupBox();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonExportWord = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBoxName.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 277);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(312, 16);
			// 
			// groupBoxName
			// 
			this.groupBoxName.Controls.Add(this.textBoxLongLabel);
			this.groupBoxName.Controls.Add(this.textBoxShortLabel);
			this.groupBoxName.Controls.Add(this.labelLongLabel);
			this.groupBoxName.Controls.Add(this.labelShortLabel);
			this.groupBoxName.Location = new System.Drawing.Point(8, 8);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(296, 96);
			this.groupBoxName.TabIndex = 0;
			this.groupBoxName.TabStop = false;
			this.groupBoxName.Text = "Nom";
			// 
			// labelLongLabel
			// 
			this.labelLongLabel.Location = new System.Drawing.Point(8, 24);
			this.labelLongLabel.Name = "labelLongLabel";
			this.labelLongLabel.Size = new System.Drawing.Size(64, 24);
			this.labelLongLabel.TabIndex = 2;
			this.labelLongLabel.Text = "Intitulé :";
			this.labelLongLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxLongLabel
			// 
			this.textBoxLongLabel.Location = new System.Drawing.Point(80, 24);
			this.textBoxLongLabel.Name = "textBoxLongLabel";
			this.textBoxLongLabel.Size = new System.Drawing.Size(200, 20);
			this.textBoxLongLabel.TabIndex = 0;
			this.textBoxLongLabel.Text = "";
			// 
			// labelShortLabel
			// 
			this.labelShortLabel.Location = new System.Drawing.Point(8, 56);
			this.labelShortLabel.Name = "labelShortLabel";
			this.labelShortLabel.Size = new System.Drawing.Size(64, 24);
			this.labelShortLabel.TabIndex = 3;
			this.labelShortLabel.Text = "Abrégé :";
			this.labelShortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxShortLabel
			// 
			this.textBoxShortLabel.Location = new System.Drawing.Point(80, 56);
			this.textBoxShortLabel.Name = "textBoxShortLabel";
			this.textBoxShortLabel.Size = new System.Drawing.Size(128, 20);
			this.textBoxShortLabel.TabIndex = 1;
			this.textBoxShortLabel.Text = "";
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.Controls.Add(this.textBoxDescription);
			this.groupBoxDescription.Location = new System.Drawing.Point(8, 112);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(296, 88);
			this.groupBoxDescription.TabIndex = 1;
			this.groupBoxDescription.TabStop = false;
			this.groupBoxDescription.Text = "Description";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(8, 16);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxDescription.Size = new System.Drawing.Size(280, 64);
			this.textBoxDescription.TabIndex = 0;
			this.textBoxDescription.Text = "";
			// 
			// buttonExportWord
			// 
			this.buttonExportWord.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.buttonExportWord.Location = new System.Drawing.Point(8, 208);
			this.buttonExportWord.Name = "buttonExportWord";
			this.buttonExportWord.Size = new System.Drawing.Size(24, 24);
			this.buttonExportWord.TabIndex = 2;
			this.buttonExportWord.Text = "W";
			this.buttonExportWord.Click += new System.EventHandler(this.buttonExportWord_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.buttonPrint.Location = new System.Drawing.Point(40, 208);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(24, 24);
			this.buttonPrint.TabIndex = 3;
			this.buttonPrint.Text = "P";
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(144, 208);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(232, 208);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogElement
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(312, 293);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonExportWord);
			this.Controls.Add(this.groupBoxDescription);
			this.Controls.Add(this.groupBoxName);
			this.MaximizeBox = false;
			this.Name = "DialogElement";
			this.Text = "DialogElement";
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.groupBoxName, 0);
			this.Controls.SetChildIndex(this.groupBoxDescription, 0);
			this.Controls.SetChildIndex(this.buttonExportWord, 0);
			this.Controls.SetChildIndex(this.buttonPrint, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxDescription.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
