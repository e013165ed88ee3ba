using System;
using System.Collections;
using Alsavo.Elements;
using Alsavo.FormGraphs;
using Alsavo.Matrix;


namespace Alsavo.GraphAdaptators
{
	/// <summary>
	/// Grid ranking policies under scenarios, mirroring the action/policy grid with scenario
	/// weights.
	/// </summary>
	public class GraphAdaptatorDataGridPoliciesScenarios : GraphAdaptatorDataGrid
	{
		/// <summary>
		/// Static: this toggle is shared by all instances.
		/// </summary>
		private static bool _rankDisplay = false;
		private MatrixDefault _rankMatrix;
		
		public GraphAdaptatorDataGridPoliciesScenarios(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg( "FormGraphDataGridClassificationOfThePoliciesAccordingToTheScenarios.Legend");
			FormTitle = XmlLabelHandler.GetMsg( "FormGraphDataGridClassificationOfThePoliciesAccordingToTheScenarios.Title");
			_readOnly = true;
		}
		
		public static bool RankDisplay
		{
			set
			{
				_rankDisplay = value;
			}
			get
			{
				return _rankDisplay;
			}
		}
	
		protected override void ComputeAndDrawGraph(global::Alsavo.FormGraphs.FormGraph formGraph)
		{		
			int policyCount = _project.PolicyList.Count;
			int scenarioCount = _project.ScenarioList.Count;

			ArrayList xLabels = new ArrayList();
			ArrayList yLabels = new ArrayList();

			int i;
			
			if(_nameRepresentationType == RepresentationType.shortRepresentation)
			{
				for(i=0; i<scenarioCount; i++)
					yLabels.Add(((Scenario)_project.ScenarioList[i]).ShortLabel);
				for(i=0; i<policyCount; i++)
					xLabels.Add(((Policy)_project.PolicyList[i]).ShortLabel);
			}
			else
			{
				for(i=0; i<scenarioCount; i++)
					yLabels.Add(((Scenario)_project.ScenarioList[i]).LongLabel);
				for(i=0; i<policyCount; i++)
					xLabels.Add(((Policy)_project.PolicyList[i]).LongLabel);
			}
		
			yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfThePoliciesAccordingToTheScenarios.Moy"));
			if(!_rankDisplay)
				yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfThePoliciesAccordingToTheScenarios.EcartType"));
			yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfThePoliciesAccordingToTheScenarios.Number"));

			// Columns are one per scenario, then mean, standard deviation, rank. ComputeScores to
			// ComputeOverallRanks depend on one another in this order.
			_project.MatrixPoliciesScenarios = new MatrixDefault(policyCount, scenarioCount + 3);

			ComputeScores();
			ComputeMeans();
			ComputeStandardDeviations(); 
			ComputeOverallRanks();
		
			_rankMatrix = new MatrixDefault(policyCount, scenarioCount + 2);
		
			ComputeColumnRanks();
			
			 
			// Computation always runs, so MatrixPoliciesScenarios is updated even when the form is
			// not shown.
			if(_showFormGraph)
			{			
				if(_rankDisplay)
				{
					((FormGraphDataGrid)formGraph).DrawGraph(_rankMatrix, xLabels, yLabels);
				}
				else
				{	
					((FormGraphDataGrid)formGraph).DrawGraph(_project.MatrixPoliciesScenarios, xLabels, yLabels);
				}
			}
			
			
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfThePoliciesAccordingToTheScenarios.Title"));
		}
	
		/// <summary>
		/// Score of policy i under scenario j: the sum of scenario times policy criterion weights
		/// (both offset by 1 past the sum column), divided by the scenario's column 0. A zero sum
		/// yields infinity or NaN.
		/// </summary>
		private void ComputeScores()
		{
			int policyCount = _project.PolicyList.Count;
			int scenarioCount = _project.ScenarioList.Count;
			int criterionCount = _project.CriterionList.Count;
			int i, j, k;
	
			// calcul des notes des policies pour chaque scénario
			for(i=0; i<policyCount; i++)
			{
				for(j=0; j<scenarioCount; j++)
				{
					float note = 0.0f;
					for(k=0; k<criterionCount; k++)
						note += this._project.MatrixEvalScenario[j, k + 1] * this._project.MatrixEvalPolicy[i, k + 1];
					note /= this._project.MatrixEvalScenario[j, 0];
					this._project.MatrixPoliciesScenarios[i, j] = note;
				}
			}
		}
	
		/// <summary>
		/// Scenario-weighted mean rounded to 2 decimals. Zero total weight gives NaN.
		/// </summary>
		private void ComputeMeans()
		{
			int policyCount = _project.PolicyList.Count;
			int scenarioCount = _project.ScenarioList.Count;
			int i, j;
		
			for(i=0; i<policyCount; i++)
			{
				float sum = 0.0f;
				float sommePoids = 0.0f;
				for(j=0; j<scenarioCount; j++)
				{
					int weight = ((Scenario)_project.ScenarioList[j]).Weight;
					sum += weight * _project.MatrixPoliciesScenarios[i, j];
					sommePoids += weight;
				}
				sum /= sommePoids;
				this._project.MatrixPoliciesScenarios[i, scenarioCount] = (float)System.Math.Round(sum, 2);	
			}
		}
	
		/// <summary>
		/// Weighted standard deviation around the rounded mean; it requires ComputeMeans first.
		/// </summary>
		private void ComputeStandardDeviations()
		{
			int policyCount = _project.PolicyList.Count;
			int scenarioCount = _project.ScenarioList.Count;
			int i = 0;
			int j = 0;
			float noteMoyenne = 0.0f;
			double res = 0.0;
			double sommePonderee = 0.0;
			double ecartType = 0.0;
			int sommePoids = 0;
		
			for(i=0; i<policyCount; i++)
			{
				sommePoids = 0;
				sommePonderee = 0.0;
				j = 0;
				for(j=0; j<scenarioCount; j++)
				{
					Scenario s = (Scenario)_project.ScenarioList[j];
					noteMoyenne = _project.MatrixPoliciesScenarios[i, scenarioCount];
					res = noteMoyenne - this._project.MatrixPoliciesScenarios[i, j];
					res = System.Math.Pow(res, 2.0) * s.Weight;
					sommePonderee += res;
					sommePoids += s.Weight;
				}
				sommePonderee /= sommePoids;
				ecartType = System.Math.Sqrt(sommePonderee);
				this._project.MatrixPoliciesScenarios[i, scenarioCount + 1] = (float)System.Math.Round(ecartType, 2);	
			}
		}
		
		/// <summary>
		/// Rank of the means, as in the per-column ranks: the highest mean is 1. Ties share the
		/// rank of their first position in ascending order.
		/// </summary>
		private void ComputeOverallRanks()
		{
			int policyCount = this._project.PolicyList.Count;
			int scenarioCount = this._project.ScenarioList.Count;
			float[] notes = new float[policyCount];
			int i, j;
			float noteMoy = 0;
			
			// mettre les notes dans un vecteur
			for(i=0; i<policyCount; i++)
				notes[i] = this._project.MatrixPoliciesScenarios[i, scenarioCount];
	
			// trier les notes
			i = 0;
			while(i < policyCount)
			{
				j = i;
				while(j< policyCount)
				{
					float temp = notes[i];
					if(notes[i] > notes[j])
					{
						notes[i] = notes[j];
						notes[j] = temp;
					}
					j++;
				}
				i++;
			}
		
			// remplir la matrice en trouvant le rang de chaque note
			for(i=0; i<policyCount; i++)
			{
				noteMoy = this._project.MatrixPoliciesScenarios[i, scenarioCount];
				for(j=0; j<policyCount; j++)
				{
					if(noteMoy == notes[j])
						break;
				}
				this._project.MatrixPoliciesScenarios[i, scenarioCount + 2] = policyCount - j;				
			}
		}
		
		/// <summary>
		/// Descending per-column ranks (the highest is 1), covering the scenario columns and the
		/// mean. Ties take the rank of the first matching position.
		/// </summary>
		private void ComputeColumnRanks()
		{
			int policyCount = _project.PolicyList.Count;
			int scenarioCount = _project.ScenarioList.Count;
			float[] notes;
			float noteMoy =0.0f;
		
			int i, j, k;
		
			// parcourir le colonnes
			for(i=0; i<scenarioCount + 1; i++)
			{
				// colonnes rangées dans un vecteur
				notes = this.columnSort(i);
				// recherche des rangs pour chaque élément de la colonne triée
				for(j=0; j<policyCount; j++)
				{
					// récupérer la note à trier
					noteMoy = this._project.MatrixPoliciesScenarios[j, i];
				
					// rechercher la note dans le colonnes triées
					for(k=0; k<policyCount; k++)
					{
						if(noteMoy == notes[k])
							break;
					}
					// enregistrer le rang de celle ci
					this._rankMatrix[j, i] = policyCount - k;
				}
			}
			
			// The final column copies the overall rank from ComputeOverallRanks.
			for(j=0; j<policyCount; j++)
				_rankMatrix[j, scenarioCount+1] = this._project.MatrixPoliciesScenarios[j, scenarioCount+2];
			return;
		}
	
		/// <summary>
		/// Ascending sorted copy of a column; the matrix is left untouched.
		/// </summary>
		private float[] columnSort(int columnId)
		{
			int policyCount = _project.PolicyList.Count;
			float[] column = new float[policyCount];
			int i, j;
			
			//	transfert de la colonne dans le vecteur column
			for(i=0; i<policyCount; i++)
				column[i] = this._project.MatrixPoliciesScenarios[i, columnId];
		
			// tri du vecteur columns
			i = 0;
			while(i < policyCount)
			{
				j = i;
				while(j< policyCount)
				{
					float temp = column[i];
					if(column[i] > column[j])
					{
						column[i] = column[j];
						column[j] = temp;
					}
					j++;
				}
				i++;
			}
			return column;
		}

	}
}
