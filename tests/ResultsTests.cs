using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alsavo.Dialogs;
using Alsavo.ElementLists;
using Alsavo.Elements;
using Alsavo.FormGraphs;
using Alsavo.GraphAdaptators;
using Alsavo.Matrix;
using Xunit;

namespace Alsavo.Tests
{
	/// <summary>
	/// The results of the Results menu and of the navigation tree, opened in the running program on
	/// small projects whose numbers are worked out by hand below.
	/// </summary>
	public class ResultsTests
	{
		// Two criteria; actions A1..A3 evaluated (C1, C2) = (10, 20), (20, 10), (0, 20); policies
		// P1 = 50 % C1 + 50 % C2 (weight 1), P2 = 100 % C1 (weight p2Weight); scenarios S1 = 100 % C1
		// (weight 1), S2 = 20 % C1 + 80 % C2 (weight s2Weight). Column 0 of the policy and scenario
		// grids is their sum, 100.
		private static Project Small(global::Alsavo.Alsavo main, int p2Weight = 4, int s2Weight = 4)
		{
			Project project = NewProject(main);
			project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
			project.CriterionList.Add(new Criterion("C2", "Delay", 1, ""));
			for (int i = 1; i <= 3; i++)
				project.ActionList.Add(new global::Alsavo.Elements.Action("A" + i, "Action " + i, ""));
			project.PolicyList.Add(new Policy("P1", "Policy 1", 1, ""));
			project.PolicyList.Add(new Policy("P2", "Policy 2", p2Weight, ""));
			project.ScenarioList.Add(new Scenario("S1", "Scenario 1", 1, ""));
			project.ScenarioList.Add(new Scenario("S2", "Scenario 2", s2Weight, ""));
			project.MatrixEvalAction = Matrix(new float[,] { { 10, 20 }, { 20, 10 }, { 0, 20 } });
			project.MatrixEvalPolicy = Matrix(new float[,] { { 100, 50, 50 }, { 100, 100, 0 } });
			project.MatrixEvalScenario = Matrix(new float[,] { { 100, 100, 0 }, { 100, 20, 80 } });
			return project;
		}

		// Policy i weighs only criterion i, so the actions x policies scores are the action grid
		// itself; scenario j weighs the criteria as row j of the same table, so the policies x
		// scenarios scores are that table again (it is symmetric). The table N = [9 1 2; 1 9 2; 2 2 8]
		// has row and column sums 12, so N/36 - 1/9 = (N - 4)/36, and the standardized residuals
		// 3 (N - 4)/36 = 2/3 u1 u1' + 1/2 u2 u2' with u1 = (1, -1, 0)/√2, u2 = (1, 1, -2)/√6: the
		// principal inertias are (2/3)² = 4/9, (1/2)² = 1/4 and 0, that is 64 %, 36 % and 0 % of the
		// total 25/36. Being symmetric and positive, the table puts row i and column i on the same
		// point.
		private static Project Symmetric(global::Alsavo.Alsavo main)
		{
			Project project = NewProject(main);
			float[,] n = { { 9, 1, 2 }, { 1, 9, 2 }, { 2, 2, 8 } };
			for (int i = 1; i <= 3; i++)
			{
				project.CriterionList.Add(new Criterion("C" + i, "Criterion " + i, 1, ""));
				project.ActionList.Add(new global::Alsavo.Elements.Action("A" + i, "Action " + i, ""));
				project.PolicyList.Add(new Policy("P" + i, "Policy " + i, 1, ""));
				project.ScenarioList.Add(new Scenario("S" + i, "Scenario " + i, 1, ""));
			}
			project.MatrixEvalAction = Matrix(n);
			project.MatrixEvalPolicy = Matrix(new float[,] { { 100, 100, 0, 0 }, { 100, 0, 100, 0 }, { 100, 0, 0, 100 } });
			project.MatrixEvalScenario = Matrix(new float[,] { { 100, 9, 1, 2 }, { 100, 1, 9, 2 }, { 100, 2, 2, 8 } });
			return project;
		}

		[Fact]
		public void ClassificationOfTheActionsGivesScoresMeansDeviationsAndRanks()
		{
			using (var main = Ui.StartProgram())
			{
				Project project = Small(main);
				Ui.Field<MenuItem>(main, "menuItemClassificationOfTheActionsAccordingToThePolicies").PerformClick();

				// A1: P1 = (50*10 + 50*20)/100 = 15, P2 = 100*10/100 = 10, mean (1*15 + 4*10)/5 = 11,
				// deviation √((1*4² + 4*1²)/5) = 2. A2: 15, 20, 19, √((16 + 4)/5) = 2. A3: 10, 0, 2,
				// √((64 + 4*4)/5) = 4. The rank follows the means from the highest: A2, A1, A3.
				DataTable table = Table(project, typeof(GraphAdaptatorDataGridActionsPolicies));
				Assert.Equal(new[] { "P1", "P2", "Mean", "Standard deviation", "Rank" }, Columns(table));
				Assert.Equal(new double[] { 15, 10, 11, 2, 2 }, Row(table, 0));
				Assert.Equal(new double[] { 15, 20, 19, 2, 1 }, Row(table, 1));
				Assert.Equal(new double[] { 10, 0, 2, 4, 3 }, Row(table, 2));
			}
		}

		[Fact]
		public void ClassificationOfThePoliciesOpensFromTheTree()
		{
			using (var main = Ui.StartProgram())
			{
				Project project = Small(main);
				project.CheckResultEnabled();
				DoubleClickTree(main, "Classification of the policies according to the scenarios");

				// P1 under S1 = 100*50/100 = 50, under S2 = (20*50 + 80*50)/100 = 50: mean 50,
				// deviation 0. P2 under S1 = 100, under S2 = 20*100/100 = 20: mean (100 + 4*20)/5 = 36,
				// deviation √((64² + 4*16²)/5) = 32. P1 has the higher mean, so rank 1.
				DataTable table = Table(project, typeof(GraphAdaptatorDataGridPoliciesScenarios));
				Assert.Equal(new[] { "S1", "S2", "Mean", "Standard deviation", "Rank" }, Columns(table));
				Assert.Equal(new double[] { 50, 50, 50, 0, 1 }, Row(table, 0));
				Assert.Equal(new double[] { 100, 20, 36, 32, 2 }, Row(table, 1));
			}
		}

		[Fact]
		public void ClassificationPropertiesRedrawTheOpenGridWithRanksLongLabelsAndNoLegend()
		{
			using (var main = Ui.StartProgram())
			{
				try
				{
					Project project = Small(main);
					Ui.Field<MenuItem>(main, "menuItemClassificationOfTheActionsAccordingToThePolicies").PerformClick();
					FormGraph grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).FormGraph;
					Ui.Answer<DialogConfiguration>(d =>
					{
						Ui.Field<CheckBox>(d, "checkBoxRankDisplay").Checked = true;
						Ui.Field<CheckBox>(d, "checkBoxMatrixShowCaption").Checked = false;
						Ui.Field<ComboBox>(d, "comboBoxLabels").Text = XmlLabelHandler.GetMsg("Element.LongLabel");
						Ui.Click(d, "buttonOK");
					});
					ClickToolBar(grid, "toolBar1", "toolBarButtonView");

					// Each policy and the mean rank the actions from the highest score, equal
					// scores sharing the lower rank: P1 (15, 15, 10) gives 2, 2, 3; P2 (10, 20, 0)
					// gives 2, 1, 3; the means (11, 19, 2) give 2, 1, 3, and so does the overall rank in
					// the last column; the deviation column is left out.
					DataTable table = Ui.Field<DataTable>(grid, "_dataTable");
					Assert.Equal(new[] { "Policy 1", "Policy 2", "Mean", "Rank" }, Columns(table));
					Assert.Equal(new double[] { 2, 2, 2, 2 }, Row(table, 0));
					Assert.Equal(new double[] { 2, 1, 1, 1 }, Row(table, 1));
					Assert.Equal(new double[] { 3, 3, 3, 3 }, Row(table, 2));
					Assert.False(Ui.Field<Label>(grid, "labelLegend").Visible);
					// The open grid draws with the style made for the new columns, not the one it had.
					DataGrid dataGrid = Ui.Field<DataGrid>(grid, "dataGrid");
					var drawn = (DataGridTableStyle)typeof(DataGrid).GetProperty("CurrentTableStyle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dataGrid);
					Assert.Equal(new[] { "1 : Policy 1", "2 : Policy 2", "3 : Mean", "4 : Rank" },
						drawn.GridColumnStyles.Cast<DataGridColumnStyle>().Skip(1).Select(c => c.HeaderText));
				}
				finally
				{
					ResetDisplaySettings();
				}
			}
		}

		[Fact]
		public void ProfilesOfTheActionsDrawTheChosenActionsAcrossThePolicies()
		{
			using (var main = Ui.StartProgram())
			{
				Project project = Small(main);
				Ui.Answer<DialogChooseItems>(d =>
				{
					CheckedListBox list = Ui.Field<CheckedListBox>(d, "checkedListBox");
					list.SetItemChecked(list.Items.IndexOf("A1"), true);
					list.SetItemChecked(list.Items.IndexOf("A3"), true);
					Ui.Click(d, "buttonOK");
				});
				Ui.Field<MenuItem>(main, "menuItemPlan1OfTheProfiles").PerformClick();

				// One curve per chosen action through its scores under P1 and P2 (see the
				// classification above).
				FormGraphCurves curves = (FormGraphCurves)project.GraphAdaptatorGetByType(typeof(GraphAdaptatorCurvesPlan1OfTheProfiles)).FormGraph;
				Assert.Equal(new[] { "A1: 15 10", "A3: 10 0" }, Curves(curves));
				Assert.Equal(new[] { "P1", "P2" }, Ui.Field<ArrayList>(Ui.Field<object>(curves, "_curveList"), "_stringLabelXList").Cast<string>());
				Assert.Equal("Policies", curves.xLabel);
			}
		}

		[Fact]
		public void ProfilesOfThePoliciesOpenFromTheTree()
		{
			using (var main = Ui.StartProgram())
			{
				Project project = Small(main);
				project.CheckResultEnabled();
				Ui.Answer<DialogChooseItems>(d =>
				{
					CheckedListBox list = Ui.Field<CheckedListBox>(d, "checkedListBox");
					list.SetItemChecked(list.Items.IndexOf("P2"), true);
					Ui.Click(d, "buttonOK");
				});
				DoubleClickTree(main, "Profile curves of the policies");

				FormGraphCurves curves = (FormGraphCurves)project.GraphAdaptatorGetByType(typeof(GraphAdaptatorCurvesPlan2OfTheProfiles)).FormGraph;
				Assert.Equal(new[] { "P2: 100 20" }, Curves(curves));
				Assert.Equal("Scenarios", curves.xLabel);
			}
		}

		[Fact]
		public void ProfileChooserRefusesMoreThanTenItems()
		{
			using (var main = Ui.StartProgram())
			{
				Project project = NewProject(main);
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				for (int i = 1; i <= 11; i++)
					project.ActionList.Add(new global::Alsavo.Elements.Action("A" + i.ToString("00"), "Action " + i, ""));
				project.PolicyList.Add(new Policy("P1", "Policy 1", 1, ""));
				project.MatrixEvalAction = new MatrixDefault(11, 1);
				project.MatrixEvalPolicy = Matrix(new float[,] { { 100, 100 } });
				bool refused = false, mapKept = false;
				Ui.Answer<DialogChooseItems>(d =>
				{
					CheckedListBox list = Ui.Field<CheckedListBox>(d, "checkedListBox");
					for (int i = 0; i < list.Items.Count; i++)
						list.SetItemChecked(i, true);
					Ui.AnswerMessageBox();
					Ui.Click(d, "buttonOK");
					// The limit message was answered and the chooser is still open; the caller's
					// map keeps its unticked states, as a Cancel now would leave it.
					refused = d.Visible;
					mapKept = d.Map.Values.Cast<bool>().All(v => !v);
					list.SetItemChecked(0, false);
					Ui.Click(d, "buttonOK");
				});
				Ui.Field<MenuItem>(main, "menuItemPlan1OfTheProfiles").PerformClick();

				Assert.True(refused);
				Assert.True(mapKept);
				FormGraph curves = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorCurvesPlan1OfTheProfiles)).FormGraph;
				Assert.Equal(10, Curves(curves).Length);
			}
		}

		[Fact]
		public void ProfilesPaintElevenPoliciesAndASingleScenario()
		{
			using (var main = Ui.StartProgram())
			{
				// Eleven policies, as an Excel import of the policy list or a project file may bring,
				// and one scenario: the actions' curves have eleven points, the policies' one.
				Project project = NewProject(main);
				project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
				project.ActionList.Add(new global::Alsavo.Elements.Action("A1", "Action 1", ""));
				MatrixDefault policies = new MatrixDefault(11, 2);
				for (int i = 0; i < 11; i++)
				{
					project.PolicyList.Add(new Policy("P" + (i + 1).ToString("00"), "Policy " + (i + 1), 1, ""));
					policies[i, 0] = policies[i, 1] = 100;
				}
				project.ScenarioList.Add(new Scenario("S1", "Scenario 1", 1, ""));
				project.MatrixEvalAction = Matrix(new float[,] { { 10 } });
				project.MatrixEvalPolicy = policies;
				project.MatrixEvalScenario = Matrix(new float[,] { { 100, 100 } });
				foreach (string item in new[] { "A1", "P01" })
				{
					Ui.Answer<DialogChooseItems>(d =>
					{
						CheckedListBox list = Ui.Field<CheckedListBox>(d, "checkedListBox");
						list.SetItemChecked(list.Items.IndexOf(item), true);
						Ui.Click(d, "buttonOK");
					});
					Ui.Field<MenuItem>(main, item == "A1" ? "menuItemPlan1OfTheProfiles" : "menuItemPlan2OfTheProfiles").PerformClick();
				}

				// Both windows paint.
				foreach (Type type in new[] { typeof(GraphAdaptatorCurvesPlan1OfTheProfiles), typeof(GraphAdaptatorCurvesPlan2OfTheProfiles) })
				{
					Panel panel = Ui.Field<Panel>(project.GraphAdaptatorGetByType(type).FormGraph, "graphicsPanel");
					using (Bitmap bitmap = new Bitmap(panel.Width, panel.Height))
						panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
				}
				Assert.Equal(new[] { "A1: 10 10 10 10 10 10 10 10 10 10 10" }, Curves(project.GraphAdaptatorGetByType(typeof(GraphAdaptatorCurvesPlan1OfTheProfiles)).FormGraph));
				Assert.Equal(new[] { "P01: 100" }, Curves(project.GraphAdaptatorGetByType(typeof(GraphAdaptatorCurvesPlan2OfTheProfiles)).FormGraph));
			}
		}

		[Fact]
		public void SensitivityOfTheActionsPlacesDeviationAgainstMeanAndFollowsItsProperties()
		{
			using (var main = Ui.StartProgram())
			{
				try
				{
					Project project = Small(main);
					Ui.Field<MenuItem>(main, "menuItemPlan1OfSensitivity").PerformClick();
					FormGraphPlan plan = (FormGraphPlan)project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlan1Sensitivity)).FormGraph;

					// (deviation, mean) = A1 (2, 11), A2 (2, 19), A3 (4, 2), scaled to the unit
					// square with the largest mean on top: x = (d - 2)/2, y = 1 - (m - 2)/17.
					Graphic2DTextList labels = Ui.Field<Graphic2DTextList[]>(plan, "_graphic2DList")[0];
					AssertPoint(labels.Get(0), 0, 8f / 17);
					AssertPoint(labels.Get(1), 0, 0);
					AssertPoint(labels.Get(2), 1, 1);

					Ui.Answer<DialogConfiguration>(d =>
					{
						Ui.Field<CheckBox>(d, "checkBoxPlanShowGrid").Checked = false;
						Ui.Field<ComboBox>(d, "comboBoxLabels").Text = "Long label";
						Ui.Click(d, "buttonOK");
					});
					ClickToolBar(plan, "toolBarPlan", "toolBarButtonView");

					labels = Ui.Field<Graphic2DTextList[]>(plan, "_graphic2DList")[0];
					Assert.Equal(new[] { "Action 1", "Action 2", "Action 3" }, labels.Cast<Graphic2DText>().Select(l => l.Text));
					Assert.False(Ui.Field<bool>(plan, "_showGrid"));
				}
				finally
				{
					ResetDisplaySettings();
				}
			}
		}

		[Fact]
		public void SensitivityOfThePoliciesWithAZeroWeightPutsEveryPolicyMidWay()
		{
			using (var main = Ui.StartProgram())
			{
				// With S2 weighing 0 only S1 counts: means P1 = 50, P2 = 100, both deviations 0.
				// All points share one deviation, so they are drawn at mid width.
				Project project = Small(main, 4, 0);
				project.CheckResultEnabled();
				DoubleClickTree(main, "Sensitivity plan of the policies");

				FormGraphPlan plan = (FormGraphPlan)project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlan2Sensitivity)).FormGraph;
				Graphic2DTextList labels = Ui.Field<Graphic2DTextList[]>(plan, "_graphic2DList")[0];
				AssertPoint(labels.Get(0), 0.5f, 1);
				AssertPoint(labels.Get(1), 0.5f, 0);
			}
		}

		[Theory]
		[InlineData("menuItemPlan1OfProximitiesAFC", typeof(GraphAdaptatorPlan1AFC))]
		[InlineData("menuItemPlan2OfProximitiesAFC", typeof(GraphAdaptatorPlan2AFC))]
		public void ProximityPlanOfASymmetricTableHasTheKnownInertias(string menuItem, Type adaptatorType)
		{
			using (var main = Ui.StartProgram())
			{
				Show(main);
				Project project = Symmetric(main);
				Ui.Field<MenuItem>(main, menuItem).PerformClick();
				GraphAdaptator adaptator = project.GraphAdaptatorGetByType(adaptatorType);
				FormGraphPlan plan = (FormGraphPlan)adaptator.FormGraph;

				// Rows first, then columns: row i and column i on one point, and the three apart.
				Graphic2DTextList labels = Ui.Field<Graphic2DTextList[]>(plan, "_graphic2DList")[0];
				Assert.Equal(6, labels.Count);
				for (int i = 0; i < 3; i++)
					AssertPoint(labels.Get(i + 3), labels.Get(i).PointPosition.X, labels.Get(i).PointPosition.Y);
				Assert.NotEqual(labels.Get(0).PointPosition, labels.Get(1).PointPosition);

				Ui.Click(plan, "buttonVP");
				VectorDefault eigenValues = Ui.Field<VectorDefault>(adaptator, "_eigenValues");
				Assert.Equal(3, eigenValues.Height);
				Assert.Equal(4.0 / 9, eigenValues[0], 4);
				Assert.Equal(0.25, eigenValues[1], 4);
				Assert.Equal(0, eigenValues[2], 4);
				DataTable table = Ui.Field<DataTable>(main.ActiveMdiChild, "_dataTable");
				Assert.Equal(new double[] { 64, 36, 0 }, Enumerable.Range(0, 3).Select(i => Row(table, i)[1]));
				Assert.Equal(new double[] { 64, 100, 100 }, Enumerable.Range(0, 3).Select(i => Row(table, i)[2]));
			}
		}

		[Fact]
		public void ProximityPlanLabelsAnswerTheMouseAndTheZoom()
		{
			using (var main = Ui.StartProgram())
			{
				Show(main);
				Project project = Symmetric(main);
				Ui.Field<MenuItem>(main, "menuItemPlan1OfProximitiesAFC").PerformClick();
				FormGraphPlan plan = (FormGraphPlan)project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlan1AFC)).FormGraph;
				Panel panel = Ui.Field<Panel>(plan, "graphPanel");
				Application.DoEvents();

				// The labels drawn are A1..A3 then P1..P3; under the mouse A1 is highlighted, and a
				// click on P2 opens the card of that policy.
				Graphic2DTextList drawn = Ui.Field<Graphic2DTextList>(plan, "_bestLabelDisposition");
				Raise(panel, "OnMouseMove", Mouse(drawn, 0, MouseButtons.None));
				Assert.Equal(0, Ui.Field<int>(plan, "_selectedLabel"));
				string card = null;
				Ui.Answer<DialogPolicy>(d =>
				{
					card = Ui.Field<TextBox>(d, "textBoxShortLabel").Text;
					Ui.Click(d, "buttonCancel");
				});
				Raise(panel, "OnMouseDown", Mouse(drawn, 4, MouseButtons.Left));
				Assert.Equal("P2", card);

				// Zooming in grows the panel by half and the labels with the font.
				float height = drawn.Get(0).Height;
				int width = panel.Width;
				Ui.Click(plan, "ButtonZoomPlus");
				Application.DoEvents();
				Assert.Equal((int)(width * 1.5f), panel.Width);
				Assert.True(Ui.Field<Graphic2DTextList>(plan, "_bestLabelDisposition").Get(0).Height > height);
			}
		}

		[Fact]
		public void ReportConfigurationButtonsChangeTheGridsAndThePlans()
		{
			using (var main = Ui.StartProgram())
			{
				try
				{
					Show(main);
					Project project = Small(main);
					Ui.Answer<DialogGenerateReport>(d =>
					{
						Ui.Answer<DialogConfiguration>(c =>
						{
							Ui.Field<CheckBox>(c, "checkBoxRankDisplay").Checked = true;
							Ui.Field<CheckBox>(c, "checkBoxMatrixShowCaption").Checked = false;
							Ui.Click(c, "buttonOK");
						});
						Ui.Click(d, "buttonConfMatrix");
						Ui.Answer<DialogConfiguration>(c =>
						{
							Ui.Field<CheckBox>(c, "checkBoxPlanShowGrid").Checked = false;
							Ui.Click(c, "buttonOK");
						});
						Ui.Click(d, "buttonConfPlan");
						Ui.Click(d, "buttonCancel");
					});
					Ui.Field<MenuItem>(main, "menuItemGenerateReport").PerformClick();

					Ui.Field<MenuItem>(main, "menuItemPlan1OfProximitiesAFC").PerformClick();
					FormGraph plan = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlan1AFC)).FormGraph;
					Assert.False(Ui.Field<bool>(plan, "_showGrid"));
					// Opening the eigenvalue grid leaves the legend setting as it was.
					Ui.Click(plan, "buttonVP");
					Ui.Field<MenuItem>(main, "menuItemClassificationOfTheActionsAccordingToThePolicies").PerformClick();
					FormGraph grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).FormGraph;
					Assert.Equal(new[] { "P1", "P2", "Mean", "Rank" }, Columns(Ui.Field<DataTable>(grid, "_dataTable")));
					Assert.False(Ui.Field<Label>(grid, "labelLegend").Visible);
				}
				finally
				{
					ResetDisplaySettings();
				}
			}
		}

		[Fact]
		public void ResultsFollowTheListsFromNewOn()
		{
			using (var main = Ui.StartProgram())
			{
				Show(main);
				Project project = NewProject(main);
				MenuItem results = Ui.Field<MenuItem>(main, "menuItemResult");
				MenuItem actionsStudy = Ui.Field<MenuItem>(main, "menuItemStudyOfTheActionsAccordingToThePolicies");
				MenuItem policiesStudy = Ui.Field<MenuItem>(main, "menuItemStudyOfThePoliciesAccordingToTheScenarios");

				// Empty lists: nothing to study, and the tree only says so.
				Assert.False(results.Enabled || actionsStudy.Enabled || policiesStudy.Enabled);
				Ui.AnswerMessageBox();
				DoubleClickTree(main, "Classification of the actions according to the policies");
				Assert.Empty(main.MdiChildren);

				// One action and one policy open the study of the actions, not yet the other.
				AddElement<DialogAction>(main, "menuItemActionAdd", "A1");
				AddElement<DialogPolicy>(main, "menuItemPolicyAdd", "P1");
				Assert.True(results.Enabled && actionsStudy.Enabled);
				Assert.False(policiesStudy.Enabled);

				// Removing the action from its list closes that study again.
				Ui.Field<MenuItem>(main, "menuItemActionList").PerformClick();
				Form list = main.MdiChildren.Single(f => f is FormGraphListAdvanced);
				Ui.Field<ListView>(list, "listView").Items[0].Selected = true;
				Ui.Answer<DialogConfirmation>(d => Ui.Click(d, "buttonOui"));
				Ui.Click(list, "buttonDelete");
				Assert.Empty(project.ActionList);
				Assert.False(actionsStudy.Enabled);
			}
		}

		#region Helpers
		// Buttons answer clicks only on a visible window: the main window is shown, past its tip.
		private static void Show(global::Alsavo.Alsavo main)
		{
			Ui.Answer<DialogTip>(d => d.Close());
			main.Show();
		}

		private static Project NewProject(global::Alsavo.Alsavo main)
		{
			Ui.Answer<DialogProjectName>(d =>
			{
				Ui.Field<TextBox>(d, "textBoxProjectName").Text = "Rivers";
				Ui.Click(d, "buttonOK");
			});
			return main.FileNewProject();
		}

		private static MatrixDefault Matrix(float[,] values)
		{
			MatrixDefault matrix = new MatrixDefault(values.GetLength(0), values.GetLength(1));
			for (int i = 0; i < matrix.Height; i++)
				for (int j = 0; j < matrix.Width; j++)
					matrix[i, j] = values[i, j];
			return matrix;
		}

		private static void AddElement<T>(global::Alsavo.Alsavo main, string menuItem, string label) where T : Form
		{
			Ui.Field<MenuItem>(main, menuItem).PerformClick();
			Form dialog = main.MdiChildren.OfType<T>().Single();
			Ui.Field<TextBox>(dialog, "textBoxShortLabel").Text = label;
			Ui.Field<TextBox>(dialog, "textBoxLongLabel").Text = label + " long";
			TextBox weight = Ui.All<TextBox>(dialog).FirstOrDefault(t => t.Name == "textBoxWeight");
			if (weight != null)
				weight.Text = "1";
			Ui.Click(dialog, "buttonOK");
		}

		private static void DoubleClickTree(global::Alsavo.Alsavo main, string leaf)
		{
			TreeView tree = Ui.Field<TreeView>(main, "treeViewNavigation");
			tree.SelectedNode = All(tree.Nodes).Single(n => n.Text == leaf);
			typeof(global::Alsavo.Alsavo).GetMethod("treeViewNavigation_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(main, new object[] { tree, EventArgs.Empty });
		}

		private static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				yield return node;
				foreach (TreeNode child in All(node.Nodes))
					yield return child;
			}
		}

		// Raises a control's own event, so that the handlers the designer attached run.
		private static void Raise(Control control, string onEvent, EventArgs e)
		{
			typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
				.Invoke(control, new object[] { e });
		}

		private static void ClickToolBar(Form form, string toolBar, string button)
		{
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(Ui.Field<ToolBar>(form, toolBar), new object[] { new ToolBarButtonClickEventArgs(Ui.Field<ToolBarButton>(form, button)) });
		}

		// A point of the label that no other label covers.
		private static MouseEventArgs Mouse(Graphic2DTextList labels, int index, MouseButtons button)
		{
			Func<Graphic2DText, Rectangle> box = l => new Rectangle(l.LabelPositionInt, Size.Truncate(l.Size));
			Rectangle own = box(labels.Get(index));
			Point point = Enumerable.Range(0, own.Width * own.Height)
				.Select(k => new Point(own.X + k % own.Width, own.Y + k / own.Width))
				.First(pt => Enumerable.Range(0, labels.Count).All(i => i == index || !box(labels.Get(i)).Contains(pt)));
			return new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, point.X, point.Y, 0);
		}

		private static DataTable Table(Project project, Type adaptatorType)
		{
			return Ui.Field<DataTable>(project.GraphAdaptatorGetByType(adaptatorType).FormGraph, "_dataTable");
		}

		// The first column holds the row names.
		private static string[] Columns(DataTable table)
		{
			return table.Columns.Cast<DataColumn>().Skip(1).Select(c => c.ColumnName).ToArray();
		}

		private static double[] Row(DataTable table, int row)
		{
			return table.Rows[row].ItemArray.Skip(1).Select(v => Convert.ToDouble(v)).ToArray();
		}

		private static string[] Curves(FormGraph curves)
		{
			return Ui.Field<ArrayList>(Ui.Field<object>(curves, "_curveList"), "_lst").Cast<object>().Select(c =>
			{
				VectorDefault values = Ui.Field<VectorDefault>(c, "_vect");
				return Ui.Field<string>(c, "_text") + ":" + string.Concat(Enumerable.Range(0, values.Height).Select(i => " " + values[i]));
			}).ToArray();
		}

		private static void AssertPoint(Graphic2DText label, float x, float y)
		{
			Assert.Equal(x, label.PointPosition.X, 3);
			Assert.Equal(y, label.PointPosition.Y, 3);
		}

		// The display settings are shared by every window: the tests that change them put them back.
		private static void ResetDisplaySettings()
		{
			GraphAdaptatorDataGridActionsPolicies.RankDisplay = false;
			GraphAdaptatorDataGridPoliciesScenarios.RankDisplay = false;
			GraphAdaptatorDataGrid.LegendVisible = true;
			GraphAdaptatorDataGrid.NameRepresentationType = RepresentationType.shortRepresentation;
			GraphAdaptatorPlan.ShowGrid = true;
			GraphAdaptatorPlan.NameRepresentationType = RepresentationType.shortRepresentation;
		}
		#endregion
	}
}
