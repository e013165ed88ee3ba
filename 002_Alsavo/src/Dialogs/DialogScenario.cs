using System;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.ElementLists;
using Alsavo.GraphAdaptators;
using Alsavo.Matrix;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue : création ou modification d'un scénario.
	/// </summary>
	public class DialogScenario : DialogWeightedElement
	{
		/// <summary>
		/// Create mode. ApplyChanges adds a new scenario when _element is null.
		/// </summary>
		public DialogScenario(Project project): base(project, XmlLabelHandler.GetMsg("Scenario"))
		{
		}

		/// <summary>
		/// Edit mode. The current weight is shown, so it is kept unless the user changes it.
		/// </summary>
		public DialogScenario(Project project, Scenario scenario): base(project, XmlLabelHandler.GetMsg("Scenario"), scenario)
		{
			textBoxWeight.Text = ((Scenario)_element).Weight.ToString();
		}

		#region Methodes
		/// <summary>
		/// Labels the weight and lists the views to refresh when a scenario changes.
		/// </summary>
		protected override void CommonTasks()
		{
			base.CommonTasks();
			labelWeight.Text = XmlLabelHandler.GetMsg("DialogScenario.LabelWeight") + " : ";
			_dependance.Add(typeof(GraphAdaptatorScenarioList));
			_dependance.Add(typeof(GraphAdaptatorDataGridEvalScenario));

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Scenario"));
		}

		protected override ElementList List
		{
			get { return _project.ScenarioList; }
		}

		protected override MatrixDefault MatrixEval
		{
			get { return _project.MatrixEvalScenario; }
		}

		protected override int Max
		{
			get { return Project.MAX_SCENARIOS; }
		}

		protected override string InfoKey
		{
			get { return "DialogInfo.Scenario"; }
		}

		protected override Element Create(int weight)
		{
			return new Scenario(textBoxShortLabel.Text, textBoxLongLabel.Text, weight, textBoxDescription.Text);
		}

		protected override void SetWeight(int weight)
		{
			((Scenario)_element).Weight = weight;
		}
		#endregion
	}
}
