/*
 * Plots each policy as a point on a plan using the two columns of MatrixPoliciesScenarios that
 * follow the scenario columns. ComputeAndDrawGraph first has the policies-scenarios grid adapter
 * build that matrix with its window hidden when it is missing. It then clears the plan form, adds
 * one label per policy, sets the sensitivity axis captions and refreshes the form, which is shown
 * only when _showFormGraph is set.
 */
using System.Drawing;

using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Elements;
using Alsavo.Matrix;


namespace Alsavo.GraphAdaptators
{
    public class GraphAdaptatorPlan2Sensitivity : GraphAdaptatorPlan
    {
        public GraphAdaptatorPlan2Sensitivity(Project project)
            : base(project)
        {
            // The title comes from the message resources by key.
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfSensitivity");
        }

        protected override void ComputeAndDrawGraph()
        {
            // Builds MatrixPoliciesScenarios without showing its grid, so that columns
            // ScenarioList.Count and ScenarioList.Count + 1 can be read below.
            if (_project.MatrixPoliciesScenarios == null)
            {
                // UpdateData runs while showing is off, so the matrix is computed without opening
                // the grid window; showing is restored afterwards.
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).ShowFormGraph = false;
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).UpdateData();
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).ShowFormGraph = true;
            }

            FormGraphPlan formGraph = (FormGraphPlan)FormGraphObject();
            InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("PlanSensibility2.LinkHelp"));
            // Earlier labels are removed so a recompute does not add them a second time.
            formGraph.LabelsClear();
            Graphic2DTextList labelList = new Graphic2DTextList();
            Color policyColor = Color.LightYellow;
            Color policyColorBorder = Color.Yellow;
            int i;
            // X is column ScenarioList.Count + 1 and Y is column ScenarioList.Count, the two
            // columns just after the scenario columns.
            if (GraphAdaptatorPlan.NameRepresentationType == RepresentationType.longRepresentation)
                for (i = 0; i < _project.PolicyList.Count; i++)
                    labelList.Add(((Policy)_project.PolicyList[i]).LongLabel,
                            _project.MatrixPoliciesScenarios[i, _project.ScenarioList.Count + 1],
                            _project.MatrixPoliciesScenarios[i, _project.ScenarioList.Count],
                            policyColor, policyColorBorder);
            else
                for (i = 0; i < _project.PolicyList.Count; i++)
                    labelList.Add(((Policy)_project.PolicyList[i]).ShortLabel,
                            _project.MatrixPoliciesScenarios[i, _project.ScenarioList.Count + 1],
                            _project.MatrixPoliciesScenarios[i, _project.ScenarioList.Count],
                            policyColor, policyColorBorder);
            // These caption keys are the same ones the action sensitivity plan uses.
            formGraph.XAxisCaption = XmlLabelHandler.GetMsg("GraphAdaptatorPlanSensitivity.X");
            formGraph.YAxisCaption = XmlLabelHandler.GetMsg("GraphAdaptatorPlanSensitivity.Y");
            formGraph.LabelsAdd(labelList);
            // UpdateData redraws from the labels that were just added.
            formGraph.UpdateData();

            if (_showFormGraph)
                formGraph.Show();
        }
    }
}
