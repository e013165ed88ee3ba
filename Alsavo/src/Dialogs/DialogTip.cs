/*
 * Shows a fixed-size tip window and fills its title, caption, tip text and button label from the
 * label store once the designer layout is built. Its one button is both the accept and the cancel
 * button, so Enter, Escape and a click all close it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue : astuce affichée au chargement de la fenêtre principale.
	/// </summary>
	public class DialogTip : global::Alsavo.CopyrightedForm
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelTip;
		private System.Windows.Forms.Button buttonClose;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DialogTip()
		{
			InitializeComponent();

			// The texts are set after InitializeComponent so that they replace the designer's
			// French placeholder strings.
			this.Text = XmlLabelHandler.GetMsg("DialogTip.Title");
			labelTitle.Text = XmlLabelHandler.GetMsg("DialogTip.Caption");
			labelTip.Text = XmlLabelHandler.GetMsg("DialogTip.Text");
			buttonClose.Text = XmlLabelHandler.GetMsg("Close");
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// InitializeComponent never creates components, so it is still null here and this
				// check keeps Dispose from throwing.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Button Events
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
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
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelTip = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 181);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(360, 16);
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(8, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(344, 24);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.Text = "Le saviez-vous ?";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTip
			// 
			this.labelTip.BackColor = System.Drawing.SystemColors.Window;
			this.labelTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTip.Location = new System.Drawing.Point(8, 40);
			this.labelTip.Name = "labelTip";
			this.labelTip.Padding = new System.Windows.Forms.Padding(4);
			this.labelTip.Size = new System.Drawing.Size(344, 96);
			this.labelTip.TabIndex = 2;
			this.labelTip.Text = "Astuce";
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(277, 148);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 24);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// DialogTip
			// 
			this.AcceptButton = this.buttonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(360, 197);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelTip);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogTip";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Astuce du jour";
			this.Controls.SetChildIndex(this.labelTitle, 0);
			this.Controls.SetChildIndex(this.labelTip, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
