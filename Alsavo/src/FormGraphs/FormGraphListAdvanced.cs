/*
 * Shows rows of string cells in a list view and lets the user add, open, delete, reorder, sort,
 * import from Excel and export to Excel. The form holds no editing logic of its own. The owner
 * plugs in delegates through write-only properties, and a button stays disabled or does nothing
 * until its delegate is set. Most actions first change the inherited _data list, then report the
 * change through the matching delegate, then rebuild the view with UpdateData, which also
 * recomputes which buttons are enabled. Column visibility is read from the advanced adaptator's
 * VisibleColumns table on every rebuild.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Alsavo.FormGraphs
{
	public class FormGraphListAdvanced : FormGraphListSimple
	{
		#region Private variables
		private Hashtable _columnsVisible = new Hashtable();

		#region Components definition
		private System.Windows.Forms.Button buttonExportExcel;
		private System.Windows.Forms.Button buttonImportExcel;
		private System.Windows.Forms.Button buttonSort;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonAdd;
		private System.ComponentModel.IContainer components = null;
		#endregion
		/// <summary>
		/// This is the same object passed to the base constructor, kept under its list-specific
		/// type so that VisibleColumns can be read.
		/// </summary>
		private GraphAdaptators.GraphAdaptatorListAdvanced _adaptatorAdvanced = null;
		private ItemMove _moveDelegate = null;
		private ItemRemove _removeDelegate = null;
		private ItemComparison _itemComparison = null;
		private ItemAdd _itemAdd = null;
		private ItemModify _itemModify = null;
        private FromExcel _fromExcel = null;
		private ElementLists.ElementList _elementList = null;
		#endregion

		#region Constructors
		protected FormGraphListAdvanced()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The cast at the end throws InvalidCastException unless the adaptator is a
		/// GraphAdaptatorListAdvanced. The tooltips and texts set here replace the literal ones
		/// assigned in InitializeComponent with labels from XmlLabelHandler.
		/// </summary>
		public FormGraphListAdvanced(GraphAdaptators.GraphAdaptator adaptator):base(adaptator)
		{
			InitializeComponent();
            toolTip.SetToolTip(buttonExportExcel, XmlLabelHandler.GetMsg("ToolTip.ExcelEx")); 
        	toolTip.SetToolTip(buttonImportExcel, XmlLabelHandler.GetMsg("ToolTip.ExcelIm"));
			toolTip.SetToolTip(buttonSort, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Sort"));
			toolTip.SetToolTip(buttonDetails, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Details"));
			toolTip.SetToolTip(buttonAdd, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Add"));
			toolTip.SetToolTip(buttonDelete, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Remove"));
			toolTip.SetToolTip(buttonUp, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Up"));
			toolTip.SetToolTip(buttonDown, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Down"));
			
			buttonDetails.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Details");
			buttonAdd.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Add");
			buttonDelete.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove");
			
			_adaptatorAdvanced = (GraphAdaptators.GraphAdaptatorListAdvanced)adaptator;
		}
        /// <summary>
        /// Does the same setup as the one-argument constructor and also stores the element list.
        /// </summary>
        public FormGraphListAdvanced(GraphAdaptators.GraphAdaptator adaptator, ElementLists.ElementList elementList)
            : base(adaptator)
        {
            InitializeComponent();
            toolTip.SetToolTip(buttonExportExcel, XmlLabelHandler.GetMsg("ToolTip.ExcelEx"));
            toolTip.SetToolTip(buttonImportExcel, XmlLabelHandler.GetMsg("ToolTip.ExcelIm"));
            toolTip.SetToolTip(buttonSort, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Sort"));
            toolTip.SetToolTip(buttonDetails, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Details"));
            toolTip.SetToolTip(buttonAdd, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Add"));
            toolTip.SetToolTip(buttonDelete, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Remove"));
            toolTip.SetToolTip(buttonUp, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Up"));
            toolTip.SetToolTip(buttonDown, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Down"));

            buttonDetails.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Details");
            buttonAdd.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Add");
            buttonDelete.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove");

            _adaptatorAdvanced = (GraphAdaptators.GraphAdaptatorListAdvanced)adaptator;
            _elementList = elementList;
        }
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphListAdvanced));
			this.buttonExportExcel = new System.Windows.Forms.Button();
			this.buttonImportExcel = new System.Windows.Forms.Button();
			this.buttonSort = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(608, 216);
			this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(544, 224);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 13;
			// 
			// buttonExportToClipboard
			// 
			this.buttonExportToClipboard.Location = new System.Drawing.Point(40, 224);
			this.buttonExportToClipboard.Name = "buttonExportToClipboard";
			this.buttonExportToClipboard.TabIndex = 4;
			// 
			// buttonExportToWord
			// 
			this.buttonExportToWord.Location = new System.Drawing.Point(72, 224);
			this.buttonExportToWord.Name = "buttonExportToWord";
			this.buttonExportToWord.TabIndex = 5;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
			this.buttonPrint.Location = new System.Drawing.Point(168, 224);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.TabIndex = 8;
			// 
			// buttonProperty
			// 
			this.buttonProperty.Image = ((System.Drawing.Image)(resources.GetObject("buttonProperty.Image")));
			this.buttonProperty.Location = new System.Drawing.Point(8, 224);
			this.buttonProperty.Name = "buttonProperty";
			this.buttonProperty.TabIndex = 3;
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 253);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(656, 16);
			// 
			// buttonExportExcel
			// 
			this.buttonExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.buttonExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportExcel.Image")));
			this.buttonExportExcel.Location = new System.Drawing.Point(104, 224);
			this.buttonExportExcel.Name = "buttonExportExcel";
			this.buttonExportExcel.Size = new System.Drawing.Size(32, 24);
			this.buttonExportExcel.TabIndex = 6;
			this.buttonExportExcel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolTip.SetToolTip(this.buttonExportExcel, "Exporter vers Excel...");
			this.buttonExportExcel.Click += new System.EventHandler(this.buttonExportExcel_Click);
			// 
			// buttonImportExcel
			// 
			this.buttonImportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.buttonImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("buttonImportExcel.Image")));
			this.buttonImportExcel.Location = new System.Drawing.Point(136, 224);
			this.buttonImportExcel.Name = "buttonImportExcel";
			this.buttonImportExcel.Size = new System.Drawing.Size(32, 24);
			this.buttonImportExcel.TabIndex = 7;
			this.buttonImportExcel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolTip.SetToolTip(this.buttonImportExcel, "Importer d\'Excel...");
			this.buttonImportExcel.Click += new System.EventHandler(this.buttonImportExcel_Click);
			// 
			// buttonSort
			// 
			this.buttonSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.buttonSort.Font = new System.Drawing.Font("Sylfaen", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonSort.Location = new System.Drawing.Point(200, 224);
			this.buttonSort.Name = "buttonSort";
			this.buttonSort.Size = new System.Drawing.Size(32, 24);
			this.buttonSort.TabIndex = 9;
			this.buttonSort.Text = "A-Z";
			this.buttonSort.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.toolTip.SetToolTip(this.buttonSort, "Trier");
			this.buttonSort.Click += new System.EventHandler(this.buttonSort_Click);
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.buttonDown.Enabled = false;
			this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
			this.buttonDown.Location = new System.Drawing.Point(616, 144);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(32, 56);
			this.buttonDown.TabIndex = 2;
			this.toolTip.SetToolTip(this.buttonDown, "Descend l\'élément sélectionné");
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.buttonUp.Enabled = false;
			this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
			this.buttonUp.Location = new System.Drawing.Point(616, 24);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(32, 56);
			this.buttonUp.TabIndex = 1;
			this.toolTip.SetToolTip(this.buttonUp, "Monte l\'élémént sélectionné");
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDetails
			// 
			this.buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.buttonDetails.Enabled = false;
			this.buttonDetails.Location = new System.Drawing.Point(248, 224);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(104, 24);
			this.buttonDetails.TabIndex = 10;
			this.buttonDetails.Text = "Fiche détaillée";
			this.toolTip.SetToolTip(this.buttonDetails, "Ouvrir la fiche détaillée...");
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.buttonDelete.Enabled = false;
			this.buttonDelete.Location = new System.Drawing.Point(448, 224);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(80, 24);
			this.buttonDelete.TabIndex = 12;
			this.buttonDelete.Text = "Supprimer";
			this.toolTip.SetToolTip(this.buttonDelete, "Supprimer l\'élément sélectionné...");
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.buttonAdd.Location = new System.Drawing.Point(360, 224);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 24);
			this.buttonAdd.TabIndex = 11;
			this.buttonAdd.Text = "Ajouter";
			this.toolTip.SetToolTip(this.buttonAdd, "Ajouter un élément...");
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// FormGraphListAdvanced
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(656, 269);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonDetails);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonExportExcel);
			this.Controls.Add(this.buttonImportExcel);
			this.Controls.Add(this.buttonSort);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.MinimumSize = new System.Drawing.Size(664, 303);
			this.Name = "FormGraphListAdvanced";
			this.Controls.SetChildIndex(this.buttonPrint, 0);
			this.Controls.SetChildIndex(this.buttonExportToClipboard, 0);
			this.Controls.SetChildIndex(this.buttonExportToWord, 0);
			this.Controls.SetChildIndex(this.buttonProperty, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.Controls.SetChildIndex(this.listView, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonUp, 0);
			this.Controls.SetChildIndex(this.buttonDown, 0);
			this.Controls.SetChildIndex(this.buttonSort, 0);
			this.Controls.SetChildIndex(this.buttonImportExcel, 0);
			this.Controls.SetChildIndex(this.buttonExportExcel, 0);
			this.Controls.SetChildIndex(this.buttonDelete, 0);
			this.Controls.SetChildIndex(this.buttonDetails, 0);
			this.Controls.SetChildIndex(this.buttonAdd, 0);
			this.ResumeLayout(false);

		}

		#region Delegate declaration
		/// <summary>
		/// Callbacks supplied by the owner. from and to are positions in _data, and indexList holds
		/// the list-view indices of the rows to remove. A true result from ItemModify triggers a
		/// rebuild, a false result from FromExcel stops an import, and the result of ItemAdd is
		/// ignored.
		/// </summary>
		public delegate void ItemMove(int from, int to);
		public delegate void ItemRemove(IList indexList);
		public delegate int ItemComparison(object first, object second);
		public delegate bool ItemAdd();
		public delegate bool ItemModify(int idx);
		public delegate bool FromExcel(string[] data);
		#endregion

		#region Delegate assignation
		/// <summary>
		/// These properties are write-only. The click handlers read the fields and test them for
		/// null, so leaving one unset disables or skips its feature.
		/// </summary>
		public ItemMove ItemMoveDelegate
		{
			set
			{
				_moveDelegate = value;
			}
		}
		public ItemRemove ItemRemoveDelegate
		{
			set
			{
				_removeDelegate = value;
			}
		}
		public ItemComparison ItemComparisonDelegate
		{
			set
			{
				_itemComparison = value;
			}
		}
		public ItemAdd ItemAddDelegate
		{
			set
			{
				_itemAdd = value;
			}
		}
		public ItemModify ItemModifyDelegate
		{
			set
			{
				_itemModify = value;
			}
		}
        public FromExcel FromExcelDelegate
        {
            set
            {
                _fromExcel = value;
            }
        }   
		#endregion

		#region Methods

		#region Public methods
		/// <summary>
		/// Data and appearance update
		/// </summary>

		public override void UpdateData()
		{
			// Button states are refreshed on every rebuild. Details keeps its selection-based
			// state and can only be switched off here, when no modify delegate exists.
			buttonAdd.Enabled = _itemAdd != null;
			buttonDetails.Enabled = buttonDetails.Enabled && _itemModify != null;
			buttonImportExcel.Enabled = _fromExcel != null;

			// Enabled only with at least two columns. This matches IsColumnVisible, which shows
			// every name when there is one column or none.
			buttonProperty.Enabled = _column.Length > 1;
			
			listView.Font = _graphAdaptator.Font;
			
			// With no columns, the font and button states are still updated, but the view's old
			// items and headers are left in place.
			if(_column.Length == 0)
				return;
			
			int i, j, c;
			// Example: a client width of 608, with the number column shown and three data columns
			// visible, gives (608 - 30) / 3 = 192 pixels per data column, using integer division.
			int size = listView.ClientSize.Width;
			bool isFirst;
			
			ListViewItem lvi = null;
			listView.Columns.Clear();
			listView.Items.Clear();

			if(IsColumnVisible("N°"))
				size-= 30;
			
			for(i=0, j=0; i<_column.Length; i++)
				if(IsColumnVisible(_column[i]))
					j++;

			// This guard avoids dividing by zero when no data column is visible; each column then
			// gets the whole remaining width.
			if(j != 0)
				size /=j;

			j=0;
			foreach(string[] st in _data)
			{	
				isFirst = true;
				// When the number column is visible, the item text is the 1-based row number and
				// every visible cell becomes a subitem. Otherwise the first visible cell becomes
				// the item text.
				if(IsColumnVisible("N°"))
				{
					lvi= new ListViewItem((j + 1).ToString());
					isFirst = false;
				}
				// A row shorter than the column list fills only its own cells, and cells beyond
				// the last column are ignored.
				c = Math.Min(st.Length, _column.Length);
				for(i=0; i<c; i++)
				{	
					if(IsColumnVisible(_column[i]))
					{	
						if(!isFirst)
							lvi.SubItems.Add(st[i]);
						else
						{
							isFirst = false;
							lvi = new ListViewItem(st[i]);
						}
					}
				}
				
				// A row with no visible cell ends the rebuild here, before any column header is
				// added.
				if(isFirst)
					return;
				// j counts the rows already added, so the 2nd, 4th and later even-numbered rows
				// get the interlacing colour.
				if(j%2 == 1)
					lvi.BackColor = _interlacingColor;
				listView.Items.Add(lvi);
				j++;
			}

			// Headers are added after the items. The number column is always 30 pixels wide, the
			// amount subtracted from the width above.
			if(IsColumnVisible("N°"))
				listView.Columns.Add("N°", 30, HorizontalAlignment.Left);
			for(i=0; i<_column.Length; i++)
				if(IsColumnVisible(_column[i]))
					listView.Columns.Add(_column[i], size, HorizontalAlignment.Left);
		}

		#endregion

		#region Private methods

		#region Columns visibility control
		/// <summary>
		/// With one column or none, every name is visible. Otherwise a name is visible only if the
		/// adaptator's table maps it to true; a missing table or key hides it, and a value that is
		/// not a bool makes the cast throw.
		/// </summary>
		private bool IsColumnVisible(string colName)
		{
			if(_column.Length <= 1)
				return true;
			Hashtable hsh = _adaptatorAdvanced.VisibleColumns;
			if(hsh == null)
				return false;
			if(!hsh.ContainsKey(colName))
				return false;
			return (bool)hsh[colName];
		}
		#endregion

		// Moving data item
		private void MoveItemFromTo(int from, int to)
		{	
			// The two rows are swapped, which equals a move only when from and to are neighbours,
			// and the up and down buttons pass only neighbours. Callers must check that
			// _moveDelegate is set, because it is invoked without a test.
			object temp = _data[to];
			_data[to] = _data[from];
			_data[from] = temp;

			_moveDelegate(from, to);

			UpdateData();

			listView.Focus();
			// The rebuild cleared the selection, so the moved row is selected again at its new
			// index, which also brings the arrow buttons back in line with it.
			listView.Items[to].Selected = true;
		}

		// standard comparison
		private int StringComparison(string first, string second)
		{	// utilisé par DefaultComparison...
			// The sign of CompareTo is reduced to exactly -1, 0 or 1.
			int val = first.CompareTo(second);
			if(val < 0)
				return -1;
			else if(val > 0)
				return 1;
			else
				return 0;
		}
		/// <summary>
		/// Rows are compared cell by cell, and the first unequal cell decides. If one row is a
		/// prefix of the other, the shorter one sorts first, so {"a","b"} comes before
		/// {"a","b","c"}. Both arguments must be string arrays, or the cast throws.
		/// </summary>
		private int DefaultComparison(object first, object second)
		{	
			string[] row1 = (string[])first, row2 = (string[])second;
			int length = Math.Min(row1.Length, row2.Length);
			int val;
			for(int i=0; i<length; i++)
				if((val = StringComparison(row1[i], row2[i])) != 0)
					return val;
			if(row1.Length < row2.Length)
				return -1;
			else if(row1.Length > row2.Length)
				return 1;
			else 
				return 0;
		}
		#endregion

		#endregion

		#region Events
		// Add button
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			if(_itemAdd != null)
				_itemAdd();
		}
		
		// Detail button
		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			// Details opens only for a single selection, and the view is rebuilt only when the
			// delegate reports a change by returning true.
			if(listView.SelectedIndices.Count == 1 && _itemModify != null
									&& _itemModify(listView.SelectedIndices[0]))
				UpdateData();
		}

		// Move button : Up
		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			if(listView.SelectedItems.Count != 0 && _moveDelegate != null)
			{
				// Only the first selected index is used. The Up button is enabled only for a
				// single selection above index 0, so index - 1 stays in range.
				int index = listView.SelectedIndices[0];
				MoveItemFromTo(index, index-1);
			}
		}

		// Move button : Down
		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			if(listView.SelectedItems.Count != 0 && _moveDelegate != null)
			{
				int index = listView.SelectedIndices[0];
				MoveItemFromTo(index, index+1);
			}
		}

		// listview selection change
		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Up and Down are enabled only for a single selected row that is not already at that
			// end of the list. Delete is enabled for any selection once a remove delegate exists.
			if(listView.SelectedIndices.Count == 0)
			{
				buttonUp.Enabled = false;
				buttonDown.Enabled = false;
				buttonDelete.Enabled = false;
				buttonDetails.Enabled = false;
			}
			else
			{
				int index = listView.SelectedIndices[0];
				buttonUp.Enabled = false;
				buttonDown.Enabled = false;
				buttonDelete.Enabled = _removeDelegate != null;
				buttonDetails.Enabled = listView.SelectedIndices.Count == 1 && _itemModify != null;
				if(listView.SelectedIndices.Count == 1)
				{	
					if(index > 0)
					buttonUp.Enabled = true;
					if(index < listView.Items.Count - 1)
						buttonDown.Enabled = true;
				}
			}
			
		}

		// Double Clic sur liste
		private void listView_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click runs the same checks as the Details button.
			buttonDetails_Click(sender, e);
		}

		// Suppression d'un item de la liste
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DialogConfirmation dial = null;
			
			if(listView.SelectedIndices.Count == 1)
			{
				// The element is named by its short and long labels, taken from its data row
				// whatever columns are shown.
				string[] row = (string[])_data[listView.SelectedIndices[0]];
				// The row must hold at least two cells for this label to be built.
				dial = new DialogConfirmation(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Title"),
											XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Label")
											+ " \""+row[0]+" "+row[1]+"\" ?");
			}
			else
			{
				dial = new DialogConfirmation(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Title"),
												XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Label")+" ?");
			}

			dial.ShowDialog();
			if(dial.DialogResult == DialogResult.Yes)
			{
				// The remove delegate receives a copy of the selected indices, taken before _data
				// changes, so the indices refer to the old order. _data is then rebuilt with the
				// unselected rows in their original order. Example: five rows with rows 1 and 3
				// selected leave old rows 0, 2 and 4.
				int newSize = _data.Count - listView.SelectedIndices.Count;
				ArrayList data = new ArrayList(newSize);
				
				if(_removeDelegate != null)
					_removeDelegate(new ArrayList(listView.SelectedIndices));

				for(int i=0; i<_data.Count; i++)
				{	
					if(!listView.SelectedIndices.Contains(i))
						data.Add(_data[i]);
				}
				_data = data;
				
				UpdateData();
			}
			// The dialog is disposed whether or not the deletion was confirmed.
			dial.Dispose();
		}

		// Sort button
		private void buttonSort_Click(object sender, System.EventArgs e)
		{
			if(_itemComparison != null)
			{	// custom comparison delegate
				try
				{
					// The move delegate is passed to the sort together with the comparer. An
					// exception from a custom comparer is caught and reported in a message box,
					// and the view is rebuilt in either case.
					Sort.BubbleSort(_data, new Sort.ComparisonDelegate(_itemComparison.Invoke), _moveDelegate);
				}
				catch
				{	// le code du tri est invalide :
					MessageBox.Show("La méthode de comparaison des éléments que vous avez implémentée est invalide !",
									XmlLabelHandler.GetMsg("Error"), 
									MessageBoxButtons.OK, 
									MessageBoxIcon.Error);
				}
			}
			else   // default comparison method
				Sort.BubbleSort(_data, new Sort.ComparisonDelegate(DefaultComparison), _moveDelegate);
			
			UpdateData();
		}

		private void buttonExportExcel_Click(object sender, System.EventArgs e)
		{	
			// Exports the list view, not _data, starting at row 1, column 1, and then closes the
			// editor.
			ExcelDocumentEditor.DocumentEditor excelEditor = new ExcelDocumentEditor.DocumentEditor();
			excelEditor.New(true);
			excelEditor.ExportToExcel(this.listView, 1, 1);
			excelEditor.Close();
		}
		private void buttonImportExcel_Click(object sender, System.EventArgs e)
		{
			// Any exception raised during the import is only reported, by showing its message.
			try
			{
				ImportFromExcel();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
        public void ImportFromExcel()
        {
			OpenFileDialog openFileDialog= new OpenFileDialog();
			// Only .xlsx files are offered in the file dialog.
			openFileDialog.Filter=XmlLabelHandler.GetMsg("ExcelFiles") + " (*.xlsx)|*.xlsx";
			if(openFileDialog.ShowDialog()==DialogResult.OK)
			{
				int i = 0;
				ExcelDocumentEditor.DocumentEditor documentEditor = new ExcelDocumentEditor.DocumentEditor();
                Dialogs.DialogExcelFilePropertiesColumned excelFileProperties = new Dialogs.DialogExcelFilePropertiesColumned();
				documentEditor.Open(false, openFileDialog.FileName);
				Rectangle rect = documentEditor.GetPossibleRectangle();
				
				foreach(string s in _column)
					excelFileProperties.ItemAdd(s);
				
				int col = 0;
				// By default, list column i maps to spreadsheet column rect.X + i and is read from
				// row rect.Y + 1 down to rect.Bottom. Every item starts checked, and items 0 and 1
				// are set disabled. Example: with X = 2, Y = 1 and Bottom = 10, the third column
				// reads spreadsheet column 4, rows 2 to 10.
				for(i=0; i<_column.Length; i++)
				{
					excelFileProperties.EnabledSet(col, i>=2);
					excelFileProperties.CheckedSet(i, true);
					excelFileProperties.FirstSet(i, (col++)+rect.X);
					excelFileProperties.SecondSet(i, rect.Y + 1);
					excelFileProperties.ThirdSet(i, rect.Bottom);
				}
				excelFileProperties.Filename = openFileDialog.FileName;

				if(excelFileProperties.ShowDialog() == DialogResult.OK && _fromExcel != null)
				{
					// maxCount is the length of the longest value array among the checked columns.
					// An unchecked column is stored as null and later filled with empty strings.
					int maxCount = 0;
					ArrayList arrayList = new ArrayList();
					for(i=0; i<_column.Length; i++)
					{
						// The dialog reads each item by column or by line, as chosen in it.
						object[] values;
						if(excelFileProperties.CheckedGet(i))
							values = excelFileProperties.GetData(i);
						else
							values = null;
						if(values != null && values.Length > maxCount)
							maxCount = values.Length;
						
						arrayList.Add(values);
					}
					
					bool update = false;
					string[] toAdd = new string[_column.Length];
					// The grid is indexed as [column, row]. Null cells and cells past the end of a
					// shorter column become "".
					string[,] strValues = new string[_column.Length, maxCount];
					
					for(i=0; i<_column.Length; i++)
					{
						object[] values = (object[])arrayList[i];
						if(values == null)
						{
							for(int j=0; j<maxCount; j++)
								strValues[i, j] = "";
						}
						else
						{
							for(int j=0; j<values.Length; j++)
							{
								strValues[i, j] = (values[j] == null)? "":values[j].ToString();
							}
							for(int j=values.Length; j<maxCount; j++)
								strValues[i, j] = "";
						}
					}
					
					// A spreadsheet row is imported only if its first two cells are non-empty; the
					// other cells may be empty. The same toAdd array is overwritten for each row,
					// so a delegate that keeps it sees later rows replace its contents.
					for(i=0; i<strValues.GetLength(1); i++)
					{
						int j;
						for(j=0; j<2; j++)
						{
							if(strValues[j, i] == "")
							{
								break;
							}
							toAdd[j] = strValues[j, i];
						}
						if(j != 2)
						{
							continue;
						}
						for(j=2; j<_column.Length; j++)
							toAdd[j] = strValues[j, i];
						
						update = true;
						// When the delegate returns false, the remaining rows are skipped.
						if(_fromExcel(toAdd) == false)
						{
							break;
						}
					}
					// The list is rebuilt from its adaptator only if at least one row was handed to
					// the delegate.
					if(update)
                        _graphAdaptator.UpdateData();
				}
				// The editor is closed after the properties dialog, whether or not the user
				// confirmed it.
				documentEditor.Close();
			}
        }
        #endregion
    }
}
