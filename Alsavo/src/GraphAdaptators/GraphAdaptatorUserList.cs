/*
 * Shows the project's user list in an editable list form, with the same create-once form and
 * handler wiring as the policy list but no matrix to keep in step. FormGraphObject builds and
 * caches the form on its first call. ComputeAndDrawGraph then reloads columns and data, shows the
 * form when allowed and sets its help keyword on every call.
 */
using System.Collections;
using System.Windows.Forms;
using Alsavo.Elements;
using Alsavo.FormGraphs;
using Alsavo.Dialogs;
using Alsavo.ElementLists;
using Alsavo.Matrix;

namespace Alsavo.GraphAdaptators
{
    public class GraphAdaptatorUserList : GraphAdaptatorListAdvanced
    {
        public GraphAdaptatorUserList(Project project)
            : base(project)
        {   
            // Nine localized headers; only short label, long label, company, profession and role
            // start visible, the other four are hidden.
            _column = new string[9]{XmlLabelHandler.GetMsg("User.ShortLabel"),
                XmlLabelHandler.GetMsg("User.LongLabel"),
                XmlLabelHandler.GetMsg("User.EMail"),
                XmlLabelHandler.GetMsg("User.Phone"),
                XmlLabelHandler.GetMsg("User.Adress"),
                XmlLabelHandler.GetMsg("User.Company"),
                XmlLabelHandler.GetMsg("User.Profession"),
                XmlLabelHandler.GetMsg("User.Role"),
                XmlLabelHandler.GetMsg("User.Description")};

            _visibleColumns[_column[0]] = true;
            _visibleColumns[_column[1]] = true;
            _visibleColumns[_column[2]] = false;
            _visibleColumns[_column[3]] = false;
            _visibleColumns[_column[4]] = false;
            _visibleColumns[_column[5]] = true;
            _visibleColumns[_column[6]] = true;
            _visibleColumns[_column[7]] = true;
            _visibleColumns[_column[8]] = false;
            
        }
		
		public override FormGraph FormGraphObject()
		{
			// Returns the cached form after the first call; the cast requires ParentForm to be an
			// Alsavo window.
			if (_formGraph!=null)
				return _formGraph;
			else
			{
				// Unlike the policy form, no list is passed to the constructor and no help keyword
				// is set here.
				FormGraphListAdvanced formGraph = new FormGraphListAdvanced(this);
				formGraph.Icon = ((Alsavo)_project.ParentForm).UserListIcon;
				formGraph.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(this.ItemMove);
				formGraph.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(this.ItemRemove);
				formGraph.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(this.ItemModify);
				formGraph.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(this.ItemAdd);
				formGraph.PropertyDelegate = new DialogChooseItems.Property(_project.PropertyAdvanced);
				formGraph.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
				formGraph.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(this.FromExcel);
				formGraph.Text = XmlLabelHandler.GetMsg("UserList");
				_project.ObservedObjectAdd(this.GetType(), this);
                if (_project.ParentForm != null && _showFormGraph)
					formGraph.MdiParent = _project.ParentForm;
				_formGraph = formGraph;
				return _formGraph;
			}
		}
		
		private bool ItemAdd()
		{
			DialogUser dialogUser = new DialogUser(_project);
            if (dialogUser.ShowDialog() == DialogResult.OK)
            {
                ComputeAndDrawGraph();
                return true;
            }
			else
				return false;
		}

		private bool ItemModify(int idx)
		{
			// Edits the user at idx in a dialog and reports whether it was confirmed; no redraw is
			// done here.
			DialogUser dialogUser = new DialogUser(_project, _project.UserList.Get(idx));
            if (dialogUser.ShowDialog() == DialogResult.OK)
                return true;
			else
				return false;
		}

		/// <summary>
		/// Swaps the users at from and to; users have no matrix rows to move.
		/// </summary>
		private void ItemMove(int from, int to)
		{
			Element elFrom = _project.UserList[from];
			Element elTo = _project.UserList[to];
			Element elAux = elTo;
			_project.UserList[to] = elFrom;
			_project.UserList[from] = elAux;
		}

		private void ItemRemove(IList indexList)
		{
			_project.UserList.RemoveElementsByIndex(indexList);
		}
		
		/// <summary>
		/// Maps the nine fields in column order to the User constructor and always reports success,
		/// with no limit on count and without checking the result of Add.
		/// </summary>
		private bool FromExcel(string[] data)
		{
			_project.UserList.Add(new User(data[0],data[1],data[2],data[3],data[4],data[5],data[6],data[7],data[8]));
			return true;
		}

        protected override void ComputeAndDrawGraph()
        {
            FormGraphListAdvanced formGraph = (FormGraphListAdvanced)FormGraphObject();
            formGraph.Columns = this._column;
            formGraph.Data = _project.UserList.ToArrayList();
            formGraph.UpdateData();
            if (_showFormGraph)
                 formGraph.Show();
            // The help keyword is attached here, each time the list is drawn, rather than when the
            // form is built.
            InterfaceHelp.DynamicHelp(formGraph,XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.List"));
        }
    }
}
