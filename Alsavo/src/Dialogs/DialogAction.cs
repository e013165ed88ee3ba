using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.GraphAdaptators;
using Action = Alsavo.Elements.Action;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue : création ou modification d'une action.
	/// </summary>
	/// <remarks>
	/// An action has only the common fields (labels and description), so this dialog adds no
	/// control of its own.
	/// </remarks>
	public class DialogAction : DialogElement
	{
		/// <summary>
		/// Ne pas utilisé, appel nécessaire pour replace le InitializeComponent du designer
		/// </summary>
		private DialogAction()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Create mode. ApplyChanges adds a new action when _element is null.
		/// </summary>
		public DialogAction(Project project): base(project, XmlLabelHandler.GetMsg("Action"))
		{
		}

		/// <summary>
		/// Edit mode. The action is changed in place.
		/// </summary>
		public DialogAction(Project project, Action action): base(project, XmlLabelHandler.GetMsg("Action"), action)
		{
		}

		#region Methodes
		/// <summary>
		/// Places the common controls and lists the views to refresh when an action changes.
		/// </summary>
		protected override void CommonTasks()
		{
			InitializeComponent();
			_dependance.Add(typeof(GraphAdaptatorActionList));
			_dependance.Add(typeof(GraphAdaptatorDataGridEvalAction));

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Action"));
		}

		protected override bool ApplyChanges()
		{
			if (_element == null)
				return AddWithRow(_project.ActionList, new Action(textBoxShortLabel.Text, textBoxLongLabel.Text, textBoxDescription.Text),
					_project.MatrixEvalAction, Project.MAX_ACTIONS, "DialogInfo.Action");
			WriteCommonFields();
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
			this.groupBoxName.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonExportWord
			// 
			this.buttonExportWord.Location = new System.Drawing.Point(8, 216);
			this.buttonExportWord.Name = "buttonExportWord";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(232, 216);
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(144, 216);
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(40, 216);
			this.buttonPrint.Name = "buttonPrint";
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.Location = new System.Drawing.Point(8, 120);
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
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(296, 104);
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
			this.labelCopyright.Location = new System.Drawing.Point(0, 245);
			this.labelCopyright.Name = "labelCopyright";
			// 
			// DialogAction
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 261);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(320, 295);
			this.MinimumSize = new System.Drawing.Size(320, 295);
			this.Name = "DialogAction";
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxDescription.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
