/*
 * Drives the running program through the Ui helpers: each Ui.Answer is set up before the call that
 * opens its dialog, and Ui.Field reads private controls by name. One test checks the main window's
 * labels and which menus a new project turns on. The other clicks the About dialog's link while
 * that dialog is open.
 */
using System.Windows.Forms;
using Alsavo.Dialogs;
using Xunit;

namespace Alsavo.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void MainFormShowsEnglishMenusAndFileNewNamesTheProject()
		{
			using (var main = Ui.StartProgram())
			{
				// The labels come from the shipped message file, not the keys themselves.
				Assert.Equal("&File", main.Menu.MenuItems[0].Text);
				// Message keys have dots, as in Element.LongLabel, so a node text with no dot
				// shows a translated label.
				Assert.DoesNotContain(".", ((TreeView)Ui.Field<TreeView>(main, "treeViewNavigation")).Nodes[1].Text);
				Assert.False(Ui.Field<MenuItem>(main, "menuItemData").Enabled);

				Ui.Answer<DialogProjectName>(d =>
				{
					Ui.Field<TextBox>(d, "textBoxProjectName").Text = "Rivers";
					Ui.Click(d, "buttonOK");
				});
				Project project = main.FileNewProject();

				Assert.Equal("Rivers", project.ProjectName);
				// The title puts two spaces on each side of the dash.
				Assert.Equal("Alsavo  -  Rivers", main.Text);
				Assert.True(Ui.Field<MenuItem>(main, "menuItemData").Enabled);
				Assert.True(Ui.Field<MenuItem>(main, "menuItemWindows").Enabled);
			}
		}

		[Fact]
		public void AboutLinkThatNoBrowserCanOpenLeavesTheDialogOpen()
		{
			using (var main = Ui.StartProgram())
			{
				System.Exception clicked = null;
				bool open = false;
				Ui.Answer<DialogAbout>(d =>
				{
					LinkLabel link = Ui.Field<LinkLabel>(d, "linkLabelOutils");
					// Record.Exception keeps whatever the click throws, so the test can still see
					// whether the dialog stayed open.
					clicked = Record.Exception(() => Ui.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0])));
					open = d.Visible;
					d.Close();
				});
				Ui.Field<MenuItem>(main, "menuItemHelpAbout").PerformClick();
				Assert.Null(clicked);
				Assert.True(open);
			}
		}
	}
}
