using System;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.GraphAdaptators;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Boîte de dialogue : création ou modification d'une politique.
	/// </summary>
	public class DialogPolicy : DialogWeightedElement
	{
		/// <summary>
		/// Create mode. ApplyChanges adds a new policy when _element is null.
		/// </summary>
		public DialogPolicy(Project project): base(project, XmlLabelHandler.GetMsg("Policy"))
		{
		}

		/// <summary>
		/// Edit mode. The current weight is shown, so it is kept unless the user changes it.
		/// </summary>
		public DialogPolicy(Project project, Policy policy): base(project, XmlLabelHandler.GetMsg("Policy"), policy)
		{
			textBoxWeight.Text = ((Policy)_element).Weight.ToString();
		}

		#region Methodes
		/// <summary>
		/// Labels the weight and lists the views to refresh when a policy changes.
		/// </summary>
		protected override void CommonTasks()
		{
			base.CommonTasks();
			labelWeight.Text = XmlLabelHandler.GetMsg("DialogPolicy.LabelWeight") + " : ";
			_dependance.Add(typeof(GraphAdaptatorPolicyList));
			_dependance.Add(typeof(GraphAdaptatorDataGridEvalPolicy));

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Policy"));
		}

		protected override bool Add(int weight)
		{
			return AddWithRow(_project.PolicyList, new Policy(textBoxShortLabel.Text, textBoxLongLabel.Text, weight, textBoxDescription.Text),
				_project.MatrixEvalPolicy, Project.MAX_POLICIES, "DialogInfo.Policy");
		}

		protected override void SetWeight(int weight)
		{
			((Policy)_element).Weight = weight;
		}
		#endregion
	}
}
