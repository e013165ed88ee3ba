/*
 * A modal Yes/No/Cancel question box. The constructor replaces the designer texts with localized
 * button labels, the window title and the question. Each button stores its matching DialogResult
 * before closing the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alsavo
{
	public class DialogConfirmation : global::Alsavo.CopyrightedForm
	{
		private System.Windows.Forms.Button buttonOui;
		private System.Windows.Forms.Button buttonNon;
		private System.Windows.Forms.Button buttonAnnuler;
		private System.Windows.Forms.Label labelAskSave;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DialogConfirmation(string title, string caption)
		{
			InitializeComponent();

			buttonAnnuler.Text = XmlLabelHandler.GetMsg("Cancel");
			buttonNon.Text = XmlLabelHandler.GetMsg("No");
			buttonOui.Text = XmlLabelHandler.GetMsg("Yes");
			// Cancel is the result that stays if no button sets another one.
			this.DialogResult = DialogResult.Cancel;
			Text = title;
			Caption = caption;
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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogConfirmation));
			this.buttonOui = new System.Windows.Forms.Button();
			this.buttonNon = new System.Windows.Forms.Button();
			this.buttonAnnuler = new System.Windows.Forms.Button();
			this.labelAskSave = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 103);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(298, 16);
			// 
			// buttonOui
			// 
			this.buttonOui.Location = new System.Drawing.Point(16, 72);
			this.buttonOui.Name = "buttonOui";
			this.buttonOui.TabIndex = 0;
			this.buttonOui.Text = "Oui";
			this.buttonOui.Click += new System.EventHandler(this.buttonOui_Click);
			// 
			// buttonNon
			// 
			this.buttonNon.Location = new System.Drawing.Point(112, 72);
			this.buttonNon.Name = "buttonNon";
			this.buttonNon.TabIndex = 1;
			this.buttonNon.Text = "Non";
			this.buttonNon.Click += new System.EventHandler(this.buttonNon_Click);
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.Location = new System.Drawing.Point(208, 72);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.TabIndex = 2;
			this.buttonAnnuler.Text = "Annuler";
			this.buttonAnnuler.Click += new System.EventHandler(this.buttonAnnuler_Click);
			// 
			// labelAskSave
			// 
			this.labelAskSave.Location = new System.Drawing.Point(8, 8);
			this.labelAskSave.Name = "labelAskSave";
			this.labelAskSave.Size = new System.Drawing.Size(288, 56);
			this.labelAskSave.TabIndex = 3;
			this.labelAskSave.Text = "Souhaitez-vous enregistrer les dernières modifications ?";
			this.labelAskSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DialogConfirmation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 119);
			this.Controls.Add(this.labelAskSave);
			this.Controls.Add(this.buttonAnnuler);
			this.Controls.Add(this.buttonNon);
			this.Controls.Add(this.buttonOui);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(304, 151);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(304, 151);
			this.Name = "DialogConfirmation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enregistrement";
			this.Controls.SetChildIndex(this.buttonOui, 0);
			this.Controls.SetChildIndex(this.buttonNon, 0);
			this.Controls.SetChildIndex(this.buttonAnnuler, 0);
			this.Controls.SetChildIndex(this.labelAskSave, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The Yes, No and Cancel handlers each store their result before calling Close, so the
		/// code that showed the dialog can read which button ended it.
		/// </summary>
		private void buttonOui_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Yes;
			Close();
		}

		private void buttonNon_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.No;
			Close();
		}

		private void buttonAnnuler_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// This property is write-only. It replaces the designer's default question text in the
		/// label, and nothing reads it back.
		/// </summary>
		public string Caption
		{
			set { labelAskSave.Text = value; }
		}
	}
}
