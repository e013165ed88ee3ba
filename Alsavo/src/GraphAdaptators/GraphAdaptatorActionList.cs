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
    /// classe tableau des actions.
    /// </summary>
    public class GraphAdaptatorActionList : GraphAdaptatorListAdvanced
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur: le tableau des actions est créé, prêt à l'emploi.
        /// </summary>
        public GraphAdaptatorActionList(Project project)
            : base(project)
        {
            // Les attributs du tableau.
            _column = new String[3];
            _column[0] = XmlLabelHandler.GetMsg("Action.ShortLabel");
            _column[1] = XmlLabelHandler.GetMsg("Action.LongLabel");
            _column[2] = XmlLabelHandler.GetMsg("Description");

            // Visibility is keyed by the translated label text, so two columns with identical
            // labels would share one entry.
            _visibleColumns[_column[0]] = true;
            _visibleColumns[_column[1]] = true;
            _visibleColumns[_column[2]] = true;
        }
        #endregion

        #region Méthodes

         /// <summary>
        ///  Méthode renvoyant la FormGraph dessinée par cette classe.
        /// </summary>
        public override FormGraph FormGraphObject()
        { 
            // Reuses the open window so the list and its delegates are wired only once per window
            // lifetime.
            if (this._formGraph != null)
                return this._formGraph;

            FormGraphListAdvanced formGraphListAdvanced = new FormGraphListAdvanced(this, _project.ActionList);
            formGraphListAdvanced.Icon = ((Alsavo)_project.ParentForm).ResultListIcon;
            formGraphListAdvanced.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
            formGraphListAdvanced.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
            formGraphListAdvanced.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
            formGraphListAdvanced.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
            formGraphListAdvanced.PropertyDelegate = new DialogChooseItems.Property(_project.PropertyAdvanced);
            formGraphListAdvanced.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
            formGraphListAdvanced.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(FromExcel);

            formGraphListAdvanced.Text = XmlLabelHandler.GetMsg("ActionList");
                
            // Registered under the runtime type, matching the removal done in FormGraphClosed.
            _project.ObservedObjectAdd(this.GetType(), this);

            // Affiche la fenêtre graphique dans la fenêtre MDI
            if (_project.ParentForm != null && _showFormGraph)
                formGraphListAdvanced.MdiParent = _project.ParentForm;

            _formGraph = formGraphListAdvanced;
            InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("Alsavo.ToolTip.ActionList"));
            return this._formGraph;
        }



        #region Méthodes internes

        /// <summary>
        /// Méthode permettant d'ajouter une ligne pour une nouvelle action dans le tableau des actions.
        /// </summary>
        private bool ItemAdd()
        {
            DialogAction dialogAction = new DialogAction(_project);
            // Demande la création d'une nouvelle action.
            DialogResult result = dialogAction.ShowDialog();
            dialogAction.Dispose();
            if (result == DialogResult.OK)
            {
                // Calcul le tableau graphique.
                ComputeAndDrawGraph();
                // Only the add path rebuilds the table here; after a modify the caller is left to
                // refresh.
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Méthode permettant de modifier les données d'une ligne du tableau des actions.
        /// </summary>
        private bool ItemModify(int idx)
        {
            DialogAction dialogAction = new DialogAction(_project, _project.ActionList.Get(idx));
            DialogResult result = dialogAction.ShowDialog();
            dialogAction.Dispose();
            if (result == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Méthode permettant d'échanger deux lignes du tableau des actions.
        /// </summary>
        private void ItemMove(int from, int to)
        {            
            Element fromElement = _project.ActionList[from];
            Element toElement = _project.ActionList[to];
            // Swaps the two positions; from equal to to leaves the list unchanged.
            Element tmp = toElement;
            _project.ActionList[to] = fromElement;
            _project.ActionList[from] = tmp;
            if (_project.MatrixEvalAction != null)
                _project.MatrixEvalAction.SwapRows(from, to);
        }

        /// <summary>
        /// Méthode permettant de supprimer les données de certaines lignes du tableau des actions.
        /// </summary>
        private void ItemRemove(IList indexList)
        {
            // Actions are removed first, then the evaluation matrix rows at the same indices,
            // keeping the two aligned only if delRow tolerates the same index order.
            _project.ActionList.RemoveElementsByIndex(indexList);
            _project.CheckResultEnabled();

            // supression des lignes sur la matrice d'évaluation actionXcritère
            foreach (int number in indexList)
                if (_project.MatrixEvalAction != null)
                    _project.MatrixEvalAction.delRow(number);
        }

        /// <summary>
        /// Méthode de chargement d'un fichier d'extension .xls
        /// </summary>
        private bool FromExcel(String[] data)
        {
            // Import stops at 50 actions; returning false tells the caller this row was refused.
            if (_project.ActionList.Count < Project.MAX_ACTIONS)
            {
                // data must hold at least three cells: short label, long label, description.
                // A label already used is refused by Add, which has shown the error.
                if (_project.ActionList.Add(new Elements.Action(data[0], data[1], data[2])) == null)
                    return false;
                // Each imported action adds one matrix row so the action count and row count stay
                // equal.
                if (_project.MatrixEvalAction != null)
                    _project.MatrixEvalAction.addRow();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Construit le tableau. Ne l'affiche pas.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            // On force le FormGraph avec le bon type
            FormGraphListAdvanced formGraph = (FormGraphListAdvanced)FormGraphObject();
            // Columns and data are reset on every rebuild so the grid reflects the current action
            // list.
            formGraph.Columns = _column;
            formGraph.Data = _project.ActionList.ToArrayList();
            formGraph.UpdateData();
            if (_showFormGraph)
                formGraph.Show();
        }

        #endregion
        #endregion
    }
}
