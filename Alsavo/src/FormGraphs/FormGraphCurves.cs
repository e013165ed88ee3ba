/*
 * Draws each row of a value matrix as a line curve in a Windows Forms window and exports that
 * drawing to the clipboard, a Word document or print. AddValues turns each row into a Curve held
 * by the nested CurveList, together with the X labels, the column count and the Y range. Screen
 * painting and both exports go through PaintPanel, which works out the frame, plot and caption
 * rectangles and passes them to CurveList.Paint. SetOptions copies static GraphAdaptatorCurves
 * settings into the list and the fonts, and UpdateGraphicSize then fits the panel height to the
 * number of curves.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Printing;
using Alsavo.Matrix;
using Alsavo.Miscellaneous;
using Alsavo.GraphAdaptators;

namespace Alsavo.FormGraphs
{
	/// <summary>
	/// The adaptator given to the second constructor must be a GraphAdaptatorCurves, because it is
	/// cast to that type and the cast throws otherwise.
	/// </summary>
	public class FormGraphCurves : FormGraph
	{
		#region Delegate
		/// <summary>
		/// Receives the string GetDataAt finds under a left click on the graph panel, which is null
		/// when no hot zone contains the point.
		/// </summary>
		public delegate void CurveClicStringDelegate(string name);
		public delegate void CurvePropertyDelegate(GraphAdaptator adaptator);
		#endregion

		/// <summary>
		/// Pixel gap between the frame and the plot area, also left above the caption strip.
		/// </summary>
		private const int _margin = 10;
		private System.Windows.Forms.ToolBar toolBarCurves;
		private System.Windows.Forms.ToolBarButton toolbarButtonView;
		private System.Windows.Forms.ToolBarButton toolbarButtonExport;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ToolBarButton toolbarButtonExportWord;
		private System.Windows.Forms.ToolBarButton toolbarButtonPrint;
		private System.Windows.Forms.Panel panelContainer;
		private System.Windows.Forms.Panel graphicsPanel;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.IContainer components;
		private Font _font;
		private Font _fontTitle;
		private Font _fontCopyright;
		
		private GraphAdaptatorCurves _curvesAdaptator;

		#region variables

		private CurveClicStringDelegate _clicStringDelegate;
		private CurvePropertyDelegate _propertyDelegate;
		private ArrayList _stringLabelList;
		/// <summary>
		/// Compared with 2 by WorkingBound and CaptionBound; below 2 the caption strip has zero
		/// size and takes no height from the plot area.
		/// </summary>
		private int _nbVal = 0;
		/// <summary>
		/// When true, PaintPanel switches the Graphics to high-quality smoothing and interpolation;
		/// SetOptions sets it from HighQualityRendering.
		/// </summary>
		private bool _antiAliasing = true;
		/// <summary>
		/// Drawn vertically at the frame's bottom-right corner; its measured height also sets the
		/// left offset and bottom strip in DrawingBound.
		/// </summary>
		private string _copyright = "";
		private string _xLabel = "";
		private string _yLabel = "";
		#endregion

		/// <summary>
		/// Holds the curves, X labels, column count, Y range and display flags that CurveList.Paint
		/// reads.
		/// </summary>
		private CurveList _curveList = new CurveList();
		/// <summary>
		/// Constructor of form
		/// </summary>
		public FormGraphCurves()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public FormGraphCurves(Project project, GraphAdaptator adaptator,string text):base(project, adaptator, text)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// If building any of the three fonts throws, all three fall back to the form's own
			// Font.
			try
			{
				if (_font == null)
				{
					_font = new Font("Arial",8F);
					_fontTitle = new Font(_font.FontFamily,_font.SizeInPoints+2,FontStyle.Bold);
					_fontCopyright = new Font("Arial Unicode Ms",6F);
				}
			}
			catch
			{
				_font = this.Font;
				_fontTitle = this.Font;
				_fontCopyright = this.Font;	
			}
			_curvesAdaptator = (GraphAdaptatorCurves)adaptator;
			this.Text = adaptator.FormTitle;
			// Runs after the cast so the static options apply; its GDIFont assignment may replace
			// the fonts just built and resizes the panel.
			SetOptions();
			//////////////////////////////////
			// Lng / Text for tooltips
			toolbarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
			toolbarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolbarButtonExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolbarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
			buttonClose.Text = XmlLabelHandler.GetMsg("Close");
		}
		/// <summary>
		/// Nettoie les ressources utilisées.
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
		/// <summary>
		/// Zeroes every stored vector, then drops all curves; X labels, column count and Y range
		/// stay until the next AddValues replaces them.
		/// </summary>
		public void ClearValues()
		{
			if (_curveList == null)
				return;
			_curveList.ClearValues();
			_curveList.Clear();
			_nbVal = 0;
		}
		/// <summary>
		/// Each matrix row becomes one curve named by the same index in stringLabelYList, and each
		/// column becomes one X position labelled from stringLabelXList, so those lists need at
		/// least Height and Width entries. Curves are appended, so earlier curves remain unless
		/// ClearValues ran first. Example: rows {1,3} and {2,5} give two curves, MinY 1 and MaxY 5.
		/// </summary>
		public void AddValues(MatrixDefault val, ArrayList stringLabelXList, ArrayList stringLabelYList)
		{
			int i=0;int j=0;
			// Seeding min and max with the first cell requires at least one row and one column.
			float maxVal = val[i,j];
			float minVal = val[i,j];
			for (i=0;i<val.Height;i++)
			{
				VectorProbabilities vProb = new VectorProbabilities(_project,val.Width);
				for (j=0;j<val.Width;j++)
				{
					vProb[j] = val[i,j];
					if (val[i,j] > maxVal)
						maxVal = val[i,j];
					if (val[i,j] < minVal)
						minVal = val[i,j];
				}
				_curveList.Add(new Curve(vProb,(string)stringLabelYList[i]));
				vProb = null;
			}
			_curveList.StringLabelXList = stringLabelXList;
			_curveList.NbVerticalLines = val.Width;
			_curveList.MinY = minVal;
			_curveList.MaxY = maxVal;
		}
		/// <summary>
		/// Any exception raised while building or sending the metafile is shown as an error box
		/// rather than passed on.
		/// </summary>
		public override void SendToClipboard()
		{
			try
			{
				ExportToClipBoard();
			}
			catch
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.ExportCanceled"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Sets the panel width to the Word drawing-zone width so the layout is computed for the
		/// page, renders, then restores the width; the height is left unchanged.
		/// </summary>
		public override void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
		{
			int saveWidth = graphicsPanel.Width;
			Size size = wordEditor.GetDrawingZoneInPixels(false);
			graphicsPanel.Width = size.Width;
			ExportToWord(wordEditor);
			graphicsPanel.Width = saveWidth;
			wordEditor.NewLine();
		}
		/// <summary>
		/// Opens a document from the project template, writes the graph through the overload above,
		/// then closes the editor.
		/// </summary>
		public override void SendToWord()
		{
			WordDocumentEditor.DocumentEditor d = new WordDocumentEditor.DocumentEditor();
			d.LoadTemplate(_project.Template, true);
			SendToWord(d);
			d.Close();
		}
		/// <summary>
		/// The title and options are re-read before resizing, because the panel height depends on
		/// the font and on the curve count.
		/// </summary>
		public override void UpdateData()
		{
			this.Text = _curvesAdaptator.FormTitle;
			SetOptions();
			UpdateGraphicSize();
			graphicsPanel.Refresh();
		}
		#region Private functions

		/// <summary>
		/// Designer layout: the toolbar dispatches on each button's Tag string, graphicsPanel sits
		/// inside the auto-scrolling panelContainer so a panel taller than it scrolls, and
		/// SizeChanged is wired to a handler that only repaints.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphCurves));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.toolBarCurves = new System.Windows.Forms.ToolBar();
			this.toolbarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolbarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolbarButtonExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolbarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.graphicsPanel = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 450);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(692, 16);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarCurves
			// 
			this.toolBarCurves.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							 this.toolbarButtonView,
																							 this.toolbarButtonExport,
																							 this.toolbarButtonExportWord,
																							 this.toolbarButtonPrint});
			this.toolBarCurves.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBarCurves.DropDownArrows = true;
			this.toolBarCurves.ImageList = this.imageList;
			this.toolBarCurves.Location = new System.Drawing.Point(0, 0);
			this.toolBarCurves.Name = "toolBarCurves";
			this.toolBarCurves.ShowToolTips = true;
			this.toolBarCurves.Size = new System.Drawing.Size(692, 31);
			this.toolBarCurves.TabIndex = 8;
			this.toolBarCurves.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarCurves_ButtonClick);
			// 
			// toolbarButtonView
			// 
			this.toolbarButtonView.ImageIndex = 0;
			this.toolbarButtonView.Tag = "toolbarButtonView";
			// 
			// toolbarButtonExport
			// 
			this.toolbarButtonExport.ImageIndex = 1;
			this.toolbarButtonExport.Tag = "toolbarButtonExport";
			// 
			// toolbarButtonExportWord
			// 
			this.toolbarButtonExportWord.ImageIndex = 4;
			this.toolbarButtonExportWord.Tag = "toolbarButtonExportWord";
			// 
			// toolbarButtonPrint
			// 
			this.toolbarButtonPrint.ImageIndex = 2;
			this.toolbarButtonPrint.Tag = "toolbarButtonPrint";
			// 
			// panelContainer
			// 
			this.panelContainer.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panelContainer.AutoScroll = true;
			this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContainer.Controls.Add(this.graphicsPanel);
			this.panelContainer.Location = new System.Drawing.Point(0, 32);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(692, 401);
			this.panelContainer.TabIndex = 9;
			// 
			// graphicsPanel
			// 
			this.graphicsPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.graphicsPanel.BackColor = System.Drawing.Color.White;
			this.graphicsPanel.Location = new System.Drawing.Point(0, 0);
			this.graphicsPanel.Name = "graphicsPanel";
			this.graphicsPanel.Size = new System.Drawing.Size(688, 397);
			this.graphicsPanel.TabIndex = 0;
			this.graphicsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			this.graphicsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonClose.Location = new System.Drawing.Point(612, 437);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 11;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormGraphCurves
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(692, 466);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.toolBarCurves);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormGraphCurves";
			this.Text = "FormGraphCurve";
			this.SizeChanged += new System.EventHandler(this.menuItemShowLabels_Click);
			this.Controls.SetChildIndex(this.toolBarCurves, 0);
			this.Controls.SetChildIndex(this.panelContainer, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// GDIFont is assigned last, since a changed font writes itself back to the static option
		/// and resizes the panel.
		/// </summary>
		private void SetOptions()
		{
			_curveList.ShowGrid = GraphAdaptatorCurves.ShowGrid;
			_curveList.ShowLabels = GraphAdaptatorCurves.ShowLabels;
			_antiAliasing = GraphAdaptatorCurves.HighQualityRendering;
			_curveList.ShowShadows = GraphAdaptatorCurves.ShowShadows;
			GDIFont = GraphAdaptatorCurves.Font;
		}
		/// <summary>
		/// Insets the frame by 10 on every side and, when _nbVal is 2 or more, also leaves room for
		/// the caption strip plus margin. Example: a frame at (12,20) sized 664x365 gives (22,30)
		/// sized 644x345.
		/// </summary>
		private Rectangle WorkingBound(Graphics g, Font font, Font titleFont)
		{
			Size labelSize = g.MeasureString("pl", font).ToSize();
			Rectangle drawingBound = DrawingBound(g, font, titleFont);
			Rectangle captionBound = CaptionBound(g, font, drawingBound);
			return new Rectangle(drawingBound.Left+_margin,drawingBound.Top+_margin,
				drawingBound.Width-20,drawingBound.Height-20-(_nbVal>=2?captionBound.Height+_margin:0));
		}
		private Rectangle DrawingBound(Graphics g, Font font, Font titleFont)
		{
			Size labelSize = g.MeasureString(_copyright, _fontCopyright).ToSize();
			Size boundSize = new Size(graphicsPanel.Width-2*2-2*labelSize.Height, 0);
			Size titleSize = g.MeasureString(this.Text, titleFont, boundSize.Width).ToSize();
			boundSize.Height = graphicsPanel.Height-2*3-titleSize.Height-labelSize.Height;
			return new Rectangle(new Point(labelSize.Height+2,titleSize.Height+4),boundSize);
		}
		/// <summary>
		/// One "pl" line high, placed a margin above the bound's bottom and indented by a margin.
		/// </summary>
		private Rectangle CaptionBound(Graphics g, Font font, Rectangle bound)
		{
			Size labelSize = g.MeasureString("pl", font).ToSize();
			if (_nbVal < 2)
				return new Rectangle(0,0,0,0);
			return new Rectangle(bound.Left+_margin,bound.Bottom-_margin-labelSize.Height,bound.Width,labelSize.Height);
		}
		/// <summary>
		/// Win32 order: open the clipboard against a window handle, empty it, set the data, then
		/// close; if the open fails, nothing is sent.
		/// </summary>
		private void SendToClipboard(IntPtr data, int type)
		{
			if (!Win32.OpenClipboard(panelContainer.Handle))
				return;

			Win32.EmptyClipboard();
			Win32.SetClipboardData(type, data);
			Win32.CloseClipboard();
		}
		/// <summary>
		/// A temporary panel supplies a screen device context that serves as reference for an
		/// enhanced metafile, so the graph is recorded as vector drawing commands rather than
		/// pixels.
		/// </summary>
		private void ExportToClipBoard()
		{
			Panel p = new Panel();
			Graphics g1 = Graphics.FromHwnd(p.Handle);
			IntPtr hdc = g1.GetHdc();
			Metafile mf = new Metafile(hdc,EmfType.EmfOnly);
			// The device context is needed only while the metafile is created and is released
			// right away.
			g1.ReleaseHdc(hdc);
			g1.Dispose();
			Graphics g = Graphics.FromImage(mf);
			PaintPanel(g, _font, _fontTitle);
			// The recording Graphics is disposed before GetHenhmetafile, since the metafile is
			// complete only once recording ends.
			g.Dispose();
			SendToClipboard(mf.GetHenhmetafile(), 0xE);
		}
		/// <summary>
		/// Renders at full panel size into a 24-bit bitmap, and CutGDI then keeps only the part
		/// that falls inside the Word drawing zone.
		/// </summary>
		private void ExportToWord(WordDocumentEditor.DocumentEditor wordEditor)
		{
			Bitmap bitmap = new Bitmap(graphicsPanel.Width, graphicsPanel.Height, PixelFormat.Format24bppRgb);
			Graphics g = Graphics.FromImage(bitmap);
			PaintPanel(g, _font, _fontTitle);
			CutGDI(wordEditor, bitmap, wordEditor.GetDrawingZoneInPixels(false));
			bitmap.Dispose();
			g.Dispose();
		}
		/// <summary>
		/// Intersecting with the bitmap bounds keeps the crop inside the image, so a zone larger
		/// than the panel copies the whole bitmap. Example: a 600x800 zone on a 688x397 bitmap
		/// copies 600x397.
		/// </summary>
		private void CutGDI(WordDocumentEditor.DocumentEditor wordEditor, System.Drawing.Bitmap src, Size size)
		{
			string path = WordDocumentEditor.DocumentEditor.getImagePath();
			// Only the top-left region of the given size is copied from the bitmap into the
			// picture file, which is then put into the document.
			Rectangle rec = Rectangle.Intersect(new Rectangle(new Point(0,0), size), new Rectangle(new Point(0,0), src.Size));
			using (Bitmap picture = src.Clone(rec, src.PixelFormat))
				picture.Save(path, ImageFormat.Png);
			wordEditor.Image(path);
			wordEditor.NewLine();
		}
		/// <summary>
		/// Caps the panel at the container's visible height, then compares the height CalcHeight
		/// needs with the plot height. If too short, spacing resets to minimum and the panel grows
		/// by the difference, which the container scrolls. If there is spare room, CalcSpace
		/// spreads it between entries. Example: plot 300, needed 340 gives a panel 40 pixels
		/// taller.
		/// </summary>
		private void UpdateGraphicSize()
		{
			if (graphicsPanel.Height > panelContainer.ClientSize.Height)
				graphicsPanel.Height = panelContainer.ClientSize.Height;
			Graphics g = Graphics.FromHwnd(graphicsPanel.Handle);
			int heightBound = WorkingBound(g, _font, _fontTitle).Height;
			int delta = _curveList.CalcHeight(g,_font)-heightBound;
			if (delta > 0)
			{
				_curveList.ResetSpace();
				graphicsPanel.Height += delta;
			}
			else
				if (delta < 0)
				{
				_curveList.CalcSpace(g,_font, heightBound);
				graphicsPanel.Refresh();
			}
			g.Dispose();
		}
		/// <summary>
		/// The layout rectangles are measured with a new regular font 2 points larger than font,
		/// while the title below is drawn with _fontTitle. That measuring font is disposed at the
		/// end.
		/// </summary>
		private void PaintPanel(Graphics g, Font font, Font titleFont)
		{
			titleFont = new Font(font.FontFamily,font.Size+2);
			Rectangle drawingBound = DrawingBound(g, font, titleFont);
			Rectangle workingBound = WorkingBound(g, font, titleFont);
			Rectangle captionBound = CaptionBound(g, font, drawingBound);
			StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);
			if (_antiAliasing)
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;     
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality; 
			}
			g.Clear(Color.White);
			g.DrawRectangle(Pens.Black, drawingBound);
			sf.Alignment = StringAlignment.Far;
			g.DrawString(_copyright, _fontCopyright, Brushes.Black, drawingBound.Right, drawingBound.Bottom, sf);
			// Clears only the vertical-direction bit, so the title runs horizontally, centred in
			// the strip above the frame.
			sf.FormatFlags -= (int)sf.FormatFlags & (int)StringFormatFlags.DirectionVertical;
			sf.Alignment = StringAlignment.Center;
			g.DrawString(this.Text, _fontTitle, Brushes.Black, new Rectangle(4, 0, graphicsPanel.Width, drawingBound.Top), sf);
			_curveList.Paint(g, font, workingBound, captionBound, _xLabel, _yLabel );
			titleFont.Dispose();
		}
		#endregion
		#region Events
		/// <summary>
		/// Dispatches on the Tag strings set in InitializeComponent; any other tag does nothing.
		/// </summary>
		private void toolBarCurves_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			ToolBarButton button = e.Button;
			string s = button.Tag.ToString();
			switch(s)
			{
				case "toolbarButtonView":
					// A null result from the picker keeps the current font. The choice is assigned
					// to _font directly, not through GDIFont, so _fontTitle, the stored option and
					// the panel height stay as they were and only a repaint follows.
					Font fnt = _project.FontSelection(_font);
					if (fnt != null)
						_font = fnt;
					graphicsPanel.Refresh();
					break;
				case "toolbarButtonExport":
					SendToClipboard();
					break;
				case "toolbarButtonPrint" :
					// Print builds a document from the template, writes the graph, closes the
					// editor, and then calls Print on it.
					WordDocumentEditor.DocumentEditor d = new WordDocumentEditor.DocumentEditor();
					d.LoadTemplate(_project.Template, false);
					SendToWord(d);
					d.Close();
					d.Print();
					break;
				case "toolbarButtonExportWord":
					SendToWord();
					break;
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void OnPanelPaint(object sender, PaintEventArgs e)
		{
			PaintPanel(e.Graphics, _font, _fontTitle);
		}
		/// <summary>
		/// Acts only on the left button and only once a delegate has been set.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				if (_clicStringDelegate != null)
					_clicStringDelegate(_curveList.GetDataAt(e.X,e.Y));
		}
		/// <summary>
		/// Follows the same steps as the Print toolbar button.
		/// </summary>
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			WordDocumentEditor.DocumentEditor d = new WordDocumentEditor.DocumentEditor();
			d.LoadTemplate(_project.Template, false);
			SendToWord(d);
			d.Close();
			d.Print();
		}
		private void menuItemShowLabels_Click(object sender, EventArgs e)
		{
			graphicsPanel.Refresh();
		}
		#endregion
		#region properties getters and setters
		public ArrayList StringLabelList
		{
			set { _stringLabelList = value; }
		}
		public string Copyright
		{
			set {_copyright = value;}
		}

		public CurveClicStringDelegate ClicStringDelegate
		{
			set { _clicStringDelegate = value; }
		}
		public CurvePropertyDelegate PropertyDelegate
		{
			set { _propertyDelegate = value; }
		}
		/// <summary>
		/// An assignment of the same reference returns at once. Otherwise the font is stored back
		/// into GraphAdaptatorCurves.Font, a bold title font 2 points larger is built, and the
		/// panel is resized. If any step throws, both fonts fall back to the form's Font.
		/// </summary>
		public Font GDIFont
		{
			get{return _font;}
			set {try
				{
					if (_font == value)
						return;
					_font = value;
					GraphAdaptatorCurves.Font = _font;
					_fontTitle = new Font(_font.FontFamily, _font.SizeInPoints+2, FontStyle.Bold);
					UpdateGraphicSize();
				}
				catch
				{
					_font = this.Font;
					_fontTitle = this.Font;
				}
			}
		}
		/// <summary>
		/// Drawn centred under the column labels; yLabel is drawn rotated to the left of the Y
		/// captions.
		/// </summary>
		public string xLabel
		{
			get{return _xLabel;}
			set{_xLabel = value;}
		}
		public string yLabel
		{
			get{return _yLabel;}
			set{_yLabel= value;}
		}
		#endregion

		// <summary>
		// A curve is a collection of points like {x,y}
		// </summary>
		private class Curve
		{
			#region variables
			/// <summary>
			/// The curve's name, drawn to the right of its last point.
			/// </summary>
			private string _text;
			Color _colorLine = Color.Blue;
			Color _colorPoint = Color.Black;
			/// <summary>
			/// Two-element storage behind the indexer, separate from _vect, so only indexes 0 and 1
			/// are valid.
			/// </summary>
			float[] _val = new float[2];
			/// <summary>
			/// One value per X column, read by PaintCurve, so it needs at least as many entries as
			/// the list has columns.
			/// </summary>
			VectorDefault _vect;
			#endregion
			#region constructors
			public Curve(string text)
			{
				_text = text;
			}
			public Curve(VectorDefault vect)
			{
				_vect = vect;
			}
			public Curve(VectorDefault vect, string text)
			{
				_vect = vect;
				_text = text;
			}
			#endregion

			#region properties
			public string Text
			{
				get{ return _text; }
			}
			public float this[int idx]
			{
				get { return _val[idx]; }
				set{ _val[idx]= value; }
			}
			public VectorDefault Vect
			{
				get { return _vect; }
				set { _vect = value; }
			}
			public Color ColorLine
			{
				get{ return _colorLine; }
				set{ _colorLine = value; }
			}
			public Color ColorPoint
			{
				get { return _colorPoint; }
				set { _colorPoint = value; }
			}
			#endregion
		}

		// <summary>
		// A list of curve is a list of Curve objects
		// </summary>
		private class CurveList
		{
			#region variables
			/// <summary>
			/// Lower limit for _space, and the gap CalcHeight assumes between entries.
			/// </summary>
			private const int _minSpace = 10;
			private int _space;
			private bool _useGradient;
			private bool _showGrid;
			private bool _showLabels;
			private bool _showShadows;
			private string[] _caption;
			private Font _fontLabel;
			private Color[] _firstColor;
			private Color[] _secondColor;
			private ArrayList _lst;
			/// <summary>
			/// Pairs of a Rectangle and a string; GetDataAt returns the string of the first
			/// rectangle that contains the point.
			/// </summary>
			private ArrayList _hotZoneList;
			/// <summary>
			/// Recomputed by every Paint from the plot height.
			/// </summary>
			private int _nbHorizontalLines;
			private int _nbVerticalLines;
			private ArrayList _stringLabelXList;
			private float _minY;
			private float _maxY;
			#endregion
			#region constructors
			public CurveList()
			{
				_space = _minSpace;
				_useGradient = true;
				_showGrid = true;
				_showLabels = true;
				_showShadows = true;
				_caption = new string[]{"", ""};
				_firstColor = new Color[]{Color.Yellow, Color.SkyBlue};
				_secondColor = new Color[]{Color.Goldenrod, Color.Blue};
				_lst = new ArrayList();
				_hotZoneList = new ArrayList();
				_nbHorizontalLines = 0;
				_nbVerticalLines = 0;
				_minY = 0;
				_maxY = 0;
			}
			#endregion
			#region Private functions
			private void PaintCurve(Graphics g, Font font, Curve curve, float[] Xcoords, Rectangle boundGraphic, float delta, Pen[] pens, int cpt)
			{
				// coef turns one grid step (delta) into 20 pixels, the same as deltaY between the
				// horizontal lines, so points line up with the Y captions. With delta 0.5, coef is
				// 40, and a value of MinY+1 sits 40 pixels above the bottom.
				float coef =(float)20/ delta;
				// Each point is a 2x2 square. The segment to the next point uses the pen at the
				// curve index modulo the pen count, so the eleventh curve reuses the first pen.
				// The name is written only beside the last point.
				for (int i = 0; i < _nbVerticalLines; i++)
				{   
					// Measured up from the plot bottom, so a value equal to _minY sits on the
					// bottom edge.
					float Y = boundGraphic.Bottom - (curve.Vect[i]-_minY)*coef;
					g.DrawRectangle(new Pen(curve.ColorPoint, 1), Xcoords[i],Y, 2, 2);					
					if (i == _nbVerticalLines-1)
						g.DrawString(curve.Text, font, Brushes.Black, Xcoords[i]+4, Y-6);
					if(i != _nbVerticalLines-1)
						g.DrawLine(pens[cpt % pens.Length], Xcoords[i],Y,Xcoords[i+1],boundGraphic.Bottom - (curve.Vect[i+1]-_minY)*coef);
				}
			}
			#endregion
			#region public functions
			public void Add(Curve curve)
			{
				_lst.Add(curve);
			}
			public void Remove(int index)
			{
				_lst.RemoveAt(index);
			}
			public void Remove(Curve curve)
			{
				_lst.Remove(curve);
			}
			public void ClearValues()
			{
				foreach(Curve curve in _lst)
					for (int i = 0; i < curve.Vect.Height; i++)
						curve.Vect[i] = 0;
			}
			public void Clear()
			{
				_lst.Clear();
			}
			/// <summary>
			/// The plot area is the bound inset by 60 on the left and right and by 30 at the
			/// bottom, leaving room for Y captions, the curve names and X labels. Columns are
			/// placed first, so PaintCurve can reuse their X positions.
			/// </summary>
			public void Paint(Graphics g, Font font, Rectangle bound, Rectangle captionBound, string xLabel, string yLabel)
			{			
				float[] Xcoords = new float[_nbVerticalLines];
				float[] dashValue = { 2, 4 };
				StringFormat sfCenter = new StringFormat();
				sfCenter.Alignment = StringAlignment.Center;
				Pen dotPen = new Pen(Color.Gray);
				dotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				dotPen.DashPattern = dashValue;
				int deltaY = 20;
				Pen[] customPens = CustomPensForCurves();
				StringFormat sfVert = new StringFormat(StringFormatFlags.DirectionVertical);
				sfVert.Alignment = StringAlignment.Center;
				try
				{
					_fontLabel = new Font(font.FontFamily, font.SizeInPoints-2);
				}
				catch
				{
					_fontLabel = font;
				}
				Rectangle boundGraphicValues = new Rectangle(bound.X+60, bound.Y, bound.Width-120, bound.Height-30);
				g.DrawRectangle(Pens.Gray,boundGraphicValues);
				
				//X
				// A single column has its point on the left edge, its label centred under it.
				float divideX = boundGraphicValues.Width / Math.Max(_nbVerticalLines-1, 1);
				float cptX = (float)boundGraphicValues.X;
				// divideX comes from integer division: a 500-pixel plot with 4 columns gives 166,
				// so the last column lands at X+498 rather than on the right edge.
				for (int i = 0; i < _nbVerticalLines; i++, cptX += divideX)
				{
					// Only interior columns get a dotted line; the first column lies on the
					// frame's left edge.
					if (i != 0 && i != _nbVerticalLines-1)
						g.DrawLine(dotPen, new PointF(cptX, (float)boundGraphicValues.Bottom), 
							new PointF(cptX, (float)boundGraphicValues.Top));	
					string str = "";
					Xcoords[i] = cptX;

					// Each label is centred in a divideX-wide box under its column, so
					// stringLabelXList needs an entry for every column.
					str = (string)_stringLabelXList[i];
					g.DrawString(str, font, Brushes.Black, 
						new RectangleF(cptX-divideX/2,
						(float)boundGraphicValues.Bottom+6, divideX, 20), sfCenter);
				}
				float sizeLabel = g.MeasureString(xLabel, font, boundGraphicValues.Width, sfCenter).Height;
				g.DrawString(xLabel, font, Brushes.Black, new RectangleF((float)boundGraphicValues.Left, 
					(float)boundGraphicValues.Bottom+6+20, (float)boundGraphicValues.Width, sizeLabel), sfCenter);
				//Y
				
				float lineCaptionValue =  (float)(Math.Round(_minY, 1));
				int widthCaptions = Convert.ToInt32(g.MeasureString("test", font).Width);
				// One tick every 20 pixels, and the step is the range divided by the tick count,
				// rounded to 0.1. Example: height 230 gives 11 ticks; MinY 1 and MaxY 5 give 0.4,
				// raised below to 0.5 because 11x0.4 is under 5, so captions run 1.0, 1.5 … 6.5.
				_nbHorizontalLines = boundGraphicValues.Height/deltaY;
				float divideY = (float)(Math.Round((MaxY - MinY) / _nbHorizontalLines,1));
				
				if (boundGraphicValues.Height > 50)
				{
					while(_nbHorizontalLines*deltaY > boundGraphicValues.Height)
					{
						_nbHorizontalLines --;
					}	
					// The loop stops once ticks times step reaches _maxY itself, not the range,
					// and it runs only for plots taller than 50 pixels.
					while(_nbHorizontalLines*divideY < _maxY)
					{
						divideY += (float)0.1;
					}	
				}
					
				float cpt = (float)boundGraphicValues.Bottom;
				// Draws ticks+1 captions from the bottom upward, rounding after each step so float
				// error does not build up in the printed values.
				for (int i = 0; i <= _nbHorizontalLines; i++, cpt-= deltaY)
				{
					float sizeLabelCaption = g.MeasureString(lineCaptionValue.ToString() ,font, widthCaptions).Height;
					g.DrawLine(dotPen, new PointF((float)boundGraphicValues.Left-5,cpt), new PointF((float)boundGraphicValues.Left+5,cpt));
					g.DrawString(lineCaptionValue.ToString(), font, Brushes.Black, (float)(boundGraphicValues.Left -6 - 30),cpt - 7);
					lineCaptionValue += divideY;
					lineCaptionValue = (float)(Math.Round(lineCaptionValue, 1));
				}		
				
				SizeF sizeString = g.MeasureString(yLabel, font, boundGraphicValues.Width);
				RectangleF boundString = new RectangleF((float)(boundGraphicValues.Left-6-30-20),
					(float)boundGraphicValues.Bottom, 
					sizeString.Width,sizeString.Height);
				// Rotating 270 degrees around the box's bottom-left makes yLabel read bottom to
				// top left of the captions; ResetTransform restores plain coordinates for the
				// curves.
				g.TranslateTransform(boundString.Left,boundString.Bottom);
				g.RotateTransform(270);
				g.DrawString(yLabel, font, Brushes.Black,new Point(0,0));
				g.ResetTransform();
				int cpt2 = 0;
				foreach(Curve curve in _lst)
				{
					PaintCurve(g, font, curve, Xcoords, boundGraphicValues, divideY, customPens, cpt2);
					cpt2++;
				}
			}

			/// <summary>
			/// A new set of ten pens is built on every Paint; entries 0 and 9 are solid and the
			/// rest use custom dash patterns, with widths from 1 to 2.2.
			/// </summary>
			private Pen[] CustomPensForCurves()
			{
				Pen[] penArray = new Pen[10];
				penArray[0] = new Pen(Color.Red, 1);
				penArray[1] = new Pen(Color.Blue, 1.2f);
				penArray[2] = new Pen(Color.Gray, 1.4f);
				penArray[3] = new Pen(Color.Green, 1.6f);
				penArray[4] = new Pen(Color.Orange, 1.8f);
				penArray[5] = new Pen(Color.DarkViolet, 2);		
				penArray[6] = new Pen(Color.Black, 2.2f);
				penArray[7] = new Pen(Color.Pink, 2);
				penArray[8] = new Pen(Color.Magenta, 1.8f);
				penArray[9] = new Pen(Color.Maroon, 1.6f);
				float[] dashValue3 = { 3, 6 };
				penArray[1].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[1].DashPattern = dashValue3;
				float[] dashValue4 = { 4, 5 };
				penArray[2].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[2].DashPattern = dashValue4;
				float[] dashValue8 = { 5, 3 };
				penArray[3].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[3].DashPattern = dashValue8;
				float[] dashValue9 = { 6, 2 };
				penArray[4].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[4].DashPattern = dashValue9;
				float[] dashValue5 = { 3,2,1 };
				penArray[5].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[5].DashPattern = dashValue5;		
				float[] dashValue6 = { 4,2,1 };
				penArray[6].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[6].DashPattern = dashValue6;
				float[] dashValue7 = { 5,3,1 };
				penArray[7].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[7].DashPattern = dashValue7;
				float[] dashValue2 = { 6,4,1 };
				penArray[8].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				penArray[8].DashPattern = dashValue2;
				return penArray;
			}
			/// <summary>
			/// One row per curve, a sample line and then the name, with rows stacked by each name's
			/// measured height; colorLinesArray needs an entry for every curve.
			/// </summary>
			private void PaintLegend(Graphics g, Font font, Color[] colorLinesArray, Rectangle boundLegend)
			{
				int top = boundLegend.Top;
				int dec = 0;
				int cpt = 0;
				foreach (Curve curve in _lst)			
				{
					float LabelHeight = g.MeasureString(curve.Text, font, boundLegend.Width).Height;
					g.DrawLine(new Pen(colorLinesArray[cpt++]), new PointF(boundLegend.Left+10,top+dec+6), new PointF(boundLegend.Left+40,top+dec+6));
					g.DrawString(curve.Text,font,Brushes.Black, new PointF(boundLegend.Left+50,top+dec));
					dec += Convert.ToInt16(LabelHeight);
				}
			}
			/// <summary>
			/// Room for one "pl" line per curve plus one, and minimum gaps between them. Example: 4
			/// curves, line height 13 gives 5x13+3x10 = 95.
			/// </summary>
			public int CalcHeight(Graphics g, Font font)
			{
				int cc = _lst.Count;
				if (cc == 0)
					return 0;
				Size sz = g.MeasureString("pl", font).ToSize();
				return (cc+1)*sz.Height + (cc-1)*10;
			}
			public void CalcSpace(Graphics g, Font font, int height)
			{
				int cc = _lst.Count;
				if (cc <= 1)
					return;
				Size sz = g.MeasureString("pl", font).ToSize();
				int toGive = height - (cc+1)*sz.Height;
				_space = toGive/(cc-1);
				if (_space < _minSpace)
					_space = _minSpace;
			}
			/// <summary>
			/// Returns null when no zone contains the point.
			/// </summary>
			public string GetDataAt(int x, int y)
			{
				int cpt = _hotZoneList.Count;
				for (int i = 0; i < cpt; i++)
				{
					Pair pf = (Pair)_hotZoneList[i];
					Rectangle bound = (Rectangle)pf.First;
					if (bound.Contains(x,y))
						return (string)pf.Second;
				}
				return null;
			}
			public void ResetSpace()
			{
				_space = _minSpace;
			}
			#endregion
			#region Properties
			public int Count
			{
				get{ return _lst.Count; }
			}
			public Curve this[int index]
			{
				get 
				{
					try
					{
						return (Curve)_lst[index];
					}
					catch(IndexOutOfRangeException)
					{
						MessageBox.Show("L'index est hors de la liste !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return null;
				}
				set
				{
					try
					{
						_lst[index] = value;
					}
					catch(IndexOutOfRangeException)
					{
						MessageBox.Show("L'index est hors de la liste !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			public bool UseGradient
			{
				get{return _useGradient;}
				set{_useGradient = value;}
			}
			public bool ShowGrid
			{
				get{return _showGrid;}
				set{_showGrid = value;}
			}
			public bool ShowLabels
			{
				get{return _showLabels;}
				set{_showLabels = value;}
			}
			public bool ShowShadows
			{
				get{return _showShadows;}
				set{_showShadows = value;}
			}
			/// <summary>
			/// A value below the minimum is refused with a message, and the previous spacing is
			/// kept.
			/// </summary>
			public int Space
			{
				get{return _space;}
				set
				{
					if (value < _minSpace)
						MessageBox.Show("L'espacement minimum doit être de " + _minSpace.ToString() + " !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
						_space = value;
				}
			}
			/// <summary>
			/// True after ResetSpace, or when CalcSpace hits the floor.
			/// </summary>
			public bool IsMinimal
			{
				get { return _space == _minSpace; }
			}
			public int NbHorizontalLines
			{
				set { _nbHorizontalLines = value; }
			}
			public int NbVerticalLines
			{
				set { _nbVerticalLines = value; }
			}
			public ArrayList StringLabelXList
			{
				set { _stringLabelXList = value; }
			}
			/// <summary>
			/// Set by AddValues from the matrix extremes; Paint starts its captions at MinY and
			/// widens the step until the ticks reach MaxY.
			/// </summary>
			public float MaxY
			{
				get { return _maxY; }
				set { _maxY = value; }
			}
			public float MinY
			{
				get { return _minY; }
				set { _minY = value; }
			}
			#endregion
		}
	}
}
