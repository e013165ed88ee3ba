/*
 * Plots each action as a point on a plan whose two coordinates are read from the project's
 * actions-policies matrix. ComputeAndDrawGraph first makes sure that matrix exists by having the
 * actions-policies grid adapter rebuild it with its window hidden. It then takes the plan form,
 * clears its labels, adds one label per action, sets the shared sensitivity axis captions and
 * refreshes the form, which is shown only when _showFormGraph is set.
 */
using System;
using System.Drawing;

using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Elements;
using Alsavo.Matrix;
using Action = Alsavo.Elements.Action;

namespace Alsavo.GraphAdaptators
{
    public class GraphAdaptatorPlan1Sensitivity : GraphAdaptatorPlan
    {
        public GraphAdaptatorPlan1Sensitivity(Project project)
            : base(project)
        {
            // The title text is looked up by key in the message resources.
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfSensitivity");
        }

        protected override void ComputeAndDrawGraph()
        {
            // The columns read below, PolicyList.Count and PolicyList.Count + 1, exist only once
            // the actions-policies grid has built the matrix.
            if (_project.MatrixActionsPolicies == null)
            {
                // Showing is turned off before UpdateData so the grid computes the matrix without
                // opening its window, then set back to true so a later request from the user still
                // shows it.
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).ShowFormGraph = false;
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).UpdateData();
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).ShowFormGraph = true;
            }

            FormGraphPlan formGraph = (FormGraphPlan)FormGraphObject();
            InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("PlanSensibility1.LinkHelp"));
            // Clearing first keeps labels from an earlier run off the plan when the graph is
            // computed again.
            formGraph.LabelsClear();
            Graphic2DTextList labelList = new Graphic2DTextList();
            Color policyColor = Color.LightYellow;
            Color policyColorBorder = Color.Yellow;
            int i;
            // X comes from column PolicyList.Count + 1 and Y from column PolicyList.Count, the two
            // columns just after the policy columns. Actions are drawn here with the policy
            // colours.
            if (GraphAdaptatorPlan.NameRepresentationType == RepresentationType.longRepresentation)
                for (i = 0; i < _project.ActionList.Count; i++)
                    labelList.Add(((Action)_project.ActionList[i]).LongLabel,
                            _project.MatrixActionsPolicies[i, _project.PolicyList.Count + 1],
                            _project.MatrixActionsPolicies[i, _project.PolicyList.Count],
                            policyColor, policyColorBorder);
            else
                for (i = 0; i < _project.ActionList.Count; i++)
                    labelList.Add(((Action)_project.ActionList[i]).ShortLabel,
                            _project.MatrixActionsPolicies[i, _project.PolicyList.Count + 1],
                            _project.MatrixActionsPolicies[i, _project.PolicyList.Count],
                            policyColor, policyColorBorder);
            // Both sensitivity plans use the same caption keys for their axes.
            formGraph.XAxisCaption = XmlLabelHandler.GetMsg("GraphAdaptatorPlanSensitivity.X");
            formGraph.YAxisCaption = XmlLabelHandler.GetMsg("GraphAdaptatorPlanSensitivity.Y");
            // Labels are added before UpdateData so the refresh draws the new set.
            formGraph.LabelsAdd(labelList);
            formGraph.UpdateData();

            if (_showFormGraph)
                formGraph.Show();
        }
    }
}
