/*
 * Shows the scenario-by-criterion evaluation grid as an editable table, laid out like the policy
 * grid with a Sum row ahead of the criteria. The project's matrix is created only when absent and
 * is drawn with the three policy-scenario adaptor types.
 */
using System.Collections;
using Alsavo.Matrix;
using Alsavo.FormGraphs;
using Alsavo.Elements;


namespace Alsavo.GraphAdaptators
{
	public class GraphAdaptatorDataGridEvalScenario : GraphAdaptatorDataGrid
	{
		public GraphAdaptatorDataGridEvalScenario(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg( "FormGraphDataGridEvalScenario.Legend");
			FormTitle = XmlLabelHandler.GetMsg( "FormGraphDataGridEvalScenario.Title");
			_readOnly = false;
		}

		protected override void ComputeAndDrawGraph(global::Alsavo.FormGraphs.FormGraph formGraph)
		{
			ArrayList typeFormGraphOutput = new ArrayList();
			typeFormGraphOutput.Add(typeof(GraphAdaptatorDataGridPoliciesScenarios));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan2AFC));
			typeFormGraphOutput.Add(typeof(GraphAdaptatorPlan2Sensitivity));

			int criterionCount = _project.CriterionList.Count;
			int scenarioCount = _project.ScenarioList.Count;
		
			ArrayList xLabels = new ArrayList();
			ArrayList yLabels = new ArrayList();
			
			// Reuses the policy grid's Sum message key. This row matches column 0 of
			// MatrixEvalScenario.
			yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridEvalPolicy.Sum"));
		
			int i;
		
			if(_nameRepresentationType == RepresentationType.shortRepresentation)
			{
				for(i=0; i<criterionCount; i++)
					yLabels.Add(((Criterion)_project.CriterionList[i]).ShortLabel);
				for(i=0; i<scenarioCount; i++)
					xLabels.Add(((Scenario)_project.ScenarioList[i]).ShortLabel);
			}
			else
			{
				for(i=0; i<criterionCount; i++)
					yLabels.Add(((Criterion)_project.CriterionList[i]).LongLabel);
				for(i=0; i<scenarioCount; i++)
					xLabels.Add(((Scenario)_project.ScenarioList[i]).LongLabel);
			}
		
		
			// Column 0 divides each policy-scenario score, and columns 1 and up hold the criteria.
			// For example, column 0 of 5, criteria 2 and 1, and policy values 3 and 4 give (2*3 +
			// 1*4)/5 = 2.
			if(_project.MatrixEvalScenario == null)
				_project.MatrixEvalScenario = new MatrixDefault(scenarioCount, criterionCount + 1);
			
			
			((FormGraphDataGrid)formGraph).DrawGraph(_project.MatrixEvalScenario, xLabels, yLabels, typeFormGraphOutput);
			
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("FormGraphDataGridEvalScenario.Title"));
				
		}
	}
}
