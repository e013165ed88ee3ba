/*
 * Shows a display-settings dialog for one kind of graph adaptor and, on OK, writes the choices
 * back to that adaptor class's static settings. Both public constructors go through CommonTasks.
 * It turns the adaptor type into a short name, builds the controls, and calls InitPlan or
 * InitMatrix. These reveal one group box, shrink the form and load the current static values into
 * the controls. The chosen section is kept in _type, and buttonOK_Click uses it to call the
 * matching UpdatePlan or UpdateMatrix. Cancel closes without writing anything.
 */
using Alsavo.GraphAdaptators;

namespace Alsavo.Dialogs
{
	public class DialogConfiguration : CopyrightedForm
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBoxPlan;
		private System.Windows.Forms.Button buttonFontSelection;
		private System.Windows.Forms.CheckBox checkBoxPlanShowBorders;
		private System.Windows.Forms.CheckBox checkBoxPlanShowGrid;
		private System.Windows.Forms.CheckBox checkBoxPlanUseCut;
		private System.Windows.Forms.CheckBox checkBoxPlanShowShadows;
		private System.Windows.Forms.CheckBox checkBoxPlanHighQuality;
		private System.Windows.Forms.CheckBox checkBoxPlanShowLabelBorders;
		private System.Windows.Forms.GroupBox groupBoxGraph;
		private System.Windows.Forms.CheckBox checkBoxGraphShowShawdows;
		private System.Windows.Forms.CheckBox checkBoxGraphHighQuality;
		private System.Windows.Forms.ComboBox comboBoxGraphPercent;
		private System.Windows.Forms.CheckBox checkBoxGraphShowArcValues;
		private System.Windows.Forms.CheckBox checkBoxGraphShowLabelBorders;
		private System.Windows.Forms.GroupBox groupBoxMatrix;
		private System.Windows.Forms.CheckBox checkBoxMatrixAlternating;
		private System.Windows.Forms.CheckBox checkBoxMatrixShowCaption;
		private System.Windows.Forms.Label labelGraphPercent;
		private System.Windows.Forms.GroupBox groupBoxHisto;
		private System.Windows.Forms.CheckBox checkBoxHistoShowLabels;
		private System.Windows.Forms.CheckBox checkBoxHistoShowShadows;
		private System.Windows.Forms.CheckBox checkBoxHistoHighQuality;
		private System.Windows.Forms.CheckBox checkBoxHistoShowGrid;
		private System.Windows.Forms.CheckBox checkBoxHistoShowGradients;
		private System.Windows.Forms.CheckBox checkBoxRankDisplay;

		/// <summary>
		/// Only None, Plan and DataGrid are ever assigned in this class, and buttonOK_Click writes
		/// settings only for Plan and DataGrid.
		/// </summary>
		private enum TypeConfiguration{None, Plan, Graph, DataGrid, Histo, Curve};

		private float _percent;
		/// <summary>
		/// Pending font: seeded from the adaptor class's static Font in InitPlan or InitMatrix,
		/// replaced by the font picker, and stored back only on OK.
		/// </summary>
		private System.Drawing.Font _font;
		private Project _project;
		/// <summary>
		/// Set only by the adaptor constructor; it stays null when the Type constructor is used.
		/// </summary>
		global::Alsavo.GraphAdaptators.GraphAdaptator _adaptator;
		private System.Windows.Forms.Label labelChoice;
		private System.Windows.Forms.ComboBox comboBoxLabels;
		/// <summary>
		/// Defaults to None, the first enum member, so a form whose type name matches neither
		/// section writes nothing on OK.
		/// </summary>
		private TypeConfiguration _type;

		/// <summary>
		/// Nécessaire pour la prise en charge du Concepteur d'état Windows Forms
		/// </summary>
		private System.ComponentModel.Container components = null;

		//===============================================================
		private DialogConfiguration()
		{
			// Builds the controls only; no section is chosen, so every group box keeps Visible
			// false.
			InitializeComponent();
		}

		//===============================================================
		public DialogConfiguration(Project project, System.Type type)
		{
			CommonTasks(project, type);
		}

		//===============================================================
		public DialogConfiguration(Project project, global::Alsavo.GraphAdaptators.GraphAdaptator adaptator)
		{
			_adaptator = adaptator;
			// The section is picked from the runtime type of the instance, not from a declared
			// type.
			CommonTasks(project, adaptator.GetType());
		}

		//===============================================================
		private void CommonTasks(Project project, System.Type type)
		{
			string	typeName = type.ToString();

			_project = project;
			// Drops everything up to and including the last ".GraphAdaptator" (15 characters).
			// LastIndexOf skips the earlier ".GraphAdaptators" namespace segment. For example,
			// Alsavo.GraphAdaptators.GraphAdaptatorPlan gives Plan.
			// Alsavo.GraphAdaptators.GraphAdaptatorDataGridActionsPolicies gives
			// DataGridActionsPolicies, which the StartsWith test below matches as DataGrid.
			typeName = typeName.Substring(typeName.LastIndexOf(".GraphAdaptator") + 15);
			// Must run before the combo items are added and before InitPlan or InitMatrix, since
			// all of them use controls created here.
			InitializeComponent();

			// Long label first, short second; the selection is later matched by its text, not by
			// its index.
			comboBoxLabels.Items.Add(XmlLabelHandler.GetMsg("Element.LongLabel"));
			comboBoxLabels.Items.Add(XmlLabelHandler.GetMsg("Element.ShortLabel"));

			if(typeName.StartsWith("Plan"))
				InitPlan();

			else if(typeName.StartsWith("DataGrid"))
				InitMatrix();

			else
				_type = TypeConfiguration.None;
		}

		//===============================================================
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not when called from a
			// finalizer.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//===============================================================
		#region Plan

		private void InitPlan()
		{
			_type = TypeConfiguration.Plan;
			_font = global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.Font;

			// Keeps the strip below the graph box, which holds the bottom-anchored controls, and
			// fits the plan box above it. With the designer sizes: 8 + 120 + 592 - 480 = 240
			// pixels tall, and the anchored buttons, label and combo move up with the bottom edge.
			ClientSize = new System.Drawing.Size(ClientSize.Width, 8 + groupBoxPlan.Height + ClientSize.Height - groupBoxGraph.Bottom);
			// Already 8 in the designer; set here so the box sits in the 8-pixel margin counted in
			// the height above.
			groupBoxPlan.Top = 8;
			groupBoxPlan.Visible = true;

			checkBoxPlanHighQuality.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.HighQuality;
			checkBoxPlanShowBorders.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowPlanBounds;
			checkBoxPlanShowGrid.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowGrid;
			checkBoxPlanShowLabelBorders.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowLabelBorder;
			checkBoxPlanShowShadows.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowShadows;
			checkBoxPlanUseCut.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.UseCut;
			// Only the long representation selects the long text; any other value shows the short
			// text.
			if(GraphAdaptatorPlan.NameRepresentationType == RepresentationType.longRepresentation)
				comboBoxLabels.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
			else
				comboBoxLabels.Text = XmlLabelHandler.GetMsg("Element.ShortLabel");
		}

		//===============================================================
		private void UpdatePlan(global::Alsavo.GraphAdaptators.GraphAdaptatorPlan adaptator)
		{
			// These are static settings, so the new values apply to the whole adaptor class rather
			// than to one instance.
			global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.Font = _font;
			global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.HighQuality = checkBoxPlanHighQuality.Checked;
			global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowLabelBorder = checkBoxPlanShowLabelBorders.Checked;
			global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowShadows = checkBoxPlanShowShadows.Checked;
			global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowPlanBounds = checkBoxPlanShowBorders.Checked;
			global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.ShowGrid = checkBoxPlanShowGrid.Checked;
			global::Alsavo.GraphAdaptators.GraphAdaptatorPlan.UseCut = checkBoxPlanUseCut.Checked;
			// Any text other than the long label, including typed or empty text, selects the short
			// representation.
			if(comboBoxLabels.Text == XmlLabelHandler.GetMsg("Element.LongLabel"))
				GraphAdaptatorPlan.NameRepresentationType = RepresentationType.longRepresentation;
			else
				GraphAdaptatorPlan.NameRepresentationType = RepresentationType.shortRepresentation;
		}

		#endregion

		//===============================================================
		#region Matrix

		private void InitMatrix()
		{
			_type = TypeConfiguration.DataGrid;
			_font = global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid.Font;

			// Same resize as for plans with the shorter box: 8 + 88 + 592 - 480 = 208, and the box
			// moves up from 136 to 8.
			ClientSize = new System.Drawing.Size(ClientSize.Width, 8 + groupBoxMatrix.Height + ClientSize.Height - groupBoxGraph.Bottom);
			groupBoxMatrix.Top = 8;
			groupBoxMatrix.Visible = true;
			checkBoxMatrixAlternating.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid.Alternating;
			checkBoxMatrixShowCaption.Checked = global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid.LegendVisible;
			// The checkbox is loaded from the actions-policies class only, while UpdateMatrix
			// writes the choice to both classes.
			checkBoxRankDisplay.Checked = GraphAdaptatorDataGridActionsPolicies.RankDisplay;
			if(GraphAdaptatorDataGrid.NameRepresentationType == RepresentationType.longRepresentation)
				comboBoxLabels.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
			else
				comboBoxLabels.Text = XmlLabelHandler.GetMsg("Element.ShortLabel");
		}

		//===============================================================
		private void UpdateMatrix(global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid adaptator)
		{			
			global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid.Font = _font;
			global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid.Alternating = checkBoxMatrixAlternating.Checked;
			global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid.LegendVisible = checkBoxMatrixShowCaption.Checked;
			// Rank display is stored only while the checkbox is enabled; otherwise both stored
			// values stay as they were.
			if(checkBoxRankDisplay.Enabled)
			{
				GraphAdaptatorDataGridActionsPolicies.RankDisplay = checkBoxRankDisplay.Checked;
				GraphAdaptatorDataGridPoliciesScenarios.RankDisplay = checkBoxRankDisplay.Checked;
			}
			if(comboBoxLabels.Text == XmlLabelHandler.GetMsg("Element.LongLabel"))
				GraphAdaptatorDataGrid.NameRepresentationType = RepresentationType.longRepresentation;
			else
				GraphAdaptatorDataGrid.NameRepresentationType = RepresentationType.shortRepresentation;
		}
		#endregion

		#region Actions

		//===============================================================
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Returns without touching any static setting, so the edits and any picked font are
			// dropped.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close ();
		}

		//===============================================================
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// With the Type constructor _adaptator is null; casting null succeeds, and both update
			// methods only write static settings. For None nothing is written, but the result is
			// still OK.
			if(_type == TypeConfiguration.DataGrid)
				UpdateMatrix((global::Alsavo.GraphAdaptators.GraphAdaptatorDataGrid)_adaptator);

			else if(_type == TypeConfiguration.Plan)
				UpdatePlan((global::Alsavo.GraphAdaptators.GraphAdaptatorPlan)_adaptator);

			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close ();
		}

		//===============================================================
		private void buttonFontSelection_Click(object sender, System.EventArgs e)
		{
			// A null result keeps the previous pending font; the chosen font takes effect only
			// through OK.
			System.Drawing.Font newFont = _project.FontSelection(_font);

			if(newFont != null)
				_font = newFont;
		}

		#endregion

		//===============================================================
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogConfiguration));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxPlan = new System.Windows.Forms.GroupBox();
			this.checkBoxPlanShowLabelBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowGrid = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanUseCut = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowShadows = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanHighQuality = new System.Windows.Forms.CheckBox();
			this.buttonFontSelection = new System.Windows.Forms.Button();
			this.labelGraphPercent = new System.Windows.Forms.Label();
			this.comboBoxGraphPercent = new System.Windows.Forms.ComboBox();
			this.groupBoxGraph = new System.Windows.Forms.GroupBox();
			this.checkBoxGraphShowArcValues = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphShowLabelBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphShowShawdows = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphHighQuality = new System.Windows.Forms.CheckBox();
			this.groupBoxMatrix = new System.Windows.Forms.GroupBox();
			this.checkBoxRankDisplay = new System.Windows.Forms.CheckBox();
			this.checkBoxMatrixShowCaption = new System.Windows.Forms.CheckBox();
			this.checkBoxMatrixAlternating = new System.Windows.Forms.CheckBox();
			this.groupBoxHisto = new System.Windows.Forms.GroupBox();
			this.checkBoxHistoShowGrid = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoHighQuality = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoShowGradients = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoShowShadows = new System.Windows.Forms.CheckBox();
			this.checkBoxHistoShowLabels = new System.Windows.Forms.CheckBox();
			this.labelChoice = new System.Windows.Forms.Label();
			this.comboBoxLabels = new System.Windows.Forms.ComboBox();
			this.groupBoxPlan.SuspendLayout();
			this.groupBoxGraph.SuspendLayout();
			this.groupBoxMatrix.SuspendLayout();
			this.groupBoxHisto.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 576);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(322, 16);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(152, 545);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(240, 545);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxPlan
			// 
			this.groupBoxPlan.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.checkBoxPlanShowLabelBorders,
				this.checkBoxPlanShowBorders,
				this.checkBoxPlanShowGrid,
				this.checkBoxPlanUseCut,
				this.checkBoxPlanShowShadows,
				this.checkBoxPlanHighQuality});
			this.groupBoxPlan.Location = new System.Drawing.Point(8, 8);
			this.groupBoxPlan.Name = "groupBoxPlan";
			this.groupBoxPlan.Size = new System.Drawing.Size(304, 120);
			this.groupBoxPlan.TabIndex = 0;
			this.groupBoxPlan.TabStop = false;
			this.groupBoxPlan.Text = "Configuration des plans";
			this.groupBoxPlan.Visible = false;
			// 
			// checkBoxPlanShowLabelBorders
			// 
			this.checkBoxPlanShowLabelBorders.Location = new System.Drawing.Point(160, 88);
			this.checkBoxPlanShowLabelBorders.Name = "checkBoxPlanShowLabelBorders";
			this.checkBoxPlanShowLabelBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowLabelBorders.TabIndex = 5;
			this.checkBoxPlanShowLabelBorders.Text = "Intitulés encadrés";
			// 
			// checkBoxPlanShowBorders
			// 
			this.checkBoxPlanShowBorders.Location = new System.Drawing.Point(160, 56);
			this.checkBoxPlanShowBorders.Name = "checkBoxPlanShowBorders";
			this.checkBoxPlanShowBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowBorders.TabIndex = 4;
			this.checkBoxPlanShowBorders.Text = "Bords";
			// 
			// checkBoxPlanShowGrid
			// 
			this.checkBoxPlanShowGrid.Location = new System.Drawing.Point(160, 24);
			this.checkBoxPlanShowGrid.Name = "checkBoxPlanShowGrid";
			this.checkBoxPlanShowGrid.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowGrid.TabIndex = 3;
			this.checkBoxPlanShowGrid.Text = "Grille";
			// 
			// checkBoxPlanUseCut
			// 
			this.checkBoxPlanUseCut.Location = new System.Drawing.Point(16, 88);
			this.checkBoxPlanUseCut.Name = "checkBoxPlanUseCut";
			this.checkBoxPlanUseCut.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanUseCut.TabIndex = 2;
			this.checkBoxPlanUseCut.Text = "Découpage";
			// 
			// checkBoxPlanShowShadows
			// 
			this.checkBoxPlanShowShadows.Location = new System.Drawing.Point(16, 56);
			this.checkBoxPlanShowShadows.Name = "checkBoxPlanShowShadows";
			this.checkBoxPlanShowShadows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowShadows.TabIndex = 1;
			this.checkBoxPlanShowShadows.Text = "Ombres";
			// 
			// checkBoxPlanHighQuality
			// 
			this.checkBoxPlanHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxPlanHighQuality.Name = "checkBoxPlanHighQuality";
			this.checkBoxPlanHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanHighQuality.TabIndex = 0;
			this.checkBoxPlanHighQuality.Text = "Haute qualité";
			// 
			// buttonFontSelection
			// 
			this.buttonFontSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFontSelection.Location = new System.Drawing.Point(8, 513);
			this.buttonFontSelection.Name = "buttonFontSelection";
			this.buttonFontSelection.Size = new System.Drawing.Size(304, 24);
			this.buttonFontSelection.TabIndex = 1;
			this.buttonFontSelection.Text = "Choix de la police";
			this.buttonFontSelection.Click += new System.EventHandler(this.buttonFontSelection_Click);
			// 
			// labelGraphPercent
			// 
			this.labelGraphPercent.Location = new System.Drawing.Point(16, 88);
			this.labelGraphPercent.Name = "labelGraphPercent";
			this.labelGraphPercent.Size = new System.Drawing.Size(144, 23);
			this.labelGraphPercent.TabIndex = 14;
			this.labelGraphPercent.Text = "Pourcentage :";
			this.labelGraphPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxGraphPercent
			// 
			this.comboBoxGraphPercent.Items.AddRange(new object[] {
				"100%",
				"90%",
				"80%",
				"70%",
				"60%",
				"50%",
				"40%",
				"30%",
				"20%",
				"10%",
				"0%"});
			this.comboBoxGraphPercent.Location = new System.Drawing.Point(160, 88);
			this.comboBoxGraphPercent.Name = "comboBoxGraphPercent";
			this.comboBoxGraphPercent.Size = new System.Drawing.Size(128, 21);
			this.comboBoxGraphPercent.TabIndex = 4;
			// 
			// groupBoxGraph
			// 
			this.groupBoxGraph.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.checkBoxGraphShowArcValues,
				this.checkBoxGraphShowLabelBorders,
				this.checkBoxGraphShowShawdows,
				this.checkBoxGraphHighQuality,
				this.labelGraphPercent,
				this.comboBoxGraphPercent});
			this.groupBoxGraph.Location = new System.Drawing.Point(8, 360);
			this.groupBoxGraph.Name = "groupBoxGraph";
			this.groupBoxGraph.Size = new System.Drawing.Size(304, 120);
			this.groupBoxGraph.TabIndex = 0;
			this.groupBoxGraph.TabStop = false;
			this.groupBoxGraph.Text = "Configuration des graphes";
			this.groupBoxGraph.Visible = false;
			// 
			// checkBoxGraphShowArcValues
			// 
			this.checkBoxGraphShowArcValues.Location = new System.Drawing.Point(160, 56);
			this.checkBoxGraphShowArcValues.Name = "checkBoxGraphShowArcValues";
			this.checkBoxGraphShowArcValues.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowArcValues.TabIndex = 3;
			this.checkBoxGraphShowArcValues.Text = "Valeur des arcs";
			// 
			// checkBoxGraphShowLabelBorders
			// 
			this.checkBoxGraphShowLabelBorders.Location = new System.Drawing.Point(160, 24);
			this.checkBoxGraphShowLabelBorders.Name = "checkBoxGraphShowLabelBorders";
			this.checkBoxGraphShowLabelBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowLabelBorders.TabIndex = 2;
			this.checkBoxGraphShowLabelBorders.Text = "Intitulés encadrés";
			// 
			// checkBoxGraphShowShawdows
			// 
			this.checkBoxGraphShowShawdows.Location = new System.Drawing.Point(16, 56);
			this.checkBoxGraphShowShawdows.Name = "checkBoxGraphShowShawdows";
			this.checkBoxGraphShowShawdows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowShawdows.TabIndex = 1;
			this.checkBoxGraphShowShawdows.Text = "Ombres";
			// 
			// checkBoxGraphHighQuality
			// 
			this.checkBoxGraphHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxGraphHighQuality.Name = "checkBoxGraphHighQuality";
			this.checkBoxGraphHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphHighQuality.TabIndex = 0;
			this.checkBoxGraphHighQuality.Text = "Haute qualité";
			// 
			// groupBoxMatrix
			// 
			this.groupBoxMatrix.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.checkBoxRankDisplay,
				this.checkBoxMatrixShowCaption,
				this.checkBoxMatrixAlternating});
			this.groupBoxMatrix.Location = new System.Drawing.Point(8, 136);
			this.groupBoxMatrix.Name = "groupBoxMatrix";
			this.groupBoxMatrix.Size = new System.Drawing.Size(304, 88);
			this.groupBoxMatrix.TabIndex = 0;
			this.groupBoxMatrix.TabStop = false;
			this.groupBoxMatrix.Text = "Configuration des matrices";
			this.groupBoxMatrix.Visible = false;
			// 
			// checkBoxRankDisplay
			// 
			this.checkBoxRankDisplay.Location = new System.Drawing.Point(160, 24);
			this.checkBoxRankDisplay.Name = "checkBoxRankDisplay";
			this.checkBoxRankDisplay.Size = new System.Drawing.Size(128, 24);
			this.checkBoxRankDisplay.TabIndex = 2;
			this.checkBoxRankDisplay.Text = "Présentation du rang";
			// 
			// checkBoxMatrixShowCaption
			// 
			this.checkBoxMatrixShowCaption.Location = new System.Drawing.Point(16, 56);
			this.checkBoxMatrixShowCaption.Name = "checkBoxMatrixShowCaption";
			this.checkBoxMatrixShowCaption.Size = new System.Drawing.Size(272, 24);
			this.checkBoxMatrixShowCaption.TabIndex = 1;
			this.checkBoxMatrixShowCaption.Text = "Afficher la légende";
			// 
			// checkBoxMatrixAlternating
			// 
			this.checkBoxMatrixAlternating.Location = new System.Drawing.Point(16, 24);
			this.checkBoxMatrixAlternating.Name = "checkBoxMatrixAlternating";
			this.checkBoxMatrixAlternating.Size = new System.Drawing.Size(136, 24);
			this.checkBoxMatrixAlternating.TabIndex = 0;
			this.checkBoxMatrixAlternating.Text = "Contraster les lignes";
			// 
			// groupBoxHisto
			// 
			this.groupBoxHisto.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.checkBoxHistoShowGrid,
				this.checkBoxHistoHighQuality,
				this.checkBoxHistoShowGradients,
				this.checkBoxHistoShowShadows,
				this.checkBoxHistoShowLabels});
			this.groupBoxHisto.Location = new System.Drawing.Point(8, 232);
			this.groupBoxHisto.Name = "groupBoxHisto";
			this.groupBoxHisto.Size = new System.Drawing.Size(304, 120);
			this.groupBoxHisto.TabIndex = 0;
			this.groupBoxHisto.TabStop = false;
			this.groupBoxHisto.Text = "Configuration des histogrammes";
			this.groupBoxHisto.Visible = false;
			// 
			// checkBoxHistoShowGrid
			// 
			this.checkBoxHistoShowGrid.Location = new System.Drawing.Point(160, 24);
			this.checkBoxHistoShowGrid.Name = "checkBoxHistoShowGrid";
			this.checkBoxHistoShowGrid.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowGrid.TabIndex = 3;
			this.checkBoxHistoShowGrid.Text = "Grille";
			// 
			// checkBoxHistoHighQuality
			// 
			this.checkBoxHistoHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxHistoHighQuality.Name = "checkBoxHistoHighQuality";
			this.checkBoxHistoHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoHighQuality.TabIndex = 0;
			this.checkBoxHistoHighQuality.Text = "Haute qualité";
			// 
			// checkBoxHistoShowGradients
			// 
			this.checkBoxHistoShowGradients.Location = new System.Drawing.Point(16, 56);
			this.checkBoxHistoShowGradients.Name = "checkBoxHistoShowGradients";
			this.checkBoxHistoShowGradients.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowGradients.TabIndex = 1;
			this.checkBoxHistoShowGradients.Text = "Dégradé de couleur";
			// 
			// checkBoxHistoShowShadows
			// 
			this.checkBoxHistoShowShadows.Location = new System.Drawing.Point(16, 88);
			this.checkBoxHistoShowShadows.Name = "checkBoxHistoShowShadows";
			this.checkBoxHistoShowShadows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowShadows.TabIndex = 2;
			this.checkBoxHistoShowShadows.Text = "Ombres";
			// 
			// checkBoxHistoShowLabels
			// 
			this.checkBoxHistoShowLabels.Location = new System.Drawing.Point(160, 56);
			this.checkBoxHistoShowLabels.Name = "checkBoxHistoShowLabels";
			this.checkBoxHistoShowLabels.Size = new System.Drawing.Size(136, 24);
			this.checkBoxHistoShowLabels.TabIndex = 4;
			this.checkBoxHistoShowLabels.Text = "Afficher les étiquettes";
			// 
			// labelChoice
			// 
			this.labelChoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelChoice.Location = new System.Drawing.Point(56, 488);
			this.labelChoice.Name = "labelChoice";
			this.labelChoice.TabIndex = 8;
			this.labelChoice.Text = "Choix de l\'intitulé";
			// 
			// comboBoxLabels
			// 
			this.comboBoxLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxLabels.Location = new System.Drawing.Point(168, 488);
			this.comboBoxLabels.Name = "comboBoxLabels";
			this.comboBoxLabels.Size = new System.Drawing.Size(128, 21);
			this.comboBoxLabels.TabIndex = 9;
			// 
			// DialogConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(322, 592);
			this.Controls.Add(this.comboBoxLabels);
			this.Controls.Add(this.labelChoice);
			this.Controls.Add(this.groupBoxHisto);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxPlan);
			this.Controls.Add(this.buttonFontSelection);
			this.Controls.Add(this.groupBoxGraph);
			this.Controls.Add(this.groupBoxMatrix);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DialogConfiguration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Paramètres d\'affichage";
			this.Controls.SetChildIndex(this.groupBoxMatrix, 0);
			this.Controls.SetChildIndex(this.groupBoxGraph, 0);
			this.Controls.SetChildIndex(this.buttonFontSelection, 0);
			this.Controls.SetChildIndex(this.groupBoxPlan, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.groupBoxHisto, 0);
			this.Controls.SetChildIndex(this.labelChoice, 0);
			this.Controls.SetChildIndex(this.comboBoxLabels, 0);
			this.groupBoxPlan.ResumeLayout(false);
			this.groupBoxGraph.ResumeLayout(false);
			this.groupBoxMatrix.ResumeLayout(false);
			this.groupBoxHisto.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
