/*
 * Shows a numeric matrix in an editable Windows Forms DataGrid, copies validated edits back into
 * the matrix, and exports the matrix as a drawn picture to the clipboard, Word or a printer, or as
 * cells to Excel; it can also import cells from Excel. DrawGraph stores the matrix and its row and
 * column name lists, clears the DataTable and its table style, then builds one label column plus
 * one text column per column name and fills one row per row name. The grid is bound to _dataTable
 * through dataView, so every edit lands in that table, and the OK button checks the table before
 * writing it cell by cell into _matrix. The GDI+ drawing path draws only the rows and columns
 * between the _firstRow/_lastRow and _firstCol/_lastCol fields, so each export sets those bounds
 * before it calls DrawTable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;

using Alsavo.Dialogs;
using Alsavo.GraphAdaptators;
using Alsavo.Elements;
using Alsavo.Matrix;

using ExcelDocumentEditor;
using WordDocumentEditor;
using System.Runtime.InteropServices;

namespace Alsavo.FormGraphs
{
	/// <summary>
	/// Graphic View corresponding to the GraphAdaptatorDataGrid adaptator (Dependencies form)
	/// </summary>
	public class FormGraphDataGrid : FormGraph
	{	
		/// <summary>
		/// Gap in pixels that ConfigDataGrid leaves between the bottom of the grid and the legend,
		/// or the cancel button when the legend is hidden.
		/// </summary>
		private const int _space = 2;
		//Data Grid
		private System.Windows.Forms.DataGrid dataGrid;
		//Panel Toolbar
		private System.Windows.Forms.Panel panelToolBar;
		//TpToolbar
		private System.Windows.Forms.Button buttonZoomPlus;
		private System.Windows.Forms.Button buttonZoomMinus;
		//DataSet
		private System.Data.DataSet dataSet1;
		/// <summary>
		/// Holds one string label column followed by one string column per entry of _colsNameList,
		/// and one row per matrix row. Table column k+1 therefore holds matrix column k. It is both
		/// the grid's data and the source read by validation, export and drawing.
		/// </summary>
		private System.Data.DataTable _dataTable;
		//Label
		private System.Windows.Forms.Label labelLegend;
		//Colordialog
		private System.Windows.Forms.ColorDialog colorDialog;
		//FontDialog
		private System.Windows.Forms.FontDialog fontDialog;

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ToolBar toolBar1;

		/// <summary>
		/// adaptator to GraphAdaptatorDataGrid
		/// </summary>
		private GraphAdaptatorDataGrid _adaptator;

		/// <summary>
		/// Only read and written through the ModeProba property.
		/// </summary>
		private bool _modeProba=false;
		//Matrix default to view
		private MatrixDefault _matrix;
		private System.Windows.Forms.ImageList imageListToolBar;
		//Color default
		private Color _color;
		
		//liste donnée des noms de ligne et de colonnes
		private ArrayList _colsNameList;
		/// <summary>
		/// The order of the row names gives the matrix row index. FillRows shows each name with its
		/// 1-based index in front.
		/// </summary>
		private ArrayList _rowsNameList;

		private System.Collections.Hashtable _labelHashTable = new Hashtable();


		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;

		private System.Windows.Forms.ToolBarButton toolBarExportWord;
		private System.Windows.Forms.ToolBarButton toolBarButtonImportExcel;

		//Number of column and rows for the export with no scaling
		private int _firstCol=0;
		/// <summary>
		/// The four bounds are inclusive indices into the name lists. DrawTable, PutAlternateColor,
		/// FillHeadersRow, FillHeadersCol and DrawDataMatrix draw only the cells between them, so
		/// the bounds must be set before any drawing.
		/// </summary>
		private int _lastCol=0;
		private int _firstRow=0;
		private int _lastRow=0;

		//width and height for rows and names
		private Size _colNameSize;
		/// <summary>
		/// DrawTable stores the last measured header sizes here. ScaleNbParts and
		/// IsBetterInLandscape subtract them from both the page zone and the picture, so they rely
		/// on a DrawTable call having run first.
		/// </summary>
		private Size _rowNameSize;
		//name of column header 
		private string _nameColumn;

		private PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Data.DataView dataView;

		/// <summary>
		/// Its character count sets the column widths in GetMaxLengthScenarioName, and
		/// CreateColumns uses it as a column name.
		/// </summary>
		private string _tobefixed="TO BE FIXED";
		
		
		private System.Windows.Forms.Button buttonValidate;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportExcel;
		
		/// <summary>
		/// Graphical dependence
		/// </summary>
		private System.Collections.ArrayList _dependance = new System.Collections.ArrayList();
		
		/// <summary>
		/// The form starts with an empty grid, and nothing is shown until DrawGraph is called with
		/// a matrix. The grid font comes from the static GraphAdaptatorDataGrid.Font, which is the
		/// same font the export code draws with.
		/// </summary>
		public FormGraphDataGrid(Project project,
			GraphAdaptatorDataGrid adaptator):base(project,adaptator)
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
			// GetLabels has to run after InitializeComponent, because it overwrites texts on the
			// controls created there, including the designer's tooltips.
			GetLabels();
			this.Text = adaptator.FormTitle;
			_adaptator = adaptator;
			labelLegend.Text = adaptator.Legend;

			dataGrid.RowHeadersVisible = false;
			dataGrid.Font = GraphAdaptatorDataGrid.Font;

			// This color is passed to every DataGridColoredTextBoxColumn built in ConfigHeaderRow
			// and ConfigAllColumns.
			_color = Color.SkyBlue;
			
		}

		
		#region traduction
		/// <summary>
		/// Replaces the designer's fixed texts with messages looked up by key through
		/// XmlLabelHandler.
		/// </summary>
		private void GetLabels()
		{
			this.buttonCancel.Text = XmlLabelHandler.GetMsg("Close");

			toolTip1.SetToolTip(buttonZoomMinus, XmlLabelHandler.GetMsg("ToolTip.ZoomMinus"));
			toolTip1.SetToolTip(buttonZoomPlus, XmlLabelHandler.GetMsg("ToolTip.ZoomPlus"));
			toolBarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
			toolBarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolBarExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolBarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
			toolBarButtonExportExcel.ToolTipText= XmlLabelHandler.GetMsg("ToolTip.ExcelEx"); 
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the image list and the tooltip created in InitializeComponent, so
			// they are released only on an explicit dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphDataGrid));
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.dataView = new System.Data.DataView();
			this._dataTable = new System.Data.DataTable();
			this.panelToolBar = new System.Windows.Forms.Panel();
			this.buttonZoomMinus = new System.Windows.Forms.Button();
			this.buttonZoomPlus = new System.Windows.Forms.Button();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportExcel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonImportExcel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.labelLegend = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.buttonValidate = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
			this.panelToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 362);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(687, 16);
			// 
			// dataGrid
			// 
			this.dataGrid.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.dataGrid.DataMember = "";
			this.dataGrid.DataSource = this.dataView;
			this.dataGrid.GridLineColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(0, 32);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.PreferredColumnWidth = 100;
			this.dataGrid.ReadOnly = true;
			this.dataGrid.Size = new System.Drawing.Size(687, 228);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseDown);
			this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
			// 
			// dataView
			// 
			this.dataView.AllowDelete = false;
			this.dataView.AllowNew = false;
			this.dataView.Table = this._dataTable;
			// 
			// _dataTable
			// 
			this._dataTable.TableName = "dataMatrix";
			// 
			// panelToolBar
			// 
			this.panelToolBar.Controls.Add(this.buttonZoomMinus);
			this.panelToolBar.Controls.Add(this.buttonZoomPlus);
			this.panelToolBar.Controls.Add(this.toolBar1);
			this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelToolBar.Location = new System.Drawing.Point(0, 0);
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.Size = new System.Drawing.Size(687, 40);
			this.panelToolBar.TabIndex = 1;
			// 
			// buttonZoomMinus
			// 
			this.buttonZoomMinus.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomMinus.Image")));
			this.buttonZoomMinus.Location = new System.Drawing.Point(604, 5);
			this.buttonZoomMinus.Name = "buttonZoomMinus";
			this.buttonZoomMinus.TabIndex = 1;
			this.toolTip1.SetToolTip(this.buttonZoomMinus, "Réduire le zoom");
			this.buttonZoomMinus.Click += new System.EventHandler(this.buttonZoomMinus_Click);
			// 
			// buttonZoomPlus
			// 
			this.buttonZoomPlus.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomPlus.Image")));
			this.buttonZoomPlus.Location = new System.Drawing.Point(528, 5);
			this.buttonZoomPlus.Name = "buttonZoomPlus";
			this.buttonZoomPlus.TabIndex = 0;
			this.toolTip1.SetToolTip(this.buttonZoomPlus, "Augmenter le zoom");
			this.buttonZoomPlus.Click += new System.EventHandler(this.buttonZoomPlus_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButtonView,
																						this.toolBarButtonExport,
																						this.toolBarExportWord,
																						this.toolBarButtonExportExcel,
																						this.toolBarButtonImportExcel,
																						this.toolBarButtonPrint});
			this.toolBar1.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageListToolBar;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(687, 31);
			this.toolBar1.TabIndex = 24;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 0;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage";
			// 
			// toolBarButtonExport
			// 
			this.toolBarButtonExport.ImageIndex = 1;
			this.toolBarButtonExport.Tag = "toolBarButtonExport";
			this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
			// 
			// toolBarExportWord
			// 
			this.toolBarExportWord.ImageIndex = 2;
			this.toolBarExportWord.Tag = "toolBarButtonExportWord";
			this.toolBarExportWord.ToolTipText = "Exporter vers Word";
			// 
			// toolBarButtonExportExcel
			// 
			this.toolBarButtonExportExcel.ImageIndex = 3;
			this.toolBarButtonExportExcel.Tag = "toolBarButtonExportExcel";
			this.toolBarButtonExportExcel.ToolTipText = "Exporter vers Excel";
			// 
			// toolBarButtonImportExcel
			// 
			this.toolBarButtonImportExcel.ImageIndex = 5;
			this.toolBarButtonImportExcel.Tag = "toolBarButtonImportExcel";
			this.toolBarButtonImportExcel.ToolTipText = "Importer depuis Excel";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 4;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			this.toolBarButtonPrint.ToolTipText = "Imprimer";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelLegend
			// 
			this.labelLegend.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.labelLegend.BackColor = System.Drawing.Color.White;
			this.labelLegend.Location = new System.Drawing.Point(-1, 264);
			this.labelLegend.Name = "labelLegend";
			this.labelLegend.Size = new System.Drawing.Size(687, 80);
			this.labelLegend.TabIndex = 2;
			this.labelLegend.Text = "Légende de la matrice";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.Location = new System.Drawing.Point(599, 352);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.OriginAtMargins = true;
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// buttonValidate
			// 
			this.buttonValidate.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonValidate.Location = new System.Drawing.Point(520, 352);
			this.buttonValidate.Name = "buttonValidate";
			this.buttonValidate.TabIndex = 8;
			this.buttonValidate.Text = "OK";
			this.buttonValidate.Click += new System.EventHandler(this.buttonValidate_Click);
			// 
			// FormGraphDataGrid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(687, 378);
			this.Controls.Add(this.labelLegend);
			this.Controls.Add(this.buttonValidate);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.panelToolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(648, 280);
			this.Name = "FormGraphDataGrid";
			this.Text = "FormGraphDataGrid";
			this.Controls.SetChildIndex(this.panelToolBar, 0);
			this.Controls.SetChildIndex(this.dataGrid, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.buttonValidate, 0);
			this.Controls.SetChildIndex(this.labelLegend, 0);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
			this.panelToolBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each click scales the grid font by 1.25 while it is under 30 points, for example 8 → 10
		/// → 12.5. The test is made before scaling, so the last step can pass 30 (28 → 35). Any
		/// error while creating the font is swallowed. Only the on-screen grid changes, because the
		/// exports draw with GraphAdaptatorDataGrid.Font.
		/// </summary>
		private void buttonZoomPlus_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dataGrid.Font.Size < 30)
					this.dataGrid.Font = new Font(dataGrid.Font.FontFamily.Name, (float)(dataGrid.Font.Size * 1.25));
			}
			catch{}
		}

		/// <summary>
		/// Each click scales the font by 0.75 while it is above 8 points. For example 10 becomes
		/// 7.5, and after that the button does nothing.
		/// </summary>
		private void buttonZoomMinus_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dataGrid.Font.Size > 8)
					this.dataGrid.Font = new Font(dataGrid.Font.FontFamily.Name, (float)(dataGrid.Font.Size*0.75));
			}
			catch{}
		}

		//Actions over buttons

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closing here drops any edits still held in _dataTable, because nothing has been
			// written to _matrix.
			Close();
		}

		/// <summary>
		/// With no pending change in the table, nothing happens and the form stays open. Otherwise
		/// the steps run in order: recompute the sums, IsValidData, CheckResultEnabled,
		/// ValidateMatrix (which writes _matrix and closes the form), mark the project changed,
		/// AcceptChanges, then UpdateData with the dependance list. A failed check returns early,
		/// the edits stay pending and the form stays open.
		/// </summary>
		private void buttonValidate_Click(object sender, System.EventArgs e)
		{

			// GetChanges returns null when no row was added, removed or modified since the last
			// AcceptChanges.
			if(_dataTable.GetChanges()!=null)
			{
				// The row sums are recomputed from the cells first: the last edit may not have
				// changed the current cell yet.
				dataGrid_CurrentCellChanged(sender, e);
				if(IsValidData())
				{
					_project.CheckResultEnabled();

					// On failure ValidateMatrix has already shown a message. Some matrix cells may
					// already have been written, and the table keeps its pending changes.
					if(!ValidateMatrix())
						return;
					Project.HasChanged = true;
					// Clearing the pending state means that a second OK click with no new edit
					// does nothing.
					_dataTable.AcceptChanges();
					_project.UpdateData(_dependance);
				}

				else
					return;
			}
		}

		/// <summary>
		/// The page's Graphics is handed on, but SendToPrinter does not use it and prints through a
		/// Word document instead.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			SendToPrinter(e.Graphics);
		}

		/// <summary>
		/// Draws with the bounds as they stand, unlike the toolbar export, which first resets them
		/// to the whole matrix.
		/// </summary>
		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			ExportToClipBoard(GraphAdaptatorDataGrid.Font);
		}

		//action over toolbarbutton
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatches on the Tag strings set in InitializeComponent. A button whose Tag is not
			// listed below does nothing.
			ToolBarButton b = e.Button;

			switch(b.Tag.ToString())
			{
				case "toolBarButtonView":
				{
					this._project.PropertyConfiguration(_adaptator);
					break;
				}
				case "toolBarButtonExport":
				{
					// Resets the bounds to the whole matrix so that the clipboard picture holds
					// every row and column. For example, 5 column names give _lastCol = 4, and an
					// empty list gives -1.
					_firstCol=0;
					_firstRow=0;
					_lastCol=_colsNameList.Count-1;
					_lastRow=_rowsNameList.Count-1;
					ExportToClipBoard(GraphAdaptatorDataGrid.Font);
					break;
				}
				case "toolBarButtonPrint":
				{
					// Passes null, which SendToPrinter does not read.
					this.SendToPrinter(null);
					break;
				}
				case "toolBarButtonExportWord":
				{
					// SendToWord sets the bounds itself and leaves them on its last part. They are
					// reset to the whole matrix afterwards so the next export starts from the full
					// table.
					SendToWord();
					_firstCol=0;
					_firstRow=0;
					_lastCol=_colsNameList.Count-1;
					_lastRow=_rowsNameList.Count-1;
					break;
				}
				case "toolBarButtonImportExcel":
				{
                    // Errors from the file dialog, the Excel editor or the number conversion are
                    // shown in a message box. Matrix cells written before the failure stay
                    // written.
                    try
                    {
                        this.ImportFromExcel();
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message);
                    }
					break;
				}
				case "toolBarButtonExportExcel":
				{
					this.ExportToExcel();
					break;
				}
			}
		}

		/// <summary>
		/// Redraws from the stored matrix and name lists, so DrawGraph must have run once before.
		/// The stored _dependance list is kept.
		/// </summary>
		public override void UpdateData()
		{
			DrawGraph(_matrix, _rowsNameList, _colsNameList);
		}



		/// <summary>
		/// Draw the Matrix passed by parameter in a DataGrid and 
		/// set the legende.
		/// Header for rows and cols are rows and cols name from YMatrix
		/// </summary>
		/// <param name="matrix">matrix to display</param>
		/// <param name="rowsNameList">lits of the matrix</param>
		/// <param name="colsNameList">columns of the matrix</param>

		public void DrawGraph(MatrixDefault matrix, ArrayList rowsNameList, ArrayList colsNameList)
		{
			// The lists are stored before ConfigDataGrid and the fill steps run, because those
			// steps read the fields rather than the parameters.
			_rowsNameList = rowsNameList;
			_colsNameList = colsNameList;
			this.dataGrid.ReadOnly = _adaptator.ReadOnly;

			// A read-only adaptator hides OK and relabels the cancel button as Close. An editable
			// one shows OK and labels the button Cancel.
			if(_adaptator.ReadOnly)
			{
				this.buttonValidate.Visible  = false;
				buttonCancel.Text = XmlLabelHandler.GetMsg("Close");
			}
			else
			{
				this.buttonValidate.Visible  = true;
				buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			}

			_matrix = matrix;
			_rowsNameList = rowsNameList;
			_colsNameList = colsNameList;
			// The grid is unbound while the table is rebuilt, so it does not redraw against
			// columns that are being removed and added. It is rebound at the end even when the
			// rebuild threw.
			dataGrid.DataSource = null;

			
			// Resets any zoom applied with the zoom buttons back to the shared font.
			this.dataGrid.Font  = GraphAdaptatorDataGrid.Font;

			// The order matters. ClearData empties the styles, rows and columns. ConfigDataGrid
			// sizes the grid. FillDataTable adds the columns and their style before the rows.
			// BeginLoadData and EndLoadData suspend notifications and constraints during the
			// inserts. Exceptions only go to debug output, so the grid can be left partly built.
			try
			{
				ClearData();
				this.SuspendLayout();
				ConfigDataGrid();
				
				_dataTable.BeginLoadData();
				FillDataTable();
				_dataTable.EndLoadData();
				this.Refresh();
				this.ResumeLayout();
			}
			catch(Exception exc)
			{
				System.Diagnostics.Debug.WriteLine(exc.ToString());
			}
			
			dataGrid.DataSource = dataView;
		}

		/// <summary>
		/// Draw the Matrix passed by parameter in a DataGrid and 
		/// set the legende.
		/// Header for rows and cols are rows and cols name from YMatrix
		/// </summary>
		/// <param name="matrix">matrix to display</param>
		/// <param name="rowsNameList">lits of the matrix</param>
		/// <param name="colsNameList">columns of the matrix</param>
		/// <param name="dependance">_dependance</param>
		public void DrawGraph(MatrixDefault matrix, 
			ArrayList rowsNameList, ArrayList colsNameList, ArrayList dependance)
		{
			_rowsNameList = rowsNameList;
			_colsNameList = colsNameList;
			// Same as the three-argument overload, except that this one also stores the dependance
			// list, which buttonValidate later passes to _project.UpdateData.
			_dependance = dependance;
			this.dataGrid.ReadOnly = _adaptator.ReadOnly;

			if(_adaptator.ReadOnly)
			{
				this.buttonValidate.Visible  = false;
				buttonCancel.Text = XmlLabelHandler.GetMsg("Close");
			}
			else
			{
				this.buttonValidate.Visible  = true;
				buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			}

			_matrix = matrix;
			_rowsNameList = rowsNameList;
			_colsNameList = colsNameList;
			dataGrid.DataSource = null;

			
			this.dataGrid.Font  = GraphAdaptatorDataGrid.Font;

			try
			{
				ClearData();
				this.SuspendLayout();
				ConfigDataGrid();
				
				_dataTable.BeginLoadData();
				FillDataTable();
				_dataTable.EndLoadData();
				this.Refresh();
				this.ResumeLayout();
			}
			catch(Exception exc)
			{
				System.Diagnostics.Debug.WriteLine(exc.ToString());
			}
			
			dataGrid.DataSource = dataView;
		}


		/// <summary>
		/// Clear all data that can be in the matrix
		/// </summary>
		private void ClearData()
		{
			// Styles are cleared before the columns so that no table style still points at a
			// column that is about to be removed. Mono's grid goes on drawing with its former
			// style while that one keeps the table's name, so the name is taken from it first.
			foreach(DataGridTableStyle style in dataGrid.TableStyles)
				style.MappingName = "";
			dataGrid.TableStyles.Clear();
			_dataTable.Rows.Clear();
			_dataTable.Columns.Clear();
		}

		private void ConfigDataGrid()
		{
			this.dataGrid.ReadOnly = _adaptator.ReadOnly;

			// Only the height changes. With the legend hidden, the cancel button at Y 352 and the
			// grid at Y 32, the height becomes 352 - 2 - 32 = 318. With the legend at Y 264 it
			// becomes 264 - 2 - 32 = 230.
			labelLegend.Visible = GraphAdaptatorDataGrid.LegendVisible;
			if(!GraphAdaptatorDataGrid.LegendVisible)
				dataGrid.Size = new System.Drawing.Size(dataGrid.Size.Width, 
					buttonCancel.Location.Y - _space - dataGrid.Location.Y);
			else
				dataGrid.Size = new System.Drawing.Size(dataGrid.Size.Width, 
					labelLegend.Location.Y - _space - dataGrid.Location.Y);
		}

		/// <summary>
		/// The columns and their styles must exist before FillRows, which sets row values by column
		/// name.
		/// </summary>
		private void FillDataTable()
		{
			ConfigDataTable();
			FillRows();
		}

		/// <summary>
		/// Builds a table style whose MappingName is the table name, so the grid applies it to
		/// _dataTable reached through dataView. The colors are set first, then the label column,
		/// then the data columns. The label column's property descriptor is reused for every data
		/// column.
		/// </summary>
		private void ConfigDataTable()
		{
			PropertyDescriptor pd;
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			tableStyle.MappingName = _dataTable.TableName;
			tableStyle.DataGrid = dataGrid;
			ConfigTableStylesMatrix(tableStyle);
			pd = ConfigHeaderRow(tableStyle);
			ConfigAllColumns(tableStyle, pd);
			
			//add the datagridtableStyle to the style collection
			dataGrid.TableStyles.Add(tableStyle);
		}

		/// <summary>
		/// The header text is chosen by the adaptator's exact full type name, so any other type,
		/// subclasses included, gets "_". This column is added to _dataTable first, which makes it
		/// column 0, the index that validation, export and drawing all skip.
		/// </summary>
		private PropertyDescriptor ConfigHeaderRow(DataGridTableStyle tableStyle)
		{
			//set the header name according to the function database
			if(this._adaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalAction")
				_nameColumn= XmlLabelHandler.GetMsg("FormGraphDataGridEvalAction.CellHeader");
			else if(_adaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalPolicy")
				_nameColumn= XmlLabelHandler.GetMsg("FormGraphDataGridEvalPolicy.CellHeader");
			else if(_adaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalScenario")
				_nameColumn= XmlLabelHandler.GetMsg("FormGraphDataGridEvalScenario.CellHeader");
			else if(_adaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorDataGridActionsPolicies")
				_nameColumn= XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfTheActionsAccordingToThePolicies.CellHeader");
			else if(_adaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorDataGridPoliciesScenarios")
				_nameColumn= XmlLabelHandler.GetMsg("FormGraphDataGridClassificationOfThePoliciesAccordingToTheScenarios.CellHeader");

			else
				_nameColumn ="_";


			DataColumn dcRow = new DataColumn();

			dcRow.DataType = System.Type.GetType("System.String") ;
			dcRow.DefaultValue = "";
			dcRow.ColumnName = _nameColumn;
			
			_dataTable.Columns.Add(dcRow);
			
			
			// The descriptor comes from the form's currency manager for _dataTable, so it exists
			// only once the column above has been added.
			CurrencyManager cmDataLogicMatrix = 
				(CurrencyManager) BindingContext[_dataTable];
			PropertyDescriptor pd =  (cmDataLogicMatrix).GetItemProperties()[_nameColumn];

			DataGridColoredTextBoxColumn tsHeaderCol =
				new DataGridColoredTextBoxColumn(pd, dataGrid, -1, _matrix.Height, false, _color);
			

			tsHeaderCol.HeaderAlignment = HorizontalAlignment.Center ;
			tsHeaderCol.TextBox.Enabled = true;
			
			tsHeaderCol.ReadOnly = true;

			// The label column and every data column get the width from GetMaxLengthScenarioName.
			tsHeaderCol.Width =GetMaxLengthScenarioName();
			tsHeaderCol.HeaderText = dcRow.ColumnName;
			tsHeaderCol.MappingName = dcRow.ColumnName;

			tableStyle.GridColumnStyles.Add(tsHeaderCol);

			return pd;
		}

		/// <summary>
		/// Adds one string column per column name in list order, so table column k+1 maps to matrix
		/// column k. Adding a name that already exists in the table makes Columns.Add throw, and
		/// DrawGraph only writes that to debug output. Each style gets its 0-based index. The
		/// header shows the 1-based index, for example "3 : Cost" for index 2.
		/// </summary>
		private void ConfigAllColumns(DataGridTableStyle tableStyle, PropertyDescriptor pd)
		{
			string columnName;
			for(int column=0; column <_colsNameList.Count; column++)
			{
				columnName= _colsNameList[column].ToString();
				DataColumn dc = new DataColumn(columnName, System.Type.GetType("System.String"));
				dc.DefaultValue = "";
				_dataTable.Columns.Add(dc);
				
				DataGridColoredTextBoxColumn tsCol =
					new DataGridColoredTextBoxColumn(pd, dataGrid, this._adaptator, column, _matrix.Height, false, _color);
				tsCol.TextBox.Enabled = true;
				tsCol.HeaderAlignment = HorizontalAlignment.Center ;
				tsCol.CellsAlignment = HorizontalAlignment.Right ;
				tsCol.ReadOnly = false;
				tsCol.HeaderText = (column+1)+" : "+ dc.ColumnName;
				tsCol.MappingName = dc.ColumnName;
				tsCol.Width =GetMaxLengthScenarioName();
				tableStyle.GridColumnStyles.Add(tsCol);
			}
		}

		/// <summary>
		/// Calculate the maximum length of the row headers, even with a scenariolevel.
		/// </summary>
		/// <returns></returns>
		
		private int GetMaxLengthScenarioName()
		{
			// Returns ten times the character count of _tobefixed whenever there is at least one
			// row, and 0 when there are none. Its 11 characters give 110. The row names themselves
			// are not measured.
			int maxLength = 0;
			for(int row = 0; row < _rowsNameList.Count; row++)
			{
				if(maxLength < _tobefixed.Length)
					maxLength = _tobefixed.Length;
			}
			return maxLength * 10;
		}
		private void CreateColumns()
		{
			DataColumn colData;
			for(int idItem=0; idItem<_matrix.Width; idItem++)
			{
				colData = new DataColumn();
				colData.DataType = System.Type.GetType("System.Int32");
				colData.ColumnName = _tobefixed;
				_dataTable.Columns.Add(colData);
			}
		}

		/// <summary>
		/// Each row's label is "n : name" with a 1-based n, which dataGrid_MouseDown later splits
		/// after ": ". Values are rounded to one decimal with Math.Round's default to-even rule
		/// (12.46 → 12.5, 0.25 → 0.2) and stored in the string columns as text. _matrix must have
		/// at least as many rows and columns as the name lists.
		/// </summary>
		private void FillRows()
		{
			DataRow row;
			for(int idRow = 0; idRow< _rowsNameList.Count; idRow++)
			{
				row = _dataTable.NewRow();
				row[_nameColumn] = (idRow+1)+" : "+ _rowsNameList[idRow];
				
				for(int col = 0; col < _colsNameList.Count; col++)
				{
					row[(_colsNameList[col]).ToString().Trim()]=Math.Round(_matrix[idRow,col],1);
				}
				_dataTable.Rows.Add(row);
			}
		}



		#region Config Table
		
		/// <summary>
		/// The settings do not depend on the row, so the loop ends with the same style as a single
		/// pass would. With no rows, the style keeps its defaults.
		/// </summary>
		private void ConfigTableStylesMatrix(DataGridTableStyle tableStyle)
		{
			for(int row = 0; row < _rowsNameList.Count; row++)
			{
				//Alternating background
				if(GraphAdaptatorDataGrid.Alternating)
					tableStyle.AlternatingBackColor = System.Drawing.SystemColors.Info ;
				else
					tableStyle.AlternatingBackColor = System.Drawing.Color.White ;

				tableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText ;
				tableStyle.BackColor = System.Drawing.Color.White ;
				tableStyle.GridLineColor = System.Drawing.SystemColors.ControlText ;
				tableStyle.AllowSorting = false;
			}
		}

		/// <summary>
		/// Returns the character count of the longest value text it reads from _matrix.
		/// </summary>
		private int GetBestWidth()
		{
			int length = 0;
			for(int row = 0; row < _matrix.Width; row++)
			{
				for(int col = 0; col < _matrix.Height; col++)
				{
					if(_matrix[row, col].ToString().Length > length)
						length = _matrix[row, col].ToString().Length;
				}
			}
			return length;
		}

		//Export to clipboard function
		public override void SendToClipboard()
		{
			// Draws with the bounds as they stand, which are whatever the last export or caller
			// left.
			ExportToClipBoard(GraphAdaptatorDataGrid.Font);
		}

		//Export to Word function
		/// <summary>
		/// Open word and paste the matrix on the end of the document
		/// </summary>
		public override void SendToWord()
		{
			// A template set on the project is loaded before the table is appended. The editor is
			// closed after SendToWord finishes.
			WordDocumentEditor.DocumentEditor docEditor = new WordDocumentEditor.DocumentEditor();
			//if the template is specified!
			if(_project.Template!=null && _project.Template!="")
				docEditor.LoadTemplate(_project.Template, true);
			
			SendToWord(docEditor);
			docEditor.Close();
		}

		public override void SendToWord(WordDocumentEditor.DocumentEditor docEditor)
		{
			Size graphicSize;

			// create a tmp graphic for the delta
			System.Windows.Forms.Panel panel = new Panel();
			// The reference metafile is recorded on a screen device context, so the measurements
			// below use screen resolution. Only its Graphics is drawn on, to measure the table.
			Graphics g = Graphics.FromHwnd(panel.Handle);
			IntPtr hdc = g.GetHdc();
			System.Drawing.Imaging.Metafile tmpMf = new System.Drawing.Imaging.Metafile(hdc, System.Drawing.Imaging.EmfType.EmfOnly);
			g.ReleaseHdc(hdc);
			g.Dispose();

			//graphic to image
			//Warning create graphics before next code
			g = System.Drawing.Graphics.FromImage(tmpMf);

			int nbParts=1;

			//Initial setting of dataToExport
			_firstCol=0;
			_firstRow=0;
			_lastCol=_colsNameList.Count-1;
			_lastRow=_rowsNameList.Count-1;


			graphicSize = DrawTable(g, _rowsNameList, _colsNameList);
			nbParts = ScaleNbParts(graphicSize, docEditor);

			// Columns are spread evenly over the parts, for example 9 columns over 2 parts give
			// ceil(4.5) = 5 columns per part.
			int maxCols = ScaleMaxCols(nbParts);

			docEditor.SetTextStyle("MorpholBlockTextCentered");
			//For each parts of Lines
			for(int i=1; i<=nbParts; i++)
			{
				// The last column of part 1 is maxCols - 1. With 9 columns and 5 per part, part 1
				// covers columns 0..4 and part 2 covers 5..8, as traced in
				// AutoSettingDataToExport. Every part holds all rows.
				AutoSettingDataToExport(i, _rowsNameList.Count-1, maxCols-1);
				// The part is measured on the reference surface, then drawn into a picture with
				// room for the copyright mark drawn right of the table.
				graphicSize = DrawTable(g, _rowsNameList, _colsNameList);
				string bFilename = WordDocumentEditor.DocumentEditor.getImagePath();
				// The extra width is one line height of the shared font. The extra pixel of height
				// keeps the bottom grid line, drawn at y = table height, inside the picture.
				using (Bitmap bitmap = new Bitmap(graphicSize.Width + GraphAdaptatorDataGrid.Font.Height, graphicSize.Height + 1))
				{
					using (Graphics gBitmap = Graphics.FromImage(bitmap))
						DrawTable(gBitmap, _rowsNameList, _colsNameList);
					bitmap.Save(bFilename, System.Drawing.Imaging.ImageFormat.Png);
				}
				// The PNG has been written and its bitmap released before the editor inserts the
				// file.
				docEditor.Image(bFilename);
			}//part of rows
			// The reference surface is released, its graphics first: left to the finalizer, a
			// metafile and its graphics can be freed in either order. The panel goes last.
			g.Dispose();
			tmpMf.Dispose();
			panel.Dispose();

			// The legend is written once, after all the parts, and only when the shared legend
			// setting is on.
			if(GraphAdaptatorDataGrid.LegendVisible)
			{
				docEditor.NewLine();
				docEditor.SetTextStyle("MorpholBlockText");
				docEditor.WriteLn(labelLegend.Text);
			}
		}

		/// <summary>
		/// Part 1 starts at column 0 and ends at maxCols. Later parts move both column bounds
		/// forward by maxCols + 1 and cap the last one at the final column. With 9 columns and
		/// maxCols 4: part 1 covers 0..4. For part 2, the first column is 0 + 1 + 4 = 5, and the
		/// last column is 4 + 1 + 4 = 9, which is not under 9, so it becomes 8. Every later part
		/// resets the rows to all rows.
		/// </summary>
		private void AutoSettingDataToExport(int part, int maxRows, int maxCols)
		{
			//For first Page, we take the maximum of rows and cols, else, we
			//correct the count
			if(part==1)
			{
				_firstCol=0;
				_firstRow=0;
				_lastCol=maxCols;
				_lastRow=maxRows;
			}
			else
			{
				_firstRow=0;
				_lastRow= _rowsNameList.Count - 1;

				int end = _firstCol + 1 + maxCols;
				_firstCol= (end < _colsNameList.Count)? end : _colsNameList.Count - _lastCol - 1;
				end = _lastCol + 1 + maxCols;
				_lastCol = (end < _colsNameList.Count)? end : _colsNameList.Count - 1 ;
			}
		}

		/// <summary>
		/// Rows per part, rounded up: 7 rows over 2 parts give 4.
		/// </summary>
		private int ScaleMaxRows(int nbParts)
		{
			return (int)Math.Ceiling((float)_rowsNameList.Count/(float)nbParts);
		}

		private int ScaleMaxCols(int nbParts)
		{
			return (int)Math.Ceiling((float)_colsNameList.Count/(float)nbParts);
		}

		/// <summary>
		/// Counts the pages needed as rounded-up divisions of the data area by each of the editor's
		/// two drawing zones. It keeps the smaller product of horizontal and vertical counts and
		/// caps the result at 2. For example, a picture of 1800×600 with row headers 200 wide and
		/// column headers 100 high leaves 1600×500; against a zone of 1000×900, also reduced to
		/// 800×800, that gives 2×1 = 2 parts.
		/// </summary>
		private int ScaleNbParts(Size graphicSize, WordDocumentEditor.DocumentEditor docEditor)
		{
			int dxPart=1;
			int dyPart=1;

			int dxPartLand=1;
			int dyPartLand=1;

			//Zone in pixel for taking all the page
			Size tailleImgEnPixel = docEditor.GetDrawingZoneInPixels(true);
			Size tailleImg1Page = docEditor.GetDrawingZoneInPixels(false);

			int init;

			//Take care of rows and columns
			tailleImgEnPixel.Width -=this._rowNameSize.Width;
			tailleImgEnPixel.Height -= this._colNameSize.Height;

			tailleImg1Page.Width -=this._rowNameSize.Width;
			tailleImg1Page.Height -= this._colNameSize.Height;

			graphicSize.Width -=this._rowNameSize.Width;
			graphicSize.Height -= this._colNameSize.Height;

			//nb part if portrait page; 
			dxPart = graphicSize.Width%tailleImgEnPixel.Width==0? 
				graphicSize.Width/tailleImgEnPixel.Width:graphicSize.Width/tailleImgEnPixel.Width+1;
			dyPart = graphicSize.Height%tailleImgEnPixel.Height==0? 
				graphicSize.Height/tailleImgEnPixel.Height:graphicSize.Height/tailleImgEnPixel.Height+1;

			//nb part if landscape page:
			dxPartLand = graphicSize.Width%tailleImg1Page.Width==0? 
				graphicSize.Width/tailleImg1Page.Width:graphicSize.Width/tailleImg1Page.Width+1;
			dyPartLand = graphicSize.Height%tailleImg1Page.Height==0? 
				graphicSize.Height/tailleImg1Page.Height:graphicSize.Height/tailleImg1Page.Height+1;

			//Min between  landscape or portrait
			init = Math.Min(dxPart*dyPart, dxPartLand*dyPartLand);
			//Max 2 pages users chooses then when writing the report
			return Math.Min(2,init);
		}

		/// <summary>
		/// Same page counts as ScaleNbParts. It returns true only when the product for the true
		/// zone is strictly smaller than the product for the false zone, so equal counts give
		/// false.
		/// </summary>
		private bool IsBetterInLandscape(WordDocumentEditor.DocumentEditor docEditor, Size graphicSize)
		{
			int dxPart=1;
			int dyPart=1;

			int dxPartLand=1;
			int dyPartLand=1;

			//Zone in pixel for taking all the page
			Size tailleImgEnPixel = docEditor.GetDrawingZoneInPixels(true);
			Size tailleImg1Page = docEditor.GetDrawingZoneInPixels(false);

			//Take care of rows and columns
			tailleImgEnPixel.Width -=this._rowNameSize.Width;
			tailleImgEnPixel.Height -= this._colNameSize.Height;

			tailleImg1Page.Width -=this._rowNameSize.Width;
			tailleImg1Page.Height -= this._colNameSize.Height;

			graphicSize.Width -=this._rowNameSize.Width;
			graphicSize.Height -= this._colNameSize.Height;

			//nb part if portrait page; 
			dxPart = graphicSize.Width%tailleImgEnPixel.Width==0? 
				graphicSize.Width/tailleImgEnPixel.Width:graphicSize.Width/tailleImgEnPixel.Width+1;
			dyPart = graphicSize.Height%tailleImgEnPixel.Height==0? 
				graphicSize.Height/tailleImgEnPixel.Height:graphicSize.Height/tailleImgEnPixel.Height+1;

			//nb part if landscape page:
			dxPartLand = graphicSize.Width%tailleImg1Page.Width==0? 
				graphicSize.Width/tailleImg1Page.Width:graphicSize.Width/tailleImg1Page.Width+1;
			dyPartLand = graphicSize.Height%tailleImg1Page.Height==0? 
				graphicSize.Height/tailleImg1Page.Height:graphicSize.Height/tailleImg1Page.Height+1;

			//Min between  landscape or portrait
			return (dxPart*dyPart<dxPartLand*dyPartLand);
		}


		#endregion


		#region Printing Methods

		public override void SendToPrinter(Graphics g)
		{
			// The Graphics argument is not used. The table goes through the same Word path as
			// SendToWord, with the template loaded with false instead of true, and the editor is
			// then asked to print.
			WordDocumentEditor.DocumentEditor docEditor = new WordDocumentEditor.DocumentEditor();
			//if the template is specified!
			if(_project.Template!=null && _project.Template!="")
				docEditor.LoadTemplate(_project.Template, false);
			SendToWord(docEditor);
			docEditor.Close();
			docEditor.Print();
		}
		#endregion


		#region Import/Export Excel

		public delegate void ImportExcelDelegate();


		private ImportExcelDelegate _fromExcelDelegate;
		public ImportExcelDelegate FromExcelDelegate
		{
			get{return _fromExcelDelegate;}
			set{_fromExcelDelegate=value;}
		}

		public void ImportFromExcel()
		{
			// Only .xlsx files are offered. Cancelling the dialog leaves everything unchanged.
			OpenFileDialog op = new OpenFileDialog();
			op.Filter=XmlLabelHandler.GetMsg("ExcelFiles")+ " (*.xlsx)|*.xlsx";
			if(op.ShowDialog()==DialogResult.OK)
			{
				string adaptatorType = this._adaptator.ToString();
				int pos = adaptatorType.LastIndexOf(".");
				// When the adaptator's ToString contains no dot, the import stops with a message
				// and the workbook is never opened.
				if(pos<0)
				{
					MessageBox.Show("le type de la matrice souhaité n'est pas reconnu!",XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
				}
				else
				{
					adaptatorType=adaptatorType.Substring(pos+1,adaptatorType.Length-(pos+1));

					int nbRows=0;
					ExcelDocumentEditor.DocumentEditor edit = new ExcelDocumentEditor.DocumentEditor();
					DialogExcelFilePropertiesColumned dialog = new DialogExcelFilePropertiesColumned();

					edit.Open(false, op.FileName);
					
					// The rectangle returned by the editor seeds each item's default positions in
					// the dialog below.
					Rectangle selection = edit.GetPossibleRectangle();
					
					foreach(string itemCol in _colsNameList)
						dialog.ItemAdd(itemCol);

					// Items 0 and 1 are listed checked but disabled, and the others are enabled.
					// For item k, the first value is k + selection.X, the second is selection.Y +
					// 1 and the third is selection.Bottom. For example, a selection at X 1, Y 2
					// with height 10 gives item 3 the values 4, 3 and 12.
					for(int col=0; col<_colsNameList.Count; col++)
					{
						//we don't take the first and second row
						dialog.EnabledSet(col, (col>=2));
						dialog.CheckedSet(col,true);
						dialog.FirstSet(col, col + selection.X);
						dialog.SecondSet(col, selection.Y+1);
						dialog.ThirdSet(col, selection.Bottom);

					}//for each Column

					dialog.Filename = op.FileName;
					if(dialog.ShowDialog()==DialogResult.OK)
					{
						nbRows = 0;
						ArrayList newTableList = new ArrayList();

						// An unchecked item adds null, so list index k stays aligned with matrix
						// column k.
						for(int col=0; col<_colsNameList.Count; col++)
						{
							// The dialog reads each item by column or by line, as chosen in it.
							object [] newTable;
							if(dialog.CheckedGet(col))
								newTable = dialog.GetData(col);
							else
								newTable=null; 

							if(
								(newTable!=null) 
								&& (newTable.Length>nbRows)
								)
								nbRows=newTable.Length;

							newTableList.Add(newTable);

						}//for each Column
						// The values go straight into _matrix, not _dataTable. The grid shows them
						// only after _adaptator.UpdateData.
						FillMatrix(newTableList);
						Project.HasChanged = true;

						_adaptator.UpdateData();
					}
					edit.Close();
				}
			}
		}

		/// <summary>
		/// Fill the current matrix with the second colum of the table passed in parameter
		/// </summary>
		/// <param name="columnList"></param>
		private void FillMatrix(ArrayList columnList)
		{
			int column=0;
			// Imported column k is grid column k, that is matrix column k: the policy and
			// scenario grids list their sum column first, as the matrix holds it.
			foreach(object[] table in columnList)
			{
				if(table!=null)
					for(int i=0; i<table.Length;i++)
						this._matrix[i, column]=Convert.ToSingle(table[i]);
				column++;
			}
		}

		private void translateDataMatrix(string [,] data, float [,] newData)
		{
			for(int i=0;i<data.GetLength(1);i++)
				for(int j=0;j<data.GetLength(1);j++)
					newData[i,j]=(float)Convert.ToDouble(data[j,i]);
		}


		/// <summary>
		/// Copies the first row of data into the first column of newData, parsing each string with
		/// the current culture.
		/// </summary>
		private void translateDataVector(string [,] data, float [,] newData)
		{
			for(int i=0;i<data.GetLength(1);i++)
				newData[i,0]=(float)Convert.ToDouble(data[0,i]);
		}

		/// <summary>
		/// Check if each grid contains valid datas
		/// to improve by the way
		/// </summary>
		/// <param name="newTable"></param>
		private bool ContainsValidData(object[,] newTable)
		{
			return true;
		}

		/// <summary>
		/// Writes a new workbook in three blocks. The rounded values go at position 2,2, the row
		/// labels (with their "n : " prefix) at 1,2, and the column names at 2,1. Names longer than
		/// 15 characters become their first 15 characters plus "...". The array sizes come from
		/// _matrix, while the labels and names come from _dataTable, so DrawGraph must have filled
		/// the table first. Any failure is shown with the full exception text.
		/// </summary>
		public void ExportToExcel()
		{
			try
			{
				ExcelDocumentEditor.DocumentEditor doc = new ExcelDocumentEditor.DocumentEditor();
				doc.New(true);
			
				object [,] tabToExport = new object[_matrix.Height,_matrix.Width];
				for(int  j = 0 ; j < tabToExport.GetLength(1) ; j++)
					for(int  i = 0 ; i < tabToExport.GetLength(0) ; i++)
						tabToExport[i,j]=Math.Round(_matrix[i,j],1);

				doc.ExportToExcel(tabToExport,2,2);
				object [,] tabFirstCol = new object[_matrix.Height,1];
				for(int  j = 0 ; j < tabFirstCol.GetLength(1) ; j++)
					for(int  i = 0 ; i < tabFirstCol.GetLength(0) ; i++)
					{
						string donnee = this._dataTable.Rows[i].ItemArray[0].ToString();
						tabFirstCol[i,j]= donnee;
					}
				doc.ExportToExcel(tabFirstCol,1,2);
			
				object [,] tabFirstRow = new object[1,_matrix.Width];
				for(int  j = 0 ; j < tabFirstRow.GetLength(1) ; j++)
					for(int  i = 0 ; i < tabFirstRow.GetLength(0) ; i++)
					{
						// j + 1 skips the label column, so header j names matrix column j.
						string donnee = this._dataTable.Columns[j+1].ColumnName;
						if(donnee.Length>15)
							donnee = donnee.Substring(0,15)+"...";
						tabFirstRow[i,j]= donnee;
					}
				doc.ExportToExcel(tabFirstRow,2,1);

				// Evens the widths of the columns from 2 to the value count plus 2, which spans
				// the exported values.
				doc.UniformizeCellsWidth(2,tabToExport.GetLength(1)+2);

				doc.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("ErreurExportExcel")+"\r\n\r\n"+e.ToString(), XmlLabelHandler.GetMsg("ErreurExcel"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}



		/// <summary>
		/// Check all datas before valiting
		/// </summary>
		private bool IsValidData()
		{
			for(int i = 0; i < this._dataTable.Rows.Count; i++)
			{
				for(int j = 1; j < this._dataTable.Columns.Count; j++)
				{
					// EvalAction scores must be numbers in 0..20. For the other types column 1 of
					// every row must equal exactly 100. The check stops at the first failing cell
					// after showing one message.
					if(_adaptator.GetType().ToString() == "Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalAction")
					{
						double score;
						if(!double.TryParse(this._dataTable.Rows[i][j].ToString(), out score) || score < 0 || score > 20)
						{
							MessageBox.Show(XmlLabelHandler.GetMsg("DataGrid.Seizing"));
							return false;
						}
					}

					else
					{
						if(Convert.ToDouble(this._dataTable.Rows[i][1]) != 100)
						{
							MessageBox.Show(XmlLabelHandler.GetMsg("DataGrid.SumSeizing"));
							return false;
						}
					}

				}
			}

			return true;
		}

		#endregion
		
		
		#region Check/Validate/UpdateMatrix 

		/// <summary>
		/// Validate la matrice actuelle
		/// </summary>
		/// <returns>false when a cell could not be copied, after showing the error</returns>
		private bool ValidateMatrix()
		{
			try
			{
				float valeur;

				for(int idItem = 0 ; idItem < _dataTable.Rows.Count ; idItem++)
				{
					for(int col = 1 ; col < _dataTable.Columns.Count ; col++)
					{
						// Column 0 is the label column, so table column col maps to matrix column
						// col-1.
						valeur = (float)Convert.ToDouble(_dataTable.Rows[idItem].ItemArray[col]);

						int numeroColonne = col-1;
						string sCheckLine = "" ;
						if(sCheckLine != "")
						{
							MessageBox.Show(sCheckLine, XmlLabelHandler.GetMsg("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
						_matrix[idItem,numeroColonne] =valeur;
					}
				}
				
				// The form is closed here, but buttonValidate still goes on with AcceptChanges and
				// UpdateData once this method returns.
				Close();
				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, XmlLabelHandler.GetMsg("Erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion

		#region Drawing

		/// <summary>
		/// Measures the headers and cells over the whole table, then counts only the rows and
		/// columns inside the bounds. Heights are unified for rows and cells, and widths for column
		/// headers and cells. Example: row header 120×18, column header 20×90, cell 40×17 give
		/// height 18 and width 40. Five columns and three rows then give 5×40 + 120 = 320 by 90 +
		/// 3×18 = 144. titleSize stays 0×0, so drawing starts at the top and adding it changes
		/// nothing.
		/// </summary>
		private Size DrawTable(Graphics g, ArrayList rowsName, ArrayList colsName)
		{
			//size of all the table:
			Size graphicSize = new Size(0,0);

			//size of the head and of the data matrix:
			Size rowNameSize = new Size(0,0);
			Size colNameSize = new Size(0,0);
			Size dataMatrixSize = new Size(0,0);

			//size of the title:
			Size titleSize = new Size(0,0);

			//Compute best size for display
			rowNameSize = this.GetMaxRowNameSize(g);
			colNameSize = this.GetMaxColNameSize(g);
			dataMatrixSize = this.GetMaxCellSize(g);

			//Make perfect square!
			int height;

			// A common height makes each row header line up with its row of cells.
			height = Math.Max(rowNameSize.Height, dataMatrixSize.Height);
			rowNameSize.Height = dataMatrixSize.Height = height;

			int width = Math.Max(colNameSize.Width, dataMatrixSize.Width);
			dataMatrixSize.Width = colNameSize.Width = width;

			//calcul size of the graphic
			graphicSize.Width = dataMatrixSize.Width * (_lastCol-_firstCol + 1) + rowNameSize.Width;
			graphicSize.Height = colNameSize.Height + dataMatrixSize.Height * (_lastRow-_firstRow + 1);


			//Start Coordinates 
			Point startPoint=new Point(0, titleSize.Height);

			//Colors for data matrix:
			PutAlternateColor(g, dataMatrixSize, graphicSize, colNameSize);

			//draw table
			DrawTableStruct(g, graphicSize, dataMatrixSize, colNameSize, rowNameSize, titleSize);

			//draw the headers of columns
			FillHeadersRow(g, colNameSize, dataMatrixSize, startPoint);

			//draw the headers of rows
			FillHeadersCol(g, rowNameSize, dataMatrixSize, startPoint);

			//Draw Data Matrix
			DrawDataMatrix(g, rowNameSize, colNameSize, dataMatrixSize, startPoint);

			DrawCopyright(g, graphicSize, titleSize);

			// The header sizes are kept for ScaleNbParts, which runs after this call.
			graphicSize = graphicSize + titleSize;
			this._colNameSize = colNameSize;
			this._rowNameSize = rowNameSize;
			
			return graphicSize;
				
		}

		


		//Size of the biggest col name :
		private Size GetMaxColNameSize(Graphics g)
		{
			Size toReturn = new Size(0,0);
			
			string longColumnHeader;
			int iLongString=0;

			//test the biggest col header
			for(int idCol = 0 ; idCol < _colsNameList.Count ; idCol++)
			{
				longColumnHeader = (idCol+1) + "/t" + _colsNameList[idCol].ToString() ;
				if(longColumnHeader.Length > iLongString)
				{
					iLongString = longColumnHeader.Length;
					toReturn.Height = (int)g.MeasureString(longColumnHeader, Font).Width;
					toReturn.Width = (int)g.MeasureString(longColumnHeader, Font).Height;
				}
			}

			toReturn.Width +=4;
			toReturn.Height +=4;
			
			return toReturn;
		}

		/// <summary>
		/// Size of the biggest row name
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		private Size GetMaxRowNameSize(Graphics g)
		{
			Size toReturn = new Size(0,0);
			
			string longRowHeader;
			int iLongString=0;

			//SIZE FOR THE HEADERROW
			//Take the biggest header row
			for(int idRow = 0 ; idRow < _rowsNameList.Count ; idRow++)
			{
				longRowHeader = (idRow+1) + "/t" + _rowsNameList[idRow].ToString() ;
				if(longRowHeader.Length > iLongString)
				{
					iLongString = longRowHeader.Length;
					toReturn.Width = (int)g.MeasureString(longRowHeader, Font).Width;
					toReturn.Height = (int)g.MeasureString(longRowHeader, Font).Height;
				}
			}

			toReturn.Width +=4;
			toReturn.Height +=4;

			return toReturn;
		}

		/// <summary>
		/// compute the weigth and the height of the matrix cell
		/// </summary>
		/// <param name="g"></param>
		/// <returns></returns>
		private Size GetMaxCellSize(Graphics g)
		{
			string donnee;

			Size dataMatrixSize = new Size(0,0);
			Size cellSize = new Size(0,0);
			
			//SIZE FOR THE CELLS
			//compute the biggest cell
			for(int row = 0 ; row < _dataTable.Rows.Count ; row++)
			{
				for(int col = 1 ; col < _dataTable.Columns.Count  ; col++)
				{
					donnee = _dataTable.Rows[row][col].ToString() ;
					cellSize.Width =(int)g.MeasureString(donnee, Font).Width;
					cellSize.Height =(int)g.MeasureString(donnee, Font).Height;
					if(cellSize.Height > dataMatrixSize.Height)
						dataMatrixSize.Height = cellSize.Height;

					if(cellSize.Width > dataMatrixSize.Width)
						dataMatrixSize.Width = cellSize.Width;
				}
			}
			dataMatrixSize.Height = dataMatrixSize.Height+4;
			dataMatrixSize.Width = dataMatrixSize.Width+4;

			return dataMatrixSize;
		}

		/// <summary>
		/// Same as GetMaxCellSize but leaves out the table's last column.
		/// </summary>
		private Size GetMaxIndCellSize(Graphics g)
		{
			string donnee;

			Size dataMatrixSize = new Size(0,0);
			Size cellSize = new Size(0,0);
			
			//SIZE FOR THE CELLS
			//compute the biggest cell
			for(int row = 0 ; row < _dataTable.Rows.Count ; row++)
			{
				for(int col = 1 ; col < _dataTable.Columns.Count - 1  ; col++)
				{
					donnee = _dataTable.Rows[row][col].ToString() ;
					cellSize.Width =(int)g.MeasureString(donnee, Font).Width;
					cellSize.Height =(int)g.MeasureString(donnee, Font).Height;
					if(cellSize.Height > dataMatrixSize.Height)
						dataMatrixSize.Height = cellSize.Height;

					if(cellSize.Width > dataMatrixSize.Width)
						dataMatrixSize.Width = cellSize.Width;
				}
			}
			dataMatrixSize.Height = dataMatrixSize.Height+4;
			dataMatrixSize.Width = dataMatrixSize.Width+4;

			return dataMatrixSize;
		}

		/// <summary>
		/// Measures the table's last column. Both dimensions start from the width of that column's
		/// name plus 1 and grow with any larger cell. Padding is 4 pixels.
		/// </summary>
		private Size GetMaxCompatibilityListSize(Graphics g)
		{
			string donnee;

			string sCompatibility = _dataTable.Columns[_dataTable.Columns.Count-1].ColumnName;

			Size dataCompatibilitySize = new Size((int)g.MeasureString(sCompatibility, Font).Width+1, (int)g.MeasureString(sCompatibility, Font).Width+1);
			Size compatibilitySize = new Size(0,0);
			
			//SIZE FOR THE CELLS
			//compute the biggest cell
			for(int nCompatibility = 0 ; nCompatibility < _dataTable.Rows.Count ; nCompatibility++)
			{
				donnee = _dataTable.Rows[nCompatibility][_dataTable.Columns.Count-1].ToString() ;
				compatibilitySize.Width =(int)g.MeasureString(donnee, Font).Width;
				compatibilitySize.Height =(int)g.MeasureString(donnee, Font).Height;
				if(compatibilitySize.Height > dataCompatibilitySize.Height)
					dataCompatibilitySize.Height = compatibilitySize.Height;

				if(compatibilitySize.Width > dataCompatibilitySize.Width)
					dataCompatibilitySize.Width = compatibilitySize.Width;
			}
			dataCompatibilitySize.Height = dataCompatibilitySize.Height+4;
			dataCompatibilitySize.Width = dataCompatibilitySize.Width+4;

			return dataCompatibilitySize;
		}



		//title lines
		private Size DrawTitleGraphic(Graphics g, Size nameRowSize)
		{
			//size of the title:
			Size titleSize = new Size(0,0);

			// The title font is bold and 2 points larger than the shared font.
			Font titleFont = new Font(GraphAdaptatorDataGrid.Font.FontFamily,GraphAdaptatorDataGrid.Font.SizeInPoints+2, FontStyle.Bold);


			titleSize.Height = (int)g.MeasureString(this.Text, titleFont).Height;
			titleSize.Width = (int)g.MeasureString(this.Text, titleFont).Width;

			//Vertical position
			float x = -titleSize.Width/4;
			g.DrawString(this.Text, titleFont, Brushes.Black, x, 0);
			return titleSize;
		}

		/// <summary>
		/// Paints light yellow bands across the full table width below the column headers. It has
		/// to run before the grid lines and text so that they are drawn over it. With rows 0..3 in
		/// bounds, bands go at positions 0 and 2.
		/// </summary>
		private void PutAlternateColor(Graphics g, Size cellSize, Size tableSize, Size nameColSize)
		{

			int startPosition=0;
			
			if(GraphAdaptatorDataGrid.Alternating)
			{
				// Every other visible row is shaded, starting with an even row index, up to and
				// including _lastRow.
				for(int row=this._firstRow; row <= _lastRow; row++)
				{
					if(row%2==0)
						g.FillRectangle(Brushes.LightYellow, 0, nameColSize.Height+startPosition*cellSize.Height,  tableSize.Width, cellSize.Height);
					startPosition++;
				}
			}
		}

		private void DrawCopyright(Graphics g, Size tableSize, Size titleSize)
		{
			// The font is half the shared size but at least 6 points: 10 gives 6, and 16 gives 8.
			Font copyrightFont = new Font(GraphAdaptatorDataGrid.Font.FontFamily,
				Math.Max(6,GraphAdaptatorDataGrid.Font.Size/2));
			StringFormat stringFormat = new StringFormat();
			stringFormat.FormatFlags=StringFormatFlags.DirectionVertical;

			string sCopyright ="© WELVETEC-QUANENIX-ALSAVO";
			// Drawn vertically at x = table width, starting at the table height minus the text
			// length plus 1, so it ends near the bottom edge.
			g.DrawString(sCopyright,copyrightFont, Brushes.Black,tableSize.Width,tableSize.Height-Convert.ToInt32(g.MeasureString(sCopyright, copyrightFont).Width)+1,stringFormat);

		}

		/// <summary>
		/// The top line starts right of the row header column, and the left line starts below the
		/// column headers. With columns 0..4 in bounds, 6 vertical lines are drawn at row header
		/// width + k × cell width. The row count plus 1 horizontal lines span the full width.
		/// </summary>
		private void DrawTableStruct(Graphics g, Size tableSize, Size cellSize, Size nameColSize,
			Size nameRowSize,Size titleSize)
		{

			Point startPoint = new Point(0, titleSize.Height);

			//top line
			g.DrawLine(Pens.Black, startPoint.X+nameRowSize.Width, startPoint.Y, tableSize.Width, startPoint.Y);

			//left line
			g.DrawLine(Pens.Black, startPoint.X, nameColSize.Height, startPoint.X, tableSize.Height);


			for(int colVertLine=0; colVertLine<(_lastCol-_firstCol+2);colVertLine++)
				g.DrawLine(Pens.Black, nameRowSize.Width+cellSize.Width*colVertLine, 
					startPoint.Y, nameRowSize.Width+cellSize.Width*colVertLine, tableSize.Height);

			for(int rowLine=0; rowLine<(_lastRow-_firstRow+2); rowLine++)
			{
				//horizontal lines
				g.DrawLine(Pens.Black, startPoint.X, nameColSize.Height+ 
					cellSize.Height*rowLine, 
					tableSize.Width, nameColSize.Height+cellSize.Height*rowLine);
			}

		}

		/// <summary>
		/// Row names are drawn without their index, left aligned, one per cell height below the
		/// column headers. The counter starts at 0 for the first row in bounds, so a part's first
		/// row is drawn in the first line.
		/// </summary>
		private void FillHeadersRow(Graphics g, Size nameColSize, Size cellSize, Point originTable)
		{
			int line=0;
			for(int row=_firstRow; row<=_lastRow; row++)
			{
				g.DrawString(this._rowsNameList[row].ToString(), Font, Brushes.Black, originTable.X, 
					nameColSize.Height+cellSize.Height*line);
				line++;
			}
		}

		/// <summary>
		/// The column counter starts at 1, so the header of each column is drawn at the x of that
		/// column's right border.
		/// </summary>
		private void FillHeadersCol(Graphics g, Size nameRowSize, Size cellSize, Point originTable)
		{
			int col=1;
			StringFormat stringFormat = new StringFormat();

			stringFormat.FormatFlags =StringFormatFlags.DirectionRightToLeft|
				StringFormatFlags.DirectionVertical;

			string matrixType = this._matrix.GetType().ToString();
			int pos = matrixType.LastIndexOf(".");
			if(pos<0)
			{
				MessageBox.Show("le type de la matrice souhaité n'est pas reconnu!",XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
			else
			{
				matrixType=matrixType.Substring(pos+1,matrixType.Length-(pos+1));


				// For a matrix whose short type name is VectorProbabilities, the shared last
				// column bound is narrowed to the first one. DrawDataMatrix runs after this and
				// then draws one column too, while the picture size was already computed for the
				// wider bounds.
				if(matrixType=="VectorProbabilities")
					_lastCol=_firstCol;


				for(int colDraw=_firstCol; colDraw<=_lastCol; colDraw++)
				{
					g.DrawString(_colsNameList[colDraw].ToString(), Font, Brushes.Black, 
						nameRowSize.Width+cellSize.Width*col, 
						originTable.Y,stringFormat);

					col++;
				}
			}

		}
		/// <summary>
		/// Draws every column name horizontally from x = row header width, ignoring the bounds.
		/// </summary>
		private void FillIndHeadersCol(Graphics g, Size nameRowSize, Size cellSize, Point originTable)
		{
			int nCompatibility = 0;

			for(int idCol = 0; idCol < _colsNameList.Count; idCol++)
			{
				g.DrawString(_colsNameList[idCol].ToString(), Font, Brushes.Black, 
					nameRowSize.Width+cellSize.Width*nCompatibility, 
					originTable.Y);
				
				nCompatibility++;
			}
		}
		
		/// <summary>
		/// Table column c holds matrix column c - 1 because of the label column, which is why the
		/// inner loop runs from _firstCol + 1. The row and column counters restart at 0, so a part
		/// that starts at column 5 draws its first value in the first cell, 1 pixel in from the
		/// cell corner.
		/// </summary>
		private void DrawDataMatrix(Graphics g, Size nameRowSize, Size nameColSize,Size cellSize, Point originTable)
		{
			//Draw the matrix

			int row=0;
			int off=1;
			DataRow dataRow;
			for(int indexDataRow=_firstRow; indexDataRow <=_lastRow; indexDataRow++)
			{
				int col=0;
				dataRow = _dataTable.Rows[indexDataRow];
				for(int tableCol=(_firstCol+1); tableCol <=(_lastCol+1); tableCol++)
				{
					g.DrawString(dataRow[tableCol].ToString(), Font, Brushes.Black, 
						originTable.X+nameRowSize.Width+cellSize.Width*col+off, 
						nameColSize.Height+cellSize.Height*row+off);
					col++;
				
				}//end column
				row++;
			}//end line
		}
		#endregion

		//Action over the Export ClipBoard

		//Design a graphic with the GDI+ Library
		private string ExportToClipBoard( Font font) 
		{
			Graphics gDC;
			System.Windows.Forms.Panel panTest = new Panel();

			gDC = Graphics.FromHwnd(panTest.Handle);
			IntPtr hdc = gDC.GetHdc();

			//Path of the directory image from DocumentEditor
			string pathImage = WordDocumentEditor.DocumentEditor.getImagePath();
			
			//create the Metafile
			System.Drawing.Imaging.Metafile mf = new System.Drawing.Imaging.Metafile(pathImage, hdc,System.Drawing.Imaging.EmfType.EmfOnly);

			gDC.ReleaseHdc(hdc);
			gDC.Dispose();


			//Graphic from the Metafile
			gDC = Graphics.FromImage(mf);

			// Draws with the bounds as they stand.
			DrawTable(gDC, this._rowsNameList, this._colsNameList);

			
			
			// Disposing the Graphics ends the recording, which must happen before the metafile
			// handle is taken below.
			gDC.Dispose();
			gDC = null;


			//COPY THE METAFILE TO THE CLIPBOARD
			IntPtr handle = panTest.Handle;

			//get the handle of the window 
			if(Win32.OpenClipboard(handle)==false) 
			{
				panTest.Dispose();
				mf.Dispose();
				// On this path nothing reaches the clipboard, and the file already written at the
				// image path is left there.
				return "";
			}

			//Empty the clipboard so that all previous data is removed 
			//and the clipboard now owns the window
			Win32.EmptyClipboard(); 

			//Make a copy of the image to send to the Clip board 
			IntPtr hEmf = mf.GetHenhmetafile();

			//Send it to The clip board 
			Win32.SetClipboardData((uint)Win32.ClipboardFormats.CF_ENHMETAFILE,hEmf);


			//Relinquish the Clip board 
			Win32.CloseClipboard();

			panTest.Dispose();
			mf.Dispose();

            return pathImage;
		}


		/// <summary>
		/// adjust the last exported column and row before printing
		/// </summary>
		/// <param name="g"></param>
		/// <param name="font"></param>
		private void ExportToPrinter(Graphics g, Font font) 
		{
			// A bound of -1 is replaced from the table: 6 table columns give _lastCol = 5, and 4
			// rows give _lastRow = 4.
			if(_lastCol == -1)
				_lastCol += _dataTable.Columns.Count;
			if(_lastRow == -1)
				_lastRow += (_dataTable.Rows.Count+1);
		}

		#region Event Managment



		/// <summary>
		/// Uses the cursor position rather than the event's coordinates. A header click takes the
		/// table column name. A click in column 0 takes the text after ": ", so "3 : Cost" gives
		/// "Cost". The name is then looked up in the action, criterion, policy and scenario lists
		/// in that order, where -1 means absent, and the first match opens its dialog modally.
		/// </summary>
		private void dataGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string elementName = null;
			Point pointToClient= dataGrid.PointToClient(Cursor.Position);
			System.Windows.Forms.DataGrid.HitTestInfo htInfo = 
				dataGrid.HitTest(pointToClient);

			if(htInfo.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
			{
				elementName = _dataTable.Columns[htInfo.Column].ColumnName;
			}
			else if(htInfo.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
			{
				if(htInfo.Column==0 && htInfo.Row< _dataTable.Rows.Count)
					elementName = dataGrid[htInfo.Row, htInfo.Column].ToString();
					
				if(elementName!=null)
				{
					// With no ':' in the text, pos is 1 and only the first character is dropped.
					int pos=elementName.IndexOf(":")+2;
					elementName=elementName.Substring(pos,elementName.Length-pos);
				}


			}
			
			if(elementName!=null)
			{
				if(!((_project.ActionList[elementName])==-1))
				{
					DialogAction da = new DialogAction(_project, (global::Alsavo.Elements.Action)_project.ActionList[_project.ActionList[elementName]]);
					da.ShowDialog();
				}
					
				else if(!((_project.CriterionList[elementName])==-1))
				{
					DialogCriterion dc = new DialogCriterion(_project, (Criterion)_project.CriterionList[_project.CriterionList[elementName]]);
					dc.ShowDialog();
				}
					
				else if(!((_project.PolicyList[elementName])==-1))
				{
					DialogPolicy dp = new DialogPolicy(_project, (Policy)_project.PolicyList[_project.PolicyList[elementName]]);
					dp.ShowDialog();
				}
					
				else if(!((_project.ScenarioList[elementName])==-1))
				{
					DialogScenario ds = new DialogScenario(_project, (Scenario)_project.ScenarioList[_project.ScenarioList[elementName]]);
					ds.ShowDialog();
				}
			}

		}


		/// <summary>
		/// Writes each row's float sum into column 1 of the string column, where it is stored as
		/// text, so "40", "35" and "25" give 100. The write keeps the row modified, so GetChanges
		/// stays non-null until AcceptChanges. The row counter runs alongside the foreach over the
		/// same rows.
		/// </summary>
		private void ComputeSumRow()
		{
			float row_term, cell;
			int row = 0;
			foreach(DataRow dr in _dataTable.Rows)
			{
				row_term=0;
				// Columns 2 onward are summed into column 1, which IsValidData then expects to
				// equal 100. A cell that is not a number makes the sum NaN, which fails that check.
				for(int col = 2; col < dr.ItemArray.Length; col++)
				{
					row_term+=float.TryParse(dr[col].ToString(), out cell) ? cell : float.NaN;
				}
				_dataTable.Rows[row][1] = row_term;
				row++;
			}
		}
		/// <summary>
		/// Sums are recomputed only for the exact EvalPolicy and EvalScenario adaptator types, and
		/// only while changes are pending. The handler runs on each move of the current cell, which
		/// is when the grid has committed the edit just left.
		/// </summary>
		private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(this._adaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalPolicy" || 
				this._adaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalScenario")
			{
				if(_dataTable.GetChanges()!=null)
				{
					ComputeSumRow();
				}
			}				
		}

		
		#endregion
		
		#region Fields' Properties

		/// <summary>
		/// adaptator's properties
		/// </summary>
		public GraphAdaptatorDataGrid Adaptator
		{
			get{return _adaptator;}
			// Setting the adaptator does not rebuild the grid. The next DrawGraph or UpdateData
			// picks it up.
			set{_adaptator = value;}
		}

		public bool ModeProba
		{
			get{return _modeProba;}
			set{_modeProba = value;}
		}


		//for export to word, offset during the copy of a part of the matrix
		public int FirstCol { get{return _firstCol;} set{_firstCol=value;} }
		/// <summary>
		/// Public so that the picture's bounds can be set before drawing or measuring.
		/// </summary>
		public int LastCol { get{return _lastCol;} set{_lastCol=value;} }
		public int FirstRow { get{return _firstRow;} set{_firstRow=value;} }
		public int LastRow { get{return _lastRow;} set{_lastRow=value;} }


		/// <summary>
		/// Row's header all the size are fixed
		/// </summary>
		public SizeF RowHeaderGDISize
		{
			get
			{
				// Returns an empty size, with both dimensions 0.
				return new SizeF(0,0);

			}
		}

		public SizeF ColHeaderGDISize
		{
			get
			{
				// A Size of 0×0 converted to SizeF, so the header width used by CellGDISize is 0.
				return new Size(0,0);
			}
		}

		public SizeF CellGDISize
		{
			get
			{
				// Measures, with the shared font, the cells of table columns FirstCol + 1 up to
				// LastCol in every row, skipping cells that read "_". The widest one plus 6 pixels
				// wins, for example 30 pixels gives 36. The result is at least the column header
				// width, and its height is 0. A temporary panel provides the Graphics, and both
				// are released after the loop.
				int length=0;
				Panel panel = new Panel();
				Graphics g = Graphics.FromHwnd(panel.Handle);
				DataTable dataTable = this._dataTable;
				Font f = GraphAdaptatorDataGrid.Font;


				for(int row=0; row<dataTable.Rows.Count;row++)
				{
					for(int col=1+this.FirstCol;col<this.LastCol+1;col++)
					{
						if(dataTable.Rows[row].ItemArray[col].ToString()!="_")
							if(length<(int)g.MeasureString(dataTable.Rows[row].ItemArray[col].ToString(),f).Width+6)
							{
								length =(int)g.MeasureString(dataTable.Rows[row].ItemArray[col].ToString(),f).Width+6;
							
							}
					}
				}
				g.Dispose();
				panel.Dispose();
				SizeF sizeHeader = ColHeaderGDISize;
				if(length < sizeHeader.Width)
					 length = Convert.ToInt32(sizeHeader.Width);
				return new SizeF(length,0);
			}
		}
		#endregion
	}


}
