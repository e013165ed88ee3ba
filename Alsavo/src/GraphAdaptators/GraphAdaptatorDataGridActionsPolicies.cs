using System;
using System.Collections;
using Alsavo.Matrix;
using Alsavo.FormGraphs;
using Alsavo.Elements;



namespace Alsavo.GraphAdaptators
{
	/// <summary>
	/// Grid ranking actions by their weighted score under each policy, with mean, standard
	/// deviation and overall rank appended as extra columns.
	/// </summary>
	public class GraphAdaptatorDataGridActionsPolicies : GraphAdaptatorDataGrid
	{
		/// <summary>
		/// Static, so switching between scores and ranks applies to every instance of this grid.
		/// </summary>
		private static bool _rankDisplay = false;
		private MatrixDefault _rankMatrix;
		
		public GraphAdaptatorDataGridActionsPolicies(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg( "FormGraphDataGridClassificationOfTheActionsAccordingToThePolicies.Legend");
			FormTitle = XmlLabelHandler.GetMsg( "FormGraphDataGridClassificationOfTheActionsAccordingToThePolicies.Title");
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
		
		/// <summary>
		/// Rebuilds MatrixActionsPolicies from scratch on each draw; columns are one per policy,
		/// then mean, standard deviation, rank.
		/// </summary>
		protected override void ComputeAndDrawGraph(global::Alsavo.FormGraphs.FormGraph formGraph)
		{		
			int policyCount = _project.PolicyList.Count;
			int actionCount = _project.ActionList.Count;
			
			ArrayList xLabels = new ArrayList();
			ArrayList yLabels = new ArrayList();  
		
			int i;
			
			if(_nameRepresentationType == RepresentationType.longRepresentation)
			{
				for(i=0; i<policyCount; i++)
					yLabels.Add(((Policy)_project.PolicyList[i]).LongLabel);
				for(i=0; i<actionCount; i++)
					xLabels.Add(((global::Alsavo.Elements.Action)_project.ActionList[i]).LongLabel);
			}
			else
			{
				for(i=0; i<policyCount; i++)
					yLabels.Add(((Policy)_project.PolicyList[i]).ShortLabel);
				for(i=0; i<actionCount; i++)    
					xLabels.Add(((global::Alsavo.Elements.Action)_project.ActionList[i]).ShortLabel);
			}
		
			yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfTheActionsAccordingToThePolicies.Moy"));
			// The rank view drops the standard deviation row, so the label count matches the rank
			// matrix, which has one column fewer.
			if(!_rankDisplay)
				yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfTheActionsAccordingToThePolicies.EcartType"));
			yLabels.Add(XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfTheActionsAccordingToThePolicies.Number"));

			// ComputeScores to ComputeOverallRanks must run in this order: each fills a column the
			// next one reads.
			_project.MatrixActionsPolicies = new MatrixDefault(actionCount, policyCount + 3);

			ComputeScores();
			ComputeMeans();
			ComputeStandardDeviations(); 
			ComputeOverallRanks();
		
			// Rank matrix: one rank column per policy plus the mean, then the overall rank copied
			// from the score matrix.
			_rankMatrix = new MatrixDefault(actionCount, policyCount + 2);
		
			ComputeColumnRanks();
			
			if(_rankDisplay)
			{
				((FormGraphDataGrid)formGraph).DrawGraph(_rankMatrix, xLabels, yLabels);
			}
			else
			{	
				((FormGraphDataGrid)formGraph).DrawGraph(_project.MatrixActionsPolicies, xLabels, yLabels);
			}
			InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfTheActionsAccordingToThePolicies.Title"));
		}
	
		/// <summary>
		/// Score of action j under policy i: sum over criteria of policy weight times action
		/// evaluation, divided by column 0 of the policy row. With weights 2 and 3, evaluations 4
		/// and 1 and column 0 equal to 5, the score is (8+3)/5 = 2.2. A zero in column 0 yields
		/// infinity or NaN.
		/// </summary>
		private void ComputeScores()
		{
			int policyCount = _project.PolicyList.Count;
			int actionCount = _project.ActionList.Count;
			int criterionCount = _project.CriterionList.Count;
			int i, j, k;
	
			// calcul des notes des policies pour chaque action
			for(j=0; j<actionCount; j++)
			{
				for(i=0; i<policyCount; i++)
				{
					float note = 0.0f;
					for(k=0; k<criterionCount; k++)
						note += this._project.MatrixEvalPolicy[i, k + 1] * this._project.MatrixEvalAction[j, k];
					note /= this._project.MatrixEvalPolicy[i, 0];
				
					this._project.MatrixActionsPolicies[j,i] = note;
				}
			}
		}
	
		/// <summary>
		/// Policy-weighted mean of an action's scores, rounded to 2 decimals. Weights 1 and 3 with
		/// scores 2 and 4 give (2+12)/4 = 3.5. If all weights are zero the division gives NaN.
		/// </summary>
		private void ComputeMeans()
		{
			int policyCount = _project.PolicyList.Count;
			int actionCount = _project.ActionList.Count;

			float sum, sommePoids;
			int weight;
			
			int i = 0;
			int k = 0;
			// valeur weight pour chaque action
		
			for(i=0; i<actionCount; i++)
			{
				sum = 0.0f;
				sommePoids = 0.0f;
				for(k=0; k<policyCount; k++)
				{
					weight = ((Policy)_project.PolicyList[k]).Weight;
					sum += weight * _project.MatrixActionsPolicies[i, k];
					sommePoids += weight;
				}
				sum /= sommePoids;
				_project.MatrixActionsPolicies[i, policyCount] = (float)System.Math.Round(sum, 2);	
			}
		}
	
		/// <summary>
		/// Weighted population standard deviation around the rounded mean from ComputeMeans, so ComputeMeans
		/// must run first. Scores 2 and 4 with weights 1 and 3 and mean 3.5 give
		/// sqrt((2.25+0.75)/4) ≈ 0.87. If the weights add up to zero the integer division of a
		/// double gives NaN.
		/// </summary>
		private void ComputeStandardDeviations()
		{
			int actionCount = this._project.ActionList.Count;
			int policyCount = this._project.PolicyList.Count;
			int sommePoids = 0;
			int i = 0;
			int k = 0;
			float noteMoyenne = 0.0f;
			double res = 0.0;
			double sommePonderee;
			double ecartType;

			for(i=0; i<actionCount; i++)
			{
				sommePoids = 0;
				sommePonderee = 0.0;
				k = 0;
				
				for(k=0; k<policyCount; k++)
				{
					Policy p = ((Policy)_project.PolicyList[k]);
					noteMoyenne = _project.MatrixActionsPolicies[i, policyCount];
					res = noteMoyenne - _project.MatrixActionsPolicies[i, k];
					res =  System.Math.Pow(res, 2.0) * p.Weight;
					sommePonderee += res;
					sommePoids = sommePoids + p.Weight;
				}
			
				sommePonderee /= sommePoids;
				ecartType = System.Math.Sqrt(sommePonderee);
				_project.MatrixActionsPolicies[i, policyCount + 1] = (float)System.Math.Round(ecartType, 2);	
			}
		}
		
		/// <summary>
		/// Overall rank from the mean column, as in the per-column ranks: the highest mean gets
		/// rank 1. Equal means share the rank of their first position in ascending order.
		/// </summary>
		private void ComputeOverallRanks()
		{
			int actionCount = _project.ActionList.Count;
			int policyCount = _project.PolicyList.Count;
			float[] notes = new float[actionCount];
			int i, j;
			float noteMoy = 0;
			
			// mettre les notes dans un vecteur
			for(i=0; i<actionCount; i++)
				notes[i] = _project.MatrixActionsPolicies[i, policyCount];
	
			// trier les notes
			i = 0;
			// Selection-style sort into ascending order; O(n²), which is fine for small lists.
			while(i < actionCount)
			{
				j = i;
				while(j< actionCount)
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
			for(i=0; i<actionCount; i++)
			{
				noteMoy = _project.MatrixActionsPolicies[i, policyCount];
				for(j=0; j<actionCount; j++)
				{
					if(noteMoy == notes[j])
						break;
				}
				_project.MatrixActionsPolicies[i, policyCount + 2] = actionCount - j;				
			}
		}
	
		/// <summary>
		/// Per-column ranks in descending order: the highest score gets rank 1 (count minus the
		/// ascending position). Ties take the rank of their first position, so 5, 5, 3 rank as 2,
		/// 2, 3. Float equality works because the values are compared with the same stored floats.
		/// </summary>
		private void ComputeColumnRanks()
		{
			int actionCount = _project.ActionList.Count;
			int policyCount = _project.PolicyList.Count;
			float[] notes;
			float noteMoy =0.0f;
		
			int i, j, k;
		
			// parcourir les colonnes
			for(i=0; i<policyCount + 1; i++)
			{
				// colonnes rangées dans un vecteur
				notes = this.columnSort(i);
				// recherche des rangs pour chaque élément de la colonne triée
				for(j=0; j<actionCount; j++)
				{
					// récupérer la note à trier
					noteMoy = _project.MatrixActionsPolicies[j, i];
				
					// rechercher la note dans le colonnes triées
					for(k=0; k<actionCount; k++)
					{
						if(noteMoy == notes[k])
							break;
					}
					// enregistrer le rang de celle ci
					_rankMatrix[j, i] = actionCount - k;
				}
			}
			
			// The last column reuses the overall rank from ComputeOverallRanks.
			for(j=0; j<actionCount; j++)
				_rankMatrix[j, policyCount + 1] = _project.MatrixActionsPolicies[j, policyCount + 2];
			return;
		}
	
		/// <summary>
		/// Returns an ascending copy of one column; the matrix itself is left unchanged.
		/// </summary>
		private float[] columnSort(int columnId)
		{
			int actionCount = _project.ActionList.Count;
			float[] column = new float[actionCount];
			int i, j;
			
			// transfert de la colonne dans le vecteur column
			for(i=0; i<actionCount; i++)
				column[i] = _project.MatrixActionsPolicies[i, columnId];
		
			// tri du vecteur columns
			i = 0;
			while(i < actionCount)
			{
				j = i;
				while(j< actionCount)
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
