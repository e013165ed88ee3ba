/*
 * Tabulates the eigenvalues set through EigenValues, which must be assigned before drawing. Each
 * row shows an eigenvalue, its percentage of the total and the running percentage. CreateMatrix
 * sorts the values from largest down and fills the three columns in turn. The result is drawn
 * read-only with the legend hidden.
 */
using System;
using System.Collections;
using Alsavo.Elements;
using Alsavo.Matrix;
using Alsavo.FormGraphs;

namespace Alsavo.GraphAdaptators
{
	public class GraphAdaptatorDataGridVPInertie : GraphAdaptatorDataGrid
	{
		private VectorDefault _eigenValues;
		
		public GraphAdaptatorDataGridVPInertie(Project project) : base(project)
		{
			this._formTitle = XmlLabelHandler.GetMsg( "GraphAdaptatorDataGridAFCInertie.Title");
			base.ReadOnly = true;
		}
		
		public VectorDefault EigenValues
		{
			set
			{
				this._eigenValues = value;				
			}
			get
			{
				return this._eigenValues;
			}
		}
		
		protected override void ComputeAndDrawGraph(global::Alsavo.FormGraphs.FormGraph formGraph)
		{
			MatrixDefault result = CreateMatrix();
			ArrayList columnsLabels = new ArrayList(); 
			ArrayList valProLabels = new ArrayList(); 

			for(int i = 0; i <  this._eigenValues.Height; i++)
				valProLabels.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.VP") + " " + (i + 1));

			columnsLabels.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.VP"));
			columnsLabels.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.Inertie"));
			columnsLabels.Add(XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.Sum"));

			// The legend flag is saved, cleared for this draw and then restored. The table shows
			// without a legend, and the setting survives.
			bool legendVisible = LegendVisible;
			LegendVisible = false;
			((FormGraphDataGrid)formGraph).DrawGraph(result, valProLabels, columnsLabels);					
			LegendVisible = legendVisible;
		}
		
		private MatrixDefault CreateMatrix()
		{
			MatrixDefault result =  new MatrixDefault(this._eigenValues.Height, 3);
			// Replaces the field with the sorted copy. SortEigenValues leaves -5000 in every slot
			// of the vector held before the call.
			this._eigenValues = SortEigenValues();
			
			double totalValue = 0.0;
			for(int i = 0; i < this._eigenValues.Height; i++)
			{
				result[i, 0] = (float)System.Math.Round(this._eigenValues[i], 2);
				totalValue += this._eigenValues[i];
			}
			// These are separate passes because the percentages need the total from the first
			// pass, and the running sums read column 1 of earlier rows. For example, eigenvalues 3
			// and 1 give a total of 4, percentages 75 and 25, and running sums 75 and 100.
			for(int i = 0; i < this._eigenValues.Height; i++)
				result[i, 1] = (float)System.Math.Round(ComputeInertie(this._eigenValues[i], totalValue), 2);
			for(int i = 0; i < this._eigenValues.Height; i++)
				result[i, 2] = (float)System.Math.Round(ComputeCumul(result, i), 2);

			return result;
		}

		private float ComputeCumul(MatrixDefault result, int j)
		{
			float res = 0.0f;
			for(int i = 0; i <= j; i++)
				res += result[i, 1];
			// Adds up rounded percentages, so the cap keeps rounding from pushing the last row
			// past 100.
			return System.Math.Min(100.0f, res);
		}
		
		private VectorDefault SortEigenValues()
		{
			VectorDefault eigenValues = new VectorDefault(this._eigenValues.Height);
			// -5000 marks both "no maximum yet" and a slot already taken. Each outer pass copies
			// the largest value found and then marks its slot.
			double tempMax = -5000;
			int tempRow = 0;
			
			for(int k = 0; k < this._eigenValues.Height; k++)
			{
				for(int i = 0; i < this._eigenValues.Height; i++)
				{
					if(tempMax == -5000)
					{
						tempMax = this._eigenValues[i];
						tempRow = i;
					}
					if(tempMax < this._eigenValues[i])
					{
						tempMax = this._eigenValues[i];
						tempRow = i;					
					}
				}
				eigenValues[k] = this._eigenValues[tempRow];
				tempMax = -5000;
				this._eigenValues[tempRow] = -5000;
			}
			return eigenValues;
		}
		
		private float GetMax(double[] vector)
		{
			float max = -5000;
			for(int i = 0; i < vector.Length; i++)
			{
				if(max < vector[i])
					max = (float)vector[i];
			}
			return max;		
		}
		
		private float ComputeInertie(double eigenValue, double totalValue)
		{
			return (float)((eigenValue / totalValue) * 100);
		}
		
		
		
	}
}
