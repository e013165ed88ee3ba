/*
 * Shows a dialog in which the caller lists named import items, one row each, with a check box,
 * three spinners and two radio buttons that choose whether the item is read down a column or along
 * a line of a spreadsheet file. ItemAdd builds each row below the header labels and grows the
 * form, and the indexed Get/Set methods read and write a row's state. GetData turns a row's
 * spinner values into a range and reads it through an editor that is opened on first use and
 * closed when the form is disposed. GetData opens that editor on Filename, so Filename must be set
 * before the first call. The view check box opens the file in its associated program and kills
 * that process again when it is unchecked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ExcelDocumentEditor;
using WordDocumentEditor;

namespace Alsavo.Dialogs
{
	public class DialogExcelFilePropertiesColumned : global::Alsavo.CopyrightedForm
	{
		/// <summary>
		/// Pixel gaps: _vSpace between stacked rows, _hSpace between the header columns and between
		/// the two radio buttons.
		/// </summary>
		private const int _vSpace = 4;
		private const int _hSpace = 16;

		/// <summary>
		/// Holds one ItemImport per ItemAdd call, in call order; every indexed accessor casts from
		/// here and throws on an index out of range.
		/// </summary>
		private ArrayList _itemList = new ArrayList();
		private CheckBox checkBoxViewExcelSheet;
		private Button buttonCancel;
		private Button buttonOk;
		private Label labelSecond;
		private Label labelThird;
		private Label labelFirst;

		/// <summary>
		/// Stays null until the first GetData, then is reused for every later call until Dispose
		/// closes it.
		/// </summary>
		private ExcelDocumentEditor.DocumentEditor _excelEditor;
		/// <summary>
		/// The top of the next row; each ItemAdd moves it down by the height of the row it adds
		/// plus _vSpace.
		/// </summary>
		private int _curY;
		private ToolTip toolTip;
		private Label labelByLine;
		private Label labelByColumn;
		private string _filename;
		/// <summary>
		/// The program started for the view check box, kept so that unchecking the box can end it.
		/// </summary>
		private System.Diagnostics.Process process;
		private System.ComponentModel.IContainer components = null;

		public DialogExcelFilePropertiesColumned()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// Gives the second and third headers the first header's width and places them _hSpace
			// apart; the rows' spinners are placed at these lefts. At the designer sizes this
			// gives lefts 136, 240 and 344.
			labelSecond.Width = labelFirst.Width;
			labelThird.Width = labelFirst.Width;
			
			labelSecond.Left =labelFirst.Right + _hSpace;
			labelThird.Left =labelSecond.Right + _hSpace;

			buttonOk.Text = global::Alsavo.XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = global::Alsavo.XmlLabelHandler.GetMsg("Cancel");
			checkBoxViewExcelSheet.Text = global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.OpenExcel");
			labelFirst.Text = global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.Column") + 
				" / " + global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.Line");
			labelSecond.Text = global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.FirstLine") +
				" / " + global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.FirstColumn");
			labelThird.Text = global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.LastLine") +
				" / " + global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.LastColumn");
			labelByColumn.Text = global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.ByColumn");
			labelByLine.Text = global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport.ByLine");
			this.Text = global::Alsavo.XmlLabelHandler.GetMsg("DialogExcelImport");
			// First row sits 2 * _vSpace under the headers: at designer sizes 64 + 8 = 72.
			_curY = labelFirst.Bottom + _vSpace * 2;

		}


		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Only set if GetData ran, so a dialog closed without reading data opens no file
				// here.
				if (_excelEditor != null)
					_excelEditor.Close();
			}
			base.Dispose( disposing );
		}

		private void ShowExcelSheet()
		{
			if (Filename != null)
			{
				// Without a program for the file the sheet is not shown, as in the spreadsheet
				// editor, and the dialog stays open.
				try { process = System.Diagnostics.Process.Start(Filename); }
				catch (Win32Exception e) { System.Diagnostics.Debug.WriteLine(e.ToString()); }
			}
		}

		/// <summary>
		/// Process.Start can return no process, for instance when the shell passes the file to a
		/// program already running; then nothing is killed and that program stays open.
		/// </summary>
		private void HideExcelSheet()
		{
			if (Filename != null)
			{
				if (process != null && !process.HasExited)
					process.Kill();
			}
		}

		private ItemImport GetItem(int idx)
		{
			return (ItemImport)_itemList[idx];
		}

		/// <summary>
		/// New rows start in the by-column direction; the fourth column, for the radio buttons,
		/// starts _hSpace right of the third header.
		/// </summary>
		public void ItemAdd(string item)
		{
			ItemImport newItem = new ItemImport(Controls, TypeImport.ImportByColumn, item, _curY, 
					labelFirst.Left, labelSecond.Left, labelThird.Left, labelThird.Right + _hSpace);
			
			_curY = _curY + newItem.Height + _vSpace;
			// The OK, Cancel and view controls are anchored to the bottom, so growing the form
			// keeps them below the new row.
			Height = Height + newItem.Height + _vSpace;
			_itemList.Add(newItem);
		}

		/// <summary>
		/// Reads one row or column for the item at index and flattens it to a one-dimensional
		/// array, or returns null when the import returns null.
		/// </summary>
		public object[] GetData(int index)
		{
			ItemImport item = GetItem(index);
			object[,] data2;
			object[] data;
			if (_excelEditor == null)
			{
				_excelEditor = new ExcelDocumentEditor.DocumentEditor();
				_excelEditor.Open(false, _filename);
			}
				
			// By column, First is the fixed column and Second to Third the line range; the +1 on
			// the end arguments and the swapped order in the else branch mirror the two
			// directions.
			if (item.Type == TypeImport.ImportByColumn)
			{
				data2 = _excelEditor.ImportFromExcel(item.First, item.Second, item.First + 1, item.Third + 1);
				if (data2 == null)
					return null;
				// Takes the first index of the first dimension across the whole second dimension.
				data = new object[data2.GetLength(1)];
				for (int i = 0; i < data2.GetLength(1); i++)
					data[i] = data2[0, i];
			}
			else
			{
				data2 = _excelEditor.ImportFromExcel(item.Second, item.First, item.Third + 1, item.First + 1);
				if (data2 == null)
					return null;
				// By line, the result is read down the first dimension at second index 0.
				data = new object[data2.GetLength(0)];
				for (int i = 0; i < data2.GetLength(0); i++)
					data[i] = data2[i, 0];
			}
			return(data);
		}

		public void EnabledSet(int index, bool value)
		{
			GetItem(index).Enabled = value;
		}

		public bool EnabledGet(int index)
		{
			return (GetItem(index).Enabled);		
		}

		public void CheckedSet(int index, bool value)
		{
			GetItem(index).Checked = value;
		}

		public bool CheckedGet(int index)
		{
			return (GetItem(index).Checked);
		}

		public int FirstGet(int index)
		{
			return (GetItem(index).First);		
		}

		/// <summary>
		/// The value is a zero-based position counted from the end of the spinner's list; see
		/// ItemImport.First.
		/// </summary>
		public void FirstSet(int index, int value)
		{
			GetItem(index).First = value;
		}

		public int SecondGet(int index)
		{
			return (GetItem(index).Second);		
		}

		public void SecondSet(int index, int value)
		{
			GetItem(index).Second = value;
		}
		public int ThirdGet(int index)
		{
			return (GetItem(index).Third);		
		}

		public void ThirdSet(int index, int value)
		{
			GetItem(index).Third = value;
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The wait cursor covers the time Process.Start or Kill takes.
		/// </summary>
		private void checkBoxViewExcelSheet_CheckedChanged(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			if (checkBoxViewExcelSheet.Checked)
				ShowExcelSheet();
			else
				HideExcelSheet();

			Cursor = Cursors.Default;
		}


		/// <summary>
		/// Plain path; ShowExcelSheet and HideExcelSheet do nothing while it is null.
		/// </summary>
		public string Filename
		{
			get { return _filename;}
			set { _filename = value;}
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne
		/// modifiez pas le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogExcelFilePropertiesColumned));
			this.checkBoxViewExcelSheet = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelSecond = new System.Windows.Forms.Label();
			this.labelThird = new System.Windows.Forms.Label();
			this.labelFirst = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.labelByLine = new System.Windows.Forms.Label();
			this.labelByColumn = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 111);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(554, 16);
			// 
			// checkBoxViewExcelSheet
			// 
			this.checkBoxViewExcelSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxViewExcelSheet.Location = new System.Drawing.Point(8, 82);
			this.checkBoxViewExcelSheet.Name = "checkBoxViewExcelSheet";
			this.checkBoxViewExcelSheet.Size = new System.Drawing.Size(264, 24);
			this.checkBoxViewExcelSheet.TabIndex = 26;
			this.checkBoxViewExcelSheet.Text = "Ouvrir le fichier Excel";
			this.checkBoxViewExcelSheet.CheckedChanged += new System.EventHandler(this.checkBoxViewExcelSheet_CheckedChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(472, 80);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 25;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.Location = new System.Drawing.Point(384, 80);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(72, 24);
			this.buttonOk.TabIndex = 24;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// labelSecond
			// 
			this.labelSecond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSecond.Location = new System.Drawing.Point(240, 8);
			this.labelSecond.Name = "labelSecond";
			this.labelSecond.Size = new System.Drawing.Size(88, 56);
			this.labelSecond.TabIndex = 27;
			this.labelSecond.Text = "Première ligne";
			this.labelSecond.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelThird
			// 
			this.labelThird.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelThird.Location = new System.Drawing.Point(344, 8);
			this.labelThird.Name = "labelThird";
			this.labelThird.Size = new System.Drawing.Size(88, 56);
			this.labelThird.TabIndex = 28;
			this.labelThird.Text = "Dernière ligne";
			this.labelThird.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelFirst
			// 
			this.labelFirst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelFirst.Location = new System.Drawing.Point(136, 8);
			this.labelFirst.Name = "labelFirst";
			this.labelFirst.Size = new System.Drawing.Size(88, 56);
			this.labelFirst.TabIndex = 31;
			this.labelFirst.Text = "Colonne";
			this.labelFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelByLine
			// 
			this.labelByLine.Location = new System.Drawing.Point(488, 8);
			this.labelByLine.Name = "labelByLine";
			this.labelByLine.Size = new System.Drawing.Size(40, 56);
			this.labelByLine.TabIndex = 32;
			this.labelByLine.Text = "labelByLine";
			this.labelByLine.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// labelByColumn
			// 
			this.labelByColumn.Location = new System.Drawing.Point(432, 8);
			this.labelByColumn.Name = "labelByColumn";
			this.labelByColumn.Size = new System.Drawing.Size(48, 56);
			this.labelByColumn.TabIndex = 33;
			this.labelByColumn.Text = "labelByColumn";
			this.labelByColumn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// DialogExcelFilePropertiesColumned
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(554, 127);
			this.Controls.Add(this.labelByColumn);
			this.Controls.Add(this.labelByLine);
			this.Controls.Add(this.labelFirst);
			this.Controls.Add(this.labelThird);
			this.Controls.Add(this.labelSecond);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.checkBoxViewExcelSheet);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(408, 0);
			this.Name = "DialogExcelFilePropertiesColumned";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Propriétés du fichier Excel";
			this.TopMost = true;
			this.Controls.SetChildIndex(this.checkBoxViewExcelSheet, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOk, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.labelSecond, 0);
			this.Controls.SetChildIndex(this.labelThird, 0);
			this.Controls.SetChildIndex(this.labelFirst, 0);
			this.Controls.SetChildIndex(this.labelByLine, 0);
			this.Controls.SetChildIndex(this.labelByColumn, 0);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// ImportByLine reads across one line between two columns; ImportByColumn reads down one
		/// column between two lines.
		/// </summary>
		private enum TypeImport
		{
			ImportByLine = 0,
			ImportByColumn
		};

		/// <summary>
		/// One row of the dialog; it adds its check box, spinners and radio panel straight into the
		/// form's control collection and rebuilds its spinners each time its direction changes.
		/// </summary>
		private class ItemImport
		{
			private int _leftFirst;
			private int _leftSecond;
			private int _leftThird;
			private int _leftFourth;
			private CheckBox _checkbox;
			private TypeImport _typeImport;
			private DomainUpDown _first;
			private DomainUpDown _second;
			private DomainUpDown _third;
			private Control.ControlCollection _controlCollection;

			/// <summary>
			/// The spinners are not built here: checking the first radio button inside
			/// AddRadioButtons fires first_CheckedChanged, which sets Type and so calls InitByType.
			/// </summary>
			public ItemImport(Control.ControlCollection controlCollection, TypeImport typeImport, string name, 
				int top, int leftFirstColumn, int leftSecondColumn, int leftThirdColumn, int leftFourthColumn)
			{
				_typeImport = typeImport; 
				_controlCollection = controlCollection;
				_leftFirst = leftFirstColumn;
				_leftSecond = leftSecondColumn;
				_leftThird = leftThirdColumn;
				_leftFourth = leftFourthColumn;
				_checkbox = NewCheckBox(name, top);
				AddRadioButtons(top, _leftFourth);
			}
			/// <summary>
			/// Letter texts go through ExcelColumnToInt; number texts are made zero-based, so "1"
			/// gives 0.
			/// </summary>
			private int GetValue(string text, bool useExcelConvert)
			{
				if (useExcelConvert)
					return ExcelDocumentEditor.DocumentEditor.ExcelColumnToInt(text);
				else
					return int.Parse(text) - 1;
			}

			private void InitByType(string name, int top)
			{
				// The old spinners are taken off the form and disposed before new ones are built,
				// so switching the direction of an item swaps its three controls instead of
				// stacking a second set on top.
				if (_first != null)
				{
					_controlCollection.Remove(_first);
					_first.Dispose();
				}
				if (_second != null)
				{
					_controlCollection.Remove(_second);
					_second.Dispose();
				}
				if (_third != null)
				{
					_controlCollection.Remove(_third);
					_third.Dispose();
				}
					
				// By line, the first spinner picks a line number and the other two pick column
				// letters; by column, it is the other way round. The first spinner matches the
				// first header's width and the third copies the second's.
				if (_typeImport == TypeImport.ImportByLine)
				{
					_first = NewDomainNumbers(top, _leftFirst, _leftSecond - _leftFirst - _hSpace);
					_second = NewDomainLetters(top, _leftSecond, _leftThird - _leftSecond - _hSpace);
					_second.SelectedItemChanged += new EventHandler(domainUpDownSecond_SelectedItemChanged);
					_third = NewDomainLetters(top, _leftThird, _second.Width);
					_third.SelectedItemChanged += new EventHandler(domainUpDownThird_SelectedItemChanged);
				}
				else
				{
					_first = NewDomainLetters(top, _leftFirst, _leftSecond - _leftFirst - _hSpace);
					_second = NewDomainNumbers(top, _leftSecond, _leftThird - _leftSecond - _hSpace);
					_second.SelectedItemChanged += new EventHandler(domainUpDownSecond_SelectedItemChanged);
					_third = NewDomainNumbers(top, _leftThird, _second.Width);
					_third.SelectedItemChanged += new EventHandler(domainUpDownThird_SelectedItemChanged);
				}
			}

			private CheckBox NewCheckBox(string text, int top)
			{
				CheckBox ck = new CheckBox();
				ck.Top = top;
				ck.Left = _hSpace;
				// Stops the check box 32 pixels before the first spinner: at designer sizes it
				// spans 16 to 120 with the spinners at 136.
				ck.Width = _leftFirst - 32;
				ck.Text = text;
				_controlCollection.Add(ck);
				return(ck);
			}

			private DomainUpDown NewDomainNumbers(int top, int left, int width)
			{
				DomainUpDown dom = new DomainUpDown();
				dom.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// Lists "256" down to "1" and selects the last item, so the spinner starts at 1
				// and the up arrow, which moves to the previous item, raises the number.
				for (int i = 256; i > 0; i--)
					dom.Items.Add(i.ToString());
				dom.Top = top;
				dom.Left = left;
				dom.Width = width;
				dom.SelectedIndex = dom.Items.Count - 1;
				_controlCollection.Add(dom);
				return(dom);
			}

			private DomainUpDown NewDomainLetters(int top, int left, int width)
			{
				DomainUpDown dom = new DomainUpDown();
				dom.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				// Builds "IZ" to "AA" (9 × 26 = 234 items) and then "Z" to "A" (26 items), 260 in
				// all, descending like the number list; the last item, "A", is selected.
				for (char x1 = 'I'; x1 >= 'A'; x1--)
				{ 
					for (char x2 = 'Z'; x2 >= 'A'; x2--)
						dom.Items.Add(x1.ToString() + x2.ToString());
				}
				for (char x2 = 'Z'; x2 >= 'A'; x2--)
					dom.Items.Add(x2.ToString());

				dom.Top = top;
				dom.Left = left;
				dom.Width = width;
				dom.SelectedIndex = dom.Items.Count - 1;
				_controlCollection.Add(dom);
				return(dom);
			}

			private void AddRadioButtons(int top, int left)
			{
				Panel panel = new Panel();
				RadioButton rb1 = new RadioButton();
				RadioButton rb2 = new RadioButton();
				// Square buttons with no text show only the circles, under the by-column and
				// by-line headers.
				rb1.Width = rb1.Height;
				rb1.CheckedChanged += new EventHandler(first_CheckedChanged);
				rb1.Checked = true;
				rb2.Left = rb1.Right + _hSpace;
				rb2.Width = rb2.Height;
				rb2.CheckedChanged += new EventHandler(second_CheckedChanged);
				panel.Top = top;
				panel.Left = left;
				panel.Width = rb2.Right;
				panel.Height = rb1.Height;
				// Putting both buttons in their own panel makes them exclusive only with each
				// other, not with the other rows' buttons.
				panel.Controls.Add(rb1);
				panel.Controls.Add(rb2);
				_controlCollection.Add(panel);
			}

			/// <summary>
			/// The first button sets by column and the second sets by line; each change rebuilds
			/// the spinners through Type.
			/// </summary>
			private void first_CheckedChanged(object sender, EventArgs e)
			{
				Type = TypeImport.ImportByColumn;
			}

			private void second_CheckedChanged(object sender, EventArgs e)
			{
				Type = TypeImport.ImportByLine;
			}


			/// <summary>
			/// The lists are descending, so a lower index is a higher value. If Second passes
			/// Third, Third is raised to match. For example, Second moving to "5" while Third shows
			/// "3" gives indexes 251 and 253, so Third becomes index 251, "5".
			/// </summary>
			private void domainUpDownSecond_SelectedItemChanged(object sender, EventArgs e)
			{
				if (_second.SelectedIndex < _third.SelectedIndex)
					_third.SelectedIndex = _second.SelectedIndex;
			}

			/// <summary>
			/// The mirror rule: Third moved below Second pulls Second down to it, so Third never
			/// ends below Second.
			/// </summary>
			private void domainUpDownThird_SelectedItemChanged(object sender, EventArgs e)
			{
				if (_third.SelectedIndex > _second.SelectedIndex)
					_second.SelectedIndex = _third.SelectedIndex;
			}

			public int Height
			{
				get { return(_checkbox.Height); }
			}

			public bool Checked
			{
				get { return(_checkbox.Checked); }
				set { _checkbox.Checked = value; }
			}


			public bool Enabled
			{
				get { return(_checkbox.Enabled); }
				set { _checkbox.Enabled = value; }
			}

			public TypeImport Type
			{
				get { return(_typeImport); }
				set 
				{ 
					// Setting Type, even to its current value, always replaces all three spinners
					// with fresh ones at their initial selection.
					_typeImport = value;
					InitByType(_checkbox.Text, _checkbox.Top); 
				}
			}
			/// <summary>
			/// In by-column mode the first spinner holds letters, so its text is converted as a
			/// column.
			/// </summary>
			public int First
			{
				get { return(GetValue(_first.Text, _typeImport == TypeImport.ImportByColumn)); }
				// Counts from the end of the list. With 256 numbers, value 0 selects index 255,
				// "1". With 260 letters, value 0 selects "A", 25 selects "Z" and 26 selects index
				// 233, "AA".
				set { _first.SelectedIndex = _first.Items.Count - value - 1; }
			}

			public int Second
			{
				// Second and Third hold letters only in by-line mode, hence the opposite test from
				// First.
				get { return(GetValue(_second.Text, _typeImport != TypeImport.ImportByColumn)); }
				set { _second.SelectedIndex = _second.Items.Count - value - 1; }
			}

			public int Third
			{
				get { return(GetValue(_third.Text, _typeImport != TypeImport.ImportByColumn)); }
				set { _third.SelectedIndex = _third.Items.Count - value - 1; }
			}
  
		}
	}
}
