/*
 * Builds a small project in the running program and drives report generation and Word export
 * through it. Answers for the report dialog, the save dialog and the message boxes are set up
 * first; then a private menu handler is invoked by reflection. Report generation ends on its own
 * thread, so each report test waits for the last message box. The written file is opened with the
 * Open XML SDK, and the test checks heading styles, the paragraph after each heading, and the
 * embedded pictures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alsavo.Dialogs;
using Alsavo.Elements;
using Alsavo.Matrix;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using Blip = DocumentFormat.OpenXml.Drawing.Blip;

namespace Alsavo.Tests
{
	public class ReportTests
	{
		[Fact]
		public void ReportEditionWritesEveryChapterOfTheProject()
		{
			// A fresh name for each run, so an older report cannot be the one read back.
			// WordprocessingDocument.Open reads it later, so the .doc file is an Open XML package.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
			using (var main = Ui.StartProgram())
			{
				SmallProject(main);
				string caption = null;
				// Everything is checked when the dialog opens; the file comes from its save dialog.
				Ui.Answer<DialogGenerateReport>(d =>
				{
					// Each of the three lists starts with every item checked.
					Assert.All(new[] { "checkedListBoxData", "checkedListBoxUser", "checkedListBoxResult" }, name =>
					{
						CheckedListBox list = Ui.Field<CheckedListBox>(d, name);
						Assert.Equal(list.Items.Count, list.CheckedItems.Count);
					});
					Ui.Click(d, "buttonOK");
				});
				// The save dialog gets its answer first, then the message box that ends the
				// generation.
				Ui.AnswerFileDialog(file);
				Ui.AnswerMessageBox(c => caption = c);
				MenuClick(main, "menuItemGenerateReport_Click");

				// The report is written on its own thread, which ends with the success message.
				Assert.True(Ui.WaitFor(() => caption != null));
				Assert.Equal("Report generation", caption);
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is DialogGenerationInProgress);
			}

			using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
			{
				MainDocumentPart part = doc.MainDocumentPart;
				List<Paragraph> paragraphs = part.Document.Body.Elements<Paragraph>().ToList();
				// Each heading text must appear exactly once under a MorpholHeading style. Because
				// of the &&, Style is read only for paragraphs whose text matches.
				Func<string, Paragraph> heading = text => paragraphs.Single(p => p.InnerText == text && Style(p).StartsWith("MorpholHeading"));
				// Empty paragraphs are skipped unless they hold a Drawing, so a paragraph that is
				// only a picture still counts as the next one.
				Func<Paragraph, Paragraph> next = p => paragraphs.Skip(paragraphs.IndexOf(p) + 1).First(q => q.InnerText != "" || q.Descendants<Drawing>().Any());

				// First page, then the table of contents, and the header of every page.
				Assert.Equal("TitrePagedeGarde", Style(paragraphs.First(p => p.InnerText != "")));
				// InnerText joins the runs with no separator, so the title and the project name
				// run together.
				Assert.Equal("Alsavo reportRivers", paragraphs.First(p => p.InnerText != "").InnerText);
				// The table of contents is a TOC field, found by its field code.
				Assert.Contains(paragraphs, p => p.Descendants<FieldCode>().Any(f => f.Text.StartsWith("TOC")));
				Assert.Equal("Alsavo - Rivers", part.HeaderParts.Single().Header.InnerText);

				foreach (string text in new[] { "Presentation of the participants", "Input data", "Results", "General summary" })
					Assert.Equal("MorpholHeading1", Style(heading(text)));
				// The participant made with "Ann" then "Lee" is listed as "Lee (Ann)".
				Assert.Equal("Lee (Ann)", next(heading("List of participants")).InnerText);
				// Only the first criterion is checked: long label, then the short one in
				// parentheses.
				Assert.Equal("Cost (C1)", next(heading("List of criteria")).InnerText);
				Assert.Equal("The summary of the study.", next(heading("General summary")).InnerText);

				// The evaluation of the actions is a picture of its table, followed by its legend.
				Paragraph evaluation = next(heading("Evaluation of the actions"));
				AssertPicture(part, evaluation);
				Assert.StartsWith("Score each action", next(evaluation).InnerText);

				// Each result of the report file: its chapter, its title, its definition, its table or picture.
				Assert.Equal("MorpholHeading2", Style(heading("Study of the actions according to the policies")));
				Assert.Equal("MorpholHeading2", Style(heading("Study of the policies according to the scenarios")));
				// These are the two chapters' results, four each: a classification, profile
				// curves, sensitivity and proximity.
				foreach (string title in new[] { "Classification of the actions according to the policies", "Profile curves of the actions",
					"Sensitivity plan of the actions", "Proximity plan of the actions and policies (CA)",
					"Classification of the policies according to the scenarios", "Profile curves of the policies",
					"Sensitivity plan of the policies", "Proximity plan of the policies and scenarios (CA)" })
				{
					Paragraph definition = next(heading(title));
					Assert.Equal("MorpholHeading3", Style(heading(title)));
					// Every definition checked here starts with "Th".
					Assert.StartsWith("Th", definition.InnerText);
					AssertPicture(part, next(definition));
				}
			}
		}

		[Fact]
		public void ReportWithoutActionsWritesThePolicyAndScenarioEvaluationsAndPrintsWhenAsked()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
			using (var main = Ui.StartProgram())
			{
				// With no actions, the report has no action evaluation.
				SmallProject(main, false);
				string printCaption = null, caption = null;
				Ui.Answer<DialogGenerateReport>(d =>
				{
					// Fully qualified, because the Wordprocessing namespace also has a CheckBox.
					Ui.Field<System.Windows.Forms.CheckBox>(d, "checkBoxPrint").Checked = true;
					Ui.Click(d, "buttonOK");
				});
				Ui.AnswerFileDialog(file);
				// No program prints here: the print is tried, and its box says that it was cancelled.
				Ui.AnswerMessageBox(c =>
				{
					printCaption = c;
					// This answer is set up from inside the first box's handler, so it waits for a
					// later message box whose caption differs from the print one.
					Ui.Answer(f => f.GetType().Name == "MessageBoxForm" && f.Text != printCaption, f =>
					{
						caption = f.Text;
						Ui.All<Button>(f).First().PerformClick();
					});
				});
				MenuClick(main, "menuItemGenerateReport_Click");

				Assert.True(Ui.WaitFor(() => caption != null));
				Assert.Equal("Microsoft (r) Word", printCaption);
				Assert.Equal("Report generation", caption);
			}

			using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
			{
				// Paragraphs without a style are filtered out before Style is read, since Style
				// does not check for them.
				List<string> headings = doc.MainDocumentPart.Document.Body.Elements<Paragraph>()
					.Where(p => p.ParagraphProperties != null && p.ParagraphProperties.ParagraphStyleId != null && Style(p) == "MorpholHeading2")
					.Select(p => p.InnerText).ToList();
				Assert.DoesNotContain("Evaluation of the actions", headings);
				Assert.Contains("Evaluation of the policies", headings);
				Assert.Contains("Evaluation of the scenarios", headings);
			}
		}

		[Fact]
		public void ReportThatWordCannotWriteShowsTheErrorAndClosesTheProgressDialog()
		{
			using (var main = Ui.StartProgram())
			{
				Project project = SmallProject(main);
				// The report template is missing.
				project.Template = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dotm");
				string caption = null;
				Ui.Answer<DialogGenerateReport>(d => Ui.Click(d, "buttonOK"));
				// A fresh output name, so only the missing template can be the cause of the error.
				Ui.AnswerFileDialog(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc"));
				Ui.AnswerMessageBox(c => caption = c);
				MenuClick(main, "menuItemGenerateReport_Click");

				Assert.True(Ui.WaitFor(() => caption != null));
				Assert.Equal("Error", caption);
				// The progress dialog is closed even when generation fails.
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is DialogGenerationInProgress);
			}
		}

		[Fact]
		public void WordExportOfTheActionGridWritesThePictureOfTheTable()
		{
			// The Word export writes into this folder. The files already there are listed first so
			// the new one can be told apart.
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "__AlsavoTmp");
			Directory.CreateDirectory(folder);
			string[] before = Directory.GetFiles(folder);
			using (var main = Ui.StartProgram())
			{
				Project project = SmallProject(main);
				MenuClick(main, "menuItemEvaluationAction_Click");
				Form grid = project.GraphAdaptatorGetByType(typeof(GraphAdaptators.GraphAdaptatorDataGridEvalAction)).FormGraph;
				ToolBar toolBar = Ui.Field<ToolBar>(grid, "toolBar1");
				// The export button is found by its Tag.
				ToolBarButton export = toolBar.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == "toolBarButtonExportWord");
				// OnButtonClick is protected, so it is invoked by reflection to raise the
				// toolbar's click as a real press would.
				typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(export) });
			}

			// The newest file that was not in the folder before the export.
			string file = Directory.GetFiles(folder).Except(before).OrderBy(File.GetLastWriteTime).Last();
			using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
			{
				List<Paragraph> paragraphs = doc.MainDocumentPart.Document.Body.Elements<Paragraph>().ToList();
				// The export holds exactly one picture, with the legend in the paragraph right
				// after it.
				Paragraph picture = paragraphs.Single(p => p.Descendants<Drawing>().Any());
				AssertPicture(doc.MainDocumentPart, picture);
				Assert.StartsWith("Score each action", paragraphs[paragraphs.IndexOf(picture) + 1].InnerText);
			}
		}

		// Two criteria, actions (unless left out), policies and scenarios, their evaluations, a user and a summary.
		private static Project SmallProject(global::Alsavo.Alsavo main, bool actions = true)
		{
			Ui.Answer<DialogProjectName>(d =>
			{
				Ui.Field<TextBox>(d, "textBoxProjectName").Text = "Rivers";
				Ui.Click(d, "buttonOK");
			});
			Project project = main.FileNewProject();
			project.CriterionList.Add(new Criterion("C1", "Cost", 1, ""));
			project.CriterionList.Add(new Criterion("C2", "Risk", 2, ""));
			if (actions)
			{
				project.ActionList.Add(new Elements.Action("A1", "Dam", ""));
				project.ActionList.Add(new Elements.Action("A2", "Dyke", ""));
				// One row per action and one column per criterion: A1 scores 12 and 4, A2 scores 8
				// and 16.
				project.MatrixEvalAction = Matrix(new float[,] { { 12, 4 }, { 8, 16 } });
			}
			project.PolicyList.Add(new Policy("P1", "Green", 1, ""));
			project.PolicyList.Add(new Policy("P2", "Cheap", 2, ""));
			project.ScenarioList.Add(new Scenario("S1", "Wet", 1, ""));
			project.ScenarioList.Add(new Scenario("S2", "Dry", 1, ""));
			project.UserList.Add(new User("Ann", "Lee", "ann@example.org", "", "", "", "", "", ""));
			project.Abstract = "The summary of the study.";
			// Column 0 of the policies and scenarios holds the sum of the points.
			project.MatrixEvalPolicy = Matrix(new float[,] { { 100, 40, 60 }, { 100, 70, 30 } });
			project.MatrixEvalScenario = Matrix(new float[,] { { 100, 50, 50 }, { 100, 20, 80 } });
			// Called only after every list and grid is set.
			project.CheckResultEnabled();
			return project;
		}

		private static MatrixDefault Matrix(float[,] values)
		{
			// GetLength(0) gives the rows and GetLength(1) the columns, so { { 100, 40, 60 }, {
			// 100, 70, 30 } } makes a 2 by 3 matrix.
			var matrix = new MatrixDefault(values.GetLength(0), values.GetLength(1));
			for (int i = 0; i < values.GetLength(0); i++)
				for (int j = 0; j < values.GetLength(1); j++)
					matrix[i, j] = values[i, j];
			return matrix;
		}

		private static void MenuClick(Form main, string handler)
		{
			// Passes the form as the sender, as its menu events would. A wrong handler name makes
			// GetMethod return null, and Invoke then throws.
			main.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { main, EventArgs.Empty });
		}

		private static string Style(Paragraph paragraph)
		{
			// Reads the style id without null checks, so it is only given paragraphs that carry a
			// style.
			return paragraph.ParagraphProperties.ParagraphStyleId.Val.Value;
		}

		// The paragraph holds a picture of the package that shows something: its lines and text are dark.
		private static void AssertPicture(MainDocumentPart part, Paragraph paragraph)
		{
			// The picture's relationship id leads to the image part that holds its bytes.
			string id = paragraph.Descendants<Blip>().Single().Embed.Value;
			using (Stream stream = part.GetPartById(id).GetStream())
			using (var picture = new System.Drawing.Bitmap(stream))
			{
				bool dark = false;
				// Stops at the first pixel that is not transparent and has a brightness under 0.3.
				// A black pixel (brightness 0) counts; a white one (1.0) does not, so a blank
				// white picture fails.
				for (int x = 0; x < picture.Width && !dark; x++)
					for (int y = 0; y < picture.Height && !dark; y++)
						dark = picture.GetPixel(x, y).A > 0 && picture.GetPixel(x, y).GetBrightness() < 0.3;
				Assert.True(dark);
			}
		}
	}
}
