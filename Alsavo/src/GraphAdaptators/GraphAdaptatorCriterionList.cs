using System;
using System.Collections.Generic;
using Alsavo.FormGraphs;
using Alsavo.Elements;
using Alsavo.ElementLists;
using Alsavo.Dialogs;
using System.Windows.Forms;
using System.Collections;

namespace Alsavo.GraphAdaptators
{
    /// <summary>
	/// classe tableau des critères.
    /// </summary>
    public class GraphAdaptatorCriterionList : GraphAdaptatorListAdvanced
    {           
        #region Constructeurs
        /// <summary>
        /// Constructeur: le tableau des critères est créé, prêt à l'emploi.
        /// </summary>
        public GraphAdaptatorCriterionList(Project project)
            : base(project)
        {
            // Les attributs du tableau.
            _column = new string[4];
            // The criterion table reuses the action label keys for its first two headers.
            _column[0] = XmlLabelHandler.GetMsg("Action.ShortLabel");
            _column[1] = XmlLabelHandler.GetMsg("Action.LongLabel");
            _column[2] = XmlLabelHandler.GetMsg("Criterion.Weight");
            _column[3] = XmlLabelHandler.GetMsg("Criterion.Description");

            _visibleColumns[_column[0]] = true;
            _visibleColumns[_column[1]] = true;
            _visibleColumns[_column[2]] = true;
            _visibleColumns[_column[3]] = true;
        }
        #endregion

        #region Méthodes

        /// <summary>
        ///  Méthode renvoyant la FormGraph dessinée par cette classe.
        /// </summary>
        public override FormGraph FormGraphObject()
        {
            // Reuses the open window so delegates are wired only once per window lifetime.
            if (this._formGraph != null)
                return this._formGraph;

            FormGraphListAdvanced formGraphListAdvanced = new FormGraphListAdvanced(this, _project.CriterionList);
            formGraphListAdvanced.Icon = ((Alsavo)_project.ParentForm).ResultListIcon;
            formGraphListAdvanced.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
            formGraphListAdvanced.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
            formGraphListAdvanced.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
            formGraphListAdvanced.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
            formGraphListAdvanced.PropertyDelegate = new DialogChooseItems.Property(_project.PropertyAdvanced);
            formGraphListAdvanced.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
            formGraphListAdvanced.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(FromExcel);
            formGraphListAdvanced.Text = XmlLabelHandler.GetMsg("CriterionList");
                
            _project.ObservedObjectAdd(this.GetType(), this);

            // Affiche la fenêtre graphique dans la fenêtre MDI
            if (_project.ParentForm != null && _showFormGraph)
                formGraphListAdvanced.MdiParent = _project.ParentForm;

            _formGraph = formGraphListAdvanced;
            // The help text here uses the list title key, not a tooltip key as the action list
            // does.
            InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("CriterionList"));
            return this._formGraph;
        }



        #region Méthodes internes

        /// <summary>
        /// Méthode permettant d'ajouter une ligne pour un nouveau critère dans le tableau des critères.
        /// </summary>
        private bool ItemAdd()
        {
            DialogCriterion dialogCriterion = new DialogCriterion(_project);
            // Demande la création d'un nouveau critère.
            DialogResult result = dialogCriterion.ShowDialog();
            dialogCriterion.Dispose();
            if (result == DialogResult.OK)
            {
                ComputeAndDrawGraph();
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Méthode permettant de modifier les données d'une ligne du tableau des critères.
        /// </summary>
        private bool ItemModify(int idx)
        {
            DialogCriterion dialogCriterion = new DialogCriterion(_project, _project.CriterionList.Get(idx));
            DialogResult result = dialogCriterion.ShowDialog();
            dialogCriterion.Dispose();
            if (result == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Méthode permettant d'échanger deux lignes du tableau des critères.
        /// </summary>
        private void ItemMove(int from, int to)
        {            
            Element fromElement = _project.CriterionList[from];
            Element toElement = _project.CriterionList[to];
            Element tmp = toElement;
            _project.CriterionList[to] = fromElement;
            _project.CriterionList[from] = tmp;
            // The evaluation columns follow; policies and scenarios keep their sum in column 0.
            if (_project.MatrixEvalAction != null)
                _project.MatrixEvalAction.SwapCols(from, to);
            if (_project.MatrixEvalPolicy != null)
                _project.MatrixEvalPolicy.SwapCols(from + 1, to + 1);
            if (_project.MatrixEvalScenario != null)
                _project.MatrixEvalScenario.SwapCols(from + 1, to + 1);
        }

        /// <summary>
        /// Méthode permettant de supprimer les données de certaines lignes du tableau des critères.
        /// </summary>
        private void ItemRemove(IList indexList)
        {
            // Criteria are columns in every evaluation matrix, so each one present loses the same
            // column indices, one further right in the policy and scenario ones (sum in column 0).
            _project.CriterionList.RemoveElementsByIndex(indexList);

			// supression des colonnes sur les matricex d'évaluation
			foreach (int number in indexList)
			{
                if(_project.MatrixEvalAction != null)
				    _project.MatrixEvalAction.delCol(number);
				
				if(_project.MatrixEvalPolicy != null)
					_project.MatrixEvalPolicy.delCol(number + 1);

                if (_project.MatrixEvalScenario != null)
                    _project.MatrixEvalScenario.delCol(number + 1);
			}
        }

        /// <summary>
        /// Méthode de chargement d'un fichier d'extension .xls
        /// </summary>
        private bool FromExcel(String[] data)
        {
            try
            {
                // Import stops at 20 criteria; false means the row was refused.
                if (_project.CriterionList.Count < Project.MAX_CRITERIA)
                {
                    // data must hold four cells; the third is parsed as an integer weight, e.g.
                    // "3" gives 3 and "abc" throws.
                    // A label already used is refused by Add, which has shown the error.
                    if (_project.CriterionList.Add(new Criterion(data[0], data[1], Int32.Parse(data[2]), data[3])) == null)
                        return false;
                    // One column is added to each existing matrix so all stay aligned with the
                    // criterion count.
                    if (_project.MatrixEvalAction != null)
                        _project.MatrixEvalAction.addCol();
                    if (_project.MatrixEvalPolicy != null)
                        _project.MatrixEvalPolicy.addCol();
                    if (_project.MatrixEvalScenario != null)
                        _project.MatrixEvalScenario.addCol();
                }
                else
                    return false;
            }
            catch
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("WeightString"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Construit le tableau. Ne l'affiche pas.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            // On force le FormGraph avec le bon type
            FormGraphListAdvanced formGraph = (FormGraphListAdvanced)FormGraphObject();
            formGraph.Columns = _column;
            formGraph.Data = _project.CriterionList.ToArrayList();
            formGraph.UpdateData();
            if (_showFormGraph)
                formGraph.Show();
        }

        #endregion
        #endregion

    }
}
