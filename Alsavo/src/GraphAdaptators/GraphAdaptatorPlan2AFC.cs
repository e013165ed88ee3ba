/*
 * Draws a proximity plan from a correspondence analysis of the policies-scenarios matrix, placing
 * policies and scenarios on the first two axes. ComputeAndDrawGraph makes sure
 * MatrixPoliciesScenarios exists by rebuilding it through the policies-scenarios grid adapter with
 * its window hidden. It copies only the scenario columns, runs CorrespondenceAnalysis, and joins
 * the row and column coordinates of axes 1 and 2 into two vectors. The eigenvalues are kept in
 * _eigenValues, which ShowVP hands to an eigenvalue grid whenever the form calls VPDelegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Alsavo.Elements;
using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Matrix;

namespace Alsavo.GraphAdaptators
{
    public class GraphAdaptatorPlan2AFC : GraphAdaptatorPlan
    {
        /// <summary>
        /// Null until ComputeAndDrawGraph has run once, and replaced on every later run.
        /// </summary>
        VectorDefault _eigenValues = null;

        public GraphAdaptatorPlan2AFC(Project project)
            : base(project)
        {
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfProximitiesAFC");
        }

        protected override void ComputeAndDrawGraph()
        {
            FormGraphPlan formGraph = (FormGraphPlan)FormGraphObject();
            InterfaceHelp.DynamicHelp(formGraph, XmlLabelHandler.GetMsg("Alsavo.TreeView.Results.Plan1OfProximitiesAFC"));

            if (_project.MatrixPoliciesScenarios == null)
            {
                // Showing is switched off only around the rebuild, so the grid fills the matrix
                // without opening its window, and is then switched back on.
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).ShowFormGraph = false;
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).UpdateData();
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).ShowFormGraph = true;
            }

            // Only the scenario columns go into the analysis, not the mean, deviation and rank
            // columns that follow them.
            MatrixDefault proximitiesMatrix = CreateProximitiesMatrix(_project.MatrixPoliciesScenarios);
            // The analysis works on the trimmed copy, so its row results belong to policies and
            // its column results to scenarios.
            CorrespondenceAnalysis ca = new CorrespondenceAnalysis(proximitiesMatrix);
            MatrixDefault colValues = ca.MatrixColValues;
            MatrixDefault rowValues = ca.MatrixRowValues;
            // Each recompute overwrites any eigenvalues that ShowVP stored earlier.
            _eigenValues = ca.EigenValues;

            // Rows (policies) come first, then columns (scenarios), matching the two label loops
            // below.
            VectorDefault col1Values = CreateVectorCol1(colValues, rowValues);
            VectorDefault col2Values = CreateVectorCol2(colValues, rowValues);
            formGraph.LabelsClear();
            Graphic2DTextList labelList = new Graphic2DTextList();

            Color policyColor = Color.LightYellow;
            Color policyColorBorder = Color.Yellow;
            Color actionColor = Color.FromArgb(217, 241, 255);
            Color actionColorBorder = Color.SkyBlue;

            // j and k are declared outside the loops so that k keeps its final value for the
            // second loop's offset.
            int j, k;
            if (GraphAdaptatorPlan.NameRepresentationType == RepresentationType.longRepresentation)
            {
                // Policies take the action colours here, and after this loop k equals
                // PolicyList.Count, which is the offset of the scenario coordinates.
                for (k = 0; k < _project.PolicyList.Count; k++)
                    labelList.Add(((Policy)_project.PolicyList[k]).LongLabel,
                        col1Values[k], col2Values[k], actionColor, actionColorBorder);
                // With 3 policies and 4 scenarios the vectors hold 7 entries, so scenario j reads
                // index j + 3, from 3 up to 6.
                for (j = 0; j < _project.ScenarioList.Count; j++)
                    labelList.Add(((Scenario)_project.ScenarioList[j]).LongLabel, col1Values[j + k], col2Values[j + k],
                        policyColor, policyColorBorder);
            }
            else
            {
                // The short-label branch uses the same offset; only the label text changes.
                for (k = 0; k < _project.PolicyList.Count; k++)
                    labelList.Add(((Policy)_project.PolicyList[k]).ShortLabel,
                        col1Values[k], col2Values[k], actionColor, actionColorBorder);
                for (j = 0; j < _project.ScenarioList.Count; j++)
                    labelList.Add(((Scenario)_project.ScenarioList[j]).ShortLabel, col1Values[j + k], col2Values[j + k],
                    policyColor, policyColorBorder);
            }
            // The delegate is set on every run, so the form always calls back into this adapter's
            // current _eigenValues.
            formGraph.VPDelegate = new FormGraphPlan.PlanVPDelegate(this.ShowVP);
            formGraph.LabelsAdd(labelList);
            formGraph.UpdateData();

            if (_showFormGraph)
                formGraph.Show();
        }

        /// <summary>
        /// Keeps only the leading ScenarioList.Count columns.
        /// </summary>
        private MatrixDefault CreateProximitiesMatrix(MatrixDefault matrix)
        {
            // One row per matrix row and ScenarioList.Count columns, so the source needs at least
            // that many columns.
            MatrixDefault proximitiesMatrix = new MatrixDefault(matrix.Height, _project.ScenarioList.Count);
            for (int i = 0; i < matrix.Height; i++)
                for (int j = 0; j < _project.ScenarioList.Count; j++)
                    proximitiesMatrix[i, j] = matrix[i, j];
            return proximitiesMatrix;
        }

        /// <summary>
        /// The first argument holds column coordinates and the second holds row coordinates,
        /// despite the names. Row coordinates fill the front of the vector.
        /// </summary>
        private VectorDefault CreateVectorCol1(MatrixDefault objectiveValues, MatrixDefault actorValues)
        {
            // Row and column coordinates share one vector, so its length is the sum of both
            // heights, for example 3 + 4 = 7.
            int numRows = actorValues.Height + objectiveValues.Height;
            VectorDefault col1Values = new VectorDefault(numRows);
            int i;
            // After this loop i equals actorValues.Height, which becomes the start index for the
            // column coordinates.
            for (i = 0; i < actorValues.Height; i++)
                col1Values[i] = actorValues[i, 0];
            for (int j = 0; j < objectiveValues.Height; j++)
                col1Values[i + j] = objectiveValues[j, 0];
            return col1Values;
        }

        /// <summary>
        /// Same argument order and layout as CreateVectorCol1 but reads column index 1, so both
        /// coordinate matrices need at least two columns.
        /// </summary>
        private VectorDefault CreateVectorCol2(MatrixDefault objectiveValues, MatrixDefault actorValues)
        {
            int numRows = actorValues.Height + objectiveValues.Height;
            VectorDefault col2Values = new VectorDefault(numRows);
            int i;
            for (i = 0; i < actorValues.Height; i++)
                col2Values[i] = actorValues[i, 1];
            for (int j = 0; j < objectiveValues.Height; j++)
                col2Values[i + j] = objectiveValues[j, 1];
            return col2Values;
        }

        /// <summary>
        /// The eigenvalues returned by the grid replace the stored ones.
        /// </summary>
        private void ShowVP()
        {
            // A new grid adapter is created on each call; it only receives the eigenvalues passed
            // to it here.
            GraphAdaptatorDataGridVPInertie graphAdaptatorDataGridVPInertie = new GraphAdaptatorDataGridVPInertie(_project);
            graphAdaptatorDataGridVPInertie.EigenValues = _eigenValues;
            graphAdaptatorDataGridVPInertie.UpdateData();
            _eigenValues = graphAdaptatorDataGridVPInertie.EigenValues;
        }
        
    }
}
