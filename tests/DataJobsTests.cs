/*
 * Drives a running main window through its menus, tool bars, navigation tree and dialogs, and
 * checks that the project's element lists, evaluation matrices, Excel import and export, and file
 * save and open keep in step. Each test starts the program with Start and works inside a using
 * block, so the window is disposed at the end. A dialog is answered by registering a handler with
 * the Ui helpers before the click that opens it, so answer-then-click is the order throughout.
 * Controls and private fields are reached by name through Ui.Field, and lists and matrices through
 * reflection on Project property names.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alsavo.Dialogs;
using Alsavo.Elements;
using Alsavo.FormGraphs;
using Alsavo.GraphAdaptators;
using Alsavo.Matrix;
using Xunit;
using Action = Alsavo.Elements.Action;

namespace Alsavo.Tests
{
	/// <summary>
	/// Data jobs of a project made in the program: the lists, the evaluation grids, Excel, save and
	/// open, from their menus, tool bar buttons and tree nodes.
	/// </summary>
	public class DataJobsTests
	{
		// A shown main window (its tip answered) with a new project named "Rivers".
		private static global::Alsavo.Alsavo Start(out Project project)
		{
			// The tip appears while the main window loads, so its answer must be registered before
			// Show.
			var main = Ui.StartProgram();
			Ui.Answer<DialogTip>(d => Ui.Click(d, "buttonClose"));
			main.Show();
			// This answers the name dialog that FileNewProject shows modally, so the new project
			// starts with the name "Rivers".
			Ui.Answer<DialogProjectName>(d =>
			{
				Ui.Field<TextBox>(d, "textBoxProjectName").Text = "Rivers";
				Ui.Click(d, "buttonOK");
			});
			project = main.FileNewProject();
			return main;
		}

		/// <summary>
		/// Menu items are private fields of the main window, so they are found by field name, and
		/// PerformClick raises their Click handler as a user's click would.
		/// </summary>
		private static void Menu(global::Alsavo.Alsavo main, string item)
		{
			Ui.Field<MenuItem>(main, item).PerformClick();
		}

		/// <summary>
		/// Each step of the path is searched only among the children of the node found before, and
		/// First throws if a text is missing. The last node found is selected, and the raised
		/// double click is what opens its window.
		/// </summary>
		private static void TreeNode(global::Alsavo.Alsavo main, params string[] path)
		{
			TreeView tree = Ui.Field<TreeView>(main, "treeViewNavigation");
			TreeNodeCollection nodes = tree.Nodes;
			TreeNode node = null;
			foreach (string text in path)
				nodes = (node = nodes.Cast<TreeNode>().First(n => n.Text == text)).Nodes;
			tree.SelectedNode = node;
			Ui.Raise(tree, "OnDoubleClick", EventArgs.Empty);
		}

		// Fills an element card and presses OK; the weight box exists for criteria, policies and scenarios.
		private static void Fill(DialogElement d, string shortLabel, string longLabel, string weight)
		{
			Ui.Field<TextBox>(d, "textBoxShortLabel").Text = shortLabel;
			Ui.Field<TextBox>(d, "textBoxLongLabel").Text = longLabel;
			if (weight != null)
				Ui.Field<TextBox>(d, "textBoxWeight").Text = weight;
			// OK runs the card's checks: a refused card shows a message box and stays open, so
			// callers register that answer before calling Fill.
			Ui.Click(d, "buttonOK");
		}

		// The criteria C1 and C2 and the policy P1, all of weight 1, for the evaluation grid tests.
		private static void TwoCriteriaAndAPolicy(Project project)
		{
			// These go straight into the lists without a card, so no matrix grows here; a grid
			// opened afterwards sizes its matrix from them.
			project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
			project.CriterionList.Add(new Criterion("C2", "Delay", 1, ""));
			project.PolicyList.Add(new Policy("P1", "Green", 1, ""));
		}

		private static FormGraphListAdvanced ListWindow(Project project, Type adaptator)
		{
			// FormGraph is set only while the window is open, so callers open the list before
			// asking for it.
			return (FormGraphListAdvanced)project.GraphAdaptatorGetByType(adaptator).FormGraph;
		}

		private static void AddThroughList(FormGraphListAdvanced list, string shortLabel, string longLabel, string weight)
		{
			// The answer comes first because pressing buttonAdd is what opens the card.
			Ui.Answer<DialogElement>(d => Fill(d, shortLabel, longLabel, weight));
			Ui.Click(list, "buttonAdd");
		}

		private static void Select(FormGraphListAdvanced list, int row)
		{
			// Clearing first leaves exactly one row selected, so the buttons that act on the
			// selection see only this row.
			list.ListView.SelectedItems.Clear();
			list.ListView.Items[row].Selected = true;
		}

		private static void DeleteThroughList(FormGraphListAdvanced list, int row)
		{
			Select(list, row);
			// buttonOui answers yes to the delete prompt, and the element goes together with its
			// list row and its matrix row or column.
			Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonOui"));
			Ui.Click(list, "buttonDelete");
		}

		private static string Labels(ElementLists.ElementList list)
		{
			// Joins the short labels in list order, for example "A,Z,M", so that an order can be
			// checked in one assertion.
			return string.Join(",", list.Cast<Element>().Select(e => e.ShortLabel));
		}

		private static string Row(MatrixDefault m, int row)
		{
			// Reads one row across every column: row 0 of a 1 x 3 zero matrix gives "0,0,0".
			return string.Join(",", Enumerable.Range(0, m.Width).Select(j => m[row, j].ToString()));
		}

		private static string Column(MatrixDefault m, int col)
		{
			return string.Join(",", Enumerable.Range(0, m.Height).Select(i => m[i, col].ToString()));
		}

		private static MatrixDefault Matrix(Project project, string name)
		{
			// Matrices are picked by property name so that theory data can name them; GetProperty
			// returns null for an unknown name, and the call then throws.
			return (MatrixDefault)typeof(Project).GetProperty(name).GetValue(project);
		}

		// Workbooks written by the Excel editor go to $HOME/__AlsavoTmp under a name made from the time.
		private static string WorkbookWrittenBy(System.Action write)
		{
			var folder = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "__AlsavoTmp"));
			folder.Create();
			// The files already present are remembered so that the new workbook is the one outside
			// that list; if several are new, the latest written is taken, and Last throws if none
			// was written.
			string[] before = folder.GetFiles("*.xlsx").Select(f => f.FullName).ToArray();
			write();
			return folder.GetFiles("*.xlsx").Where(f => !before.Contains(f.FullName)).OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
		}

		// Answers the import dialog: item i is read from the sheet at (first, second..third),
		// zero-based, by line when asked (its second radio button); first does more before.
		private static void AnswerImport(Func<int, int[]> place, bool byLine, System.Action<DialogExcelFilePropertiesColumned> first = null)
		{
			Ui.Answer<DialogExcelFilePropertiesColumned>(d =>
			{
				first?.Invoke(d);
				// Each item to import has its own Panel. With place i => {2 + i, 2, 3}, item 0 is
				// read from column 2 and item 1 from column 3, both over rows 2 to 3.
				Panel[] items = Ui.All<Panel>(d).ToArray();
				for (int i = 0; i < items.Length; i++)
				{
					if (byLine)
						((RadioButton)items[i].Controls[1]).Checked = true;
					d.FirstSet(i, place(i)[0]);
					d.SecondSet(i, place(i)[1]);
					d.ThirdSet(i, place(i)[2]);
				}
				Ui.Click(d, "buttonOk");
			});
		}

		private static string TempXml()
		{
			// A fresh GUID in the name keeps tests from reading each other's project files, and
			// callers delete the file at the end.
			return Path.Combine(Path.GetTempPath(), "alsavo-" + Guid.NewGuid().ToString("N") + ".xml");
		}

		// Types values in a grid's cells (grid columns: label, then the matrix columns) and validates.
		private static void TypeAndValidate(FormGraph grid, params string[] cells)
		{
			// Column 0 of the backing table holds the row label, so cells[0] goes to column 1. A
			// null entry leaves its cell as it is, such as the policy sum.
			var table = Ui.Field<System.Data.DataTable>(grid, "_dataTable");
			for (int j = 0; j < cells.Length; j++)
				if (cells[j] != null)
					table.Rows[0][j + 1] = cells[j];
			// Leaving the cell recomputes the policy and scenario sums.
			Ui.Raise(Ui.Field<DataGrid>(grid, "dataGrid"), "OnCurrentCellChanged", EventArgs.Empty);
			Ui.Click(grid, "buttonValidate");
		}

		[Fact]
		public void CriteriaListFromTheTreeMovesSortsAndDeletesTheEvaluationColumnsWithIt()
		{
			// The project holds one action and one policy, and the criteria are added through the
			// list window, so their columns are inserted into both matrices.
			using (var main = Start(out Project project))
			{
				project.ActionList.Add(new Action("A1", "Road", ""));
				project.PolicyList.Add(new Policy("P1", "Green", 1, ""));
				// The grids make their matrices: actions x criteria, policies x (sum + criteria).
				Menu(main, "menuItemEvaluationAction");
				Menu(main, "menuItemEvaluationPolicy");
				TreeNode(main, "Data", "Criteria");
				FormGraphListAdvanced list = ListWindow(project, typeof(GraphAdaptatorCriterionList));
				AddThroughList(list, "Z", "Zinc", "1");
				AddThroughList(list, "A", "Ash", "2");
				AddThroughList(list, "M", "Mud", "3");
				// Three criteria give the action row three marks and the policy row four cells,
				// with the sum first.
				MatrixDefault actions = project.MatrixEvalAction, policies = project.MatrixEvalPolicy;
				Assert.Equal("0,0,0", Row(actions, 0));
				Assert.Equal("0,0,0,0", Row(policies, 0));
				// Each criterion's column carries its weight as a mark; the policy sum is 10.
				for (int j = 0; j < 3; j++)
					policies[0, j + 1] = actions[0, j] = j + 1;
				// The sum stays at 10 in column 0 through every change below, while the criterion
				// columns move with their criteria.
				policies[0, 0] = 10;

				// Row 1 is Ash. Up puts it first, and both matrices swap the same columns, so
				// 1,2,3 becomes 2,1,3.
				Select(list, 1);
				Ui.Click(list, "buttonUp");
				Assert.Equal("A,Z,M", Labels(project.CriterionList));
				Assert.Equal("2,1,3", Row(actions, 0));
				Assert.Equal("10,2,1,3", Row(policies, 0));

				// Sort orders the criteria by short label, giving A,M,Z, and the marks follow:
				// 2,1,3 becomes 2,3,1.
				Ui.Click(list, "buttonSort");
				Assert.Equal("A,M,Z", Labels(project.CriterionList));
				Assert.Equal("2,3,1", Row(actions, 0));
				Assert.Equal("10,2,3,1", Row(policies, 0));

				// Deleting row 0, Ash, takes its column out of both matrices and leaves 3,1 and
				// 10,3,1.
				DeleteThroughList(list, 0);
				Assert.Equal("M,Z", Labels(project.CriterionList));
				Assert.Equal("3,1", Row(actions, 0));
				Assert.Equal("10,3,1", Row(policies, 0));

				// Details edits the element in place and the window shows it.
				Criterion mud = (Criterion)project.CriterionList[0];
				Select(list, 0);
				// Details opens the card of the selected criterion, which is answered with a new
				// long label and a weight of 5.
				Ui.Answer<DialogCriterion>(d => Fill(d, "M", "Silt", "5"));
				Ui.Click(list, "buttonDetails");
				// Same proves the card changed the existing object, and the count of 2 below shows
				// that nothing was added.
				Assert.Same(mud, project.CriterionList[0]);
				Assert.Equal("Silt", mud.LongLabel);
				Assert.Equal(5, mud.Weight);
				// SubItems[2] is the long label column, after the number and short label columns.
				Assert.Equal("Silt", list.ListView.Items[0].SubItems[2].Text);
				Assert.Equal(2, list.ListView.Items.Count);
			}
		}

		/// <summary>
		/// Actions, policies and scenarios are matrix rows; actions pass a null weight because
		/// their card has no weight box.
		/// </summary>
		[Theory]
		[InlineData("toolBarButtonDataAction", typeof(GraphAdaptatorActionList), "ActionList", "MatrixEvalAction", "menuItemEvaluationAction", null)]
		[InlineData("toolBarButtonDataPolicy", typeof(GraphAdaptatorPolicyList), "PolicyList", "MatrixEvalPolicy", "menuItemEvaluationPolicy", "1")]
		[InlineData("toolBarButtonDataScenario", typeof(GraphAdaptatorScenarioList), "ScenarioList", "MatrixEvalScenario", "menuItemEvaluationScenario", "1")]
		public void RowListsFromTheToolBarAddMoveSortAndDeleteTheirEvaluationRowsWithThem(string button, Type adaptator, string listName, string matrixName, string grid, string weight)
		{
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				// The grid is opened first so that the matrix exists, with a column for the one
				// criterion, before the elements are added.
				Menu(main, grid);
				Ui.ClickToolBar(Ui.Field<ToolBar>(main, "toolBar"), button);
				FormGraphListAdvanced list = ListWindow(project, adaptator);
				var elements = (ElementLists.ElementList)typeof(Project).GetProperty(listName).GetValue(project);
				AddThroughList(list, "Z", "Zinc", weight);
				AddThroughList(list, "A", "Ash", weight);
				AddThroughList(list, "M", "Mud", weight);
				MatrixDefault matrix = Matrix(project, matrixName);
				// Each element added through the list gave the matrix one more row.
				Assert.Equal(3, matrix.Height);
				for (int i = 0; i < 3; i++)
					matrix[i, 0] = i + 1;

				// Down on row 0 swaps Zinc and Ash, and the marks 1,2,3 in column 0 follow as
				// 2,1,3.
				Select(list, 0);
				Ui.Click(list, "buttonDown");
				Assert.Equal("A,Z,M", Labels(elements));
				Assert.Equal("2,1,3", Column(matrix, 0));

				Ui.Click(list, "buttonSort");
				Assert.Equal("A,M,Z", Labels(elements));
				Assert.Equal("2,3,1", Column(matrix, 0));

				// After the sort, row 1 is Mud, so its mark 3 leaves together with it.
				DeleteThroughList(list, 1);
				Assert.Equal("A,Z", Labels(elements));
				Assert.Equal("2,1", Column(matrix, 0));
				Assert.Equal(2, list.ListView.Items.Count);
			}
		}

		[Fact]
		public void UserListFromTheTreeSortsAndAppliesItsVisibleColumnsAndFont()
		{
			using (var main = Start(out Project project))
			{
				// The Workgroup node opens the user list; users have no weight and no evaluation
				// matrix.
				TreeNode(main, "Workgroup");
				FormGraphListAdvanced list = ListWindow(project, typeof(GraphAdaptatorUserList));
				AddThroughList(list, "Zoe", "Martin", null);
				AddThroughList(list, "Adam", "Durand", null);
				Ui.Click(list, "buttonSort");
				Assert.Equal("Adam,Zoe", Labels(project.UserList));
				// SubItems[1] is the short label, after the row number.
				Assert.Equal("Adam", list.ListView.Items[0].SubItems[1].Text);

				// Properties: the company column is unticked and a 12-point font is chosen.
				Ui.Answer<DialogChooseItems>(d =>
				{
					// Unticking Company in the properties dialog removes that column, while Role
					// stays shown.
					CheckedListBox box = Ui.Field<CheckedListBox>(d, "checkedListBox");
					box.SetItemChecked(box.Items.IndexOf("Company"), false);
					// The font dialog is answered by choosing 12 in the list that offers that size
					// and then pressing the button whose text is OK.
					Ui.AnswerCommonDialog(f =>
					{
						ListBox sizes = Ui.All<ListBox>(f).First(b => b.Items.Contains("12"));
						sizes.SelectedItem = "12";
						Ui.All<Button>(f).First(b => b.Text == "OK").PerformClick();
					});
					// This click opens the font dialog answered just above, and the dialog's own
					// OK then applies the columns and the font.
					Ui.Click(d, "buttonFontSelection");
					Ui.Click(d, "buttonOK");
				});
				Ui.Click(list, "buttonProperty");
				string[] headers = list.ListView.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
				Assert.Contains("Role", headers);
				Assert.DoesNotContain("Company", headers);
				Assert.Equal(12, list.ListView.Font.Size);
			}
		}

		[Fact]
		public void ListShowingOneDataColumnDeletesTheSelectedElementNamedByItsLabels()
		{
			using (var main = Start(out Project project))
			{
				project.ActionList.Add(new Action("A1", "Road", ""));
				project.ActionList.Add(new Action("A2", "Rail", ""));
				Menu(main, "menuItemActionList");
				FormGraphListAdvanced list = ListWindow(project, typeof(GraphAdaptatorActionList));
				// With the long label and description unticked, each row keeps only its number and
				// short label, which makes the two subitems checked below.
				Ui.Answer<DialogChooseItems>(d =>
				{
					CheckedListBox box = Ui.Field<CheckedListBox>(d, "checkedListBox");
					box.SetItemChecked(box.Items.IndexOf("Long label"), false);
					box.SetItemChecked(box.Items.IndexOf("Description"), false);
					Ui.Click(d, "buttonOK");
				});
				Ui.Click(list, "buttonProperty");
				Assert.Equal(2, list.ListView.Items[0].SubItems.Count);

				// The prompt's text is kept to check how the element is named while its long label
				// column is hidden.
				string asked = null;
				Select(list, 0);
				Ui.Answer<DialogConfirmation>(d =>
				{
					asked = Ui.Field<Label>(d, "labelAskSave").Text;
					Ui.Click(d, "buttonOui");
				});
				Ui.Click(list, "buttonDelete");
				// The prompt names the element by both its labels, "A1 Road", even though the long
				// label is not shown in the list.
				Assert.EndsWith("\"A1 Road\" ?", asked);
				Assert.Equal("A2", Labels(project.ActionList));
			}
		}

		[Fact]
		public void CriteriaListExportsToExcelAndReadsTheWorkbookBackByColumns()
		{
			using (var main = Start(out Project project))
			{
				// The action grid is opened so that each criterion added also adds an action
				// matrix column, which the deletions below empty again.
				project.ActionList.Add(new Action("A1", "Road", ""));
				Menu(main, "menuItemEvaluationAction");
				Menu(main, "menuItemCriterionList");
				FormGraphListAdvanced list = ListWindow(project, typeof(GraphAdaptatorCriterionList));
				AddThroughList(list, "C1", "Cost", "3");
				AddThroughList(list, "C2", "Delay", "1");

				// The export writes a new workbook into the editor's folder, and WorkbookWrittenBy
				// returns its path.
				string file = WorkbookWrittenBy(() => Ui.Click(list, "buttonExportExcel"));
				var sheet = new ExcelDocumentEditor.DocumentEditor();
				sheet.Open(false, file);
				// The list, with its number column, from B2: headers, then one row per criterion.
				object[,] cells = sheet.ImportFromExcel(1, 1, 6, 4);
				sheet.Close();
				Assert.Equal("Short label", cells[1, 0]);
				Assert.Equal("Delay", cells[2, 2]);
				// The weight comes back from the sheet as the text "3", not as a number.
				Assert.Equal("3", cells[3, 1]);

				// Deleting row 1 before row 0 keeps each index valid, and with no criterion left
				// the action matrix has no column.
				DeleteThroughList(list, 1);
				DeleteThroughList(list, 0);
				Assert.Equal(0, project.MatrixEvalAction.Width);

				// Short label, long label, weight and description are the columns C to F, rows 3 and 4.
				Ui.AnswerFileDialog(file);
				// Item i comes from column 2 + i, rows 2 to 3, so the short labels are read from
				// C3:C4 and the weights from E3:E4.
				AnswerImport(i => new[] { 2 + i, 2, 3 }, false);
				Ui.Click(list, "buttonImportExcel");
				Assert.Equal("C1,C2", Labels(project.CriterionList));
				Assert.Equal(3, ((Criterion)project.CriterionList[0]).Weight);
				Assert.Equal("Delay", project.CriterionList[1].LongLabel);
				Assert.Equal(2, project.MatrixEvalAction.Width);
				Assert.Equal(2, list.ListView.Items.Count);

				// Read again, the first row's labels are in use: Add refuses it and nothing grows.
				Ui.AnswerFileDialog(file);
				AnswerImport(i => new[] { 2 + i, 2, 3 }, false);
				// The refusal's message box must be answered before the click that raises it.
				Ui.AnswerMessageBox();
				Ui.Click(list, "buttonImportExcel");
				Assert.Equal(2, project.CriterionList.Count);
				Assert.Equal(2, project.MatrixEvalAction.Width);
			}
		}

		[Fact]
		public void ActionListImportsAWorkbookMadeWithTheEditorByLines()
		{
			// The array's first index is the sheet line, so each action's fields run down one
			// column when written from B2.
			var writer = new ExcelDocumentEditor.DocumentEditor();
			writer.New(false);
			writer.ExportToExcel(new object[,] { { "A1", "A2" }, { "Road", "Rail" }, { "by car", "by train" } }, 1, 1);
			// Close is what writes the file, so WorkbookWrittenBy watches that call.
			string file = WorkbookWrittenBy(writer.Close);
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				Menu(main, "menuItemEvaluationAction");
				Menu(main, "menuItemActionList");
				FormGraphListAdvanced list = ListWindow(project, typeof(GraphAdaptatorActionList));

				// Short label, long label and description are the lines 2 to 4, columns B and C;
				// the sheet is asked to be shown too, which no program here can do.
				Exception shown = new Exception("not asked");
				Ui.AnswerFileDialog(file);
				AnswerImport(i => new[] { 1 + i, 1, 2 }, true,
					d => shown = Record.Exception(() => Ui.Field<CheckBox>(d, "checkBoxViewExcelSheet").Checked = true));
				Ui.Click(list, "buttonImportExcel");
				Assert.Null(shown);
				Assert.Equal("A1,A2", Labels(project.ActionList));
				Assert.Equal("Rail", project.ActionList[1].LongLabel);
				Assert.Equal("by car", project.ActionList[0].Description);
				// Each imported action added one row to the action matrix.
				Assert.Equal(2, project.MatrixEvalAction.Height);
				Assert.Equal("Rail", list.ListView.Items[1].SubItems[2].Text);
			}
		}

		/// <summary>
		/// limit is the count each list may reach, and the last step checks it by asking for limit
		/// - 1 more.
		/// </summary>
		[Theory]
		[InlineData("menuItemCriterionAutoCreate", "CriterionList", "MatrixEvalAction", "Crit 02,Crit 03", 20)]
		[InlineData("menuItemActionAutoCreate", "ActionList", "MatrixEvalAction", "Act 02,Act 03", 50)]
		[InlineData("menuItemPolicyAutoCreate", "PolicyList", "MatrixEvalPolicy", "Pol 02,Pol 03", 10)]
		[InlineData("menuItemScenarioAutoCreate", "ScenarioList", "MatrixEvalScenario", "Sc 02,Sc 03", 10)]
		public void AutoCreateAddsTheChosenCountWithNumberedLabelsButNoLabelInUseNorPastItsLimit(string item, string listName, string matrixName, string labels, int limit)
		{
			using (var main = Start(out Project project))
			{
				// With one element already in each list, the two made by the dialog are numbered
				// 02 and 03.
				project.CriterionList.Add(new Criterion("Crit 01", "Criterion 01", 1, ""));
				project.ActionList.Add(new Action("Act 01", "Action 01", ""));
				project.PolicyList.Add(new Policy("Pol 01", "Policy 01", 1, ""));
				project.ScenarioList.Add(new Scenario("Sc 01", "Scenario 01", 1, ""));
				Menu(main, "menuItemEvaluationAction");
				Menu(main, "menuItemEvaluationPolicy");
				Menu(main, "menuItemEvaluationScenario");
				var elements = (ElementLists.ElementList)typeof(Project).GetProperty(listName).GetValue(project);
				MatrixDefault matrix = Matrix(project, matrixName);
				// Criteria are the matrix columns, the others its rows.
				Func<int> size = () => listName == "CriterionList" ? matrix.Width : matrix.Height;
				// before counts the existing element's column or row.
				int before = size();

				Ui.Answer<DialogAutoCreate>(d =>
				{
					Ui.Field<NumericUpDown>(d, "numericUpDownNumber").Value = 2;
					Ui.Click(d, "buttonOK");
				});
				Menu(main, item);
				// Skip(1) leaves out the element added at the start.
				Assert.Equal(labels, string.Join(",", elements.Cast<Element>().Skip(1).Select(e => e.ShortLabel)));
				Assert.Equal(before + 2, size());

				// With the second one deleted, the next label made is the third one's, which is in use:
				// Add refuses it and the matrix keeps its size.
				elements.RemoveAt(1);
				// The list and the matrix are cut directly, so both stay the same size: two
				// elements, 01 and 03.
				if (listName == "CriterionList")
					matrix.delCol(1);
				else
					matrix.delRow(1);
				Ui.Answer<DialogAutoCreate>(d =>
				{
					// The message box answer sits inside the dialog's answer, before its OK,
					// because that click raises the refusal.
					Ui.AnswerMessageBox();
					Ui.Click(d, "buttonOK");
				});
				Menu(main, item);
				Assert.Equal(2, elements.Count);
				// before + 1 is the one element still added after the deletion took the other
				// away.
				Assert.Equal(before + 1, size());

				// limit - 1 more would pass the limit by one: nothing is added.
				Ui.Answer<DialogAutoCreate>(d =>
				{
					// The list holds 2, so limit - 1 more would make limit + 1; for criteria that
					// is 21 against 20.
					Ui.Field<NumericUpDown>(d, "numericUpDownNumber").Value = limit - 1;
					Ui.AnswerMessageBox();
					Ui.Click(d, "buttonOK");
				});
				Menu(main, item);
				Assert.Equal(2, elements.Count);
				Assert.Equal(before + 1, size());
			}
		}

		[Fact]
		public void EvaluationGridKeepsTypedValuesOnValidateAndDropsThemOnCancel()
		{
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				project.ActionList.Add(new Action("A1", "Road", ""));
				TreeNode(main, "Data", "Evaluation of the actions");
				GraphAdaptator grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalAction));
				var table = Ui.Field<System.Data.DataTable>(grid.FormGraph, "_dataTable");
				// Column 1 of the table is the first criterion, and column 0 is the row label.
				table.Rows[0][1] = "12";
				Ui.Click(grid.FormGraph, "buttonValidate");
				Assert.Equal(12, project.MatrixEvalAction[0, 0]);
				// Validate writes the table into the matrix and closes the grid, which leaves the
				// adaptator with no window.
				Assert.Null(grid.FormGraph);

				// When reopened, the grid reads its cells back from the matrix.
				Menu(main, "menuItemEvaluationAction");
				table = Ui.Field<System.Data.DataTable>(grid.FormGraph, "_dataTable");
				Assert.Equal("12", table.Rows[0][1].ToString());
				table.Rows[0][1] = "7";
				// Cancel closes the grid without writing, so the 7 typed is lost and 12 remains.
				Ui.Click(grid.FormGraph, "buttonCancel");
				Assert.Equal(12, project.MatrixEvalAction[0, 0]);
			}
		}

		[Fact]
		public void EvaluationGridZoomsAndOpensTheCardOfTheRowLabelClicked()
		{
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				project.ActionList.Add(new Action("A1", "Road", ""));
				project.ActionList.Add(new Action("A2", "Rail", ""));
				Menu(main, "menuItemEvaluationAction");
				FormGraph grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalAction)).FormGraph;
				DataGrid dataGrid = Ui.Field<DataGrid>(grid, "dataGrid");
				float size = dataGrid.Font.Size;
				Ui.Click(grid, "buttonZoomPlus");
				// Plus scales the font by 1.25 and minus by 0.75, so after both the size is 0.9375
				// of the start, compared to two decimals.
				Assert.Equal(size * 1.25, dataGrid.Font.Size, 2);
				Ui.Click(grid, "buttonZoomMinus");
				Assert.Equal(size * 1.25 * 0.75, dataGrid.Font.Size, 2);

				// The grid reads where the pointer is: it is put on the label of the second row.
				System.Drawing.Rectangle cell = dataGrid.GetCellBounds(1, 0);
				// GetCellBounds(1, 0) is the label cell of the second row; its centre, turned into
				// screen coordinates, is where the pointer is placed, while the event's own
				// coordinates stay zero.
				Cursor.Position = dataGrid.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
				Element shown = null;
				Ui.Answer<DialogAction>(d =>
				{
					// _element is the element shown by the card, compared by reference with the
					// second action below.
					shown = Ui.Field<Element>(d, "_element");
					Ui.Click(d, "buttonCancel");
				});
				Ui.Raise(dataGrid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				Assert.Same(project.ActionList[1], shown);
			}
		}

		[Fact]
		public void PolicyGridExportsToExcelAndReadsTheWorkbookBackWithItsSumColumn()
		{
			using (var main = Start(out Project project))
			{
				TwoCriteriaAndAPolicy(project);
				Menu(main, "menuItemEvaluationPolicy");
				GraphAdaptator grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalPolicy));
				MatrixDefault policies = project.MatrixEvalPolicy;
				// Column 0 holds the sum and columns 1 and 2 the criteria. The cells are zeroed
				// after the export, so only the import can bring these values back.
				policies[0, 0] = 100;
				policies[0, 1] = 60;
				policies[0, 2] = 40;

				// The grid's export button sits in the grid's own tool bar, toolBar1, not in the
				// main window's.
				string file = WorkbookWrittenBy(() => Ui.ClickToolBar(Ui.Field<ToolBar>(grid.FormGraph, "toolBar1"), "toolBarButtonExportExcel"));
				policies[0, 0] = policies[0, 1] = policies[0, 2] = 0;

				// The sum and the two criteria are the columns C to E of the third line.
				Ui.AnswerFileDialog(file);
				// second and third are both 2, which makes a range of a single line.
				AnswerImport(i => new[] { 2 + i, 2, 2 }, false);
				Ui.ClickToolBar(Ui.Field<ToolBar>(grid.FormGraph, "toolBar1"), "toolBarButtonImportExcel");
				Assert.Equal("100,60,40", Row(policies, 0));
				// Table column 2 is the first criterion, after the label and sum columns, so the
				// grid shows the imported 60.
				Assert.Equal("60", Ui.Field<System.Data.DataTable>(grid.FormGraph, "_dataTable").Rows[0][2].ToString());
			}
		}

		[Fact]
		public void SaveAsWritesTheProjectOpenReadsBackItsListsUsersSummaryAndEvaluationsAndSaveRewritesIt()
		{
			string file = TempXml();
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 3, "money"));
				project.CriterionList.Add(new Criterion("C2", "Delay", 1, ""));
				project.ActionList.Add(new Action("A1", "Road", "by car"));
				project.PolicyList.Add(new Policy("P1", "Green", 2, ""));
				project.ScenarioList.Add(new Scenario("S1", "Drought", 4, ""));
				project.UserList.Add(new User("Zoe", "Martin", "zoe@rivers.org", "", "", "Acme", "", "chair", ""));
				// Evaluations typed in two grids; the scenario grid is never opened.
				Menu(main, "menuItemEvaluationAction");
				// The values 12 and 8 go to the action row's two criteria.
				TypeAndValidate(project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalAction)).FormGraph, "12", "8");
				Menu(main, "menuItemEvaluationPolicy");
				// null keeps the sum cell as it is; leaving the cell sums 60 and 40, and the
				// reopened matrix shows 100.
				TypeAndValidate(project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalPolicy)).FormGraph, null, "60", "40");
				Menu(main, "menuItemSynthese");
				// The summary card opens as a child of the main window and is found among its MDI
				// children.
				DialogGeneralSummary summary = main.MdiChildren.OfType<DialogGeneralSummary>().Single();
				Ui.Field<TextBox>(summary, "textBoxSummary").Text = "Two rivers";
				Ui.Click(summary, "buttonOK");

				Ui.AnswerFileDialog(file);
				Menu(main, "menuItemFileSaveAs");
				Menu(main, "menuItemFileClose");
				// After Close no project is held, so Open must build a new Project from the file.
				Assert.Null(Ui.Field<Project>(main, "_project"));
				Ui.AnswerFileDialog(file);
				Menu(main, "menuItemFileOpen");

				Project opened = Ui.Field<Project>(main, "_project");
				Assert.NotSame(project, opened);
				Assert.Equal("Rivers", opened.ProjectName);
				Assert.Equal("C1,C2", Labels(opened.CriterionList));
				Assert.Equal(3, ((Criterion)opened.CriterionList[0]).Weight);
				Assert.Equal("money", opened.CriterionList[0].Description);
				Assert.Equal("Road", opened.ActionList[0].LongLabel);
				Assert.Equal(2, ((Policy)opened.PolicyList[0]).Weight);
				Assert.Equal(4, ((Scenario)opened.ScenarioList[0]).Weight);
				Assert.Equal("chair", ((User)opened.UserList[0]).Role);
				Assert.Equal("Two rivers", opened.Abstract);
				Assert.Equal("12,8", Row(opened.MatrixEvalAction, 0));
				Assert.Equal("100,60,40", Row(opened.MatrixEvalPolicy, 0));
				// The scenario grid was never opened, yet the project read back has a zero row for
				// it: the sum and the two criteria.
				Assert.Equal("0,0,0", Row(opened.MatrixEvalScenario, 0));

				// Save writes the opened project back to its file.
				opened.Abstract = "Three rivers";
				Ui.ClickToolBar(Ui.Field<ToolBar>(main, "toolBar"), "toolBarButtonFileSave");
				Assert.Contains("<abstract>Three rivers</abstract>", File.ReadAllText(file));
				// HasChanged is static, so it is shared by every project, and Save clears it.
				Assert.False(Project.HasChanged);
			}
			File.Delete(file);
		}

		[Fact]
		public void SavePromptSavesOnYesDiscardsOnNoAndStaysOnCancel()
		{
			string file = TempXml();
			using (var main = Start(out Project project))
			{
				Ui.AnswerFileDialog(file);
				// Save As leaves the window holding the project read back from the file, so the
				// field is read again.
				Menu(main, "menuItemFileSaveAs");
				Project saved = Ui.Field<Project>(main, "_project");
				saved.Abstract = "first";

				// Cancel on the save prompt stops Close, so the same project stays open.
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonAnnuler"));
				Menu(main, "menuItemFileClose");
				Assert.Same(saved, Ui.Field<Project>(main, "_project"));
				// Yes saves to the file already known, with no file dialog, and then closes.
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonOui"));
				Menu(main, "menuItemFileClose");
				Assert.Null(Ui.Field<Project>(main, "_project"));
				Assert.Contains("<abstract>first</abstract>", File.ReadAllText(file));

				// New and Open are greyed while a project is open: New is asked for as File -> New does.
				Ui.AnswerFileDialog(file);
				Menu(main, "menuItemFileOpen");
				Ui.Field<Project>(main, "_project").Abstract = "second";
				// No discards the change, so the file still holds "first"; the name dialog
				// answered next comes after the prompt.
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonNon"));
				Ui.Answer<DialogProjectName>(d =>
				{
					Ui.Field<TextBox>(d, "textBoxProjectName").Text = "Lakes";
					Ui.Click(d, "buttonOK");
				});
				Assert.Equal("Lakes", main.FileNewProject().ProjectName);
				Assert.Contains("<abstract>first</abstract>", File.ReadAllText(file));

				// Cancel on the prompt raised by Quit leaves the window shown.
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonAnnuler"));
				Menu(main, "menuItemFileQuit");
				Assert.True(main.Visible);
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonNon"));
				Menu(main, "menuItemFileQuit");
				// After No the window goes away, and the test accepts it either disposed or
				// hidden.
				Assert.True(main.IsDisposed || !main.Visible);
			}
			File.Delete(file);
		}

		[Fact]
		public void ClipboardCopiesDrawTheListAndTheGridUpToTheUser32Call()
		{
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				project.ActionList.Add(new Action("A1", "Road", ""));
				Menu(main, "menuItemCriterionList");
				string shown = null;
				// The error box is matched by its type name, and its text is read before its first
				// button closes it.
				Ui.Answer(f => f.GetType().Name == "MessageBoxForm", f =>
				{
					shown = Ui.Field<string>(f, "msgbox_text");
					Ui.All<Button>(f).First().PerformClick();
				});
				Ui.Click(ListWindow(project, typeof(GraphAdaptatorCriterionList)), "buttonExportToClipboard");
				// The list is drawn into the metafile; the clipboard call fails here and the user is told.
				object drawer = global::Alsavo.Miscellaneous.GDIListView.Instance;
				// The list drawer is one shared instance. One entry in its list and a positive
				// width show that the list was drawn before the copy failed.
				Assert.Equal(1, Ui.Field<System.Collections.ArrayList>(drawer, "_list").Count);
				Assert.True(Ui.Field<float>(drawer, "_totalWidth") > 0);
				Assert.StartsWith("The copy to the clipboard failed.", shown);
				Assert.Contains("OpenClipboard", shown);

				Menu(main, "menuItemEvaluationAction");
				FormGraph grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalAction)).FormGraph;
				// The grid's copy lets the clipboard exception through to the caller, so the test
				// records it instead of answering a box.
				Exception clipboard = Record.Exception(() => Ui.ClickToolBar(Ui.Field<ToolBar>(grid, "toolBar1"), "toolBarButtonExport"));
				Assert.NotNull(clipboard);
				Assert.Contains("OpenClipboard", clipboard.ToString());
				// The table was drawn into the metafile before: its measured row labels are kept.
				Assert.True(Ui.Field<System.Drawing.Size>(grid, "_rowNameSize").Width > 0);
			}
		}

		[Theory]
		[InlineData("menuItemCriterionAdd", "CriterionList", "MatrixEvalAction", "1", 20)]
		[InlineData("menuItemActionAdd", "ActionList", "MatrixEvalAction", null, 50)]
		[InlineData("menuItemPolicyAdd", "PolicyList", "MatrixEvalPolicy", "1", 10)]
		[InlineData("menuItemScenarioAdd", "ScenarioList", "MatrixEvalScenario", "1", 10)]
		public void DataMenuCardsAddToTheListAndItsMatrixButNotABadWeightAUsedLabelOrPastTheLimit(string item, string listName, string matrixName, string weight, int limit)
		{
			using (var main = Start(out Project project))
			{
				// With one element in each list, the new one lands at index 1, and every matrix
				// exists once its grid is open.
				project.CriterionList.Add(new Criterion("C0", "Criterion 0", 1, ""));
				project.ActionList.Add(new Action("A0", "Action 0", ""));
				project.PolicyList.Add(new Policy("P0", "Policy 0", 1, ""));
				project.ScenarioList.Add(new Scenario("S0", "Scenario 0", 1, ""));
				Menu(main, "menuItemEvaluationAction");
				Menu(main, "menuItemEvaluationPolicy");
				Menu(main, "menuItemEvaluationScenario");
				var elements = (ElementLists.ElementList)typeof(Project).GetProperty(listName).GetValue(project);
				MatrixDefault matrix = Matrix(project, matrixName);
				Func<int> size = () => listName == "CriterionList" ? matrix.Width : matrix.Height;
				int before = size();
				// The card opens in the main window, not modally.
				Func<DialogElement> card = () =>
				{
					Menu(main, item);
					// The card just opened is the last visible element card among the main
					// window's children.
					return main.MdiChildren.OfType<DialogElement>().Last(d => d.Visible);
				};

				Fill(card(), "N1", "New one", weight);
				Assert.Equal("N1", elements[1].ShortLabel);
				Assert.Equal(before + 1, size());

				// Reusing the short label N1 is refused, and the box answered first is that
				// refusal's message.
				DialogElement refused = card();
				Ui.AnswerMessageBox();
				Fill(refused, "N1", "New two", weight);
				// -1 parses as a number but is below zero, so ApplyChanges shows the same weight
				// message and returns false.
				if (weight != null)
				{
					Ui.AnswerMessageBox();
					Fill(refused, "N2", "New two", "-1");
				}
				// After both refusals the card is still open.
				Assert.True(refused.Visible);
				Ui.Click(refused, "buttonCancel");

				// Fillers of the first element's type are added straight to the list until it is
				// full, and the matrix does not grow for them.
				while (elements.Count < limit)
				{
					var filler = (Element)Activator.CreateInstance(elements[0].GetType());
					filler.ShortLabel = "F" + elements.Count;
					filler.LongLabel = "Filler " + elements.Count;
					elements.Add(filler);
				}
				// At the limit the card is refused with a message, so the count stays at limit and
				// the matrix keeps only the one line added earlier.
				Ui.AnswerMessageBox();
				Fill(card(), "N3", "New three", weight);
				Assert.Equal(limit, elements.Count);
				Assert.Equal(before + 1, size());
			}
		}

		[Fact]
		public void EditMenuDeletesTheSelectionOrTheNextCharacterOfTheFocusedText()
		{
			using (var main = Start(out Project project))
			{
				Menu(main, "menuItemSynthese");
				TextBox box = Ui.Field<TextBox>(main.MdiChildren.OfType<DialogGeneralSummary>().Single(), "textBoxSummary");
				box.Text = "Two rivers";
				box.Focus();
				// Select(0, 4) takes "Two " and the delete leaves "rivers"; with nothing selected,
				// the next delete takes the character after the caret.
				box.Select(0, 4);
				Menu(main, "menuItemFileDelete");
				Assert.Equal("rivers", box.Text);
				Menu(main, "menuItemFileDelete");
				Assert.Equal("ivers", box.Text);
			}
		}

		[Fact]
		public void YesToTheSavePromptOfANeverSavedProjectAsksForItsFile()
		{
			string file = TempXml();
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				// Yes on a project never saved needs a path, so the file dialog is answered as
				// well, both before Close.
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonOui"));
				Ui.AnswerFileDialog(file);
				Menu(main, "menuItemFileClose");
				Assert.Null(Ui.Field<Project>(main, "_project"));
				Assert.Contains("<shortlabel>C1</shortlabel>", File.ReadAllText(file));
			}
			File.Delete(file);
		}

		[Fact]
		public void GridValidationAndListMovesAndDeletionsMarkTheProjectChanged()
		{
			string file = TempXml();
			using (var main = Start(out Project project))
			{
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				project.ActionList.Add(new Action("A1", "Road", ""));
				project.ActionList.Add(new Action("A2", "Rail", ""));
				Ui.AnswerFileDialog(file);
				Menu(main, "menuItemFileSaveAs");
				// Save As reads the project back from the file, so the field is fetched again
				// before the flag is checked.
				project = Ui.Field<Project>(main, "_project");
				Assert.False(Project.HasChanged);

				Menu(main, "menuItemEvaluationAction");
				TypeAndValidate(project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalAction)).FormGraph, "12");
				Assert.True(Project.HasChanged);
				// Saving between steps clears the flag, so each later assertion shows that the
				// step just before it set the flag.
				Menu(main, "menuItemFileSave");
				Menu(main, "menuItemActionList");
				FormGraphListAdvanced list = ListWindow(project, typeof(GraphAdaptatorActionList));
				Select(list, 1);
				Ui.Click(list, "buttonUp");
				Assert.True(Project.HasChanged);
				Menu(main, "menuItemFileSave");
				DeleteThroughList(list, 0);
				Assert.True(Project.HasChanged);
			}
			File.Delete(file);
		}

		[Fact]
		public void PolicyGridChecksTheSumOfTheCellsAsTheyStandOnValidate()
		{
			using (var main = Start(out Project project))
			{
				TwoCriteriaAndAPolicy(project);
				Menu(main, "menuItemEvaluationPolicy");
				FormGraph grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridEvalPolicy)).FormGraph;
				var table = Ui.Field<System.Data.DataTable>(grid, "_dataTable");
				// The values are typed without leaving the last cell, so no current cell change sums them.
				table.Rows[0][2] = "60";
				table.Rows[0][3] = "30";
				// 60 and 30 make 90 and Validate refuses it with a message, writing nothing. With
				// 40 the cells make 100, which is accepted and stored as the sum.
				Ui.AnswerMessageBox();
				Ui.Click(grid, "buttonValidate");
				Assert.Equal("0,0,0", Row(project.MatrixEvalPolicy, 0));
				table.Rows[0][3] = "40";
				// No message box answer is registered this time, so this validation is expected to
				// pass.
				Ui.Click(grid, "buttonValidate");
				Assert.Equal("100,60,40", Row(project.MatrixEvalPolicy, 0));
			}
		}

		// A score typed with a letter O for a zero is refused with the grid's message, and the grid
		// stays open with the project's evaluations as they were.
		[Theory]
		[InlineData("menuItemEvaluationAction", typeof(GraphAdaptatorDataGridEvalAction), "MatrixEvalAction", "0,0", "1O", "8")]
		[InlineData("menuItemEvaluationPolicy", typeof(GraphAdaptatorDataGridEvalPolicy), "MatrixEvalPolicy", "0,0,0", null, "6O", "40")]
		public void EvaluationGridRefusesACellThatIsNotANumberOnValidate(string item, Type adaptator, string matrixName, string row, params string[] cells)
		{
			using (var main = Start(out Project project))
			{
				TwoCriteriaAndAPolicy(project);
				project.ActionList.Add(new Action("A1", "Road", ""));
				Menu(main, item);
				FormGraph grid = project.GraphAdaptatorGetByType(adaptator).FormGraph;
				// The refusal's box is answered before typing because TypeAndValidate ends with
				// the Validate click.
				Ui.AnswerMessageBox();
				TypeAndValidate(grid, cells);
				// The grid stays the same open window after the refusal.
				Assert.Same(grid, project.GraphAdaptatorGetByType(adaptator).FormGraph);
				Assert.Equal(row, Row(Matrix(project, matrixName), 0));
			}
		}

		[Fact]
		public void SaveAsReadsBackAnUnnamedProjectAndWeightsPastSixteenBits()
		{
			string file = TempXml();
			using (var main = Start(out Project project))
			{
				// Opened from the Data menu, the name card is a child window and sets the
				// project's name itself on OK.
				Menu(main, "menuItemDataProjectName");
				DialogProjectName card = main.MdiChildren.OfType<DialogProjectName>().Single();
				Ui.Field<TextBox>(card, "textBoxProjectName").Text = "";
				Ui.Click(card, "buttonOK");
				// The criterion list's Excel import reads weights as int.
				project.CriterionList.Add(new Criterion("C1", "Cost", 40000, ""));
				project.PolicyList.Add(new Policy("P1", "Green", 40000, ""));
				project.ScenarioList.Add(new Scenario("S1", "Drought", 40000, ""));

				// Save As writes the file and opens it again.
				Ui.AnswerFileDialog(file);
				Menu(main, "menuItemFileSaveAs");
				Project opened = Ui.Field<Project>(main, "_project");
				Assert.NotSame(project, opened);
				// The empty name is read back as an empty string, and weights above 32767 keep
				// their value.
				Assert.Equal("", opened.ProjectName);
				Assert.Equal(40000, ((Criterion)opened.CriterionList[0]).Weight);
				Assert.Equal(40000, ((Policy)opened.PolicyList[0]).Weight);
				Assert.Equal(40000, ((Scenario)opened.ScenarioList[0]).Weight);
			}
			File.Delete(file);
		}

		[Fact]
		public void YesToTheSavePromptKeepsTheProjectWhenTheSaveFails()
		{
			string folder = Path.Combine(Path.GetTempPath(), "alsavo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			using (var main = Start(out Project project))
			{
				Ui.AnswerFileDialog(Path.Combine(folder, "rivers.xml"));
				Menu(main, "menuItemFileSaveAs");
				Project saved = Ui.Field<Project>(main, "_project");
				// The file's folder is gone: saving there fails.
				Directory.Delete(folder, true);
				saved.Abstract = "unsaved";
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonOui"));
				// Yes tries to save, the failure is shown in a message box, and Close gives up.
				Ui.AnswerMessageBox();
				Menu(main, "menuItemFileClose");
				Assert.Same(saved, Ui.Field<Project>(main, "_project"));
				// The cursor is back to its default after the failed save.
				Assert.Equal(Cursors.Default, main.Cursor);

				// Save As to that folder shows the same error and keeps the project too.
				Ui.AnswerFileDialog(Path.Combine(folder, "rivers.xml"));
				Ui.AnswerMessageBox();
				Menu(main, "menuItemFileSaveAs");
				Assert.Same(saved, Ui.Field<Project>(main, "_project"));
			}
		}

		[Fact]
		public void CriterionCardMakesTheEvaluationTablesOfRowsWhoseGridWasNeverOpened()
		{
			using (var main = Start(out Project project))
			{
				project.ActionList.Add(new Action("A1", "Road", ""));
				project.PolicyList.Add(new Policy("P1", "Green", 1, ""));
				// No grid is opened, yet adding the criterion sizes the action and policy
				// matrices; with no scenario there is no scenario matrix.
				Menu(main, "menuItemCriterionAdd");
				Fill(main.MdiChildren.OfType<DialogCriterion>().Single(), "C1", "Cost", "1");
				Assert.Equal("0", Row(project.MatrixEvalAction, 0));
				Assert.Equal("0,0", Row(project.MatrixEvalPolicy, 0));
				Assert.Null(project.MatrixEvalScenario);
			}
		}

		[Fact]
		public void ProjectNameCardOfTheDataMenuRenamesTheProject()
		{
			using (var main = Start(out Project project))
			{
				Menu(main, "menuItemDataProjectName");
				DialogProjectName card = main.MdiChildren.OfType<DialogProjectName>().Single();
				// The card opens filled with the current name.
				Assert.Equal("Rivers", Ui.Field<TextBox>(card, "textBoxProjectName").Text);
				Ui.Field<TextBox>(card, "textBoxProjectName").Text = "Lakes";
				Ui.Click(card, "buttonOK");
				Assert.Equal("Lakes", project.ProjectName);
				Assert.EndsWith("Lakes", main.Text);
			}
		}
	}
}
