/*
 * Shows the policy-by-criterion evaluation grid as an editable table with a Sum row ahead of the
 * criteria. It then hands the grid to DrawGraph with six adaptor types. Labels are short or long
 * as _nameRepresentationType selects, and the project's matrix is created only when absent.
 */
using System.Collections;
using Alsavo.Matrix;
using Alsavo.FormGraphs;
using Alsavo.Elements;


namespace Alsavo.GraphAdaptators
{
	public class GraphAdaptatorDataGridEvalPolicy : GraphAdaptatorDataGrid
	{
		public GraphAdaptatorDataGridEvalPolicy(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg( "FormGraphDataGridEvalPolicy.Legend");
			FormTitle = XmlLabelHandler.GetMsg( "FormGraphDataGridEvalPolicy.Title");
			_readOnly = false;
		}

		protected override void ComputeAndDrawGraph(global::Alsavo.FormGraphs.FormGraph formGraph)
		{
			ArrayList typeFormGraphOutput = new ArrayList();
			typeFormGraphOutput.Add(typeof(GraphAdaptatorDataGridActionsPolicies));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan1AFC));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan1Sensitivity));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorDataGridPoliciesScenarios));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan2AFC));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan2Sensitivity));

			int criterionCount = _project.CriterionList.Count;
			int policyCount = _project.PolicyList.Count;
		
			ArrayList xLabels = new ArrayList();
			ArrayList yLabels = new ArrayList();
			
			// The Sum label goes first so that it lines up with column 0 of MatrixEvalPolicy. The
			// criteria follow in columns 1 and up.
			yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridEvalPolicy.Sum"));
		
			int i;
		
			if(_nameRepresentationType == RepresentationType.shortRepresentation)
			{
				for(i=0; i<criterionCount; i++)
					yLabels.Add(((Criterion)_project.CriterionList[i]).ShortLabel);
				for(i=0; i<policyCount; i++)
					xLabels.Add(((Policy)_project.PolicyList[i]).ShortLabel);
			}
			else
			{
				for(i=0; i<criterionCount; i++)
					yLabels.Add(((Criterion)_project.CriterionList[i]).LongLabel);
				for(i=0; i<policyCount; i++)
					xLabels.Add(((Policy)_project.PolicyList[i]).LongLabel);
			}
		
		
			// Column 0 is the divisor in the action-policy scores. For example, column 0 of 10,
			// criterion values 4 and 6, and action evaluations 2 and 3 give (4*2 + 6*3)/10 = 2.6.
			// An existing matrix is kept.
			if(_project.MatrixEvalPolicy == null)
				_project.MatrixEvalPolicy = new MatrixDefault(policyCount, criterionCount + 1);
			
			
			((FormGraphDataGrid)formGraph).DrawGraph(_project.MatrixEvalPolicy, xLabels, yLabels, typeFormGraphOutput);
			
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("FormGraphDataGridEvalPolicy.Title"));
				
		}
	}
}
