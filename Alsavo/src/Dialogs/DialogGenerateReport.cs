/*
 * Lets the user choose which project data, participant information and result sections go into a
 * Word report, then builds that report. The constructor localizes every label, fills the three
 * checked lists from what the project contains, and turns on "select everything". The OK button
 * asks for a file name, copies the checked item texts into _selectedData, starts
 * GenerateWordReport on a new thread and closes the dialog. GenerateWordReport writes the fixed
 * chapters, which are chosen by list position or text. It then walks an XML layout file whose link
 * elements are looked up in _selectedData, and finishes with the abstract and the page header.
 * _filename, _selectedData and the check boxes are set on the UI thread before generation starts
 * and are read afterwards on the generation thread.
 */
namespace Alsavo.Dialogs
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Threading;
	using WordDocumentEditor;

	public class DialogGenerateReport : CopyrightedForm
	{
		private TabControl tabControl;
		
		private TabPage tabPageGeneral;
		private TabPage tabData;
		private TabPage tabResults;

		private GroupBox groupBoxConf;
		private GroupBox groupBoxOptions;

		/// <summary>
		/// When checked, this locks all three lists and their select-all boxes in the checked state
		/// through checkBoxEverything_CheckedChanged.
		/// </summary>
		private CheckBox checkBoxEverything;
		private CheckBox checkBoxXML;
		private CheckBox checkBoxUser; 
		private CheckBox checkBoxData;
		private CheckBox checkBoxResult;
		/// <summary>
		/// Checked means the document is shown in Word while it is generated; GenerateWordReport
		/// passes this to CreateWordDocument only outside print mode.
		/// </summary>
		private CheckBox checkBoxCloseWord;
		private CheckBox checkBoxPrint;

		private Label labelPrint;
		private Label labelOpenWord;
		private Label labelGeneral;
		private Label labelUser;
		private Label labelData;
		private Label labelResult;
		private Label labelComplete;
		private Label labelDefinitions;

		private CheckedListBox checkedListBoxUser;
		private CheckedListBox checkedListBoxData;
		private CheckedListBox checkedListBoxResult;

		private Button buttonConfMatrix;
		private Button buttonConfPlan;
		private Button buttonOK;
		private Button buttonCancel;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// _printFlag is fixed by the constructor and read again on the generation thread;
		/// _isValidXML is cleared by ValidationHandler while ValidateXML reads the layout file.
		/// </summary>
		private bool _printFlag, _isValidXML = true;
		/// <summary>
		/// Set by buttonOK_Click from the save dialog before the generation thread starts, then
		/// used by IsFileUsed and CreateWordDocument.
		/// </summary>
		private string _filename;
		/// <summary>
		/// Source of every list, the abstract, the project name and the graph adaptators written
		/// into the report.
		/// </summary>
		private Project _project;
		/// <summary>
		/// Keys are the display texts of checked list items, mapped to true; the XML layout's link
		/// elements are matched against these same texts, so a translated label that differs from
		/// the XML link disables that section.
		/// </summary>
		private Hashtable _selectedData = new Hashtable();
		/// <summary>
		/// Created in GenerateWordReport and shown modally on its own thread; it is closed,
		/// disposed and set back to null through Invoke on that thread.
		/// </summary>
		private DialogGenerationInProgress _dialogProgress = null;

		/// <summary>
		/// Only builds the controls: no text is localized, no list item is added and _project stays
		/// null.
		/// </summary>
		private DialogGenerateReport()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		public DialogGenerateReport(Project project, bool printFlag)
		{
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			
			// Stored so GenerateWordReport can keep Word hidden when the dialog was opened for
			// printing.
			_printFlag = printFlag;

			// gestion des langues
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			// Index 0, 1 and 2 are the general, data and results pages, in the order
			// InitializeComponent adds them to tabControl.
			tabControl.TabPages[0].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.General");
			tabControl.TabPages[1].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.Data");
			tabControl.TabPages[2].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.Results");

			labelGeneral.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelGeneral");
			labelComplete.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelComplete");
			labelDefinitions.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelDefinitions");
			labelOpenWord.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelOpenWord");
			labelPrint.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelPrint");
			// The three list captions get a trailing " :" appended to the localized text.
			labelData.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelData") + " :";
			labelUser.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelUser") + " :";
			labelResult.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.LabelResults") + " :";
			
			checkBoxData.Text = XmlLabelHandler.GetMsg("SelectAll");
			checkBoxResult.Text = XmlLabelHandler.GetMsg("SelectAll");
			checkBoxUser.Text = XmlLabelHandler.GetMsg("SelectAll");
			// Combines two messages, giving "<complete report> (<select all>)".
			checkBoxEverything.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.CompleteReport") + " (" + XmlLabelHandler.GetMsg("SelectAll") + ")";
            checkBoxCloseWord.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.OpenWord");
			checkBoxXML.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.InsertDefinitions"); 
			checkBoxPrint.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Print");
 			
			groupBoxConf.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Configuration");
			groupBoxOptions.Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Options");

			_project = project;
			// _project must be assigned first because the list builders read its lists. The lists
			// must also be filled before checkBoxEverything is set below, since its CheckedChanged
			// handler checks and locks only the items that exist at that moment.
			InitCheckBoxesList();

			// Initialize
			checkBoxEverything.Checked = true;
			checkBoxXML.Checked = true;

			// In print mode the options are locked with printing on, so the user cannot untick it.
			if (printFlag)
			{
				// In print mode the window title is the print message, and that same text is used
				// as the help topic.
				this.Text = XmlLabelHandler.GetMsg("PrintReport");
				groupBoxOptions.Enabled = false;
				checkBoxPrint.Checked = true;
				// Aide en ligne
				InterfaceHelp.DynamicHelp(this, Text);
			}
			else
			{
				// Replace strips the ampersand that menu labels use to mark an access key; for
				// example "&File" becomes "File".
				this.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.File.ReportEdition").Replace("&","");
				// Outside print mode the help topic is the success-title text rather than the
				// window title.
				InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Title"));
			}
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogGenerateReport));
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelOpenWord = new System.Windows.Forms.Label();
			this.checkBoxCloseWord = new System.Windows.Forms.CheckBox();
			this.checkBoxPrint = new System.Windows.Forms.CheckBox();
			this.groupBoxConf = new System.Windows.Forms.GroupBox();
			this.buttonConfMatrix = new System.Windows.Forms.Button();
			this.buttonConfPlan = new System.Windows.Forms.Button();
			this.checkBoxEverything = new System.Windows.Forms.CheckBox();
			this.labelComplete = new System.Windows.Forms.Label();
			this.checkBoxXML = new System.Windows.Forms.CheckBox();
			this.labelDefinitions = new System.Windows.Forms.Label();
			this.labelGeneral = new System.Windows.Forms.Label();
			this.tabData = new System.Windows.Forms.TabPage();
			this.checkBoxUser = new System.Windows.Forms.CheckBox();
			this.checkBoxData = new System.Windows.Forms.CheckBox();
			this.labelUser = new System.Windows.Forms.Label();
			this.labelData = new System.Windows.Forms.Label();
			this.checkedListBoxUser = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxData = new System.Windows.Forms.CheckedListBox();
			this.tabResults = new System.Windows.Forms.TabPage();
			this.checkBoxResult = new System.Windows.Forms.CheckBox();
			this.checkedListBoxResult = new System.Windows.Forms.CheckedListBox();
			this.labelResult = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabPageGeneral.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			this.groupBoxConf.SuspendLayout();
			this.tabData.SuspendLayout();
			this.tabResults.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 437);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(464, 16);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.groupBoxOptions);
			this.tabPageGeneral.Controls.Add(this.groupBoxConf);
			this.tabPageGeneral.Controls.Add(this.labelGeneral);
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Size = new System.Drawing.Size(456, 390);
			this.tabPageGeneral.TabIndex = 2;
			this.tabPageGeneral.Text = "Général";
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxOptions.Controls.Add(this.labelPrint);
			this.groupBoxOptions.Controls.Add(this.labelOpenWord);
			this.groupBoxOptions.Controls.Add(this.checkBoxCloseWord);
			this.groupBoxOptions.Controls.Add(this.checkBoxPrint);
			this.groupBoxOptions.Location = new System.Drawing.Point(0, 224);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(456, 160);
			this.groupBoxOptions.TabIndex = 17;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Options";
			// 
			// labelPrint
			// 
			this.labelPrint.Location = new System.Drawing.Point(16, 88);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(432, 32);
			this.labelPrint.TabIndex = 15;
			this.labelPrint.Text = "Voulez-vous imprimer le rapport ?";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelOpenWord
			// 
			this.labelOpenWord.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.labelOpenWord.Location = new System.Drawing.Point(16, 24);
			this.labelOpenWord.Name = "labelOpenWord";
			this.labelOpenWord.Size = new System.Drawing.Size(432, 32);
			this.labelOpenWord.TabIndex = 14;
			this.labelOpenWord.Text = "Vous pouvez choisir d\'ouvrir Microsoft Word pour lire le rapport géneré ou alors " +
				"d\'enregistrer le rapport en tache de fond.";
			this.labelOpenWord.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkBoxCloseWord
			// 
			this.checkBoxCloseWord.Checked = true;
			this.checkBoxCloseWord.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCloseWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxCloseWord.Location = new System.Drawing.Point(48, 56);
			this.checkBoxCloseWord.Name = "checkBoxCloseWord";
			this.checkBoxCloseWord.Size = new System.Drawing.Size(400, 24);
			this.checkBoxCloseWord.TabIndex = 12;
			this.checkBoxCloseWord.Text = "Ouvrir Word";
			// 
			// checkBoxPrint
			// 
			this.checkBoxPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrint.Location = new System.Drawing.Point(48, 120);
			this.checkBoxPrint.Name = "checkBoxPrint";
			this.checkBoxPrint.Size = new System.Drawing.Size(400, 24);
			this.checkBoxPrint.TabIndex = 11;
			this.checkBoxPrint.Text = "Impression";
			// 
			// groupBoxConf
			// 
			this.groupBoxConf.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxConf.Controls.Add(this.buttonConfMatrix);
			this.groupBoxConf.Controls.Add(this.buttonConfPlan);
			this.groupBoxConf.Controls.Add(this.checkBoxEverything);
			this.groupBoxConf.Controls.Add(this.labelComplete);
			this.groupBoxConf.Controls.Add(this.checkBoxXML);
			this.groupBoxConf.Controls.Add(this.labelDefinitions);
			this.groupBoxConf.Location = new System.Drawing.Point(0, 56);
			this.groupBoxConf.Name = "groupBoxConf";
			this.groupBoxConf.Size = new System.Drawing.Size(456, 160);
			this.groupBoxConf.TabIndex = 16;
			this.groupBoxConf.TabStop = false;
			this.groupBoxConf.Text = "Configurer le rapport";
			// 
			// buttonConfMatrix
			// 
			this.buttonConfMatrix.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonConfMatrix.Location = new System.Drawing.Point(264, 32);
			this.buttonConfMatrix.Name = "buttonConfMatrix";
			this.buttonConfMatrix.Size = new System.Drawing.Size(176, 23);
			this.buttonConfMatrix.TabIndex = 24;
			this.buttonConfMatrix.Text = "Configurer les matrices";
			this.buttonConfMatrix.Click += new System.EventHandler(this.buttonConfMatrix_Click);
			// 
			// buttonConfPlan
			// 
			this.buttonConfPlan.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonConfPlan.Location = new System.Drawing.Point(264, 72);
			this.buttonConfPlan.Name = "buttonConfPlan";
			this.buttonConfPlan.Size = new System.Drawing.Size(176, 23);
			this.buttonConfPlan.TabIndex = 21;
			this.buttonConfPlan.Text = "Configurer les plans";
			this.buttonConfPlan.Click += new System.EventHandler(this.buttonConfPlan_Click);
			// 
			// checkBoxEverything
			// 
			this.checkBoxEverything.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkBoxEverything.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxEverything.Location = new System.Drawing.Point(40, 48);
			this.checkBoxEverything.Name = "checkBoxEverything";
			this.checkBoxEverything.Size = new System.Drawing.Size(216, 24);
			this.checkBoxEverything.TabIndex = 19;
			this.checkBoxEverything.Text = "Rapport complet (tout sélectionner)";
			this.checkBoxEverything.CheckedChanged += new System.EventHandler(this.checkBoxEverything_CheckedChanged);
			// 
			// labelComplete
			// 
			this.labelComplete.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.labelComplete.Location = new System.Drawing.Point(16, 32);
			this.labelComplete.Name = "labelComplete";
			this.labelComplete.Size = new System.Drawing.Size(240, 23);
			this.labelComplete.TabIndex = 18;
			this.labelComplete.Text = "Voulez-vous créer un rapport complet ?";
			// 
			// checkBoxXML
			// 
			this.checkBoxXML.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkBoxXML.Checked = true;
			this.checkBoxXML.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxXML.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxXML.Location = new System.Drawing.Point(40, 128);
			this.checkBoxXML.Name = "checkBoxXML";
			this.checkBoxXML.Size = new System.Drawing.Size(216, 24);
			this.checkBoxXML.TabIndex = 13;
			this.checkBoxXML.Text = "Insérer les définitions";
			// 
			// labelDefinitions
			// 
			this.labelDefinitions.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.labelDefinitions.Location = new System.Drawing.Point(16, 96);
			this.labelDefinitions.Name = "labelDefinitions";
			this.labelDefinitions.Size = new System.Drawing.Size(240, 32);
			this.labelDefinitions.TabIndex = 17;
			this.labelDefinitions.Text = "Voulez-vous insérer les définitions des données et des représentations graphiques" +
				" ?";
			// 
			// labelGeneral
			// 
			this.labelGeneral.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.labelGeneral.Location = new System.Drawing.Point(16, 16);
			this.labelGeneral.Name = "labelGeneral";
			this.labelGeneral.Size = new System.Drawing.Size(432, 32);
			this.labelGeneral.TabIndex = 14;
			this.labelGeneral.Text = "Cette interface vous permet de configurer votre rapport.  Vous devez sélectionner" +
				" les données à générer dans les onglets Données et Résultats";
			// 
			// tabData
			// 
			this.tabData.Controls.Add(this.checkBoxUser);
			this.tabData.Controls.Add(this.checkBoxData);
			this.tabData.Controls.Add(this.labelUser);
			this.tabData.Controls.Add(this.labelData);
			this.tabData.Controls.Add(this.checkedListBoxUser);
			this.tabData.Controls.Add(this.checkedListBoxData);
			this.tabData.Location = new System.Drawing.Point(4, 22);
			this.tabData.Name = "tabData";
			this.tabData.Size = new System.Drawing.Size(456, 390);
			this.tabData.TabIndex = 3;
			this.tabData.Text = "Données";
			this.tabData.Visible = false;
			// 
			// checkBoxUser
			// 
			this.checkBoxUser.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.checkBoxUser.Location = new System.Drawing.Point(8, 360);
			this.checkBoxUser.Name = "checkBoxUser";
			this.checkBoxUser.Size = new System.Drawing.Size(440, 24);
			this.checkBoxUser.TabIndex = 6;
			this.checkBoxUser.Text = "Tout sélectionner";
			this.checkBoxUser.CheckedChanged += new System.EventHandler(this.checkBoxUser_CheckedChanged);
			// 
			// checkBoxData
			// 
			this.checkBoxData.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.checkBoxData.Location = new System.Drawing.Point(8, 216);
			this.checkBoxData.Name = "checkBoxData";
			this.checkBoxData.Size = new System.Drawing.Size(440, 24);
			this.checkBoxData.TabIndex = 5;
			this.checkBoxData.Text = "Tout sélectionner";
			this.checkBoxData.CheckedChanged += new System.EventHandler(this.checkBoxData_CheckedChanged);
			// 
			// labelUser
			// 
			this.labelUser.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.labelUser.Location = new System.Drawing.Point(8, 240);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(440, 32);
			this.labelUser.TabIndex = 3;
			this.labelUser.Text = "Sélectionnez les informations concernant les participants que vous souhaitez édit" +
				"er dans votre rapport :";
			this.labelUser.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelData
			// 
			this.labelData.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.labelData.Location = new System.Drawing.Point(8, 8);
			this.labelData.Name = "labelData";
			this.labelData.Size = new System.Drawing.Size(440, 24);
			this.labelData.TabIndex = 2;
			this.labelData.Text = "Sélectionnez les données que vous souhaitez éditer dans votre rapport :";
			this.labelData.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkedListBoxUser
			// 
			this.checkedListBoxUser.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkedListBoxUser.CheckOnClick = true;
			this.checkedListBoxUser.Location = new System.Drawing.Point(8, 280);
			this.checkedListBoxUser.Name = "checkedListBoxUser";
			this.checkedListBoxUser.Size = new System.Drawing.Size(440, 79);
			this.checkedListBoxUser.TabIndex = 1;
			// 
			// checkedListBoxData
			// 
			this.checkedListBoxData.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkedListBoxData.CheckOnClick = true;
			this.checkedListBoxData.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxData.Name = "checkedListBoxData";
			this.checkedListBoxData.Size = new System.Drawing.Size(440, 184);
			this.checkedListBoxData.TabIndex = 0;
			// 
			// tabResults
			// 
			this.tabResults.Controls.Add(this.checkBoxResult);
			this.tabResults.Controls.Add(this.checkedListBoxResult);
			this.tabResults.Controls.Add(this.labelResult);
			this.tabResults.Location = new System.Drawing.Point(4, 22);
			this.tabResults.Name = "tabResults";
			this.tabResults.Size = new System.Drawing.Size(456, 390);
			this.tabResults.TabIndex = 4;
			this.tabResults.Text = "Résultats";
			this.tabResults.Visible = false;
			// 
			// checkBoxResult
			// 
			this.checkBoxResult.Location = new System.Drawing.Point(8, 360);
			this.checkBoxResult.Name = "checkBoxResult";
			this.checkBoxResult.Size = new System.Drawing.Size(440, 24);
			this.checkBoxResult.TabIndex = 5;
			this.checkBoxResult.Text = "Tout sélectionner";
			this.checkBoxResult.CheckedChanged += new System.EventHandler(this.checkBoxResult_CheckedChanged);
			// 
			// checkedListBoxResult
			// 
			this.checkedListBoxResult.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.checkedListBoxResult.CheckOnClick = true;
			this.checkedListBoxResult.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxResult.Name = "checkedListBoxResult";
			this.checkedListBoxResult.Size = new System.Drawing.Size(440, 319);
			this.checkedListBoxResult.TabIndex = 0;
			// 
			// labelResult
			// 
			this.labelResult.Location = new System.Drawing.Point(8, 8);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(440, 23);
			this.labelResult.TabIndex = 1;
			this.labelResult.Text = "Sélectionnez les résultats que vous souhaitez éditer dans votre rapport :";
			this.labelResult.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.tabControl.Controls.Add(this.tabPageGeneral);
			this.tabControl.Controls.Add(this.tabData);
			this.tabControl.Controls.Add(this.tabResults);
			this.tabControl.ItemSize = new System.Drawing.Size(49, 18);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(464, 416);
			this.tabControl.TabIndex = 8;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonOK.Location = new System.Drawing.Point(296, 424);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.Location = new System.Drawing.Point(384, 424);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogGenerateReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 453);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(472, 487);
			this.MinimumSize = new System.Drawing.Size(472, 487);
			this.Name = "DialogGenerateReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DialogGenerateReport";
			this.Controls.SetChildIndex(this.tabControl, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.tabPageGeneral.ResumeLayout(false);
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxConf.ResumeLayout(false);
			this.tabData.ResumeLayout(false);
			this.tabResults.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each builder only appends items, so calling this a second time would duplicate every
		/// entry.
		/// </summary>
		private void InitCheckBoxesList() 
		{
			InitDataListToCheck();
			InitUserListToCheck();
			InitResultListToCheck();
		}

		private void InitDataListToCheck() 
		{
			// The first eight items must stay in this order; WriteData reads them by index 0 to 7.
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Criterion").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Criteria.List").Replace("&",""));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Criterion").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Criteria.Data").Replace("&",""));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Action").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Actions.List").Replace("&",""));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Action").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Actions.Data").Replace("&",""));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Policy").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Policies.List").Replace("&",""));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Policy").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Policies.Data").Replace("&",""));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Scenario").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Scenarios.List").Replace("&",""));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Scenario").Replace("&","") + " : " + XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.Scenarios.Data").Replace("&",""));

			// Evaluation rows are added only when both lists are non-empty, so indices 8, 9 and 10
			// are not fixed: WriteData finds these rows by their text.
			if ( _project.ActionList != null && _project.CriterionList != null )
			{
				// Both counts must be non-zero. For example, with 3 actions and 0 criteria there
				// is no action-evaluation row, and a policy-evaluation row, if present, moves up
				// to index 8.
				if ( _project.ActionList.Count != 0 && _project.CriterionList.Count != 0 )
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.EvaluationAction").Replace("&",""));
			}
			if ( _project.PolicyList != null && _project.CriterionList != null )
			{
				if ( _project.PolicyList.Count != 0 && _project.CriterionList.Count != 0 )
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.EvaluationPolicy").Replace("&",""));
			}
			if ( _project.ScenarioList != null && _project.CriterionList != null )
			{
				if ( _project.ScenarioList.Count != 0 && _project.CriterionList.Count != 0 )
					checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg ("Alsavo.Menu.Data.EvaluationScenario").Replace("&","")); ;
			}
		}

		/// <summary>
		/// Indices 0, 1 and 2 are read by WriteUsers and WriteSynthese; keep this order.
		/// </summary>
		private void InitUserListToCheck() 
		{
			// These texts become _selectedData keys as well, so a layout link equal to one of them
			// is treated as selected when that participant item is checked.
			checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("UserList"));
			checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("UsersData"));
			checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.Abstract").Replace("&",""));
		}

		/// <summary>
		/// Result items are never read by index; they are only matched by text against links in the
		/// XML layout.
		/// </summary>
		private void InitResultListToCheck()
		{
			// Each qualifying list pair adds four items, so this list holds 0, 4 or 8 entries.
			// With 0 entries it can never be checked, and IsValidSelection then depends on the
			// other two lists.
			if ( _project.ActionList != null && _project.PolicyList != null )
			{
				if ( _project.ActionList.Count != 0 && _project.PolicyList.Count != 0 )
				{
					// Some entries are menu labels with the ampersand removed and others are link
					// labels used as they are; the resulting text is exactly what
					// ReadFormGraphAndPaste compares with each link.
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.Menu.Results.ClassificationOfTheActionsAccordingToThePolicies").Replace("&",""));
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.LinkPlanProfile1"));				
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.LinkPlanSensitivity1"));
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfProximitiesAFC").Replace("&",""));
				}
			}
			if ( _project.ScenarioList != null && _project.PolicyList != null )
			{
				if ( _project.ScenarioList.Count != 0 && _project.PolicyList.Count != 0 )
				{
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.Menu.Results.ClassificationOfThePoliciesAccordingToTheScenarios").Replace("&",""));
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.LinkPlanProfile2"));		
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.LinkPlanSensitivity2"));
					checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfProximitiesAFC").Replace("&",""));
				}
			}
		}

		/// <summary>
		/// Example: with only one result item checked, both IsClear calls on data and users return
		/// true, so the first term is false, but !IsClear(result) is true and the selection is
		/// accepted.
		/// </summary>
		private bool IsValidSelection()
		{

			// Valid when at least one data, participant or result item is checked; all three lists
			// empty is the only rejected case.
			return (  !(IsClear(checkedListBoxData) && IsClear(checkedListBoxUser)) || !IsClear(checkedListBoxResult) );
		}

		/// <summary>
		/// Counts checked items only, so a list that has no items at all counts as clear.
		/// </summary>
		private bool IsClear(CheckedListBox checkedListBox) 
		{
			return checkedListBox.CheckedItems.Count == 0;
		}

		private bool IsSelectedData(string data) 
		{
			// GetCheckedData stores true for every checked text, so any non-null entry means the
			// text was checked in one of the three lists. Identical texts in two lists share one
			// key.
			return (_selectedData[data] != null);
		}

		private void CheckedListBoxSelection(CheckedListBox checkedListBox, bool selection)
		{
			// Sets every item whether or not the list is enabled.
			for ( int i=0; i < checkedListBox.Items.Count; i++ )
				checkedListBox.SetItemChecked(i, selection);
		}

		/// <summary>
		/// With check true the list and its select-all box are locked checked; with false
		/// everything is unchecked and re-enabled.
		/// </summary>
		private void CheckSelection(CheckedListBox checkedListBox, CheckBox checkBox, bool check) 
		{
			// The items are set before the list is disabled, so a locked list shows the final
			// state.
			CheckedListBoxSelection(checkedListBox, check);

			checkedListBox.Enabled = !check;
			// Changing Checked fires that box's own CheckedChanged handler, which sets every item
			// of the list to the same value again.
			checkBox.Checked = check;
			checkBox.Enabled = !check;
		}

		/// <summary>
		/// A chapter heading is written only when at least one link anywhere below it, including in
		/// nested chapters, names a selected item; sub-chapters are still visited when the heading
		/// is skipped.
		/// </summary>
		private bool ChapterMustBeEdited(XmlNode node)
		{
			// The XPath descendant axis collects link elements at any depth, including those
			// inside formGraphList entries of nested chapters.
			XmlNodeList nodeList = node.SelectNodes("descendant::link");
			// Stops at the first link whose text is selected.
			foreach (XmlNode X in nodeList )
				if (IsSelectedData(X.InnerText)) return true;
			
			return false;
		}

		private void GetCheckedData(CheckedListBox checkedListBox) 
		{
			// Each checked item is cast to string, which matches the string items added by the
			// Init methods; its display text becomes the key.
			foreach ( string x in checkedListBox.CheckedItems) 
				_selectedData[x] = true;
		}

		private string FileSave(string filename)
		{
			SaveFileDialog dialog = new SaveFileDialog();

			// Pre-fills the suggested name that buttonOK_Click builds from the report label and
			// the project name.
			dialog.FileName = filename;
			// The filter uses the "description|pattern" form, so only .doc files are offered.
			dialog.Filter = XmlLabelHandler.GetMsg("WordFiles") + "|*.doc";
			
			// Runs on the UI thread because it is called from buttonOK_Click; any result other
			// than OK, including closing the box, gives null.
			if ( dialog.ShowDialog() == DialogResult.OK )
				return dialog.FileName;
			else
				return null;
		}

		/// <summary>
		/// Writes a heading line in the given style and then hands the word editor and blockText to
		/// the list's own simple export.
		/// </summary>
		private void SimpleExport(DocumentEditor wordEditor, ElementLists.ElementList list, string title, string heading, string blockText)
		{		
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);
			list.ToWordSimple(wordEditor, blockText);
		}

		/// <summary>
		/// Same as SimpleExport but uses the list's detailed export, passing subHeading and
		/// blockText through.
		/// </summary>
		private void DetailedExport(DocumentEditor wordEditor, ElementLists.ElementList list, string title, string heading, string subHeading, string blockText) 
		{
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);
			list.ToWordDetailed(wordEditor, subHeading, blockText, false);
		}

		private void WriteTitle(DocumentEditor wordEditor)
		{
			// For a project named "Port" the header reads "Alsavo - Port".
			wordEditor.Header("Alsavo - " + _project.ProjectName);
		}

		private void WriteFirstPage(DocumentEditor wordEditor)
		{
			// The style is set before FirstPage so that the cover text uses it.
			wordEditor.SetTextStyle("TitrePagedeGarde");
			// The cover text is the localized title and the project name on two lines.
			wordEditor.FirstPage(XmlLabelHandler.GetMsg("DialogGenerateReport.Title") + Environment.NewLine + _project.ProjectName);
		}

		private void WriteUsers(DocumentEditor wordEditor) 
		{
			// Returns without a heading when nothing is checked or the project has no
			// participants; the abstract item alone does not trigger this section.
			if ( IsClear(checkedListBoxUser) || _project.UserList.Count == 0 )
				return;
			
			// The chapter heading is written once, before either subsection.
			wordEditor.SetTextStyle("MorpholHeading1");
			wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.UserPresentation"));

			// Index 0 gives the plain participant list and index 1 gives the detailed description;
			// if both are checked, both subsections are written in that order.
			if ( checkedListBoxUser.CheckedIndices.Contains(0) ) 
				SimpleExport(wordEditor, _project.UserList, XmlLabelHandler.GetMsg("UserList"), "MorpholHeading2", "MorpholBlockText");
			
			if ( checkedListBoxUser.CheckedIndices.Contains(1) ) 
				DetailedExport(wordEditor, _project.UserList, XmlLabelHandler.GetMsg("DialogGenerateReport.UsersDescription"), "MorpholHeading2", "MorpholHeading3", "MorpholBlockText");
		}

		private void WriteData(DocumentEditor wordEditor) 
		{
			// With nothing checked, not even the "input data" heading is written.
			if ( IsClear(checkedListBoxData) )
				return;

			wordEditor.SetTextStyle("MorpholHeading1");
			wordEditor.WriteLn(XmlLabelHandler.GetMsg("InputData"));

			if ( checkedListBoxData.CheckedIndices.Contains(0) ) 
				SimpleExport(wordEditor, _project.CriterionList, XmlLabelHandler.GetMsg("CriterionList"), "MorpholHeading2", "MorpholBlockText");
			
			if ( checkedListBoxData.CheckedIndices.Contains(1) ) 
				DetailedExport(wordEditor, _project.CriterionList, XmlLabelHandler.GetMsg("DialogGenerateReport.CriteriaDescription"), "MorpholHeading2", "MorpholHeading3", "MorpholBlockText");
			
			if ( checkedListBoxData.CheckedIndices.Contains(2) ) 
				SimpleExport(wordEditor, _project.ActionList, XmlLabelHandler.GetMsg("ActionList"), "MorpholHeading2", "MorpholBlockText");
			
			if ( checkedListBoxData.CheckedIndices.Contains(3) ) 
				DetailedExport(wordEditor, _project.ActionList, XmlLabelHandler.GetMsg("DialogGenerateReport.ActionsDescription"), "MorpholHeading2", "MorpholHeading3", "MorpholBlockText");
			
			if ( checkedListBoxData.CheckedIndices.Contains(4) ) 
				SimpleExport(wordEditor, _project.PolicyList, XmlLabelHandler.GetMsg("PolicyList"), "MorpholHeading2", "MorpholBlockText");
			
			if ( checkedListBoxData.CheckedIndices.Contains(5) ) 
				DetailedExport(wordEditor, _project.PolicyList, XmlLabelHandler.GetMsg("DialogGenerateReport.PoliciesDescription"), "MorpholHeading2", "MorpholHeading3", "MorpholBlockText");
			
			if ( checkedListBoxData.CheckedIndices.Contains(6) ) 
				SimpleExport(wordEditor, _project.ScenarioList, XmlLabelHandler.GetMsg("ScenarioList"), "MorpholHeading2", "MorpholBlockText");
			
			if ( checkedListBoxData.CheckedIndices.Contains(7) ) 
				DetailedExport(wordEditor, _project.ScenarioList, XmlLabelHandler.GetMsg("DialogGenerateReport.ScenariosDescription"), "MorpholHeading2", "MorpholHeading3", "MorpholBlockText");
			
			// The evaluation rows have no fixed index, so the same text expression used in
			// InitDataListToCheck is rebuilt here; the two expressions must stay identical or the
			// section is never written.
			if ( checkedListBoxData.CheckedItems.Contains(XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationAction").Replace("&","")) ) 
			{
				wordEditor.SetTextStyle("MorpholHeading2");
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationAction").Replace("&",""));
				// Fetches the project's adaptator for this grid type and lets it write its own
				// content under the heading.
				_project.GraphAdaptatorGetByType(typeof(GraphAdaptators.GraphAdaptatorDataGridEvalAction)).SendToWord(wordEditor);
			}
			if ( checkedListBoxData.CheckedItems.Contains(XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationPolicy").Replace("&","")) ) 
			{
				wordEditor.SetTextStyle("MorpholHeading2");
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationPolicy").Replace("&",""));
				_project.GraphAdaptatorGetByType(typeof(GraphAdaptators.GraphAdaptatorDataGridEvalPolicy)).SendToWord(wordEditor);
			}
			if ( checkedListBoxData.CheckedItems.Contains(XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationScenario").Replace("&","")) ) 
			{
				wordEditor.SetTextStyle("MorpholHeading2");
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Alsavo.Menu.Data.EvaluationScenario").Replace("&",""));
				_project.GraphAdaptatorGetByType(typeof(GraphAdaptators.GraphAdaptatorDataGridEvalScenario)).SendToWord(wordEditor);
			}
		}

		private void WriteSynthese(DocumentEditor wordEditor)
		{
			// Written only when the abstract item, index 2, is checked and the abstract is
			// non-empty.
			if ( checkedListBoxUser.CheckedIndices.Contains(2) && _project.Abstract != null && _project.Abstract != "" )
			{		
				// The abstract is a top-level chapter written after the XML-driven sections,
				// followed by its text in block style.
				wordEditor.SetTextStyle("MorpholHeading1");
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.Abstract").Replace("&",""));	
				wordEditor.SetTextStyle("MorpholBlockText");
				wordEditor.WriteLn(_project.Abstract);
			}
		}

		private XmlDocument LoadXML (string fileName)
		{
			// The document object is created even when validation fails; in that case it is simply
			// discarded.
			XmlDocument xmlDoc = new XmlDocument();

			// Validation opens the file a second time; Load only runs when it passed.
			if (!ValidateXML(fileName)) return null;

			xmlDoc.Load(fileName);			
			return xmlDoc;
		}

		/// <summary>
		/// _isValidXML starts true and is only ever cleared, so after one failed validation every
		/// later call on this instance returns false.
		/// </summary>
		private bool ValidateXML (string fileName)
		{
			// The text reader is closed on both the success path and the exception path.
			XmlTextReader tr = new XmlTextReader( fileName );
			XmlValidatingReader vr = new XmlValidatingReader (tr);

			try
			{
				// DTD validation checks the document against the DTD it declares.
				vr.ValidationType = ValidationType.DTD;
				// With a handler attached, DTD violations are reported to ValidationHandler
				// instead of being thrown, so the read loop finishes. A document that is not well
				// formed throws an XmlException and ends up in the catch.
				vr.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(ValidationHandler);

				while(vr.Read()) {};

				tr.Close();
			}
			catch (Exception ex) 
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.InvalidXml") + "\r\n" + ex.Message, XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				tr.Close();
				return false;
			}
			// Returns false when ValidationHandler ran during the read loop, even though no
			// exception was thrown.
			return _isValidXML;				
		}
				
		private void ValidationHandler (object sender, System.Xml.Schema.ValidationEventArgs args)
		{
			// Called once per validation error, so a file with three DTD errors shows three
			// message boxes on the generation thread.
			MessageBox.Show(XmlLabelHandler.GetMsg("Error.InvalidXml") + "\r\n" + args.Message, XmlLabelHandler.GetMsg("Error"),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			_isValidXML = false;
		}

		private void WriteDataFromXml(DocumentEditor wordEditor)
		{
			// The startup folder and the report layout name are joined by plain concatenation,
			// with no separator added.
			String fileName = Application.StartupPath + Alsavo.xml_report_name;
			
			XmlDocument xmlDoc = LoadXML(fileName);
			// When the layout is invalid, every XML-driven section is left out, and generation
			// continues with the abstract and the header.
			if (xmlDoc == null)  return; 

			// Only chapterList elements whose parent is the AlsavoReport element are read here;
			// nested lists are reached by recursion from ReadChapterAndEditReport.
			XmlNodeList chapterLists = xmlDoc.GetElementsByTagName("chapterList");

			// GetElementsByTagName returns chapterList elements at every depth in document order;
			// the parent test keeps only top-level ones so nested lists are not written twice.
			for (int i =0 ; i < chapterLists.Count; i++)
				if (chapterLists[i].ParentNode.Name == "AlsavoReport")
					ReadChapterListAndEditReport(chapterLists[i].ChildNodes, wordEditor);
		}

		private void ReadChapterListAndEditReport(XmlNodeList nodeList, DocumentEditor wordEditor)
		{
			// Every child node of a chapterList is handled as a chapter.
			foreach (XmlNode X in nodeList)
				ReadChapterAndEditReport(X, wordEditor);
		}
		
		private void ReadChapterAndEditReport(XmlNode xmlNode, DocumentEditor wordEditor)
		{
			// These defaults are used when the chapter has no chapterName or chapterStyle child.
			string title ="Chapter Name";
			string style = "MorpholBlockText";;
			XmlNodeList chapterNodeList = xmlNode.ChildNodes;

			// The same descendant-link test is repeated for every nested chapter, so a deep layout
			// is scanned several times.
			if (ChapterMustBeEdited(xmlNode))
			{
				foreach (XmlNode X in chapterNodeList)
				{
					// Later chapterName or chapterStyle elements override earlier ones; without
					// them the defaults above are used.
					if (X.Name == "chapterName")
						title = X.InnerText;
					else if (X.Name == "chapterStyle")
						style = X.InnerText;
				}			

				// A blank line comes before every chapter heading that is written.
				wordEditor.NewLine();
				wordEditor.SetTextStyle(style);
				wordEditor.WriteLn(title);
			}
			// Children are handled in document order, so a formGraphList placed before a
			// chapterList is pasted before the sub-chapters.
			foreach(XmlNode X in chapterNodeList)
			{
				if (X.Name == "chapterList")
					ReadChapterListAndEditReport(X.ChildNodes, wordEditor);
				else if (X.Name == "formGraphList")
					ReadFormGraphList(X.ChildNodes, wordEditor);
			}
		}

		private void ReadFormGraphList (XmlNodeList nodeList, DocumentEditor wordEditor)
		{
			// Every child node of a formGraphList is treated as one form entry.
			foreach (XmlNode X in nodeList)
				ReadFormGraphAndPaste(X, wordEditor);
		}

		/// <summary>
		/// Missing child elements stay as empty strings; an empty link can match only a selected
		/// item whose text is empty.
		/// </summary>
		private void ReadFormGraphAndPaste(XmlNode xmlNode, DocumentEditor wordEditor)
		{
			string link= "", type = "", typeForm = "", definition="", styleTitle = "";

			// Each child is matched by element name; if the same name appears more than once, the
			// last one wins.
			foreach (XmlNode X in xmlNode)
			{
				if (X.Name == "link")
					link = X.InnerText ;
				else if (X.Name == "type")
					type = X.InnerText ;
				else if (X.Name == "typeForm")
					typeForm = X.InnerText ;
				else if (X.Name == "definition")
					definition = X.InnerText ;
				else if (X.Name == "styleTitleForm")
					styleTitle = X.InnerText ;
			}

			if ( IsSelectedData(link) )
			{
				// The type name is built by prefixing "Alsavo.GraphAdaptators.GraphAdaptator" to
				// the type element, e.g. "DataGridEvalAction" gives
				// GraphAdaptators.GraphAdaptatorDataGridEvalAction. Type.GetType without an
				// assembly name searches only the calling assembly and mscorlib.
				Type adaptatorType = Type.GetType("Alsavo.GraphAdaptators.GraphAdaptator" + type);

				if (adaptatorType == null) 
				{
					// An unknown type shows an error for that entry only; the remaining entries of
					// the list are still processed.
					MessageBox.Show(type + " : " + XmlLabelHandler.GetMsg("DialogGenerateReport.Error.Link"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// The definition text and the title style read from the entry are passed on with
				// the project's adaptator for the resolved type.
				PasteDataInWordReport(_project.GraphAdaptatorGetByType(adaptatorType), definition, styleTitle, wordEditor);
			}				
		}

		private void PasteDataInWordReport(GraphAdaptators.GraphAdaptator adaptator, string definition, string styleTitle, DocumentEditor wordEditor) 
		{
			// The title style comes from styleTitleForm and is an empty string when the entry does
			// not have one.
			wordEditor.SetTextStyle(styleTitle);

			// The title line is skipped when FormTitle is null; the style set above still applies
			// to what follows.
			if (adaptator.FormTitle != null)
				wordEditor.WriteLn(adaptator.FormTitle);

			// The definition is inserted only while "insert definitions" is ticked; this is read
			// on the generation thread.
			if (checkBoxXML.Checked)
			{
				wordEditor.SetTextStyle("MorpholBlockText");
				wordEditor.WriteLn(definition);
				// A blank line separates the definition from the adaptator's content.
				wordEditor.NewLine();
			}

			// The adaptator writes its own graph or grid last, after its title and optional
			// definition.
			adaptator.SendToWord(wordEditor);
		}

		/// <summary>
		/// Opening with FileShare.None fails with IOException when another process, for instance
		/// Word, holds the file, and with UnauthorizedAccessException when the file or its folder
		/// cannot be written. OpenOrCreate creates an empty file if it does not exist yet.
		/// </summary>
		private bool IsFileUsed(string filename) 
		{
			FileStream fs = null;

			try
			{
				// Opens the file exclusively just to test access, with the same path and sharing
				// rule that Word will need.
				fs = File.Open(filename, FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, FileShare.None);
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
				// True means the whole report is skipped; the only feedback is the exception
				// message shown above.
				return true;
			}
			finally 
			{
				// The stream is closed in finally so the exclusive lock is released before
				// CreateWordDocument opens the same path.
				if ( fs != null ) fs.Close();
			}
			return false;
		}
		
		/// <summary>
		/// Runs on the thread started by buttonOK_Click after this dialog has closed, so the result
		/// message boxes appear without an owner form.
		/// </summary>
		private void GenerateWordReport()
		{
			if ( !IsFileUsed(_filename) )		
			{
				// The progress dialog runs its own modal loop on a separate thread so it keeps
				// repainting while this thread blocks in Word calls; it is closed later through
				// Invoke on that thread.
				Thread thread;
				DocumentEditor wordEditor;
				// Captured by the try block and read after the progress dialog is closed, so the
				// error box does not sit behind the progress window.
				Exception failure = null;
				bool shown = false;

				_dialogProgress = new DialogGenerationInProgress();
				// The Shown handler runs on the progress thread and sets the flag that the wait
				// loop below polls.
				_dialogProgress.Shown += delegate { shown = true; };
				thread = new Thread(new ThreadStart(delegate() {
					                                             _dialogProgress.ShowDialog();
				                                              }));

				thread.Start();
				// A Word or file error is shown once the progress dialog is closed, in place of
				// the success message.
				try
				{
					// Word shows the document when the open-Word option is ticked, and never in a
					// print-only run.
					wordEditor = _project.CreateWordDocument(checkBoxCloseWord.Checked && !_printFlag, _filename);				
					// The table of contents is added before any content, so it sits at the start
					// of the document.
					wordEditor.AddTOC();
					
					// Order matters: the Word sections are written in this sequence, so moving a call
					// moves the chapter in the document. The header is set last, after all content
					// exists.
					WriteFirstPage(wordEditor);
					WriteUsers(wordEditor);
					WriteData(wordEditor);
					// This is where the layout file chapters and result graphs are written,
					// between the input data and the abstract.
					WriteDataFromXml(wordEditor);
					WriteSynthese(wordEditor);
					WriteTitle(wordEditor);

					wordEditor.Close();
					
					// Printing happens after Close, so the document is already saved to _filename when
					// Print is called.
					if ( checkBoxPrint.Checked )
						wordEditor.Print();
				}
				catch ( Exception except )
				{
					// Any exception from Word or from a section writer stops the remaining
					// sections; Close and Print are skipped too.
					failure = except;
				}

				// If generation finishes before the progress thread has shown the dialog, it is
				// awaited so that it can be closed from here once its controls are made.
				while ( !shown && thread.IsAlive )
					Thread.Sleep(10);
				// Invoke needs a window handle. If the progress thread ended without creating one,
				// the close step is skipped, and Invoke then runs the closing delegate on the
				// progress thread, which ends its ShowDialog.
				if ( _dialogProgress != null && _dialogProgress.IsHandleCreated) 
					_dialogProgress.Invoke(new MethodInvoker (delegate() {
						                                                  _dialogProgress.Close();
						                                                  _dialogProgress.Dispose();
						                                                  _dialogProgress = null;
						                                              }));
				
				// Exactly one message box follows each run that passed IsFileUsed: either the Word
				// error or the success notice.
				if ( failure != null )
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + failure.Message, XmlLabelHandler.GetMsg("Error"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Label"), XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}	
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if ( IsValidSelection() )
			{
				// The wait cursor covers only the save dialog and the copying of the selection,
				// not the generation itself.
				this.Cursor = Cursors.WaitCursor;
				try
				{	
					// Default file name: the localized report name, " - ", the project name and
					// ".doc". A cancelled save dialog returns null and leaves this dialog open.
					_filename = FileSave(XmlLabelHandler.GetMsg("DialogGenerateReport.FileName") + " - " + _project.ProjectName + ".doc");
					
					if ( _filename == null )
					{
						this.Cursor = Cursors.Default;
						return;
					}

					// The selection is copied into _selectedData before the dialog closes; the
					// background thread reads the Hashtable, while its reads of the CheckedListBox
					// controls and the check boxes cross threads.
					GetCheckedData(checkedListBoxData);
					// User and result texts go into the same Hashtable as the data texts, so
					// layout links can refer to items from any of the three lists.
					GetCheckedData(checkedListBoxUser);
					GetCheckedData(checkedListBoxResult);
                    // Generation runs on its own thread, so the dialog closes right after starting
                    // it and the catch below only sees errors from FileSave and thread start, not
                    // from Word.
                    Thread thread = new Thread(new ThreadStart(GenerateWordReport));
                    thread.Start();
				}
				catch ( Exception except )
				{
					// The dialog closes with OK even after an error here, and no report is
					// generated.
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + except.Message, XmlLabelHandler.GetMsg("Error"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				this.Cursor = Cursors.Default;
				// The caller gets OK as soon as generation has started, whatever the later outcome
				// in Word.
				DialogResult = DialogResult.OK;
				Close();
			}
			else
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogGenerateReport.Error.Selection"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Nothing is generated and _selectedData is left empty.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void buttonConfMatrix_Click(object sender, System.EventArgs e)
		{
			// The only difference between the two configuration buttons is the adaptator base type
			// passed with the project.
			DialogConfiguration dialogConf = new DialogConfiguration(_project, typeof(GraphAdaptators.GraphAdaptatorDataGrid));
			dialogConf.ShowDialog();
		}

		private void buttonConfPlan_Click(object sender, System.EventArgs e)
		{
			// Same configuration dialog as above, opened for the plan adaptator type.
			DialogConfiguration dialogConf = new DialogConfiguration(_project, typeof(GraphAdaptators.GraphAdaptatorPlan));
			dialogConf.ShowDialog();
		}

	// Check All les listbox	
		private void checkBoxEverything_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking the master box clears every item in all three lists and unlocks them,
			// discarding any earlier manual selection.
			CheckSelection(checkedListBoxData, checkBoxData, checkBoxEverything.Checked);
			CheckSelection(checkedListBoxUser, checkBoxUser, checkBoxEverything.Checked);
			CheckSelection(checkedListBoxResult, checkBoxResult, checkBoxEverything.Checked);
		}

		private void checkBoxData_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking the select-all box clears every item of the list, including items the
			// user had ticked one by one.
			CheckedListBoxSelection(checkedListBoxData, checkBoxData.Checked);
		}
		private void checkBoxUser_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckedListBoxSelection(checkedListBoxUser, checkBoxUser.Checked);
		}
		private void checkBoxResult_CheckedChanged(object sender, System.EventArgs e)
		{	
			CheckedListBoxSelection(checkedListBoxResult, checkBoxResult.Checked);
		}
	}
}
