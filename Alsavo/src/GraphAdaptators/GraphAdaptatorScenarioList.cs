/*
 * Shows the project's scenario list in an editable list form and applies the form's edits to the
 * list while keeping the rows of MatrixEvalScenario in step. FormGraphObject builds the form once
 * and connects the add, modify, move, remove, Excel import, property and Word export callbacks.
 * ComputeAndDrawGraph pushes the column headers and the current list into the form and refreshes
 * it. When the evaluation matrix exists, moves swap its rows, removals delete rows and imports
 * append a row.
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
    public class GraphAdaptatorScenarioList : GraphAdaptatorListAdvanced
    {
        public GraphAdaptatorScenarioList(Project project)
            : base(project)
        {   
            // Four columns, with headers taken from the message resources.
            _column = new string[4]{XmlLabelHandler.GetMsg("Scenario.ShortLabel"),
                XmlLabelHandler.GetMsg("Scenario.LongLabel"),
                XmlLabelHandler.GetMsg("Scenario.Weight"),
                XmlLabelHandler.GetMsg("Scenario.Description")
                };

            // _visibleColumns is keyed by header text, so all four columns start out visible.
            _visibleColumns[_column[0]] = true;
            _visibleColumns[_column[1]] = true;
            _visibleColumns[_column[2]] = true;
            _visibleColumns[_column[3]] = true;
        }
		
		/// <summary>
		/// Created once and cached; ParentForm must be a Alsavo window for the icon cast.
		/// </summary>
		public override FormGraph FormGraphObject()
		{
			if (_formGraph!=null)
				return _formGraph;
			else
			{
				FormGraphListAdvanced formGraph = new FormGraphListAdvanced(this,_project.ScenarioList);
				formGraph.Icon = ((Alsavo)_project.ParentForm).ResultListIcon;
				formGraph.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(this.ItemMove);
				formGraph.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(this.ItemRemove);
				formGraph.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(this.ItemModify);
				formGraph.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(this.ItemAdd);
				formGraph.PropertyDelegate = new global::Alsavo.Dialogs.DialogChooseItems.Property(_project.PropertyAdvanced);
				formGraph.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
				formGraph.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(this.FromExcel);
				formGraph.Text = XmlLabelHandler.GetMsg("ScenarioList");
				// Registers this adapter under its own type with the project.
				_project.ObservedObjectAdd(this.GetType(), this);
                // The form becomes an MDI child only when a parent exists and the form is going to
                // be shown.
                if (_project.ParentForm != null && _showFormGraph)
					formGraph.MdiParent = _project.ParentForm;
				_formGraph = formGraph;

                InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("ScenarioList"));

				return _formGraph;
			}
		}

		private bool ItemAdd()
		{
			// On OK the list is redrawn at once and true is returned; on cancel nothing is redrawn
			// and false is returned.
			global::Alsavo.Dialogs.DialogScenario dialogscenario = new global::Alsavo.Dialogs.DialogScenario(_project);
            if (dialogscenario.ShowDialog() == DialogResult.OK)
            {
                ComputeAndDrawGraph();
                return true;
            }
			else
				return false;
		}

		private bool ItemModify(int idx)
		{
			// The dialog receives the scenario found at idx.
			global::Alsavo.Dialogs.DialogScenario dialogscenario = new global::Alsavo.Dialogs.DialogScenario(_project, _project.ScenarioList.Get(idx));
            if (dialogscenario.ShowDialog() == DialogResult.OK)
                return true;
			else
				return false;
		}

		/// <summary>
		/// Swaps the entries at from and to.
		/// </summary>
		private void ItemMove(int from, int to)
		{
			// Both entries are read before any write, so the first assignment cannot overwrite the
			// value the second needs.
			Element elFrom = _project.ScenarioList[from];
			Element elTo = _project.ScenarioList[to];
			Element elAux = elTo;
			_project.ScenarioList[to] = elFrom;
			_project.ScenarioList[from] = elAux;
			// Swapping the same two matrix rows keeps evaluation rows in the same order as the
			// scenarios.
			if (_project.MatrixEvalScenario != null)
				_project.MatrixEvalScenario.SwapRows(from, to);
		}

		/// <summary>
		/// The scenario rows are removed from the evaluation matrix one index at a time, following
		/// the list removal.
		/// </summary>
		private void ItemRemove(IList indexList)
		{
			// CheckResultEnabled runs after the removal, when the list already holds its new
			// count.
			_project.ScenarioList.RemoveElementsByIndex(indexList);
			_project.CheckResultEnabled();
            if (_project.MatrixEvalScenario != null)
                foreach (int i in indexList)
                    _project.MatrixEvalScenario.delRow(i);
		}

		/// <summary>
		/// Import is capped at 10 scenarios. The weight in data[2] must fit Int16, or Convert
		/// throws.
		/// </summary>
		private bool FromExcel(string[] data)
		{
			// The count is checked before the Int16 conversion, so rows past the limit are refused
			// without being parsed.
			if (_project.ScenarioList.Count<Project.MAX_SCENARIOS)
			{
				// A label already used is refused by Add, which has shown the error.
				if (_project.ScenarioList.Add(new Scenario(data[0],data[1],Convert.ToInt16(data[2]),data[3])) == null)
					return false;
                // Keeps one evaluation row per scenario.
                if (_project.MatrixEvalScenario != null)
                    _project.MatrixEvalScenario.addRow();
				// True only when the scenario was added and, if the matrix exists, a row was
				// appended.
				return true;
			}
			else
				return false;
		}

        protected override void ComputeAndDrawGraph()
        {
            FormGraphListAdvanced formGraph = (FormGraphListAdvanced)FormGraphObject();
            formGraph.Columns = this._column;
            // The form receives the list's contents as an ArrayList, taken fresh on each call.
            formGraph.Data = _project.ScenarioList.ToArrayList();
            formGraph.UpdateData();
            if (_showFormGraph)
                 formGraph.Show();
        }
    }
}
