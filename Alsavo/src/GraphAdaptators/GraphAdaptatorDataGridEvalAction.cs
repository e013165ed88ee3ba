/*
 * Shows the action-by-criterion evaluation grid as an editable table. Criteria label the y axis
 * and actions the x axis, in short or long form as _nameRepresentationType selects. The project's
 * matrix is created only when absent and is handed to the grid together with three adaptor types.
 */
using System;
using System.Collections;
using Alsavo.Matrix;
using Alsavo.FormGraphs;
using Alsavo.Elements;


namespace Alsavo.GraphAdaptators
{
	public class GraphAdaptatorDataGridEvalAction : GraphAdaptatorDataGrid
	{
		public GraphAdaptatorDataGridEvalAction(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg( "FormGraphDataGridEvalAction.Legend");
			FormTitle = XmlLabelHandler.GetMsg( "FormGraphDataGridEvalAction.Title");
			_readOnly = false;
		}

		protected override void ComputeAndDrawGraph(global::Alsavo.FormGraphs.FormGraph formGraph)
		{
			// Adaptor types passed on to DrawGraph. GraphAdaptatorDataGridActionsPolicies, one of
			// them, reads MatrixEvalAction when it computes its scores.
			ArrayList typeFormGraphOutput = new ArrayList();
			typeFormGraphOutput.Add(typeof(GraphAdaptatorDataGridActionsPolicies));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan1AFC));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan1Sensitivity));

			int criterionCount = _project.CriterionList.Count;
			int actionCount = _project.ActionList.Count;
		
			ArrayList xLabels = new ArrayList();
			ArrayList yLabels = new ArrayList();
		
			int i;
		
			if(_nameRepresentationType == RepresentationType.shortRepresentation)
			{
				for(i=0; i<criterionCount; i++)
					yLabels.Add(((Criterion)_project.CriterionList[i]).ShortLabel);
				for(i=0; i<actionCount; i++)
					xLabels.Add(((global::Alsavo.Elements.Action)_project.ActionList[i]).ShortLabel);
			}
			else
			{
				for(i=0; i<criterionCount; i++)
					yLabels.Add(((Criterion)_project.CriterionList[i]).LongLabel);
				for(i=0; i<actionCount; i++)
					xLabels.Add(((global::Alsavo.Elements.Action)_project.ActionList[i]).LongLabel);
			}

			// Rows are actions and columns are criteria, with no extra column, so a score is read
			// as MatrixEvalAction[action, criterion]. An existing matrix is kept with its values.
			if(_project.MatrixEvalAction == null)
				_project.MatrixEvalAction = new MatrixDefault(actionCount, criterionCount);
			
			this._formGraph = formGraph;
			
			((FormGraphDataGrid)formGraph).DrawGraph(_project.MatrixEvalAction, xLabels, yLabels, typeFormGraphOutput);
			
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("FormGraphDataGridEvalAction.Title"));
		}
	}
}
