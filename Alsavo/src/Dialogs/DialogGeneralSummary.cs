using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue : synthèse générale du groupe de travail (résumé du projet).
	/// </summary>
	/// <remarks>
	/// The text is written to Project.Abstract only on OK; Cancel leaves it as it was.
	/// </remarks>
	public class DialogGeneralSummary : global::Alsavo.CopyrightedForm
	{
		private System.Windows.Forms.GroupBox groupBoxSummary;
		private System.Windows.Forms.TextBox textBoxSummary;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Projet dont on modifie la synthèse.
		/// </summary>
		private Project _project;

		/// <summary>
		/// Ne pas utilisé, appel nécessaire pour le concepteur
		/// </summary>
		private DialogGeneralSummary()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructeur : le champ montre la synthèse actuelle du projet.
		/// </summary>
		/// <param name="project">Projet dont on modifie la synthèse.</param>
		public DialogGeneralSummary(Project project)
		{
			InitializeComponent();
			_project = project;

			this.Text = XmlLabelHandler.GetMsg("DialogGeneralSummary.Title");
			groupBoxSummary.Text = XmlLabelHandler.GetMsg("DialogGeneralSummary.Label");
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			textBoxSummary.Text = _project.Abstract;

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.Abstract"));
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
			// The Abstract setter marks the project as changed.
			_project.Abstract = textBoxSummary.Text;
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
			this.groupBoxSummary = new System.Windows.Forms.GroupBox();
			this.textBoxSummary = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxSummary.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 341);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(440, 16);
			// 
			// groupBoxSummary
			// 
			this.groupBoxSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxSummary.Controls.Add(this.textBoxSummary);
			this.groupBoxSummary.Location = new System.Drawing.Point(8, 8);
			this.groupBoxSummary.Name = "groupBoxSummary";
			this.groupBoxSummary.Size = new System.Drawing.Size(424, 288);
			this.groupBoxSummary.TabIndex = 0;
			this.groupBoxSummary.TabStop = false;
			this.groupBoxSummary.Text = "Synthèse";
			// 
			// textBoxSummary
			// 
			this.textBoxSummary.AcceptsReturn = true;
			this.textBoxSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSummary.Location = new System.Drawing.Point(8, 16);
			this.textBoxSummary.Multiline = true;
			this.textBoxSummary.Name = "textBoxSummary";
			this.textBoxSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxSummary.Size = new System.Drawing.Size(408, 264);
			this.textBoxSummary.TabIndex = 0;
			this.textBoxSummary.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(272, 304);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(357, 304);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogGeneralSummary
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(440, 357);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxSummary);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 240);
			this.Name = "DialogGeneralSummary";
			this.Text = "Synthèse générale";
			this.Controls.SetChildIndex(this.groupBoxSummary, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.groupBoxSummary.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
