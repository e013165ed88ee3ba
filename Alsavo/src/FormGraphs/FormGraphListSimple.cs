/*
 * Shows rows of strings in a details-view list above the inherited button bar. Callers set Columns
 * and Data, then call UpdateData, which rebuilds the list. It can add a row-number column, fits
 * each width to the widest header or cell text, and tints every second row. Word export and
 * printing go through SendToWord, which copies the headers and cells as displayed into a Word
 * table. The clipboard button hands the list view to GDIListView. Setting Columns, Data,
 * ShowRowNumber or InterlacingColor changes nothing on screen until UpdateData runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Alsavo.GraphAdaptators;
using Alsavo.Miscellaneous;
using WordDocumentEditor;

namespace Alsavo.FormGraphs
{
    /// <summary>
    /// Description résumée de FormGraphListSimple.
    /// </summary>
    public class FormGraphListSimple : FormGraphList
    {
        protected System.Windows.Forms.ListView listView;
        private GraphAdaptators.GraphAdaptatorListSimple _adaptatorSimple;
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Header texts. UpdateData returns early when this is empty and otherwise makes one list
        /// column per entry.
        /// </summary>
        protected string[] _column = new string[] { "" };
        /// <summary>
        /// Each entry must be a string[] row, since the foreach in UpdateData casts every entry to
        /// that type.
        /// </summary>
        protected System.Collections.ArrayList _data = new ArrayList();
        protected System.Drawing.Color _interlacingColor = Color.LightYellow;
        /// <summary>
        /// When true, UpdateData adds a leading 30-pixel column that numbers rows from 1.
        /// </summary>
        private bool _showRowNumber = true;

        protected FormGraphListSimple()
            : base()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }

        public FormGraphListSimple(GraphAdaptator adaptator)
            : base(adaptator)
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            // Throws InvalidCastException when _graphAdaptator holds another adaptator type. A null _graphAdaptator passes the
            // cast.
            _adaptatorSimple = ((GraphAdaptators.GraphAdaptatorListSimple)this._graphAdaptator);
        }

        public FormGraphListSimple(Project project, GraphAdaptator adaptator)
            : base(project, adaptator)
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            _adaptatorSimple = ((GraphAdaptators.GraphAdaptatorListSimple)this._graphAdaptator);
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        public override void UpdateData()
        {
            int i, k;
            // Reads _graphAdaptator, so UpdateData needs a non-null adaptator.
            this.listView.Font = _graphAdaptator.Font;
            if (_column.Length == 0) return;
            int colSize = (this.listView.ClientSize.Width - ((this._showRowNumber) ? 30 : 0)) / _column.Length;

            // initialise largeur de colonnes
            int[] colWidth = new int[_column.Length];
            // Measures text with the list view's own font, so the widths fit what will be drawn;
            // the Graphics is disposed at the end of the method.
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.listView.Handle);
            this.listView.Columns.Clear();
            this.listView.Items.Clear();

            // Every width starts at the header width plus 10 pixels of padding; for example, a
            // header measuring 42 gives 52.
            for (i = _column.Length - 1; i >= 0; i--)
                colWidth[i] = g.MeasureString(_column[i], this.listView.Font).ToSize().Width + 10;


            int lin = 0;
            System.Windows.Forms.ListViewItem item;
            foreach (String[] strTab in _data)
            {
                // An empty row ends the loop, so it and every later row are left out of the list.
                if (strTab.Length == 0) break;
                if (this._showRowNumber)
                {
                    // With row numbers on, the item text is the 1-based number and the first cell
                    // becomes the first subitem, which shifts every cell one column to the right
                    // in the view.
                    item = new ListViewItem((lin + 1).ToString());
                    item.SubItems.Add(strTab[0]);
                }
                else
                    item = new ListViewItem(strTab[0]);

                // mets à jour largeur colonne
                if ((k = g.MeasureString(strTab[0], this.listView.Font).ToSize().Width + 10) > colWidth[0]) colWidth[0] = k;

                // ajoute toutes les colonnes suivantes
                for (i = 1; i < strTab.Length; i++)
                {
                    // A row longer than _column would index past colWidth, so a row may hold at
                    // most as many cells as there are headers; a shorter row leaves its later
                    // cells blank.
                    item.SubItems.Add(strTab[i]);
                    // mets à jour largeur colonne
                    if ((k = g.MeasureString(strTab[i], this.listView.Font).ToSize().Width + 10) > colWidth[i]) colWidth[i] = k;
                }

                // Rows at 0-based positions 1, 3, 5 and so on, which are the second, fourth and
                // later even rows, get the interlacing color.
                if (lin % 2 == 1) item.BackColor = this._interlacingColor;

                this.listView.Items.Add(item);
                lin++;
            }
            // --- création des colonnes
            if (this._showRowNumber)
                this.listView.Columns.Add("N°", 30, HorizontalAlignment.Left);
            // Columns are added after all items are measured, so each column gets the largest
            // width found; for example, a header of 52 with cells of 40 and 75 gives 75.
            for (i = 0; i < _column.Length; i++)
                this.listView.Columns.Add(_column[i], colWidth[i], HorizontalAlignment.Left);
            g.Dispose();
        }

        public override void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
        {
            // Exports from the list view rather than from _data, so the number column and the
            // column order come out as displayed.
            this.ListviewExportToWord(wordEditor, this.listView);
        }


        /// <summary>
        /// Copies headers and cells as shown, including the number column. cell is indexed [column,
        /// row]. A cell that a shorter row lacks is exported empty.
        /// </summary>
        protected void ListviewExportToWord(WordDocumentEditor.DocumentEditor wordEditor, System.Windows.Forms.ListView listView)
        {
            int ncol, nlin;
            // With no columns the row count is forced to 0, so the result is an empty table.
            if ((ncol = listView.Columns.Count) != 0)
                nlin = listView.Items.Count;
            else nlin = 0;

            string[] entetecol = new string[ncol];
            string[,] cell = new string[ncol, nlin];

            for (int i = 0; i < ncol; i++) entetecol[i] = listView.Columns[i].Text;
            for (int l = 0; l < nlin; l++)
                for (int c = 0; c < ncol; c++)
                    cell[c, l] = (c < listView.Items[l].SubItems.Count) ? listView.Items[l].SubItems[c].Text : "";
            // The two fixed strings are passed to ExportWordTable alongside the header row and the
            // body cells.
            wordEditor.ExportWordTable(entetecol, cell, "Alsavo Table Header", "Alsavo Table Block Text");
        }



        /// <summary>
        /// Assigning a new array doesn't rebuild the list until UpdateData runs, and a null array
        /// makes UpdateData throw on _column.Length.
        /// </summary>
        public string[] Columns
        {
            get
            {
                return _column;
            }
            set
            {
                _column = value;
            }
        }

        public System.Collections.ArrayList Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public System.Drawing.Color InterlacingColor
        {
            get
            {
                return _interlacingColor;
            }
            set
            {
                _interlacingColor = value;
            }
        }

        /// <summary>
        /// Gives callers the control itself, so they can change it directly.
        /// </summary>
        public System.Windows.Forms.ListView ListView
        {
            get
            {
                return listView;
            }
        }

        public bool ShowRowNumber
        {
            get
            {
                return _showRowNumber;
            }
            set
            {
                _showRowNumber = value;
            }
        }

        /// <summary>
        /// Width of the whole control, not of its client area, which UpdateData doesn't use for
        /// sizing.
        /// </summary>
        public int ListViewWidth
        {
            get
            {
                return listView.Width;
            }
        }


        private void buttonExportToClipboard_Click(object sender, System.EventArgs e)
        {
            // Passes the window title along with the list view.
            GDIListView.Instance.ToClipBoard(this.listView, this.Text);
        }


        /// <summary>
        /// Runs after FormGraphList's own InitializeComponent, which the base constructor calls. It
        /// therefore moves the inherited buttons to y 128 below the list, and it wires the
        /// clipboard button, which the base leaves without a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphListSimple));
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(184, 128);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 5;
            // 
            // buttonExportToClipboard
            // 
            this.buttonExportToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToClipboard.Image")));
            this.buttonExportToClipboard.Location = new System.Drawing.Point(40, 128);
            this.buttonExportToClipboard.Name = "buttonExportToClipboard";
            this.buttonExportToClipboard.TabIndex = 2;
            this.buttonExportToClipboard.Click += new System.EventHandler(this.buttonExportToClipboard_Click);
            // 
            // buttonExportToWord
            // 
            this.buttonExportToWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToWord.Image")));
            this.buttonExportToWord.Location = new System.Drawing.Point(72, 128);
            this.buttonExportToWord.Name = "buttonExportToWord";
            this.buttonExportToWord.TabIndex = 3;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(104, 128);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.TabIndex = 4;
            // 
            // buttonProperty
            // 
            this.buttonProperty.Image = ((System.Drawing.Image)(resources.GetObject("buttonProperty.Image")));
            this.buttonProperty.Location = new System.Drawing.Point(8, 128);
            this.buttonProperty.Name = "buttonProperty";
            this.buttonProperty.TabIndex = 1;
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 157);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(256, 16);
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(256, 120);
            this.listView.TabIndex = 0;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // FormGraphListSimple
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(256, 173);
            this.Controls.Add(this.listView);
            this.MinimumSize = new System.Drawing.Size(264, 200);
            this.Name = "FormGraphListSimple";
            this.Text = "FormGraphList";
            this.Controls.SetChildIndex(this.buttonProperty, 0);
            this.Controls.SetChildIndex(this.buttonExportToClipboard, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.Controls.SetChildIndex(this.buttonExportToWord, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.ResumeLayout(false);
        }
    }

}
