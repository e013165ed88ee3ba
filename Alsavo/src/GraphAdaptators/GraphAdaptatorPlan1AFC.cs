/*
 * Plots actions and policies on a plane from a correspondence analysis of the project's
 * actions/policies matrix. ComputeAndDrawGraph first makes sure that matrix exists and trims it to
 * the policy columns. It then runs the analysis and joins the first two coordinates of its rows,
 * then its columns, into two vectors that position each label, actions first and policies after.
 * The last eigenvalues are kept for ShowVP, which the plot form calls through a delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Matrix;
using Action = Alsavo.Elements.Action;

namespace Alsavo.GraphAdaptators
{
    public class GraphAdaptatorPlan1AFC : GraphAdaptatorPlan
    {
        /// <summary>
        /// Eigenvalues of the latest analysis; null before the first draw and written back by
        /// ShowVP.
        /// </summary>
        VectorDefault _eigenValues = null;

        public GraphAdaptatorPlan1AFC(Project project)
            : base(project)
        {
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfProximitiesAFC");
        }

        protected override void ComputeAndDrawGraph()
        {
            FormGraphPlan formGraph = (FormGraphPlan)FormGraphObject();
            InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Alsavo.TreeView.Results.Plan1OfProximitiesAFC"));

            // With ShowFormGraph off, the actions/policies grid is updated without opening its
            // window; the next line reads the matrix and relies on this update to have set it.
            if (_project.MatrixActionsPolicies == null)
            {
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).ShowFormGraph = false;
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).UpdateData();
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).ShowFormGraph = true;
            }

            MatrixDefault proximitiesMatrix = CreateProximitiesMatrix(_project.MatrixActionsPolicies);
            CorrespondenceAnalysis ca = new CorrespondenceAnalysis(proximitiesMatrix);
            MatrixDefault colValues = ca.MatrixColValues;
            MatrixDefault rowValues = ca.MatrixRowValues;
            _eigenValues = ca.EigenValues;

            // rowValues is passed as actorValues, so row coordinates come first: with 3 rows and 2
            // columns, indices 0 to 2 are rows and 3 to 4 are columns.
            VectorDefault col1Values = CreateVectorCol1(colValues, rowValues);
            VectorDefault col2Values = CreateVectorCol2(colValues, rowValues);
            formGraph.LabelsClear();
            Graphic2DTextList labelList = new Graphic2DTextList();

            Color policyColor = Color.LightYellow;
            Color policyColorBorder = Color.Yellow;
            Color actionColor = Color.FromArgb(217, 241, 255);
            Color actionColorBorder = Color.SkyBlue;
                        
            int j,k;
            // After the action loop k equals ActionList.Count, hence index j+k for policies; this
            // needs one analysis row per action and one column per policy. The two branches differ
            // only in using long or short labels.
            if (GraphAdaptatorPlan.NameRepresentationType == RepresentationType.longRepresentation)
            { 
                for (k = 0; k<_project.ActionList.Count; k++)
                    labelList.Add(((Action)_project.ActionList[k]).LongLabel,
                        col1Values[k],col2Values[k],actionColor,actionColorBorder);
                for (j=0; j<_project.PolicyList.Count; j++)
                    labelList.Add(((Policy)_project.PolicyList[j]).LongLabel,col1Values[j+k],col2Values[j+k],
                        policyColor,policyColorBorder);
            }
            else
            { 
                for (k = 0; k<_project.ActionList.Count; k++)
                    labelList.Add(((Action)_project.ActionList[k]).ShortLabel,
                        col1Values[k],col2Values[k],actionColor,actionColorBorder);
                for (j=0; j<_project.PolicyList.Count; j++)
                    labelList.Add(((Policy)_project.PolicyList[j]).ShortLabel,col1Values[j+k],col2Values[j+k],
                    policyColor,policyColorBorder);
            }
            formGraph.VPDelegate = new FormGraphPlan.PlanVPDelegate(this.ShowVP);
            formGraph.LabelsAdd(labelList);
            formGraph.UpdateData();

            if (_showFormGraph)
                formGraph.Show();
        }
        
        /// <summary>
        /// Keeps every row but only the first PolicyList.Count columns, so the input needs at least
        /// that many columns and any extra ones are left out of the analysis.
        /// </summary>
        private MatrixDefault CreateProximitiesMatrix(MatrixDefault matrix)
        {
            MatrixDefault proximitiesMatrix = new MatrixDefault(matrix.Height,_project.PolicyList.Count);
            for(int i = 0; i<matrix.Height; i++)
                for(int j = 0; j<_project.PolicyList.Count; j++)
                    proximitiesMatrix[i,j] = matrix[i,j];
            return proximitiesMatrix;
        }

        /// <summary>
        /// Joins column 0 of actorValues and then of objectiveValues; CreateVectorCol2 does the
        /// same with column 1, so both inputs need at least two columns.
        /// </summary>
        private VectorDefault CreateVectorCol1(MatrixDefault objectiveValues,MatrixDefault actorValues)
        {
            int numRows = actorValues.Height+objectiveValues.Height;
            VectorDefault col1Values = new VectorDefault(numRows);
            int i;
            for (i=0;i<actorValues.Height;i++)
                col1Values[i] = actorValues[i,0];
            for (int j=0;j<objectiveValues.Height;j++)
                col1Values[i+j] = objectiveValues[j,0];
            return col1Values;
        }

        private VectorDefault CreateVectorCol2(MatrixDefault objectiveValues,MatrixDefault actorValues)
        {
            int numRows = actorValues.Height+objectiveValues.Height;
            VectorDefault col2Values = new VectorDefault(numRows);
            int i;
            for (i=0;i<actorValues.Height;i++)
                col2Values[i] = actorValues[i,1];
            for (int j=0;j<objectiveValues.Height;j++)
                col2Values[i+j] = objectiveValues[j,1];
            return col2Values;
        }

        /// <summary>
        /// Opens the eigenvalue grid on the last analysis and keeps whatever EigenValues the grid
        /// holds after its update.
        /// </summary>
        private void ShowVP()
        {
            GraphAdaptatorDataGridVPInertie graphAdaptatorDataGridVPInertie = new GraphAdaptatorDataGridVPInertie(_project);
            graphAdaptatorDataGridVPInertie.EigenValues = _eigenValues;
            graphAdaptatorDataGridVPInertie.UpdateData();
            _eigenValues = graphAdaptatorDataGridVPInertie.EigenValues;
        }
        
    }
}
