using System;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.GraphAdaptators;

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

		protected override bool Add(int weight)
		{
			return AddWithRow(_project.ScenarioList, new Scenario(textBoxShortLabel.Text, textBoxLongLabel.Text, weight, textBoxDescription.Text),
				_project.MatrixEvalScenario, Project.MAX_SCENARIOS, "DialogInfo.Scenario");
		}

		protected override void SetWeight(int weight)
		{
			((Scenario)_element).Weight = weight;
		}
		#endregion
	}
}
