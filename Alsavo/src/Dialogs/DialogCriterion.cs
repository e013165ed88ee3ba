/*
 * Dialog for creating or editing a criterion: its long and short labels, description and integer
 * weight. On confirmation, ApplyChanges checks the weight. It then either writes the fields into
 * the edited criterion or adds a new one to the project, up to Project.MAX_CRITERIA. Adding a
 * criterion also widens the project's action, policy and scenario evaluation tables by one column,
 * or builds them if they are absent. CommonTasks sets up the controls and lists the adaptor types
 * tied to criteria.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.GraphAdaptators;
using Alsavo.Matrix;

namespace Alsavo.Dialogs
{
	public class DialogCriterion : DialogElement
	{
		private System.Windows.Forms.TextBox textBoxWeight;
		private System.Windows.Forms.Label labelWeight;

		/// <summary>
		/// Ne pas utilisé, appel nécessaire pour replace le InitializeComponent du designer
		/// </summary>
		private DialogCriterion()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Used to create a criterion. ApplyChanges takes its add branch when _element is null.
		/// </summary>
		public DialogCriterion(Project project): base(project, XmlLabelHandler.GetMsg("Criterion"))
		{
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Criterion"));
			labelLongLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel") + " : ";
			labelShortLabel.Text = XmlLabelHandler.GetMsg("Element.ShortLabel") + " : ";
			labelWeight.Text = XmlLabelHandler.GetMsg("DialogCriterion.LabelWeight") + " : ";
		}

		/// <summary>
		/// Used to edit a criterion. The weight is shown here because only criteria have one.
		/// </summary>
		public DialogCriterion(Project project, Criterion criterion): base(project, XmlLabelHandler.GetMsg("Criterion"), criterion)
		{
			labelLongLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel") + " : ";
			labelShortLabel.Text = XmlLabelHandler.GetMsg("Element.ShortLabel") + " : ";
			labelWeight.Text = XmlLabelHandler.GetMsg("DialogCriterion.LabelWeight") + " : ";
			textBoxWeight.Text = ((Criterion)_element).Weight.ToString();
		}

		#region Methodes
		protected override void CommonTasks()
		{
			InitializeComponent();
			// Records the criterion list and the three evaluation grid adaptor types in
			// _dependance, as the types a change to a criterion concerns.
			_dependance.Add(typeof(GraphAdaptatorCriterionList));
			_dependance.Add(typeof(GraphAdaptatorDataGridEvalPolicy));
			_dependance.Add(typeof(GraphAdaptatorDataGridEvalAction));
			_dependance.Add(typeof(GraphAdaptatorDataGridEvalScenario));

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Criterion"));
		}

		protected override bool ApplyChanges()
		{
			try
			{
				// Convert.ToInt16 throws on empty or non-numeric text and on values outside
				// -32768..32767, such as "40000". The catch turns that into the weight error.
				int weight = Convert.ToInt16(textBoxWeight.Text);
				if (_element != null)
				{
					Criterion criterion = (Criterion)_element;
					// A refused weight leaves the whole criterion as it was.
					if (weight < 0)
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("WeightString"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
					criterion.ShortLabel = textBoxShortLabel.Text;
					criterion.LongLabel = textBoxLongLabel.Text;
					criterion.Description = textBoxDescription.Text;
					criterion.Weight = weight;
				}
				else
				{
					if (weight < 0)
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("WeightString"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
					// The cap is checked before adding, so this dialog never takes the list past
					// Project.MAX_CRITERIA.
					if (_project.CriterionList.Count < Project.MAX_CRITERIA)
					{
						// Add refuses a label already used and has then shown the error itself: the
						// dialog stays open and the evaluation tables keep their shape.
						if (_project.CriterionList.Add(new Criterion(textBoxShortLabel.Text, textBoxLongLabel.Text, weight, textBoxDescription.Text)) == null)
							return false;
						// Runs after Add, so CriterionList.Count already counts the new criterion.
						UpdateMatricesData();
					}
					else
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("DialogInfo.Criterion") + Project.MAX_CRITERIA);
						return false;
					}
				}
			}
			catch
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("WeightString"),XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		private void UpdateMatricesData()
		{
			// Example: with 3 actions and the list now at 4 criteria, an absent action table is
			// built 3 x 4. Absent policy and scenario tables that have elements get width 5.
			// Tables that already exist gain one column.
			_project.MatrixEvalAction = UpdateMatrixData(_project.MatrixEvalAction, _project.ActionList.Count, _project.CriterionList.Count);
			_project.MatrixEvalPolicy = UpdateMatrixData(_project.MatrixEvalPolicy, _project.PolicyList.Count, _project.CriterionList.Count + 1);
			_project.MatrixEvalScenario = UpdateMatrixData(_project.MatrixEvalScenario, _project.ScenarioList.Count, _project.CriterionList.Count + 1);
		}

		/// <summary>
		/// Evaluation tables have one row per element and one column per criterion (the policy and
		/// scenario ones a sum column first), so an existing table gains one column and an absent
		/// one is built width wide. Nothing is built when the table is absent and count is 0. Returns
		/// the table the project keeps.
		/// </summary>
		private MatrixDefault UpdateMatrixData(MatrixDefault matrixEval, int count, int width)
		{
			if (matrixEval == null)
			{
				if (count != 0)
					matrixEval = new MatrixDefault(count, width);
			}
			else
				matrixEval.addCol();
			return matrixEval;
		}

		#endregion

		#region Button Events
		private void buttonProbability_Click(object sender, System.EventArgs e)
		{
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
			// 
			// buttonExportWord
			// 
			this.buttonExportWord.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.buttonExportWord.Location = new System.Drawing.Point(8, 248);
			this.buttonExportWord.Name = "buttonExportWord";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.Location = new System.Drawing.Point(232, 248);
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.Location = new System.Drawing.Point(144, 248);
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonPrint
			// 
			this.buttonPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.buttonPrint.Location = new System.Drawing.Point(40, 248);
			this.buttonPrint.Name = "buttonPrint";
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			this.groupBoxName.Controls.SetChildIndex(this.textBoxWeight, 0);
			this.groupBoxName.Controls.SetChildIndex(this.labelWeight, 0);
			this.groupBoxName.Controls.SetChildIndex(this.labelShortLabel, 0);
			this.groupBoxName.Controls.SetChildIndex(this.labelLongLabel, 0);
			this.groupBoxName.Controls.SetChildIndex(this.textBoxShortLabel, 0);
			this.groupBoxName.Controls.SetChildIndex(this.textBoxLongLabel, 0);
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
			this.labelWeight.Text = "labelWeight";
			// 
			// DialogCriterion
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 293);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(320, 327);
			this.MinimumSize = new System.Drawing.Size(320, 327);
			this.Name = "DialogCriterion";
			this.groupBoxName.ResumeLayout(false);
		}
		#endregion
	}
}
