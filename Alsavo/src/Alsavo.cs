/*
 * Runs the program's main MDI window: the constructor picks a language data folder, loads the
 * message table, swaps design-time texts and tree keys for localized labels and disables the
 * project commands. One Project at a time is held in _project; New, Open, Save, Save As and Close
 * create, load, write or drop it, while MenusEnable and MenusDisable switch the commands that need
 * it. Menu items, toolbar buttons matched by Tag and tree double-clicks matched by localized
 * FullPath reach the same handlers. These open MDI dialogs or refresh the project's view adaptor
 * for a type, and auto-create handlers append numbered elements and grow the evaluation grids in
 * step.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml;

using Alsavo.Elements;
using Alsavo.ElementLists;
using Alsavo.Dialogs;
using Alsavo.GraphAdaptators;

namespace Alsavo
{
	/// <summary>
	/// The form is the MDI container for every dialog and view it opens: each one it shows
	/// non-modally gets MdiParent set to this form, so the Window menu (MdiList) lists them and the
	/// close loops in New, Open and Close reach them all.
	/// </summary>
	public class Alsavo : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are the upper bounds used by the auto-create dialogs and the item chooser.
		/// </summary>
		public const int MAX_ACTIONS = 50;
		/// <summary>
		/// This class-level limit of 10 is what the profile-plan item chooser receives; criterion
		/// auto-creation checks Project.MAX_CRITERIA instead, so changing this value does not
		/// change that check.
		/// </summary>
		public const int MAX_CRITERIA = 10;
		public const int MAX_POLICIES = 50;
		public const int MAX_SCENARIOS = 50;

		#region Events
		/// <summary>
		/// Read once when the type is initialized; it prefixes the report template path and is
		/// copied into each project's StartupPath after New and Open.
		/// </summary>
		static string _startupPath = Application.StartupPath;
		/// <summary>
		/// Chooses the data folder in the constructor's switch. The value must equal one of the
		/// four case labels exactly; any other value loads no message file, and no AlsavoMsg
		/// element is then found to fill the label table.
		/// </summary>
		static string _language = "English";  
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton toolBarButtonFileNew;
		private System.Windows.Forms.ToolBarButton toolBarButtonFileOpen;
		private System.Windows.Forms.ToolBarButton toolBarButtonFilePrint;
		private System.Windows.Forms.ToolBarButton toolBarButtonFileSave;
		private System.Windows.Forms.ToolBarButton toolBarButtonSeparator1;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemAboutAbout;
		private System.Windows.Forms.MenuItem menuItemWindowsCourant1;
		private System.Windows.Forms.MenuItem menuItemAffichage;
		private System.Windows.Forms.MenuItem menuItemSuivi;
		#endregion
		#region Events
		private System.Windows.Forms.MainMenu mainMenu;

		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemFileNew;
		private System.Windows.Forms.MenuItem menuItemFileOpen;
		private System.Windows.Forms.MenuItem menuItemFileClose;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemFileSave;
		private System.Windows.Forms.MenuItem menuItemFileSaveAs;
		private System.Windows.Forms.MenuItem menuItemFileSeparator2;
		private System.Windows.Forms.MenuItem menuItemGenerateReport;
		private System.Windows.Forms.MenuItem menuItemFilePrint;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItemFileQuit;

		private System.Windows.Forms.MenuItem menuItemEdition;
		private System.Windows.Forms.MenuItem menuItemCancel;
		private System.Windows.Forms.MenuItem menuItemFileCut;
		private System.Windows.Forms.MenuItem menuItemFileCopy;
		private System.Windows.Forms.MenuItem menuItemFilePaste;
		private System.Windows.Forms.MenuItem menuItemFileDelete;
		private System.Windows.Forms.MenuItem menuItemEditionSeparator1;
		private System.Windows.Forms.MenuItem menuItemFileSelectAll;

		private System.Windows.Forms.MenuItem menuItemView;
		private System.Windows.Forms.MenuItem menuItemViewTools;
		private System.Windows.Forms.MenuItem menuItemViewState;
		private System.Windows.Forms.MenuItem menuItemViewTree;

		private System.Windows.Forms.MenuItem menuItemData;
		private System.Windows.Forms.MenuItem menuItemDataProjectName;
		private System.Windows.Forms.MenuItem menuItem16;

		private System.Windows.Forms.MenuItem menuItemResult;
		private System.Windows.Forms.MenuItem menuItemFollow;

		private System.Windows.Forms.MenuItem menuItemNewAtelier;
		private System.Windows.Forms.MenuItem menuItemUsersList;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemSynthese;

		private System.Windows.Forms.MenuItem menuItemWindows;
		private System.Windows.Forms.MenuItem menuItemWindowsCascade;
		private System.Windows.Forms.MenuItem menuItemMosaiqueHorizontale;
		private System.Windows.Forms.MenuItem menuItemMosaiqueVerticale;
		private System.Windows.Forms.MenuItem menuItemWindowsReduce;

		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemHelpHelp;
		private System.Windows.Forms.MenuItem menuItemHelpAbout;

		private System.Windows.Forms.MenuItem menuItemCriterion;
		private System.Windows.Forms.MenuItem menuItemCriterionAdd;
		private System.Windows.Forms.MenuItem menuItemCriterionList;
		private System.Windows.Forms.MenuItem menuItemCriterionAutoCreate;

		private System.Windows.Forms.MenuItem menuItemAction;
		private System.Windows.Forms.MenuItem menuItemActionAdd;
		private System.Windows.Forms.MenuItem menuItemActionList;
		private System.Windows.Forms.MenuItem menuItemActionAutoCreate;

		private System.Windows.Forms.MenuItem menuItemPolicy;
		private System.Windows.Forms.MenuItem menuItemPolicyAdd;
		private System.Windows.Forms.MenuItem menuItemPolicyList;
		private System.Windows.Forms.MenuItem menuItemPolicyAutoCreate;

		private System.Windows.Forms.MenuItem menuItemScenario;
		private System.Windows.Forms.MenuItem menuItemScenarioAdd;
		private System.Windows.Forms.MenuItem menuItemScenarioList;
		private System.Windows.Forms.MenuItem menuItemScenarioAutoCreate;

		private System.Windows.Forms.MenuItem menuItemEvaluationAction;
		private System.Windows.Forms.MenuItem menuItemEvaluationPolicy;
		private System.Windows.Forms.MenuItem menuItemEvaluationScenario;

		private System.Windows.Forms.MenuItem menuItemStudyOfTheActionsAccordingToThePolicies;
		private System.Windows.Forms.MenuItem menuItemStudyOfThePoliciesAccordingToTheScenarios;
		private System.Windows.Forms.MenuItem menuItemClassificationOfTheActionsAccordingToThePolicies;

		private System.Windows.Forms.MenuItem menuItemPlan1OfTheProfiles;
		private System.Windows.Forms.MenuItem menuItemPlan1OfSensitivity;
		private System.Windows.Forms.MenuItem menuItemPlan1OfProximitiesAFC;

		private System.Windows.Forms.MenuItem menuItemPlan2OfProximitiesAFC;
		private System.Windows.Forms.MenuItem menuItemPlan2OfSensitivity;
		private System.Windows.Forms.MenuItem menuItemPlan2OfTheProfiles;

		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button buttonEscapeSimulation;
		private System.Windows.Forms.TreeView treeViewNavigation;

		private System.Windows.Forms.ImageList iconList;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.HelpProvider helpProvider;
		/// <summary>
		/// Filled with two icons at the end of the constructor under the keys "UserList" and
		/// "ResultList", and read back only through the UserListIcon and ResultListIcon properties.
		/// </summary>
		private System.Collections.Hashtable _iconList = new Hashtable();
		/// <summary>
		/// The compiled help path for the current language; Help.ShowHelp uses it for the Help
		/// menu, the Help toolbar button and the help tree node, and the HelpProvider uses it for
		/// F1.
		/// </summary>
		private string _helpFile;
		/// <summary>
		/// The one open project, or null when none is open. Handlers that dereference it without a
		/// check are reached through the Data, Results, Workgroup and Window menus, the data
		/// toolbar buttons or the tree, and MenusDisable switches all of these off while it is
		/// null.
		/// </summary>
		private Project _project;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.ComponentModel.IContainer components;
		private static string _textScreen;
		private static string _textLink;
		private static string _linkPdf;
		private static string _startBitmap;
		/// <summary>
		/// Set by the constructor to the absolute path of the report template inside the chosen
		/// language folder, for example StartupPath plus \data_en\Alsavo.dotm for English.
		/// </summary>
		public static string template_name;
		public static string xml_report_name;
		private MenuItem menuItemClassificationOfThePoliciesAccordingToTheScenarios;
		private ToolBarButton toolBarButtonDataCriterion;
		private ToolBarButton toolBarButtonDataAction;
		private ToolBarButton toolBarButtonDataPolicy;
		private ToolBarButton toolBarButtonSeparator3;
		private ToolBarButton toolBarButtonHelp;
		private ToolBarButton toolBarButtonDataScenario;
		#endregion
		/// <summary>
		/// The order of steps matters here. The message table has to exist before any GetMsg call,
		/// and the controls have to exist, so InitializeComponent must run, before their texts are
		/// replaced. InitTreeView then turns each node key into its label, which the navigation
		/// handlers rely on.
		/// </summary>
		public Alsavo()
		{
			//Initialize: xmlLabels
			XmlDocument msgDocument = new XmlDocument();
			// Each language selects its own data folder for help, messages, report template and
			// report XML. The report XML path stays relative to the startup path.
			switch (_language)
			{
				case "French":
					// Every help, message and template path is built from the startup folder plus
					// one language subfolder, so all four files must be present in each shipped
					// language folder.
					_helpFile = Application.StartupPath+"\\data\\Alsavo-help.chm";
					msgDocument.Load(Application.StartupPath+"\\data\\Alsavo_msg.xml");
					template_name = _startupPath + @"\data\Alsavo.dotm";
					xml_report_name = @"\data\Alsavo_report.xml";
					break;
				case "English":
					_helpFile = Application.StartupPath+"\\data_en\\Alsavo-help.chm";
					msgDocument.Load(Application.StartupPath+"\\data_en\\Alsavo_msg.xml");
					template_name = _startupPath + @"\data_en\Alsavo.dotm";
					xml_report_name = @"\data_en\Alsavo_report.xml";
					break;
				case "Spanish":
					_helpFile = Application.StartupPath+"\\data_sp\\Alsavo-help.chm";
					msgDocument.Load(Application.StartupPath+"\\data_sp\\Alsavo_msg.xml");
					template_name = _startupPath + @"\data_sp\Alsavo.dotm";
					xml_report_name = @"\data_sp\Alsavo_report.xml";
					break;
				case "Portuguese":
					_helpFile = Application.StartupPath+"\\data_pt\\Alsavo-help.chm";
					msgDocument.Load(Application.StartupPath+"\\data_pt\\Alsavo_msg.xml");
					template_name = _startupPath + @"\data_pt\Alsavo.dotm";
					xml_report_name = @"\data_pt\Alsavo_report.xml";
					break;
			}

			// The message table must be loaded before any GetMsg call, including the label setup
			// and InitTreeView below.
			XmlNodeList xmlNodeList = msgDocument.GetElementsByTagName("AlsavoMsg");
			// Only the children of the first AlsavoMsg element are loaded into the label table;
			// other AlsavoMsg elements are ignored.
			XmlLabelHandler.InitHashByNodes(xmlNodeList[0].ChildNodes);

			//Required for Windows Form Designer support
			InitializeComponent();

			//Language.
			menuItemFile.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File");
			// The "..." suffix is appended to items that open a dialog first (New, Open, Save As,
			// report, print); the other labels are used as loaded.
			menuItemFileNew.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.New")+"...";
			menuItemFileOpen.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.Open")+"...";
			menuItemFileClose.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.Close");
			menuItemFileSave.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.Save");
			menuItemFileSaveAs.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.SaveAs")+"...";
			menuItemGenerateReport.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.ReportEdition")+"...";
			menuItemFilePrint.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.Print")+"...";
			menuItemFileQuit.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.Quit");
			menuItemEdition.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Edit");
			menuItemCancel.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Edit.Cancel");
			menuItemFileCut.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Edit.Cut");
			menuItemFileCopy.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Edit.Copy");
			menuItemFilePaste.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Edit.Paste");
			menuItemFileDelete.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Edit.Delete");
			menuItemFileSelectAll.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Edit.SelectAll");
			menuItemView.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.View");
			menuItemViewTools.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.View.ToolBar");
			menuItemViewState.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.View.StatusBar");
			menuItemViewTree.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.View.TreeView");
			menuItemData.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data");
			menuItemDataProjectName.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.ProjectName");
			menuItemCriterion.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Criteria");
			menuItemCriterionAdd.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Criteria.Add");
			menuItemCriterionList.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Criteria.List");
			// The same "Autocreate" key labels all four auto-create items, so one translation
			// serves criteria, actions, policies and scenarios.
			menuItemCriterionAutoCreate.Text = XmlLabelHandler.GetMsg("Autocreate");
			menuItemAction.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Actions");
			menuItemActionAdd.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Actions.Add");
			menuItemActionList.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Actions.List");
			menuItemActionAutoCreate.Text = XmlLabelHandler.GetMsg("Autocreate");
			menuItemPolicy.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Policies");
			menuItemPolicyAdd.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Policies.Add");
			menuItemPolicyList.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Policies.List");
			menuItemPolicyAutoCreate.Text = XmlLabelHandler.GetMsg("Autocreate");			
			menuItemScenario.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Scenarios");
			menuItemScenarioAdd.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Scenarios.Add");
			menuItemScenarioList.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Scenarios.List");
			menuItemScenarioAutoCreate.Text = XmlLabelHandler.GetMsg("Autocreate");
			menuItemEvaluationAction.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationAction");
			menuItemEvaluationPolicy.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationPolicy");
			menuItemEvaluationScenario.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationScenario");
			menuItemStudyOfTheActionsAccordingToThePolicies.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.StudyOfTheActionsAccordingToThePolicies");
			menuItemClassificationOfTheActionsAccordingToThePolicies.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.ClassificationOfTheActionsAccordingToThePolicies");
			menuItemPlan1OfTheProfiles.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfTheProfiles");
			menuItemPlan1OfSensitivity.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfSensitivity");
			menuItemPlan1OfProximitiesAFC.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfProximitiesAFC");
			menuItemStudyOfThePoliciesAccordingToTheScenarios.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.StudyOfThePoliciesAccordingToTheScenarios");
			menuItemClassificationOfThePoliciesAccordingToTheScenarios.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.ClassificationOfThePoliciesAccordingToTheScenarios");
			menuItemPlan2OfTheProfiles.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfTheProfiles");
			menuItemPlan2OfSensitivity.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfSensitivity");
			menuItemPlan2OfProximitiesAFC.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfProximitiesAFC");
			menuItemResult.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Results");

			menuItemFollow.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup");
			menuItemNewAtelier.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.Add");
			menuItemUsersList.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.List");
			menuItemSynthese.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.Abstract");
			menuItemWindows.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Window");
			menuItemWindowsCascade.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Window.Cascade");
			menuItemMosaiqueHorizontale.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Window.TileH");
			menuItemMosaiqueVerticale.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Window.TileV");
			menuItemWindowsReduce.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Window.MinimizeAll");
			menuItemHelp.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Help");
			menuItemHelpHelp.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Help.Help");
			menuItemHelpAbout.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Help.About");

			// The button gets its label even though MenusDisable keeps it hidden; nothing in this
			// form shows it again.
			buttonEscapeSimulation.Text = XmlLabelHandler.GetMsg("Alsavo.Button.EscapeSimulation");

			toolBarButtonFileNew.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.New");
			toolBarButtonFileOpen.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.Open");
			toolBarButtonFilePrint.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.Print");
			toolBarButtonFileSave.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.Save");
			toolBarButtonDataCriterion.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.CriterionList");
			toolBarButtonDataAction.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.ActionList");
			toolBarButtonDataScenario.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.ScenarioList");
			toolBarButtonDataPolicy.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.PolicyList");
			toolBarButtonHelp.ToolTipText = XmlLabelHandler.GetMsg("Alsavo.ToolTip.Help");
			// This must run exactly once: after it, node texts are labels, not keys, and a second
			// pass would look those labels up as keys.
			this.InitTreeView(this.treeViewNavigation.Nodes);

			// The form starts with no project, so only New, Open, Help and Quit stay usable.
			MenusDisable();

			// Set up the help file
			this.helpProvider.HelpNamespace = _helpFile;
			// F1 on the main form opens the help file selected for the current language.
			this.helpProvider.SetShowHelp(this, true);
			// The same HelpProvider is shared, so other forms can attach help to it.
			InterfaceHelp.HelpP = this.helpProvider;

			// The bare title is set here; New and Open later add the project name to it, and Close
			// restores this text.
			this.Text = "Alsavo";
			// The same default status text is restored by Close; LoadFile prefixes it with the
			// loaded file's path.
			this.statusBar.Text = "© WELVETEC-QUANENIX-ALSAVO";
			// Index 1 is the help node; the nodes with empty text act as spacers between entries.
			treeViewNavigation.SelectedNode = treeViewNavigation.Nodes[1];

			// Slots 0 and 1 of iconList supply the user list and result list icons exposed by the
			// properties below.
			this._iconList["UserList"] = Icon.FromHandle(GetIconAtIndex(0).GetHicon());
			// Icon.FromHandle wraps the HICON that GetHicon creates from the image list bitmap, so
			// both icons come from slots 0 and 1 of iconList.
			this._iconList["ResultList"] = Icon.FromHandle(GetIconAtIndex(1).GetHicon());
		}


		/// <summary>
		/// Only the components container is disposed explicitly here; it holds the two image lists
		/// created with it in InitializeComponent, and the base class disposes the form's controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Windows Forms and its common dialogs require the single-threaded apartment on the UI
		/// thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run shows the form and pumps messages until the main window closes, so
			// Main returns only at shutdown.
			Application.Run(new Alsavo());
		}

		#region XXX (Fonctions)
		/// <summary>
		/// Returns false when the user cancels or when Yes could not save. Yes saves first and No
		/// discards the changes; both let the caller go on.
		/// </summary>
		private bool AskForQuit()
		{
			// HasChanged is read on the Project type itself, not on _project, so the change flag
			// is shared rather than kept per project.
			if (this._project != null && Project.HasChanged)
			{
				// Yes, No or Cancel comes back from the confirmation dialog; No falls through to
				// return true without saving.
				DialogResult result = ConfirmationAsk();
				if (result == DialogResult.Yes)
					return this.FileSaveProject();
				else if (result == DialogResult.Cancel)
					return false;
			}

			return true;        
		}

		private Bitmap GetIconAtIndex(int idx)
		{
			// ImageList.Images hands back an Image, and images held by an ImageList come back as
			// bitmaps, so the cast holds; an index past the list's count throws.
			return (Bitmap)(iconList.Images[idx]);
		}

		/// <summary>
		/// Puts the window into its no-project state: every command that needs _project is disabled
		/// or hidden, and New and Open are the only file commands left enabled.
		/// </summary>
		private void MenusDisable()
		{
			this.menuItemEdition.Enabled = false;
			this.menuItemAffichage.Enabled = false;
			this.menuItemData.Enabled = false;
			this.menuItemResult.Enabled = false;
			this.menuItemSuivi.Enabled = false;
			this.menuItemWindows.Enabled = false;
			this.menuItemFileSave.Enabled = false;
			this.menuItemFileSaveAs.Enabled = false;
			this.menuItemGenerateReport.Enabled = false;
			this.menuItemFilePrint.Enabled = false;
			this.menuItemFollow.Enabled = false;
			this.treeViewNavigation.Enabled = false;
			this.menuItemFileClose.Enabled = false;
			this.buttonEscapeSimulation.Visible = false;
			this.toolBarButtonFilePrint.Enabled = false;
			// New and Open are switched back on here because MenusEnable turns them off while a
			// project is open.
			this.toolBarButtonFileNew.Enabled = true;
			this.toolBarButtonFileOpen.Enabled = true;
			this.menuItemFileNew.Enabled = true;
			this.menuItemFileOpen.Enabled = true;
            this.toolBarButtonFileSave.Enabled = false;
			this.toolBarButtonDataCriterion.Enabled = false;
			this.toolBarButtonDataAction.Enabled = false;
			this.toolBarButtonDataPolicy.Enabled = false;
			this.toolBarButtonDataScenario.Enabled = false;
		}

		#region "Lancement des formulaires"
		/// <summary>
		/// Walks the tree depth-first, replacing each node's key text before descending into its
		/// children, so nested Results leaves are translated too.
		/// </summary>
		private void InitTreeView(TreeNodeCollection nodeList)
		{
			foreach (TreeNode node in nodeList)
			{
				// At design time each node's Text is a message key. It is swapped for the
				// localized label with '&' removed, and the navigation handlers compare FullPath
				// against labels stripped the same way, so both sides must keep stripping '&'.
				node.Text = XmlLabelHandler.GetMsg(node.Text).Replace("&", "");
				if (node.Nodes.Count > 0)
					this.InitTreeView(node.Nodes);
			}
		}

		/// <summary>
		/// Every exception raised while finding or refreshing the adaptor is caught here and shown
		/// as a message box, including the one raised when no project is open and _project is null.
		/// </summary>
		private void LaunchGraph(System.Type type)
		{
			try
			{
				// The adaptor is looked up per type on the project; when none exists for the type,
				// nothing happens.
				GraphAdaptator graphAdaptator = this._project.GraphAdaptatorGetByType(type);
				if (graphAdaptator != null)
				{
					// The profile curve views are refreshed without bringing an existing window to
					// the front. The chart is redrawn from the item map that was chosen just
					// before.
					if (type == typeof(GraphAdaptatorCurvesPlan1OfTheProfiles) || type == typeof(GraphAdaptatorCurvesPlan2OfTheProfiles)) {
						// Profile curves return straight after the refresh, so the Focus step
						// below is skipped for them.
						graphAdaptator.UpdateData();
						return;
					} else {
						
						// An already open window is focused and refreshed rather than opened a
						// second time.
						if (graphAdaptator.FormGraph != null)
							graphAdaptator.FormGraph.Focus();
						// UpdateData runs for every other view type whether or not a window was
						// already open.
						graphAdaptator.UpdateData();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Public entry to LaunchGraph for other code. Since LaunchGraph reports its own
		/// exceptions, the try blocks placed around calls to this wrapper only see errors raised
		/// outside it, for example in SelectElementMapAndLaunchCurveAdaptator.
		/// </summary>
		public void LaunchGraphAdaptator(System.Type type)
		{
			LaunchGraph(type);
		}

		/// <summary>
		/// Switches the whole Results menu; the two study sub-menus are switched separately by
		/// CheckResultPolicyEnabled and CheckResultScenarioEnabled.
		/// </summary>
		public void CheckResultEnabled(bool enabled)
		{
			this.menuItemResult.Enabled = enabled;
		}
		#endregion

		#region "EVENTS"
		/// <summary>
		/// The dispatch relies on the Tag string, not on the button object, so renaming a field
		/// does not break it but changing a Tag does.
		/// </summary>
		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			//Reduces the string.
			string name = e.Button.Tag.ToString();
			// Tags all start with the 13-character prefix "toolBarButton", which is cut off here,
			// so "toolBarButtonFileNew" becomes "FileNew". A new button needs a Tag with that
			// prefix and a matching branch below, or it does nothing.
			name = name.Substring(13);
			// Separator buttons also carry Tags, such as "toolBarButtonSeparator1" giving
			// "Separator1", which match no branch and do nothing.
			if (name == "FileNew")
				FileNewProject();
			else if (name == "FileOpen")
				FileOpenProject();
			else if (name == "FilePrint")
				this.FilePrintCurrentWindow();
			else if (name == "FileSave")
				this.FileSaveProject();
			else if (name == "DataAction")
				this.menuItemActionList_Click(sender, null);
			else if (name == "DataCriterion")
				this.menuItemCriterionList_Click(sender, null);
			else if (name == "DataPolicy")
				this.menuItemPolicyList_Click(sender, null);
			else if (name == "DataScenario")
				this.menuItemScenarioList_Click(sender, null);
			else if (name == "Help")
							Help.ShowHelp(this, this._helpFile);
		}

		/// <summary>
		/// FullPath is the localized label chain produced by InitTreeView, so every handler below
		/// compares against labels, never against keys.
		/// </summary>
		private void treeViewNavigation_DoubleClick(object sender, EventArgs e)
		{        
			// The handlers are tried in order and each returns true once it has handled the path,
			// which stops the chain. The report handler is the fallback, and a path none of them
			// recognises does nothing.
			if (!treeViewNavigation_HelpHandle(sender, e, treeViewNavigation.SelectedNode.FullPath)) 
				if(!treeViewNavigation_UsersHandle(sender, e, treeViewNavigation.SelectedNode.FullPath))
					if(!treeViewNavigation_DataInputHandle(sender, e, treeViewNavigation.SelectedNode.FullPath))
						if(!treeViewNavigation_ResultsHandle(sender, e, treeViewNavigation.SelectedNode.FullPath))
							if(!treeViewNavigation_SynthesisHandle(sender, e, treeViewNavigation.SelectedNode.FullPath))
								   treeViewNavigation_ReportHandle(sender, e, treeViewNavigation.SelectedNode.FullPath);
		}

		/// <summary>
		/// StartsWith makes the help node and anything beneath it open the help file.
		/// </summary>
		private bool treeViewNavigation_HelpHandle(object sender, EventArgs e, string selected)
		{
			string UnderstandingAlsavoNode = XmlLabelHandler.GetMsg("Alsavo.TreeView.UnderstandingAlsavo");
			if (!selected.StartsWith(UnderstandingAlsavoNode))
				return false;
			Help.ShowHelp(this, this._helpFile);
			return true;
		}

		private bool treeViewNavigation_UsersHandle(object sender, EventArgs e, string selected)
		{
			// Exact equality matches only the top-level workgroup node, not anything below it.
			if (selected == XmlLabelHandler.GetMsg("Alsavo.TreeView.Workgroup"))
			{
				this.menuItemUsersList_Click(sender, e);
				return true;
			}
			return false;
		}

		private bool treeViewNavigation_DataInputHandle(object sender, EventArgs e, string selected)
		{
			string DataNode = XmlLabelHandler.GetMsg("Alsavo.TreeView.Data");
			// Double-clicking the Data node itself leaves the length test equal, so it is not
			// handled and the chain moves on.
			if (!selected.StartsWith(DataNode) || selected.Length == DataNode.Length)
				return false;
			// FullPath joins levels with the tree's path separator, so the +1 skips that one
			// separator character. For example, if the Data label is 4 characters long,
			// "Data\Actions" yields "Actions".
			string subNode = selected.Substring(DataNode.Length+1,selected.Length-DataNode.Length-1);
			// The leaf labels are rebuilt from the same Menu keys the tree nodes were created
			// with, and stripped of '&' in the same way, which is why the comparison can be exact.
			if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Actions").Replace("&", ""))
					this.menuItemActionList_Click(sender, e);
			else if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Criteria").Replace("&", "")) 
					this.menuItemCriterionList_Click(sender, e);
			else if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Policies").Replace("&", "")) 
					this.menuItemPolicyList_Click(sender, e);
			else if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Data.Scenarios").Replace("&", "")) 
					this.menuItemScenarioList_Click(sender, e);
			else if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationAction").Replace("&", "")) 
					this.menuItemEvaluationAction_Click(sender, e);
			else if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationPolicy").Replace("&", "")) 
					this.menuItemEvaluationPolicy_Click(sender, e);
			else if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationScenario").Replace("&", "")) 
					this.menuItemEvaluationScenario_Click(sender, e);
			else
				return false;
			// Reached only when one of the seven leaf labels matched and its handler ran.
			return true;
		}

		/// <summary>
		/// Results paths have two levels below the root: a study node, then a leaf. Each level is
		/// peeled off by prefix length plus one separator before the leaf is compared.
		/// </summary>
		private bool treeViewNavigation_ResultsHandle(object sender, EventArgs e, string selected)
		{
			string ResultsNode = XmlLabelHandler.GetMsg("Alsavo.TreeView.Results");
			if (!selected.StartsWith(ResultsNode) || selected.Length == ResultsNode.Length)
				return false;
			// For example, a path of the form Results label, separator, study label, separator,
			// leaf leaves "study label, separator, leaf" here.
			string subNode = selected.Substring(ResultsNode.Length+1, selected.Length-ResultsNode.Length-1);
			//Resultats
			string StudyOfTheActionsAccordingToThePoliciesNode = XmlLabelHandler.GetMsg("Alsavo.TreeView.Results.StudyOfTheActionsAccordingToThePolicies");
			string StudyOfThePoliciesAccordingToTheScenariosNode = XmlLabelHandler.GetMsg("Alsavo.TreeView.Results.StudyOfThePoliciesAccordingToTheScenarios");
			// The study node itself has the same length as its label and so is skipped; only its
			// children pass this test.
			if (subNode.StartsWith(StudyOfTheActionsAccordingToThePoliciesNode) && subNode.Length != StudyOfTheActionsAccordingToThePoliciesNode.Length)
			{
				// The Enabled flag of the study menu item is set through CheckResultPolicyEnabled
				// and gates the tree as well as the menu.
				if(this.menuItemStudyOfTheActionsAccordingToThePolicies.Enabled)
				{
					// This strips the "study" prefix and its separator, leaving only the leaf
					// label to compare with the result menu texts.
					subNode = subNode.Substring(StudyOfTheActionsAccordingToThePoliciesNode.Length+1, subNode.Length-StudyOfTheActionsAccordingToThePoliciesNode.Length-1);
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.ClassificationOfTheActionsAccordingToThePolicies").Replace("&", ""))
					{
						this.menuItemClassificationOfTheActionsAccordingToThePolicies_Click(sender, e);
						return true;
					}
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfTheProfiles").Replace("&", ""))
					{
						this.menuItemPlan1OfTheProfiles_Click(sender, e);
						return true;
					}
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfSensitivity").Replace("&", ""))
					{
						this.menuItemPlan1OfSensitivity_Click(sender, e);
						return true;
					}
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfProximitiesAFC").Replace("&", ""))
					{
						this.menuItemPlan1OfProximitiesAFC_Click(sender, e);
						return true;
					}
				}
				else
				{
					// The branch is disabled because the results for this study are not available
					// yet. The user is told why, and false lets the chain go on; the remaining
					// handlers only match exact top-level labels.
					MessageBox.Show(XmlLabelHandler.GetMsg("TreeView.InfoMsg"), XmlLabelHandler.GetMsg("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			// The second study is tested independently of the first, with the same two-level
			// peeling and the same Enabled gate.
			if (subNode.StartsWith(StudyOfThePoliciesAccordingToTheScenariosNode) && subNode.Length != StudyOfThePoliciesAccordingToTheScenariosNode.Length)
			{
				// This flag is set through CheckResultScenarioEnabled.
				if(this.menuItemStudyOfThePoliciesAccordingToTheScenarios.Enabled)
				{
					subNode = subNode.Substring(StudyOfThePoliciesAccordingToTheScenariosNode.Length+1, subNode.Length-StudyOfThePoliciesAccordingToTheScenariosNode.Length-1);
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.ClassificationOfThePoliciesAccordingToTheScenarios").Replace("&", ""))
					{
						this.menuItemClassificationOfThePoliciesAccordingToTheScenarios_Click(sender, e);
						return true;
					}
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfTheProfiles").Replace("&", ""))
					{
						this.menuItemPlan2OfTheProfiles_Click(sender, e);
						return true;
					}
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfSensitivity").Replace("&", ""))
					{
						this.menuItemPlan2OfSensitivity_Click(sender, e);
						return true;
					}
					if (subNode == XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfProximitiesAFC").Replace("&", ""))
					{
						this.menuItemPlan2OfProximitiesAFC_Click(sender, e);
						return true;
					}
				}
				else
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("TreeView.InfoMsg"), XmlLabelHandler.GetMsg("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			// Results paths that reach no leaf handler, including the Results node itself, fall
			// through to the remaining handlers.
			return false;
		}

		/// <summary>
		/// The last handler in the chain, matching only the top-level report node; its result is
		/// not used by the caller.
		/// </summary>
		private bool treeViewNavigation_ReportHandle(object sender, EventArgs e, string selected)
		{
			if (selected == XmlLabelHandler.GetMsg("Alsavo.Menu.File.ReportEdition").Replace("&", "")) 
			{
				this.menuItemGenerateReport_Click(sender, e);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Exact equality matches only the top-level summary node.
		/// </summary>
		private bool treeViewNavigation_SynthesisHandle(object sender, EventArgs e, string selected)
		{
			if (selected == XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.Abstract").Replace("&", ""))
			{
				this.menuItemSynthese_Click(sender, e);
				return true;
			}
			return false;
		}

		/// <summary>
		/// This mirrors MenusDisable and is used once a project is open; Results is enabled
		/// separately, depending on the data.
		/// </summary>
		private void MenusEnable()
		{
			this.menuItemEdition.Enabled = true;
			this.menuItemAffichage.Enabled = true;
			this.menuItemData.Enabled = true;
			this.menuItemSuivi.Enabled = true;
			this.menuItemWindows.Enabled = true;
			this.menuItemFileSave.Enabled = true;
			this.menuItemFileSaveAs.Enabled = true;
			this.menuItemGenerateReport.Enabled = true;
			this.menuItemFilePrint.Enabled = true;
			this.menuItemFollow.Enabled = true;
			this.treeViewNavigation.Enabled = true;
			this.menuItemFileClose.Enabled = true;
			// New and Open are disabled while a project is open; Close must run first, and
			// menuItemFileClose_Click turns them back on.
			this.toolBarButtonFileNew.Enabled = false;
			this.toolBarButtonFileOpen.Enabled = false;
			this.menuItemFileNew.Enabled = false;
			this.menuItemFileOpen.Enabled = false;
			this.toolBarButtonFilePrint.Enabled = true;
			this.toolBarButtonFileSave.Enabled = true;
			this.toolBarButtonDataCriterion.Enabled = true;
			this.toolBarButtonDataAction.Enabled = true;
			this.toolBarButtonDataPolicy.Enabled = true;
			this.toolBarButtonDataScenario.Enabled = true;
		}
		#endregion

		#region "Project functions"
		/// <summary>
		/// The dialog is modal with this form as owner, and its DialogResult is read after
		/// ShowDialog returns.
		/// </summary>
		private DialogResult ConfirmationAsk()
		{
			DialogConfirmation diag = new DialogConfirmation(XmlLabelHandler.GetMsg("Save"), XmlLabelHandler.GetMsg("Save.Info"));
			diag.ShowDialog(this);
			return diag.DialogResult;
		}

		/// <summary>
		/// File -> New menu event handler.
		/// </summary>
		public Project FileNewProject()
		{
			// On Cancel, or when Yes could not save, the current project is returned unchanged, so
			// callers that assign the result keep it.
			if (this._project != null)
			{
				if(Project.HasChanged)
				{
					DialogResult result = ConfirmationAsk();
					if (result == DialogResult.Yes)
					{
						// When Yes was chosen but saving failed or Save As was cancelled, the
						// method stops and keeps the current project.
						if (!this.FileSaveProject())
							return this._project;
					}
					else if (result == DialogResult.Cancel)
						return this._project;
				}
			}
			try
			{

				// The new project is built and named before the current one is touched, so a
				// cancel here changes nothing.
				Project newProject = new Project(this);
				DialogProjectName dp = new DialogProjectName(newProject);
				// The dialog edits the new project before it becomes current, so cancelling leaves
				// the open project untouched.
				if (dp.ShowDialog() == DialogResult.Cancel)
					return this._project;
				// Each call to MdiChildren returns a fresh array, and closing a child shrinks it.
				// Walking from the last index down keeps each index valid as the array gets
				// shorter.
				for (int i = this.MdiChildren.Length - 1 ; i >= 0 ; i--)
					this.MdiChildren[i].Close();
				// The wait cursor covers the close-and-switch steps and is reset once the new
				// project is installed.
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.menuItemFileNew.Enabled = false;
				this.menuItemFileOpen.Enabled = false;
				// Enabling the menus also turns off New and Open, since only one project is open
				// at a time.
				this.MenusEnable();
				this._project = newProject;
				// CheckResultEnabled is called on the new project before StartupPath and the name
				// are assigned.
				this._project.CheckResultEnabled();
				this._project.StartupPath = _startupPath;
				// The project name comes from the dialog text entered just above.
				this._project.ProjectName = dp.InputText;
				this.Cursor = System.Windows.Forms.Cursors.Default;
				// The title is written directly here with two spaces on each side of the dash,
				// while LoadFile goes through the ProjectName setter.
				this.Text = "Alsavo  -  " + this._project.ProjectName;
        }
			catch (Exception e1)
			{
				// Exceptions here are only written to the debug output, which release builds
				// compile out, so the user sees nothing; _project is then returned as it stood.
				System.Diagnostics.Debug.WriteLine(e1.ToString());
			}
			
			return this._project;
			   
		}

		/// <summary>
		/// Loads an existing project.
		/// </summary>
		private void LoadFile(string fileName)
		{
			// Loading is done into a separate Project object first, so a failed load never
			// replaces the open project.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// The project is given this form at construction, and LoadFailed is checked right
			// after.
			Project project = new Project(fileName, this);
			// When loading fails the current project and windows stay as they were; only the
			// cursor is reset.
			if (project.LoadFailed)
				this.Cursor = System.Windows.Forms.Cursors.Default;
			else
			{                
				// Children are closed from the last one down, since every Close shortens
				// MdiChildren.
				for (int i = this.MdiChildren.Length - 1; i >=0 ; i--)
					this.MdiChildren[i].Close();
				_project = project;
				this._project.StartupPath = _startupPath;
				this.MenusEnable();    
				// The status bar shows the full path of the file just loaded.
				statusBar.Text = fileName + "  - © WELVETEC-QUANENIX-ALSAVO";
				// Goes through the ProjectName setter, so the title becomes the form Name followed
				// by the loaded project's name.
				ProjectName = _project.ProjectName;
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// File -> Open menu event handler.
		/// </summary>
		public void FileOpenProject()
		{
			// Only .xml files are offered, starting in the program's folder.
			this.openFileDialog.Filter = "Fichiers xml (*.xml)|*.xml";
			this.openFileDialog.InitialDirectory = Application.StartupPath;
			// The save prompt comes only after a file has been picked, so cancelling the file
			// dialog never asks about unsaved changes.
			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if(this._project!=null)
					{
						if (this._project != null && Project.HasChanged)
						{
							DialogResult result = this.ConfirmationAsk();
							if (result == DialogResult.Yes)
							{
								if (!this.FileSaveProject())
									return;
							}
							else if (result == DialogResult.Cancel)
								return;
						}
					}
					// LoadFile closes all windows and swaps _project only when loading succeeds.
					this.LoadFile(openFileDialog.FileName);
					// && binds tighter than ||, so Results is enabled when criteria and policies
					// exist together with at least one action or at least one scenario.
					if (this._project.ActionList.Count!=0 && this._project.CriterionList.Count!=0 && this._project.PolicyList.Count!=0 || this._project.ScenarioList.Count!=0 && this._project.CriterionList.Count!=0 && this._project.PolicyList.Count!=0)
						this.menuItemResult.Enabled = true;
				}
				catch (Exception e2)
				{
					// Any exception from the save prompt, the load or the Results test is shown in
					// full, under the invalid-XML title.
					MessageBox.Show(e2.ToString(), XmlLabelHandler.GetMsg("Error.InvalidXml"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// File -> Save menu event handler. Returns false when the project was not saved.
		/// </summary>
		public bool FileSaveProject()
		{
			// A project never saved has no file name yet: Save asks for one, as Save As does.
			if (String.IsNullOrEmpty(this._project.FileName))
				return this.FileSaveProjectAs();
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// The project writes itself to the file name it already holds.
				this._project.SaveFile(this._project.FileName);
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			catch(Exception ex)
			{
				// The cursor is reset here as well, so a failed save does not leave the wait
				// cursor on.
				this.Cursor = System.Windows.Forms.Cursors.Default;
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.Save")+"\r\n\r\n"+ ex.ToString(), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

        /// <summary>
        /// File -> Save As menu event handler. Returns false when the project was not saved.
        /// </summary>
        public bool FileSaveProjectAs()
        {
            // Returns false when the user cancels the file dialog, which lets callers such as New,
            // Open and Quit stop.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A write failure is reported and returns false before any reload, so the open
                    // project stays as it was.
                    _project.SaveFile(saveFileDialog.FileName);
                }
                catch(Exception ex)
                {
                    MessageBox.Show(XmlLabelHandler.GetMsg("Error.Save")+"\r\n\r\n"+ ex.ToString(), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The file is reloaded after Save As so the project and status bar refer to the
                // new file name.
                LoadFile(saveFileDialog.FileName);
                return true;
            }
            return false;
        }

		/// <summary>
		/// Prints the current window.
		/// </summary>
		public void FilePrintCurrentWindow()
		{
			// Goes through the Print menu handler, which opens the report dialog in print mode.
			this.menuItemFilePrint_Click(this, null);
		}

		/// <summary>
		/// Closes the current project and clears the area.
		/// </summary>
		public bool FileCloseCurrentProject()
		{
			// The project is cleared and the menus are reset only after the user has confirmed or
			// saved.
			if (AskForQuit())
			{
				
				// Children are closed from the last index down, because each Close shortens
				// MdiChildren.
				for (int i = this.MdiChildren.Length - 1; i >= 0; i--)
					this.MdiChildren[i].Close();
				// Dropping the project before MenusDisable keeps _project null whenever the
				// project commands are off.
				this._project = null;
				this.MenusDisable();
				return true;
			}
			else
			return false;
		}

		private void menuItemFileNew_Click(object sender, System.EventArgs e)
		{
			// FileNewProject returns the existing project on cancel, so this assignment leaves
			// _project unchanged in that case.
			this._project = FileNewProject();
		}

		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
		{
			FileOpenProject();
		}

		private void menuItemFileClose_Click(object sender, System.EventArgs e)
		{
            // The extra steps run only when the project was really closed; a cancelled save prompt
            // leaves the window as it was.
            if (FileCloseCurrentProject())
			{
				this.menuItemFileNew.Enabled = true;
				this.menuItemFileOpen.Enabled = true;
				// Collapsing the tree resets its expansion for the next project; the labels stay
				// translated.
				this.treeViewNavigation.CollapseAll();
				this.Text = "Alsavo";
				statusBar.Text = "© WELVETEC-QUANENIX-ALSAVO";
			}
		}

		private void menuItemFileSave_Click(object sender, System.EventArgs e)
		{
			this.FileSaveProject();
		}

		private void menuItemFileSaveAs_Click(object sender, System.EventArgs e)
		{
			this.FileSaveProjectAs();
		}

		
		private void menuItemGenerateReport_Click(object sender, System.EventArgs e)
		{
            // false opens the report dialog in its report mode; the print handler passes true to
            // the same dialog.
            DialogGenerateReport dgen = new DialogGenerateReport(_project,false);
            dgen.ShowDialog();
		}

		private void menuItemFilePrint_Click(object sender, System.EventArgs e)
		{
            // true opens the same report dialog in print mode.
            DialogGenerateReport dgen = new DialogGenerateReport(_project,true);
            dgen.ShowDialog();
		}

		private void menuItemSimulation_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItemFileQuit_Click(object sender, System.EventArgs e)
		{
			// Close is called only when AskForQuit returns true, that is after No, or after Yes
			// with a successful save.
			if (AskForQuit())
				Close();
		}

		/// <summary>
		/// Couper menu event handler.
		/// </summary>
		private void menuItemFileCut_Click(object sender, System.EventArgs e)
		{
			// SendKeys types Ctrl+X into the control that has focus, so cutting works in whichever
			// text box is active.
			SendKeys.Send("^x");
		}

		/// <summary>
		/// Copier menu event handler.
		/// </summary>
		private void menuItemFileCopy_Click(object sender, System.EventArgs e)
		{
			SendKeys.Send("^c");
		}

		/// <summary>
		/// Coller menu event handler.
		/// </summary>
		private void menuItemFilePaste_Click(object sender, System.EventArgs e)
		{
			SendKeys.Send("^v");
		}

		/// <summary>
		/// Supprimer menu event handler.
		/// </summary>
		private void menuItemFileDel_Click(object sender, System.EventArgs e)
		{
			// Mono's X11 driver types "." for SendKeys' {DEL}, so the focused text box deletes its
			// selection, or else the character after the caret, itself.
			TextBoxBase box = (this.ActiveMdiChild != null ? this.ActiveMdiChild.ActiveControl : null) as TextBoxBase;
			// Deletion applies only to a text box that is the active control of the active MDI
			// child; otherwise nothing happens.
			if (box == null)
				return;
			// With no selection, one character after the caret is selected so that clearing
			// SelectedText removes it; with a selection, the whole selection is cleared.
			if (box.SelectionLength == 0)
				box.SelectionLength = 1;
			box.SelectedText = "";
		}

		/// <summary>
		/// Sélectionner tout menu event handler.
		/// </summary>
		private void menuItemFileSelectAll_Click(object sender, System.EventArgs e)
		{
			// Ctrl+A is typed into the focused control, which then decides what select-all means.
			SendKeys.Send("^a");
		}

		private void menuItemViewTools_Click(object sender, System.EventArgs e)
		{
			// The check mark is toggled first and then mirrored to visibility; the designer starts
			// all three view items checked.
			this.menuItemViewTools.Checked = !this.menuItemViewTools.Checked;
			this.toolBar.Visible = this.menuItemViewTools.Checked;
		}

		private void menuItemViewState_Click(object sender, System.EventArgs e)
		{
			this.menuItemViewState.Checked = !this.menuItemViewState.Checked;
			this.statusBar.Visible = this.menuItemViewState.Checked;
		}

		private void menuItemViewTree_Click(object sender, System.EventArgs e)
		{
			this.menuItemViewTree.Checked = !this.menuItemViewTree.Checked;
			this.treeViewNavigation.Visible = this.menuItemViewTree.Checked;
		}

		private void menuItemDataProjectName_Click(object sender, System.EventArgs e)
		{
			// The name dialog is shown non-modally as an MDI child of this form, unlike in
			// FileNewProject where it is modal.
			DialogProjectName dp = new DialogProjectName(this._project);
			dp.MdiParent = this;
			dp.Show();
			if (dp.DialogResult == DialogResult.OK)
			{
				this._project.ProjectName = dp.InputText;
				this.ProjectName = this._project.ProjectName;
			}
		}

		private void menuItemCriterionAdd_Click(object sender, System.EventArgs e)
		{
			// The criterion dialog opens as a non-modal MDI child bound to the current project.
			DialogCriterion dc = new DialogCriterion(this._project);
			dc.MdiParent = this;
			dc.Show();
		}

		private void menuItemCriterionList_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the criterion list view through the adaptor registered for that
			// type.
			this.LaunchGraph(typeof(GraphAdaptatorCriterionList));
		}

		private void menuItemCriterionAutoCreate_Click(object sender, System.EventArgs e)
		{

			// Holds the adaptor types to refresh once the batch is done; only the criterion list
			// is named.
			System.Collections.ArrayList adaptatibles = new System.Collections.ArrayList();
			adaptatibles.Add(typeof(GraphAdaptatorCriterionList));
			// The dialog gets a prompt, the upper bound Project.MAX_CRITERIA and a title; the
			// chosen count is read from NbtoCreate.
			DialogAutoCreate da = new DialogAutoCreate(XmlLabelHandler.GetMsg("DialogAutoCreate.Criterion"), Project.MAX_CRITERIA, XmlLabelHandler.GetMsg("DialogAutoCreate.Criterion.Title"));
			Criterion crit;
			int count = (this._project.CriterionList != null ? this._project.CriterionList.Count : 0);

			if (da.ShowDialog() == DialogResult.OK)
			{
				// The total after creation must stay within the same limit of 20 that is passed to
				// the dialog, or nothing is created and the limit is shown instead.
				if (count + da.NbtoCreate <= Project.MAX_CRITERIA)
				{
					int i;
					string s;
					int no;

					for (i = 0; i < da.NbtoCreate; i++) 
					{
						// Numbers are padded to two digits while no+1 is below 10. For example,
						// count 3 and i 0 give no 3, so the label is "Crit 04"; no 9 gives "Crit
						// 10".
						no = i + count;
						if (no < 9)
							s = " 0";
						else
							s = " ";

						// Both labels share the same numeric suffix, for example "Crit 04" and the
						// localized "Criterion" label with " 04".
						crit = new Criterion(XmlLabelHandler.GetMsg("Crit") + s + (no + 1).ToString(), XmlLabelHandler.GetMsg("Criterion") + s + (no + 1).ToString(), 1, "");
						// A null return from Add means the criterion was not added; the loop skips
						// the grid updates, so no column is added for it, and continues with the
						// next number.
						if (this._project.CriterionList.Add(crit) == null)
							continue;
						// Each new criterion adds a column to every evaluation grid that already
						// exists, so the grid column count keeps pace with the criterion list.
						if (this._project.MatrixEvalAction != null)
							this._project.MatrixEvalAction.addCol();
                                if (this._project.MatrixEvalPolicy != null)
                                    this._project.MatrixEvalPolicy.addCol();
                                if (this._project.MatrixEvalScenario != null)
                                    this._project.MatrixEvalScenario.addCol();
                                
					}
					// Only the list views named in adaptatibles are refreshed after the batch, not
					// after each item.
					this._project.UpdateData(adaptatibles);
					// The dialog is closed after the refresh, on the success path only.
					da.Close();
				}
				else
				{
					// The localized message is followed by the limit value itself.
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogInfo.Criterion") + Project.MAX_CRITERIA);
				}
			}
		}

		private void AutoCreateData()
		{ }

		private void menuItemActionAdd_Click(object sender, System.EventArgs e)
		{
			DialogAction da = new DialogAction(this._project);
			da.MdiParent = this;
			da.Show();
		}

		/// <summary>
		/// Opens or refreshes the action list view.
		/// </summary>
		private void menuItemActionList_Click(object sender, System.EventArgs e)
		{
		   this.LaunchGraph(typeof(GraphAdaptatorActionList));
		}

		private void menuItemScenarioAutoCreate_Click(System.Object sender, System.EventArgs e)
		{
			ArrayList adaptatibles = new ArrayList();
			adaptatibles.Add(typeof(GraphAdaptatorScenarioList));
			// Scenario auto-creation is limited by Project.MAX_SCENARIOS, as the scenario card is,
			// both in the dialog and in the check below.
			DialogAutoCreate da = new DialogAutoCreate(XmlLabelHandler.GetMsg("DialogAutoCreate.Scenario"), Project.MAX_SCENARIOS, XmlLabelHandler.GetMsg("DialogAutoCreate.Scenario.Title"));
			Scenario scenario;
			int count = (this._project.ScenarioList != null ? this._project.ScenarioList.Count : 0);

			if (da.ShowDialog() == DialogResult.OK)
			{
				// For example, 48 scenarios plus 3 requested gives 51, which is checked against
				// Project.MAX_SCENARIOS before anything is created.
				if (count + da.NbtoCreate <= Project.MAX_SCENARIOS)
				{
					int i;
					string s;
					int no;

					for (i = 0; i < da.NbtoCreate; i++)
					{
						no = i + count;
						// Same padding rule as for criteria: no 0 to 8 give " 01" to " 09", and
						// from no 9 the suffix is " 10" and up.
						if (no < 9) 
							s = " 0"; 
						else 
							s = " ";
						scenario = new Scenario(XmlLabelHandler.GetMsg("Sc") + s + (no + 1).ToString(), XmlLabelHandler.GetMsg("Scenario") + s + (no + 1).ToString(), 1, "");
						// A refused scenario adds no grid row, so row count and list length stay
						// equal.
						if (this._project.ScenarioList.Add(scenario) == null)
							continue;
						// Each new scenario adds one row to the scenario grid, when that grid
						// exists, so rows stay aligned with the list.
						if (this._project.MatrixEvalScenario != null)
							this._project.MatrixEvalScenario.addRow();
					}
					this._project.UpdateData(adaptatibles);
					da.Close();
				}
				else
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogInfo.Scenario") + Project.MAX_SCENARIOS);
				}
			}
		}

		/// <summary>
		/// Opens or refreshes the policy list view.
		/// </summary>
		private void menuItemPolicyList_Click(System.Object sender, System.EventArgs e)
		{
			this.LaunchGraph(typeof(GraphAdaptatorPolicyList));
		}

		private void menuItemPolicyAdd_Click(System.Object sender, System.EventArgs e)
		{
			// The policy dialog opens as a non-modal MDI child bound to the current project.
			DialogPolicy dp = new DialogPolicy(this._project);
			dp.MdiParent = this;
			dp.Show();
		}

		private void menuItemActionAutoCreate_Click(System.Object sender, System.EventArgs e)
		{		   
			ArrayList adaptatibles = new ArrayList();
			adaptatibles.Add(typeof(GraphAdaptatorActionList));
			int count = (this._project.ActionList != null ? this._project.ActionList.Count : 0);
			// Actions are bounded by this class's MAX_ACTIONS (50), both in the dialog and in the
			// check below, not by a Project constant.
			DialogAutoCreate da = new DialogAutoCreate(XmlLabelHandler.GetMsg("DialogAutoCreate.Action"), MAX_ACTIONS, XmlLabelHandler.GetMsg("DialogAutoCreate.Action.Title"));

			if (da.ShowDialog() == DialogResult.OK)
			{
				// For example, 47 actions plus 4 requested gives 51, which exceeds 50, so the
				// limit message is shown and nothing is created.
				if (count + da.NbtoCreate <= MAX_ACTIONS)
				{
					Elements.Action action;
					string s;
					int no;

					for (int i = 0; i < da.NbtoCreate; i++) 
					{
						no = i + count;
						if (no < 9) 
							s = " 0"; 
						else 
							s = " ";

						// Actions are built from two labels and an empty string, with no numeric
						// argument, unlike criteria, policies and scenarios.
						action = new Elements.Action(XmlLabelHandler.GetMsg("Act") + s + (no + 1).ToString(), XmlLabelHandler.GetMsg("Action") + s + (no + 1).ToString(), "");
						if (this._project.ActionList.Add(action) == null)
							continue;
						// Each new action adds one row to the action grid, when it exists, so rows
						// stay aligned with the action list.
						if (this._project.MatrixEvalAction != null)
							this._project.MatrixEvalAction.addRow();
					}
					this._project.UpdateData(adaptatibles);
					da.Close();
				}
				else
				{					
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogInfo.Action") + MAX_ACTIONS);
				}
			}
		}

		private void menuItemScenarioList_Click(System.Object sender, System.EventArgs e)
		{
			// Opens or refreshes the scenario list view.
			this.LaunchGraph(typeof(GraphAdaptatorScenarioList));
		}

		private void menuItemScenarioAdd_Click(System.Object sender, System.EventArgs e)
		{
			// The scenario dialog opens as a non-modal MDI child bound to the current project.
			DialogScenario ds = new DialogScenario(this._project);
			ds.MdiParent = this;
			ds.Show();
		}

		private void menuItemPolicyAutoCreate_Click(System.Object sender, System.EventArgs e)
		{
			ArrayList adaptatibles = new ArrayList();
			adaptatibles.Add(typeof(GraphAdaptatorPolicyList));
			int count = (this._project.PolicyList != null ? this._project.PolicyList.Count : 0);
			// Policy auto-creation is limited by Project.MAX_POLICIES, as the policy card is, both in
			// the dialog and in the check below.
			DialogAutoCreate da = new DialogAutoCreate(XmlLabelHandler.GetMsg("DialogAutoCreate.Policy"), Project.MAX_POLICIES, XmlLabelHandler.GetMsg("DialogAutoCreate.Policy.Title"));

			if (da.ShowDialog() == DialogResult.OK)
			{
				// Example: 10 policies plus 5 requested gives 15, checked against
				// Project.MAX_POLICIES.
				if (count + da.NbtoCreate <= Project.MAX_POLICIES)
				{
					Policy pol;
					string s="";
					int no;

					for (int i = 0; i < da.NbtoCreate; i++) 
					{
						no = i + count;
						if (no < 9) 
							s = " 0"; 
						else 
							s = " ";
						pol = new Policy(XmlLabelHandler.GetMsg("Pol") + s + (no + 1).ToString(), XmlLabelHandler.GetMsg("Policy") + s + (no + 1).ToString(), 1, "");
						// A refused policy adds no row to the policy grid.
						if (this._project.PolicyList.Add(pol) == null)
							continue;
						// Each new policy adds one row to the policy grid, when it exists, so rows
						// stay aligned with the policy list.
						if (this._project.MatrixEvalPolicy != null)
							this._project.MatrixEvalPolicy.addRow();
					}
					this._project.UpdateData(adaptatibles);
					da.Close();
				}
				else
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogInfo.Policy") + Project.MAX_POLICIES);
				}
			}
		}

		private void menuItemEvaluationAction_Click(System.Object sender, System.EventArgs e)
		{
			// Opens the action evaluation grid through its adaptor.
			this.LaunchGraphAdaptator(typeof(GraphAdaptatorDataGridEvalAction));
		}

		private void menuItemEvaluationPolicy_Click(System.Object sender, System.EventArgs e)
		{
			// Opens the policy evaluation grid through its adaptor.
			this.LaunchGraphAdaptator(typeof(GraphAdaptatorDataGridEvalPolicy));
		}

		private void menuItemEvaluationScenario_Click(System.Object sender, System.EventArgs e)
		{
			// Opens the scenario evaluation grid through its adaptor.
			this.LaunchGraphAdaptator(typeof(GraphAdaptatorDataGridEvalScenario));
		}

		private void menuItemClassificationOfTheActionsAccordingToThePolicies_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Opens the classification of actions according to policies through its adaptor.
				this.LaunchGraphAdaptator(typeof(GraphAdaptatorDataGridActionsPolicies));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemPlan1OfTheProfiles_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Plan 1 profiles are chosen from the project's actions.
				this.SelectElementMapAndLaunchCurveAdaptator(typeof(GraphAdaptatorCurvesPlan1OfTheProfiles), this._project.ActionList);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemPlan1OfSensitivity_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Opens the plan 1 sensitivity view through its adaptor.
				this.LaunchGraphAdaptator(typeof(GraphAdaptatorPlan1Sensitivity));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemPlan1OfProximitiesAFC_Click(System.Object sender, System.EventArgs e)
		{
			try
			{ 
				// Opens the plan 1 proximity (AFC) view through its adaptor.
				this.LaunchGraphAdaptator(typeof(GraphAdaptatorPlan1AFC));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Builds a selection map keyed by short label, lets the user tick items in
		/// DialogChooseItems, stores the returned map on the curve adaptor and then launches it; a
		/// cancelled dialog launches nothing.
		/// </summary>
		private void SelectElementMapAndLaunchCurveAdaptator(System.Type adaptatorType, ElementList elementList)
		{
			// The map holds one entry per short label, all set to false (unselected). Duplicate
			// short labels collapse into a single entry, and the choice is capped at MAX_CRITERIA
			// items.
			GraphAdaptatorCurves curveAdaptator = (GraphAdaptatorCurves)this._project.GraphAdaptatorGetByType(adaptatorType);
			// Keys are short labels, so two elements sharing a short label, for example "Act 01"
			// twice, give a single entry.
			Hashtable map = new Hashtable();
			for (int i = 0; i < elementList.Count; i++)
				map[elementList[i].ShortLabel] = false;
			// MAX_CRITERIA here is this class's constant, 10, not Project.MAX_CRITERIA.
			DialogChooseItems diag = new DialogChooseItems(map, MAX_CRITERIA);
			if (diag.ShowDialog() == DialogResult.OK)
			{
				// The chosen map must be stored before launching, because the curve refresh reads
				// it.
				curveAdaptator.Map = diag.Map;
				this.LaunchGraphAdaptator(adaptatorType);
			}
		}

		private void menuItemClassificationOfThePoliciesAccordingToTheScenarios_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Opens the classification of policies according to scenarios through its adaptor.
				this.LaunchGraphAdaptator(typeof(GraphAdaptatorDataGridPoliciesScenarios));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemPlan2OfTheProfiles_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Plan 2 profiles are chosen from the project's policies, not its actions.
				this.SelectElementMapAndLaunchCurveAdaptator(typeof(GraphAdaptatorCurvesPlan2OfTheProfiles), this._project.PolicyList);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemPlan2OfSensitivity_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Opens the plan 2 sensitivity view through its adaptor.
				this.LaunchGraphAdaptator(typeof(GraphAdaptatorPlan2Sensitivity));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemPlan2OfProximitiesAFC_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Opens the plan 2 proximity (AFC) view through its adaptor.
				this.LaunchGraphAdaptator(typeof(GraphAdaptatorPlan2AFC));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemNewAtelier_Click(System.Object sender, System.EventArgs e)
		{
			// The participant dialog opens as a non-modal MDI child bound to the current project.
			DialogUser du = new DialogUser(this._project);
			du.MdiParent = this;
			du.Show();
		}

		private void menuItemUsersList_Click(System.Object sender, System.EventArgs e)
		{
			// Opens or refreshes the participant list view.
			this.LaunchGraph(typeof(GraphAdaptatorUserList));
		}

		private void menuItemSynthese_Click(System.Object sender, System.EventArgs e)
		{
			// The general summary opens as a non-modal MDI child bound to the current project.
			DialogGeneralSummary dgs = new DialogGeneralSummary(this._project);
			dgs.MdiParent = this;
			dgs.Show();
		}

		private void menuItemWindowsReduce_Click(System.Object sender, System.EventArgs e)
		{
			// Each child is minimized one by one; none is closed.
			foreach (Form child in this.MdiChildren)
				child.WindowState = FormWindowState.Minimized;
		}

		private void menuItemWindowsCascade_Click(object sender, System.EventArgs e)
		{
			// LayoutMdi arranges every open child window in the MDI client area.
			this.LayoutMdi(MdiLayout.Cascade);
		}

		private void menuItemMosaiqueVerticale_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileVertical);
		}

		private void menuItemMosaiqueHorizontale_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileHorizontal); 
		}

		private void menuItemHelpHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the compiled help file chosen for the current language.
			Help.ShowHelp(this, this._helpFile);
		}

		private void menuItemHelpAbout_Click(object sender, System.EventArgs e)
		{
			// The About dialog is modal and not parented to the MDI area.
			DialogAbout about = new DialogAbout();
			about.ShowDialog();
		}
		#endregion
		#endregion
		#region XXX (Propriétés)

		/// <summary>
		/// Example: with the form Name "Alsavo" and value "Test", the title becomes "Alsavo   -
		/// Test", with three spaces on each side of the dash.
		/// </summary>
		public string ProjectName
		{
			// There is no getter; setting this only rewrites the title as the form Name followed
			// by the project name.
			set { Text = this.Name + "   -   " + value; }
		}

		/// <summary>
		/// The setter replaces only the field; the item already placed in the main menu stays
		/// there, and later Enabled changes would then go to the new object.
		/// </summary>
		public MenuItem MenuResults
		{
			get { return menuItemResult; }
			set { menuItemResult = value; }
		}

		/// <summary>
		/// Returns the icon stored under "UserList" by the constructor, built from slot 0 of
		/// iconList.
		/// </summary>
		public Icon UserListIcon
		{
			get { return (Icon)this._iconList["UserList"]; }
		}

		/// <summary>
		/// Returns the icon stored under "ResultList" by the constructor, built from slot 1 of
		/// iconList.
		/// </summary>
		public Icon ResultListIcon
		{
			get { return (Icon)this._iconList["ResultList"]; }
		}

		#endregion
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Alsavo));
			this.menuItemAffichage = new System.Windows.Forms.MenuItem();
			this.menuItemSuivi = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemAboutAbout = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsCourant1 = new System.Windows.Forms.MenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButtonFileNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFileOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFilePrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFileSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataCriterion = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataAction = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataPolicy = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataScenario = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonHelp = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.treeViewNavigation = new System.Windows.Forms.TreeView();
			this.splitter = new System.Windows.Forms.Splitter();
			this.buttonEscapeSimulation = new System.Windows.Forms.Button();
			this.iconList = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileNew = new System.Windows.Forms.MenuItem();
			this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
			this.menuItemFileClose = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemFileSave = new System.Windows.Forms.MenuItem();
			this.menuItemFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItemFileSeparator2 = new System.Windows.Forms.MenuItem();
			this.menuItemGenerateReport = new System.Windows.Forms.MenuItem();
			this.menuItemFilePrint = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemFileQuit = new System.Windows.Forms.MenuItem();
			this.menuItemEdition = new System.Windows.Forms.MenuItem();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemFileCut = new System.Windows.Forms.MenuItem();
			this.menuItemFileCopy = new System.Windows.Forms.MenuItem();
			this.menuItemFilePaste = new System.Windows.Forms.MenuItem();
			this.menuItemFileDelete = new System.Windows.Forms.MenuItem();
			this.menuItemEditionSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemFileSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemViewTools = new System.Windows.Forms.MenuItem();
			this.menuItemViewState = new System.Windows.Forms.MenuItem();
			this.menuItemViewTree = new System.Windows.Forms.MenuItem();
			this.menuItemData = new System.Windows.Forms.MenuItem();
			this.menuItemDataProjectName = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItemCriterion = new System.Windows.Forms.MenuItem();
			this.menuItemCriterionAdd = new System.Windows.Forms.MenuItem();
			this.menuItemCriterionList = new System.Windows.Forms.MenuItem();
			this.menuItemCriterionAutoCreate = new System.Windows.Forms.MenuItem();
			this.menuItemAction = new System.Windows.Forms.MenuItem();
			this.menuItemActionAdd = new System.Windows.Forms.MenuItem();
			this.menuItemActionList = new System.Windows.Forms.MenuItem();
			this.menuItemActionAutoCreate = new System.Windows.Forms.MenuItem();
			this.menuItemPolicy = new System.Windows.Forms.MenuItem();
			this.menuItemPolicyAdd = new System.Windows.Forms.MenuItem();
			this.menuItemPolicyList = new System.Windows.Forms.MenuItem();
			this.menuItemPolicyAutoCreate = new System.Windows.Forms.MenuItem();
			this.menuItemScenario = new System.Windows.Forms.MenuItem();
			this.menuItemScenarioAdd = new System.Windows.Forms.MenuItem();
			this.menuItemScenarioList = new System.Windows.Forms.MenuItem();
			this.menuItemScenarioAutoCreate = new System.Windows.Forms.MenuItem();
			this.menuItemEvaluationAction = new System.Windows.Forms.MenuItem();
			this.menuItemEvaluationPolicy = new System.Windows.Forms.MenuItem();
			this.menuItemEvaluationScenario = new System.Windows.Forms.MenuItem();
			this.menuItemResult = new System.Windows.Forms.MenuItem();
			this.menuItemStudyOfTheActionsAccordingToThePolicies = new System.Windows.Forms.MenuItem();
			this.menuItemClassificationOfTheActionsAccordingToThePolicies = new System.Windows.Forms.MenuItem();
			this.menuItemPlan1OfTheProfiles = new System.Windows.Forms.MenuItem();
			this.menuItemPlan1OfSensitivity = new System.Windows.Forms.MenuItem();
			this.menuItemPlan1OfProximitiesAFC = new System.Windows.Forms.MenuItem();
			this.menuItemStudyOfThePoliciesAccordingToTheScenarios = new System.Windows.Forms.MenuItem();
			this.menuItemClassificationOfThePoliciesAccordingToTheScenarios = new System.Windows.Forms.MenuItem();
			this.menuItemPlan2OfTheProfiles = new System.Windows.Forms.MenuItem();
			this.menuItemPlan2OfSensitivity = new System.Windows.Forms.MenuItem();
			this.menuItemPlan2OfProximitiesAFC = new System.Windows.Forms.MenuItem();
			this.menuItemFollow = new System.Windows.Forms.MenuItem();
			this.menuItemNewAtelier = new System.Windows.Forms.MenuItem();
			this.menuItemUsersList = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemSynthese = new System.Windows.Forms.MenuItem();
			this.menuItemWindows = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsCascade = new System.Windows.Forms.MenuItem();
			this.menuItemMosaiqueHorizontale = new System.Windows.Forms.MenuItem();
			this.menuItemMosaiqueVerticale = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsReduce = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.SuspendLayout();
			// 
			// menuItemAffichage
			// 
			this.menuItemAffichage.Index = -1;
			this.menuItemAffichage.Text = "";
			// 
			// menuItemSuivi
			// 
			this.menuItemSuivi.Index = -1;
			this.menuItemSuivi.Text = "";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = -1;
			this.menuItemAbout.Text = "";
			// 
			// menuItemAboutAbout
			// 
			this.menuItemAboutAbout.Index = -1;
			this.menuItemAboutAbout.Text = "";
			// 
			// menuItemWindowsCourant1
			// 
			this.menuItemWindowsCourant1.Index = -1;
			this.menuItemWindowsCourant1.Text = "";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 485);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(632, 22);
			this.statusBar.TabIndex = 0;
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.AutoSize = false;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonFileNew,
            this.toolBarButtonFileOpen,
            this.toolBarButtonFilePrint,
            this.toolBarButtonFileSave,
            this.toolBarButtonSeparator1,
            this.toolBarButtonDataCriterion,
            this.toolBarButtonDataAction,
            this.toolBarButtonDataPolicy,
            this.toolBarButtonDataScenario,
            this.toolBarButtonSeparator3,
            this.toolBarButtonHelp});
			this.toolBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageListToolBar;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(632, 25);
			this.toolBar.TabIndex = 1;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// toolBarButtonFileNew
			// 
			this.toolBarButtonFileNew.ImageIndex = 0;
			this.toolBarButtonFileNew.Tag = "toolBarButtonFileNew";
			// 
			// toolBarButtonFileOpen
			// 
			this.toolBarButtonFileOpen.ImageIndex = 1;
			this.toolBarButtonFileOpen.Tag = "toolBarButtonFileOpen";
			this.toolBarButtonFileOpen.ToolTipText = "Ouvrir ...";
			// 
			// toolBarButtonFilePrint
			// 
			this.toolBarButtonFilePrint.ImageIndex = 4;
			this.toolBarButtonFilePrint.Tag = "toolBarButtonFilePrint";
			this.toolBarButtonFilePrint.ToolTipText = "Imprimer";
			// 
			// toolBarButtonFileSave
			// 
			this.toolBarButtonFileSave.ImageIndex = 2;
			this.toolBarButtonFileSave.Tag = "toolBarButtonFileSave";
			this.toolBarButtonFileSave.ToolTipText = "Enregistrer";
			// 
			// toolBarButtonSeparator1
			// 
			this.toolBarButtonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonSeparator1.Tag = "toolBarButtonSeparator1";
			// 
			// toolBarButtonDataCriterion
			// 
			this.toolBarButtonDataCriterion.ImageIndex = 5;
			this.toolBarButtonDataCriterion.Tag = "toolBarButtonDataCriterion";
			this.toolBarButtonDataCriterion.ToolTipText = "Liste des critères";
			// 
			// toolBarButtonDataAction
			// 
			this.toolBarButtonDataAction.ImageIndex = 5;
			this.toolBarButtonDataAction.Tag = "toolBarButtonDataAction";
			this.toolBarButtonDataAction.ToolTipText = "Liste des actions";
			// 
			// toolBarButtonDataPolicy
			// 
			this.toolBarButtonDataPolicy.ImageIndex = 5;
			this.toolBarButtonDataPolicy.Tag = "toolBarButtonDataPolicy";
			this.toolBarButtonDataPolicy.ToolTipText = "Liste des politiques";
			// 
			// toolBarButtonDataScenario
			// 
			this.toolBarButtonDataScenario.ImageIndex = 5;
			this.toolBarButtonDataScenario.Tag = "toolBarButtonDataScenario";
			this.toolBarButtonDataScenario.ToolTipText = "Liste des scénarios";
			// 
			// toolBarButtonSeparator3
			// 
			this.toolBarButtonSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonSeparator3.Tag = "toolBarButtonSeparator3";
			// 
			// toolBarButtonHelp
			// 
			this.toolBarButtonHelp.ImageIndex = 12;
			this.toolBarButtonHelp.Tag = "toolBarButtonHelp";
			this.toolBarButtonHelp.ToolTipText = "Aide";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// treeViewNavigation
			// 
			this.treeViewNavigation.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewNavigation.Enabled = false;
			this.treeViewNavigation.FullRowSelect = true;
			this.treeViewNavigation.HideSelection = false;
			this.treeViewNavigation.ImageIndex = 11;
			this.treeViewNavigation.ImageList = this.imageListToolBar;
			this.treeViewNavigation.Location = new System.Drawing.Point(0, 25);
			this.treeViewNavigation.Name = "treeViewNavigation";
			this.treeViewNavigation.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("", 25, 25),
            new System.Windows.Forms.TreeNode("Alsavo.TreeView.UnderstandingAlsavo", 12, 12),
            new System.Windows.Forms.TreeNode("", 25, 25),
            new System.Windows.Forms.TreeNode("Alsavo.TreeView.Workgroup", 13, 13),
            new System.Windows.Forms.TreeNode("", 25, 25),
            new System.Windows.Forms.TreeNode("Alsavo.TreeView.Data", 5, 5, new System.Windows.Forms.TreeNode[] {
                        new System.Windows.Forms.TreeNode("Alsavo.Menu.Data.Criteria", 5, 5),
                        new System.Windows.Forms.TreeNode("Alsavo.Menu.Data.Actions", 5, 5),
                        new System.Windows.Forms.TreeNode("Alsavo.Menu.Data.Policies", 5, 5),
                        new System.Windows.Forms.TreeNode("Alsavo.Menu.Data.Scenarios", 5, 5),
                        new System.Windows.Forms.TreeNode("Alsavo.Menu.Data.EvaluationAction", 18, 18),
                        new System.Windows.Forms.TreeNode("Alsavo.Menu.Data.EvaluationPolicy", 18, 18),
                        new System.Windows.Forms.TreeNode("Alsavo.Menu.Data.EvaluationScenario", 18, 18)}),
            new System.Windows.Forms.TreeNode("", 25, 25),
            new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results", 23, 23, new System.Windows.Forms.TreeNode[] {
                        new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.StudyOfTheActionsAccordingToThePolicies", new System.Windows.Forms.TreeNode[] {
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.ClassificationOfTheActionsAccordingToThePolicies", 18, 18),
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.Plan1OfTheProfiles", 23, 23),
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.Plan1OfSensitivity", 19, 19),
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.Plan1OfProximitiesAFC", 19, 19)}),
                        new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.StudyOfThePoliciesAccordingToTheScenarios", new System.Windows.Forms.TreeNode[] {
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.ClassificationOfThePoliciesAccordingToTheScenarios", 18, 18),
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.Plan2OfTheProfiles", 23, 23),
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.Plan2OfSensitivity", 19, 19),
                                    new System.Windows.Forms.TreeNode("Alsavo.TreeView.Results.Plan2OfProximitiesAFC", 19, 19)})}),
            new System.Windows.Forms.TreeNode("", 25, 25),
            new System.Windows.Forms.TreeNode("Alsavo.Menu.Workgroup.Abstract", 5, 5),
            new System.Windows.Forms.TreeNode("", 25, 25),
            new System.Windows.Forms.TreeNode("Alsavo.Menu.File.ReportEdition", 22, 22)});
			this.treeViewNavigation.SelectedImageIndex = 11;
			this.treeViewNavigation.Size = new System.Drawing.Size(344, 460);
			this.treeViewNavigation.TabIndex = 3;
			this.treeViewNavigation.DoubleClick += new System.EventHandler(this.treeViewNavigation_DoubleClick);
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(344, 25);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 460);
			this.splitter.TabIndex = 5;
			this.splitter.TabStop = false;
			// 
			// buttonEscapeSimulation
			// 
			this.buttonEscapeSimulation.Location = new System.Drawing.Point(209, 3);
			this.buttonEscapeSimulation.Name = "buttonEscapeSimulation";
			this.buttonEscapeSimulation.Size = new System.Drawing.Size(184, 21);
			this.buttonEscapeSimulation.TabIndex = 7;
			this.buttonEscapeSimulation.Text = "Sortir de la simulation";
			this.buttonEscapeSimulation.Visible = false;
			// 
			// iconList
			// 
			this.iconList.ImageSize = new System.Drawing.Size(16, 16);
			this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
			this.iconList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemEdition,
            this.menuItemView,
            this.menuItemData,
            this.menuItemResult,
            this.menuItemFollow,
            this.menuItemWindows,
            this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFileNew,
            this.menuItemFileOpen,
            this.menuItemFileClose,
            this.menuItem4,
            this.menuItemFileSave,
            this.menuItemFileSaveAs,
            this.menuItemFileSeparator2,
            this.menuItemGenerateReport,
            this.menuItemFilePrint,
            this.menuItem6,
            this.menuItemFileQuit});
			this.menuItemFile.Text = "&Fichier";
			// 
			// menuItemFileNew
			// 
			this.menuItemFileNew.Index = 0;
			this.menuItemFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItemFileNew.Text = "&Nouveau ...";
			this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.Index = 1;
			this.menuItemFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItemFileOpen.Text = "&Ouvrir ...";
			this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// menuItemFileClose
			// 
			this.menuItemFileClose.Index = 2;
			this.menuItemFileClose.Text = "&Fermer";
			this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// 
			// menuItemFileSave
			// 
			this.menuItemFileSave.Index = 4;
			this.menuItemFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItemFileSave.Text = "&Enregistrer";
			this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
			// 
			// menuItemFileSaveAs
			// 
			this.menuItemFileSaveAs.Index = 5;
			this.menuItemFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.menuItemFileSaveAs.Text = "Enregistrer &sous ...";
			this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
			// 
			// menuItemFileSeparator2
			// 
			this.menuItemFileSeparator2.Index = 6;
			this.menuItemFileSeparator2.Text = "-";
			// 
			// menuItemGenerateReport
			// 
			this.menuItemGenerateReport.Index = 7;
			this.menuItemGenerateReport.Text = "Editer un rapport...";
			this.menuItemGenerateReport.Click += new System.EventHandler(this.menuItemGenerateReport_Click);
			// 
			// menuItemFilePrint
			// 
			this.menuItemFilePrint.Index = 8;
			this.menuItemFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuItemFilePrint.Text = "&Imprimer...";
			this.menuItemFilePrint.Click += new System.EventHandler(this.menuItemFilePrint_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 9;
			this.menuItem6.Text = "-";
			// 
			// menuItemFileQuit
			// 
			this.menuItemFileQuit.Index = 10;
			this.menuItemFileQuit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItemFileQuit.Text = "&Quitter";
			this.menuItemFileQuit.Click += new System.EventHandler(this.menuItemFileQuit_Click);
			// 
			// menuItemEdition
			// 
			this.menuItemEdition.Index = 1;
			this.menuItemEdition.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCancel,
            this.menuItemFileCut,
            this.menuItemFileCopy,
            this.menuItemFilePaste,
            this.menuItemFileDelete,
            this.menuItemEditionSeparator1,
            this.menuItemFileSelectAll});
			this.menuItemEdition.Text = "&Edition";
			// 
			// menuItemCancel
			// 
			this.menuItemCancel.Index = 0;
			this.menuItemCancel.Text = "&Annuler";
			// 
			// menuItemFileCut
			// 
			this.menuItemFileCut.Index = 1;
			this.menuItemFileCut.Text = "Co&uper";
			this.menuItemFileCut.Click += new System.EventHandler(this.menuItemFileCut_Click);
			// 
			// menuItemFileCopy
			// 
			this.menuItemFileCopy.Index = 2;
			this.menuItemFileCopy.Text = "&Copier";
			this.menuItemFileCopy.Click += new System.EventHandler(this.menuItemFileCopy_Click);
			// 
			// menuItemFilePaste
			// 
			this.menuItemFilePaste.Index = 3;
			this.menuItemFilePaste.Text = "Co&ller";
			this.menuItemFilePaste.Click += new System.EventHandler(this.menuItemFilePaste_Click);
			// 
			// menuItemFileDelete
			// 
			this.menuItemFileDelete.Index = 4;
			this.menuItemFileDelete.Text = "&Supprimer";
			this.menuItemFileDelete.Click += new System.EventHandler(this.menuItemFileDel_Click);
			// 
			// menuItemEditionSeparator1
			// 
			this.menuItemEditionSeparator1.Index = 5;
			this.menuItemEditionSeparator1.Text = "-";
			// 
			// menuItemFileSelectAll
			// 
			this.menuItemFileSelectAll.Index = 6;
			this.menuItemFileSelectAll.Text = "Sélectionner &tout";
			this.menuItemFileSelectAll.Click += new System.EventHandler(this.menuItemFileSelectAll_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.Index = 2;
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemViewTools,
            this.menuItemViewState,
            this.menuItemViewTree});
			this.menuItemView.Text = "Affichage";
			// 
			// menuItemViewTools
			// 
			this.menuItemViewTools.Checked = true;
			this.menuItemViewTools.Index = 0;
			this.menuItemViewTools.Text = "Barre d\'outils";
			this.menuItemViewTools.Click += new System.EventHandler(this.menuItemViewTools_Click);
			// 
			// menuItemViewState
			// 
			this.menuItemViewState.Checked = true;
			this.menuItemViewState.Index = 1;
			this.menuItemViewState.Text = "Barre d\'état";
			this.menuItemViewState.Click += new System.EventHandler(this.menuItemViewState_Click);
			// 
			// menuItemViewTree
			// 
			this.menuItemViewTree.Checked = true;
			this.menuItemViewTree.Index = 2;
			this.menuItemViewTree.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.menuItemViewTree.Text = "Arborescence de navigation";
			this.menuItemViewTree.Click += new System.EventHandler(this.menuItemViewTree_Click);
			// 
			// menuItemData
			// 
			this.menuItemData.Index = 3;
			this.menuItemData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDataProjectName,
            this.menuItem16,
            this.menuItemCriterion,
            this.menuItemAction,
            this.menuItemPolicy,
            this.menuItemScenario,
            this.menuItemEvaluationAction,
            this.menuItemEvaluationPolicy,
            this.menuItemEvaluationScenario});
			this.menuItemData.Text = "&Données";
			// 
			// menuItemDataProjectName
			// 
			this.menuItemDataProjectName.Index = 0;
			this.menuItemDataProjectName.Text = "&Nom du projet";
			this.menuItemDataProjectName.Click += new System.EventHandler(this.menuItemDataProjectName_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.Text = "-";
			// 
			// menuItemCriterion
			// 
			this.menuItemCriterion.Index = 2;
			this.menuItemCriterion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCriterionAdd,
            this.menuItemCriterionList,
            this.menuItemCriterionAutoCreate});
			this.menuItemCriterion.Text = "Critères";
			// 
			// menuItemCriterionAdd
			// 
			this.menuItemCriterionAdd.Index = 0;
			this.menuItemCriterionAdd.Text = "Ajouter un critère";
			this.menuItemCriterionAdd.Click += new System.EventHandler(this.menuItemCriterionAdd_Click);
			// 
			// menuItemCriterionList
			// 
			this.menuItemCriterionList.Index = 1;
			this.menuItemCriterionList.Text = "Liste des critères";
			this.menuItemCriterionList.Click += new System.EventHandler(this.menuItemCriterionList_Click);
			// 
			// menuItemCriterionAutoCreate
			// 
			this.menuItemCriterionAutoCreate.Index = 2;
			this.menuItemCriterionAutoCreate.Text = "Création automatique";
			this.menuItemCriterionAutoCreate.Click += new System.EventHandler(this.menuItemCriterionAutoCreate_Click);
			// 
			// menuItemAction
			// 
			this.menuItemAction.Index = 3;
			this.menuItemAction.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemActionAdd,
            this.menuItemActionList,
            this.menuItemActionAutoCreate});
			this.menuItemAction.Text = "Actions";
			// 
			// menuItemActionAdd
			// 
			this.menuItemActionAdd.Index = 0;
			this.menuItemActionAdd.Text = "Ajouter une action";
			this.menuItemActionAdd.Click += new System.EventHandler(this.menuItemActionAdd_Click);
			// 
			// menuItemActionList
			// 
			this.menuItemActionList.Index = 1;
			this.menuItemActionList.Text = "Liste des actions";
			this.menuItemActionList.Click += new System.EventHandler(this.menuItemActionList_Click);
			// 
			// menuItemActionAutoCreate
			// 
			this.menuItemActionAutoCreate.Index = 2;
			this.menuItemActionAutoCreate.Text = "Création automatique";
			this.menuItemActionAutoCreate.Click += new System.EventHandler(this.menuItemActionAutoCreate_Click);
			// 
			// menuItemPolicy
			// 
			this.menuItemPolicy.Index = 4;
			this.menuItemPolicy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPolicyAdd,
            this.menuItemPolicyList,
            this.menuItemPolicyAutoCreate});
			this.menuItemPolicy.Text = "Politiques";
			// 
			// menuItemPolicyAdd
			// 
			this.menuItemPolicyAdd.Index = 0;
			this.menuItemPolicyAdd.Text = "Ajouter une politique";
			this.menuItemPolicyAdd.Click += new System.EventHandler(this.menuItemPolicyAdd_Click);
			// 
			// menuItemPolicyList
			// 
			this.menuItemPolicyList.Index = 1;
			this.menuItemPolicyList.Text = "Liste des politiques";
			this.menuItemPolicyList.Click += new System.EventHandler(this.menuItemPolicyList_Click);
			// 
			// menuItemPolicyAutoCreate
			// 
			this.menuItemPolicyAutoCreate.Index = 2;
			this.menuItemPolicyAutoCreate.Text = "Création automatique";
			this.menuItemPolicyAutoCreate.Click += new System.EventHandler(this.menuItemPolicyAutoCreate_Click);
			// 
			// menuItemScenario
			// 
			this.menuItemScenario.Index = 5;
			this.menuItemScenario.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemScenarioAdd,
            this.menuItemScenarioList,
            this.menuItemScenarioAutoCreate});
			this.menuItemScenario.Text = "Scénarios";
			// 
			// menuItemScenarioAdd
			// 
			this.menuItemScenarioAdd.Index = 0;
			this.menuItemScenarioAdd.Text = "Ajouter un scénario";
			this.menuItemScenarioAdd.Click += new System.EventHandler(this.menuItemScenarioAdd_Click);
			// 
			// menuItemScenarioList
			// 
			this.menuItemScenarioList.Index = 1;
			this.menuItemScenarioList.Text = "Liste des scénarios";
			this.menuItemScenarioList.Click += new System.EventHandler(this.menuItemScenarioList_Click);
			// 
			// menuItemScenarioAutoCreate
			// 
			this.menuItemScenarioAutoCreate.Index = 2;
			this.menuItemScenarioAutoCreate.Text = "Création automatique";
			this.menuItemScenarioAutoCreate.Click += new System.EventHandler(this.menuItemScenarioAutoCreate_Click);
			// 
			// menuItemEvaluationAction
			// 
			this.menuItemEvaluationAction.Index = 6;
			this.menuItemEvaluationAction.Text = "Evalutation des actions";
			this.menuItemEvaluationAction.Click += new System.EventHandler(this.menuItemEvaluationAction_Click);
			// 
			// menuItemEvaluationPolicy
			// 
			this.menuItemEvaluationPolicy.Index = 7;
			this.menuItemEvaluationPolicy.Text = "Evaluation des politiques";
			this.menuItemEvaluationPolicy.Click += new System.EventHandler(this.menuItemEvaluationPolicy_Click);
			// 
			// menuItemEvaluationScenario
			// 
			this.menuItemEvaluationScenario.Index = 8;
			this.menuItemEvaluationScenario.Text = "Evaluation des scénarios";
			this.menuItemEvaluationScenario.Click += new System.EventHandler(this.menuItemEvaluationScenario_Click);
			// 
			// menuItemResult
			// 
			this.menuItemResult.Index = 4;
			this.menuItemResult.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemStudyOfTheActionsAccordingToThePolicies,
            this.menuItemStudyOfThePoliciesAccordingToTheScenarios});
			this.menuItemResult.Text = "&Résultats";
			// 
			// menuItemStudyOfTheActionsAccordingToThePolicies
			// 
			this.menuItemStudyOfTheActionsAccordingToThePolicies.Index = 0;
			this.menuItemStudyOfTheActionsAccordingToThePolicies.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemClassificationOfTheActionsAccordingToThePolicies,
            this.menuItemPlan1OfTheProfiles,
            this.menuItemPlan1OfSensitivity,
            this.menuItemPlan1OfProximitiesAFC});
			this.menuItemStudyOfTheActionsAccordingToThePolicies.Text = "Etude des actions en fonction des politiques";
			// 
			// menuItemClassificationOfTheActionsAccordingToThePolicies
			// 
			this.menuItemClassificationOfTheActionsAccordingToThePolicies.Index = 0;
			this.menuItemClassificationOfTheActionsAccordingToThePolicies.Text = "Classement des actions en fonction des politiques";
			this.menuItemClassificationOfTheActionsAccordingToThePolicies.Click += new System.EventHandler(this.menuItemClassificationOfTheActionsAccordingToThePolicies_Click);
			// 
			// menuItemPlan1OfTheProfiles
			// 
			this.menuItemPlan1OfTheProfiles.Index = 1;
			this.menuItemPlan1OfTheProfiles.Text = "Plan des profils ";
			this.menuItemPlan1OfTheProfiles.Click += new System.EventHandler(this.menuItemPlan1OfTheProfiles_Click);
			// 
			// menuItemPlan1OfSensitivity
			// 
			this.menuItemPlan1OfSensitivity.Index = 2;
			this.menuItemPlan1OfSensitivity.Text = "Plan de sensibilité";
			this.menuItemPlan1OfSensitivity.Click += new System.EventHandler(this.menuItemPlan1OfSensitivity_Click);
			// 
			// menuItemPlan1OfProximitiesAFC
			// 
			this.menuItemPlan1OfProximitiesAFC.Index = 3;
			this.menuItemPlan1OfProximitiesAFC.Text = "Plan de proximités (AFC)";
			this.menuItemPlan1OfProximitiesAFC.Click += new System.EventHandler(this.menuItemPlan1OfProximitiesAFC_Click);
			// 
			// menuItemStudyOfThePoliciesAccordingToTheScenarios
			// 
			this.menuItemStudyOfThePoliciesAccordingToTheScenarios.Index = 1;
			this.menuItemStudyOfThePoliciesAccordingToTheScenarios.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemClassificationOfThePoliciesAccordingToTheScenarios,
            this.menuItemPlan2OfTheProfiles,
            this.menuItemPlan2OfSensitivity,
            this.menuItemPlan2OfProximitiesAFC});
			this.menuItemStudyOfThePoliciesAccordingToTheScenarios.Text = "Etude des politiques en fonction des scénarios";
			// 
			// menuItemClassificationOfThePoliciesAccordingToTheScenarios
			// 
			this.menuItemClassificationOfThePoliciesAccordingToTheScenarios.Index = 0;
			this.menuItemClassificationOfThePoliciesAccordingToTheScenarios.Text = "Classement des politiques en fonction des scénarios";
			this.menuItemClassificationOfThePoliciesAccordingToTheScenarios.Click += new System.EventHandler(this.menuItemClassificationOfThePoliciesAccordingToTheScenarios_Click);
			// 
			// menuItemPlan2OfTheProfiles
			// 
			this.menuItemPlan2OfTheProfiles.Index = 1;
			this.menuItemPlan2OfTheProfiles.Text = "Plan des profils";
			this.menuItemPlan2OfTheProfiles.Click += new System.EventHandler(this.menuItemPlan2OfTheProfiles_Click);
			// 
			// menuItemPlan2OfSensitivity
			// 
			this.menuItemPlan2OfSensitivity.Index = 2;
			this.menuItemPlan2OfSensitivity.Text = "Plan de sensibilité";
			this.menuItemPlan2OfSensitivity.Click += new System.EventHandler(this.menuItemPlan2OfSensitivity_Click);
			// 
			// menuItemPlan2OfProximitiesAFC
			// 
			this.menuItemPlan2OfProximitiesAFC.Index = 3;
			this.menuItemPlan2OfProximitiesAFC.Text = "Plan de proximités (AFC)";
			this.menuItemPlan2OfProximitiesAFC.Click += new System.EventHandler(this.menuItemPlan2OfProximitiesAFC_Click);
			// 
			// menuItemFollow
			// 
			this.menuItemFollow.Index = 5;
			this.menuItemFollow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNewAtelier,
            this.menuItemUsersList,
            this.menuItem2,
            this.menuItemSynthese});
			this.menuItemFollow.Text = "&Suivi Atelier";
			// 
			// menuItemNewAtelier
			// 
			this.menuItemNewAtelier.Index = 0;
			this.menuItemNewAtelier.Text = "Ajouter un participant";
			this.menuItemNewAtelier.Click += new System.EventHandler(this.menuItemNewAtelier_Click);
			// 
			// menuItemUsersList
			// 
			this.menuItemUsersList.Index = 1;
			this.menuItemUsersList.Text = "Liste des participants";
			this.menuItemUsersList.Click += new System.EventHandler(this.menuItemUsersList_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// menuItemSynthese
			// 
			this.menuItemSynthese.Index = 3;
			this.menuItemSynthese.Text = "Synthèse générale";
			this.menuItemSynthese.Click += new System.EventHandler(this.menuItemSynthese_Click);
			// 
			// menuItemWindows
			// 
			this.menuItemWindows.Index = 6;
			this.menuItemWindows.MdiList = true;
			this.menuItemWindows.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemWindowsCascade,
            this.menuItemMosaiqueHorizontale,
            this.menuItemMosaiqueVerticale,
            this.menuItemWindowsReduce});
			this.menuItemWindows.Text = "&Fenêtre";
			// 
			// menuItemWindowsCascade
			// 
			this.menuItemWindowsCascade.Index = 0;
			this.menuItemWindowsCascade.Text = "&Cascade";
			this.menuItemWindowsCascade.Click += new System.EventHandler(this.menuItemWindowsCascade_Click);
			// 
			// menuItemMosaiqueHorizontale
			// 
			this.menuItemMosaiqueHorizontale.Index = 1;
			this.menuItemMosaiqueHorizontale.Text = "Mosaique &horizontale";
			this.menuItemMosaiqueHorizontale.Click += new System.EventHandler(this.menuItemMosaiqueHorizontale_Click);
			// 
			// menuItemMosaiqueVerticale
			// 
			this.menuItemMosaiqueVerticale.Index = 2;
			this.menuItemMosaiqueVerticale.Text = "Mosaïques &verticale";
			this.menuItemMosaiqueVerticale.Click += new System.EventHandler(this.menuItemMosaiqueVerticale_Click);
			// 
			// menuItemWindowsReduce
			// 
			this.menuItemWindowsReduce.Index = 3;
			this.menuItemWindowsReduce.Text = "&Tout réduire";
			this.menuItemWindowsReduce.Click += new System.EventHandler(this.menuItemWindowsReduce_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 7;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHelpHelp,
            this.menuItemHelpAbout});
			this.menuItemHelp.Text = "?";
			// 
			// menuItemHelpHelp
			// 
			this.menuItemHelpHelp.Index = 0;
			this.menuItemHelpHelp.Text = "Aide sur Alsavo";
			this.menuItemHelpHelp.Click += new System.EventHandler(this.menuItemHelpHelp_Click);
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Index = 1;
			this.menuItemHelpAbout.Text = "A propos de Alsavo";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "C:\\Documents and Settings\\Administrator\\My Documents\\Visual Studio Projects\\BelbeLor\\bin\\Debug\\Alsavo-help.chm";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "xml";
			this.saveFileDialog.Filter = "Fichiers Alsavo|*.xml";
			// 
			// Alsavo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 507);
			this.Controls.Add(this.buttonEscapeSimulation);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.treeViewNavigation);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "Alsavo";
			this.Text = "Alsavo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Alsavo_Load);
			this.ResumeLayout(false);

		}

		private void Alsavo_Load(object sender, EventArgs e)
		{
            
			// Activate brings the main window to the front before the modal tip dialog opens over
			// it.
			this.Activate();
			// The help node is selected again once the form is shown, and then the tip dialog
			// blocks until it is closed.
			treeViewNavigation.SelectedNode = treeViewNavigation.Nodes[1];
			// The tip dialog is modal, so startup waits for it to close before the user can reach
			// the menus.
			DialogTip diag = new DialogTip();
			diag.ShowDialog();
                        
		}

        /// <summary>
        /// The tree's Results handler checks this flag before opening the actions-by-policies
        /// views.
        /// </summary>
        public void CheckResultPolicyEnabled(bool enabled)
        {
            // Only the actions-by-policies sub-menu changes here; the top-level Results menu keeps
            // its own state from CheckResultEnabled.
            this.menuItemStudyOfTheActionsAccordingToThePolicies.Enabled = enabled;
        }

        /// <summary>
        /// The tree's Results handler checks this flag before opening the policies-by-scenarios
        /// views.
        /// </summary>
        public void CheckResultScenarioEnabled(bool enabled)
        {
            // Only the policies-by-scenarios sub-menu changes; the top-level Results menu is not
            // touched.
            this.menuItemStudyOfThePoliciesAccordingToTheScenarios.Enabled = enabled;
        }
	}
}
