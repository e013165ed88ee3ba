using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue : choix du nombre d'éléments à créer automatiquement.
	/// </summary>
	/// <remarks>
	/// The caller reads NbtoCreate when ShowDialog returns OK, creates the elements itself and
	/// then closes the dialog.
	/// </remarks>
	public class DialogAutoCreate : global::Alsavo.CopyrightedForm
	{
		private System.Windows.Forms.Label labelNumber;
		private System.Windows.Forms.NumericUpDown numericUpDownNumber;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Ne pas utilisé, appel nécessaire pour le concepteur
		/// </summary>
		private DialogAutoCreate()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="label">Texte devant le compteur.</param>
		/// <param name="max">Nombre maximum d'éléments à créer.</param>
		/// <param name="title">Titre de la fenêtre.</param>
		public DialogAutoCreate(string label, int max, string title)
		{
			InitializeComponent();

			// The count goes from 1 to max and starts at 1.
			numericUpDownNumber.Minimum = 1;
			numericUpDownNumber.Maximum = max;
			numericUpDownNumber.Value = 1;
			labelNumber.Text = label;
			this.Text = title;
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Autocreate"));
		}

		/// <summary>
		/// Nombre d'éléments à créer.
		/// </summary>
		public int NbtoCreate
		{
			get { return (int)numericUpDownNumber.Value; }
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
			this.labelNumber = new System.Windows.Forms.Label();
			this.numericUpDownNumber = new System.Windows.Forms.NumericUpDown();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 93);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(312, 16);
			// 
			// labelNumber
			// 
			this.labelNumber.Location = new System.Drawing.Point(8, 16);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(216, 40);
			this.labelNumber.TabIndex = 2;
			this.labelNumber.Text = "Nombre d'éléments à créer :";
			this.labelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownNumber
			// 
			this.numericUpDownNumber.Location = new System.Drawing.Point(232, 26);
			this.numericUpDownNumber.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownNumber.Name = "numericUpDownNumber";
			this.numericUpDownNumber.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownNumber.TabIndex = 0;
			this.numericUpDownNumber.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(144, 64);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(229, 64);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogAutoCreate
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(312, 109);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.numericUpDownNumber);
			this.Controls.Add(this.labelNumber);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogAutoCreate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Création automatique";
			this.Controls.SetChildIndex(this.labelNumber, 0);
			this.Controls.SetChildIndex(this.numericUpDownNumber, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumber)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
