using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Fenêtre d'attente affichée pendant la génération du rapport.
	/// </summary>
	/// <remarks>
	/// DialogGenerateReport shows it modally on its own thread and closes it through Invoke once
	/// the document is written, so it has no button. The caller waits until it has been shown
	/// before it closes it; the close box stays.
	/// </remarks>
	public class DialogGenerationInProgress : global::Alsavo.CopyrightedForm
	{
		private System.Windows.Forms.Label labelInProgress;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DialogGenerationInProgress()
		{
			InitializeComponent();

			this.Text = XmlLabelHandler.GetMsg("DialogGenerationInProgress.Title");
			labelInProgress.Text = XmlLabelHandler.GetMsg("DialogGenerationInProgress.Label");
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
			this.labelInProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 65);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(312, 16);
			// 
			// labelInProgress
			// 
			this.labelInProgress.Location = new System.Drawing.Point(8, 8);
			this.labelInProgress.Name = "labelInProgress";
			this.labelInProgress.Size = new System.Drawing.Size(296, 48);
			this.labelInProgress.TabIndex = 0;
			this.labelInProgress.Text = "Génération du rapport en cours...";
			this.labelInProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DialogGenerationInProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 81);
			this.Controls.Add(this.labelInProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogGenerationInProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Rapport";
			this.Controls.SetChildIndex(this.labelInProgress, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
