using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alsavo.Elements;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue commune aux éléments pondérés : politique et scénario.
	/// </summary>
	/// <remarks>
	/// Besides the common fields the element has a weight, checked as the criterion's weight.
	/// </remarks>
	public abstract class DialogWeightedElement : DialogElement
	{
		protected System.Windows.Forms.TextBox textBoxWeight;
		protected System.Windows.Forms.Label labelWeight;

		/// <summary>
		/// Ne pas utilisé, appel nécessaire pour replace le InitializeComponent du designer
		/// </summary>
		protected DialogWeightedElement()
		{
			InitializeComponent();
		}

		protected DialogWeightedElement(Project project, string title): base(project, title)
		{
		}

		protected DialogWeightedElement(Project project, string title, Element element): base(project, title, element)
		{
		}

		#region Methodes
		/// <summary>Ajoute un nouvel élément de ce poids (AddWithRow), ou donne ce poids à l'élément modifié.</summary>
		protected abstract bool Add(int weight);
		protected abstract void SetWeight(int weight);

		/// <summary>
		/// Builds the weight controls that both constructors use.
		/// </summary>
		protected override void CommonTasks()
		{
			InitializeComponent();
		}

		protected override bool ApplyChanges()
		{
			int weight;
			try
			{
				// Convert.ToInt16 throws on empty or non-numeric text and outside -32768..32767:
				// the same message as for a negative weight is shown.
				weight = Convert.ToInt16(textBoxWeight.Text);
			}
			catch
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("WeightString"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (weight < 0)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("WeightString"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			if (_element == null)
				return Add(weight);
			WriteCommonFields();
			SetWeight(weight);
			return true;
		}
		#endregion

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxWeight = new System.Windows.Forms.TextBox();
			this.labelWeight = new System.Windows.Forms.Label();
			this.groupBoxName.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonExportWord
			// 
			this.buttonExportWord.Location = new System.Drawing.Point(8, 248);
			this.buttonExportWord.Name = "buttonExportWord";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(232, 248);
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(144, 248);
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(40, 248);
			this.buttonPrint.Name = "buttonPrint";
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.Location = new System.Drawing.Point(8, 152);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(296, 88);
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(280, 64);
			// 
			// groupBoxName
			// 
			this.groupBoxName.Controls.Add(this.labelWeight);
			this.groupBoxName.Controls.Add(this.textBoxWeight);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(296, 136);
			// 
			// textBoxLongLabel
			// 
			this.textBoxLongLabel.Multiline = true;
			this.textBoxLongLabel.Name = "textBoxLongLabel";
			this.textBoxLongLabel.Size = new System.Drawing.Size(200, 40);
			// 
			// textBoxShortLabel
			// 
			this.textBoxShortLabel.Location = new System.Drawing.Point(80, 72);
			this.textBoxShortLabel.Name = "textBoxShortLabel";
			// 
			// labelLongLabel
			// 
			this.labelLongLabel.Name = "labelLongLabel";
			// 
			// labelShortLabel
			// 
			this.labelShortLabel.Location = new System.Drawing.Point(8, 72);
			this.labelShortLabel.Name = "labelShortLabel";
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 277);
			this.labelCopyright.Name = "labelCopyright";
			// 
			// textBoxWeight
			// 
			this.textBoxWeight.Location = new System.Drawing.Point(80, 104);
			this.textBoxWeight.Name = "textBoxWeight";
			this.textBoxWeight.Size = new System.Drawing.Size(128, 20);
			this.textBoxWeight.TabIndex = 6;
			this.textBoxWeight.Text = "";
			// 
			// labelWeight
			// 
			this.labelWeight.Location = new System.Drawing.Point(8, 104);
			this.labelWeight.Name = "labelWeight";
			this.labelWeight.Size = new System.Drawing.Size(64, 24);
			this.labelWeight.TabIndex = 7;
			this.labelWeight.Text = "Poids :";
			this.labelWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DialogWeightedElement
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 293);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(320, 327);
			this.MinimumSize = new System.Drawing.Size(320, 327);
			this.Name = "DialogWeightedElement";
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxDescription.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
