/*
 * Shows the project's policy list in an editable list form and keeps the policy evaluation matrix
 * in step with edits. FormGraphObject creates the form once and wires add, modify, move, remove,
 * property, Word export and Excel import to handlers here. ComputeAndDrawGraph loads the columns
 * and the list and shows the form. Moves, removals and Excel imports are mirrored on the rows of
 * MatrixEvalPolicy whenever that matrix exists.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Alsavo.Elements;
using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Matrix;

namespace Alsavo.GraphAdaptators
{
    public class GraphAdaptatorPolicyList : GraphAdaptatorListAdvanced
    {
        public GraphAdaptatorPolicyList(Project project)
            : base(project)
        {   
            // Headers are localized and _visibleColumns is keyed by the header text; all four
            // columns start visible.
            _column = new string[4]{XmlLabelHandler.GetMsg("Policy.ShortLabel"),
                XmlLabelHandler.GetMsg("Policy.LongLabel"),
                XmlLabelHandler.GetMsg("Policy.Weight"),
                XmlLabelHandler.GetMsg("Policy.Description")
                };

            _visibleColumns[_column[0]] = true;
            _visibleColumns[_column[1]] = true;
            _visibleColumns[_column[2]] = true;
            _visibleColumns[_column[3]] = true;
        }
		
		/// <summary>
		/// Built once and cached; later calls return the same form. The cast of ParentForm assumes
		/// the parent is a Alsavo window.
		/// </summary>
		public override FormGraph FormGraphObject()
		{
			if (_formGraph!=null)
				return _formGraph;
			else
			{
				FormGraphListAdvanced formGraph = new FormGraphListAdvanced(this,_project.PolicyList);
				formGraph.Icon = ((Alsavo)_project.ParentForm).ResultListIcon;
				formGraph.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(this.ItemMove);
				formGraph.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(this.ItemRemove);
				formGraph.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(this.ItemModify);
				formGraph.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(this.ItemAdd);
				formGraph.PropertyDelegate = new global::Alsavo.Dialogs.DialogChooseItems.Property(_project.PropertyAdvanced);
				formGraph.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
				formGraph.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(this.FromExcel);
				formGraph.Text = XmlLabelHandler.GetMsg("PolicyList");
				_project.ObservedObjectAdd(this.GetType(), this);
                // The form becomes an MDI child only when a parent window exists and the form is
                // meant to be shown.
                if (_project.ParentForm != null && _showFormGraph)
					formGraph.MdiParent = _project.ParentForm;
				_formGraph = formGraph;

                InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("PolicyList"));

				return _formGraph;
			}
		}

		private bool ItemAdd()
		{
			global::Alsavo.Dialogs.DialogPolicy dialogPolicy = new global::Alsavo.Dialogs.DialogPolicy(_project);
			// Adding a policy reloads the whole list; ItemModify below only reports the dialog
			// result and redraws nothing.
			if (dialogPolicy.ShowDialog()==DialogResult.OK)
            {
                ComputeAndDrawGraph();
                return true;
            }
			else
				return false;
		}

		private bool ItemModify(int idx)
		{
			global::Alsavo.Dialogs.DialogPolicy dialogPolicy = new global::Alsavo.Dialogs.DialogPolicy(_project, _project.PolicyList.Get(idx));
            if (dialogPolicy.ShowDialog() == DialogResult.OK)
                return true;
			else
				return false;
		}

		private void ItemMove(int from, int to)
		{
			// Swaps the two policies and the matching rows of MatrixEvalPolicy, so row i of the
			// matrix keeps describing policy i.
			Element elFrom = _project.PolicyList[from];
			Element elTo = _project.PolicyList[to];
			Element elAux = elTo;
			_project.PolicyList[to] = elFrom;
			_project.PolicyList[from] = elAux;
			if (_project.MatrixEvalPolicy != null)
				_project.MatrixEvalPolicy.SwapRows(from, to);
		}

		private void ItemRemove(IList indexList)
		{
			// Matrix rows are deleted one per index, in the order indexList gives them, after the
			// policies themselves are removed.
			_project.PolicyList.RemoveElementsByIndex(indexList);
			_project.CheckResultEnabled();
            if (_project.MatrixEvalPolicy != null)
                foreach (int i in indexList)
                    _project.MatrixEvalPolicy.delRow(i);
		}

		private bool FromExcel(string[] data)
		{
			// Expects short label, long label, weight and description; the weight goes through
			// Convert.ToInt16, which throws on text that is not a 16-bit integer. Nothing is added
			// once MAX_POLICIES is reached.
			if (_project.PolicyList.Count<Project.MAX_POLICIES)
			{
				// A label already used is refused by Add, which has shown the error.
				if (_project.PolicyList.Add(new Policy(data[0],data[1],Convert.ToInt16(data[2]),data[3])) == null)
					return false;
                if (_project.MatrixEvalPolicy != null)
                    _project.MatrixEvalPolicy.addRow();
				return true;
			}
			else
				return false;
		}

        protected override void ComputeAndDrawGraph()
        {
            FormGraphListAdvanced formGraph = (FormGraphListAdvanced)FormGraphObject();
            formGraph.Columns = this._column;
            formGraph.Data = _project.PolicyList.ToArrayList();
            formGraph.UpdateData();
            if (_showFormGraph)
                 formGraph.Show();
        }
    }
}
