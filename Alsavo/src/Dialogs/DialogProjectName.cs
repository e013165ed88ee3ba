using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue : saisie du nom du projet.
	/// </summary>
	/// <remarks>
	/// File -> New shows it modally and reads InputText. The Data menu shows it as an MDI child
	/// and cannot wait for it, so on OK the dialog itself gives the name to its project.
	/// </remarks>
	public class DialogProjectName : global::Alsavo.CopyrightedForm
	{
		private System.Windows.Forms.Label labelProjectName;
		private System.Windows.Forms.TextBox textBoxProjectName;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Projet dont on saisit le nom.
		/// </summary>
		private Project _project;

		/// <summary>
		/// Ne pas utilisé, appel nécessaire pour le concepteur
		/// </summary>
		private DialogProjectName()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructeur : le champ montre le nom actuel du projet.
		/// </summary>
		/// <param name="project">Projet à nommer.</param>
		public DialogProjectName(Project project)
		{
			InitializeComponent();
			_project = project;

			this.Text = XmlLabelHandler.GetMsg("DialogProjectName.Title");
			labelProjectName.Text = XmlLabelHandler.GetMsg("DialogProjectName.Label") + " : ";
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			textBoxProjectName.Text = _project.ProjectName;

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Alsavo.Menu.Data.ProjectName"));
		}

		/// <summary>
		/// Nom saisi.
		/// </summary>
		public string InputText
		{
			get { return textBoxProjectName.Text; }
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

		#region Button Events
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The setter also writes the name in the main window's title.
			_project.ProjectName = textBoxProjectName.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelProjectName = new System.Windows.Forms.Label();
			this.textBoxProjectName = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 85);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(312, 16);
			// 
			// labelProjectName
			// 
			this.labelProjectName.Location = new System.Drawing.Point(8, 16);
			this.labelProjectName.Name = "labelProjectName";
			this.labelProjectName.Size = new System.Drawing.Size(96, 24);
			this.labelProjectName.TabIndex = 2;
			this.labelProjectName.Text = "Nom du projet :";
			this.labelProjectName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxProjectName
			// 
			this.textBoxProjectName.Location = new System.Drawing.Point(112, 18);
			this.textBoxProjectName.Name = "textBoxProjectName";
			this.textBoxProjectName.Size = new System.Drawing.Size(192, 20);
			this.textBoxProjectName.TabIndex = 0;
			this.textBoxProjectName.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(144, 56);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(229, 56);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogProjectName
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(312, 101);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxProjectName);
			this.Controls.Add(this.labelProjectName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogProjectName";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Nom du projet";
			this.Controls.SetChildIndex(this.labelProjectName, 0);
			this.Controls.SetChildIndex(this.textBoxProjectName, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
