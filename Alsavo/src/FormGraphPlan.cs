/*
 * Plots up to four lists of labelled points in a panel and places their text labels so that they
 * overlap as little as possible, using a simulated-annealing search. Each list is first normalized
 * into a unit square. At paint time it is scaled to the plot bounds and joined into
 * _bestLabelDisposition. Drawing goes into a back-buffer bitmap, which is then copied onto the
 * target Graphics. The flags _labelListUpdate, _needLabelCalculation and _needRepaint decide
 * whether PaintPanel rebuilds the layout, only redraws it, or just copies the existing bitmap. The
 * clipboard, Word and print exports repaint through PaintPanel too, and the mouse handlers
 * hit-test the label rectangles that PaintLabel records in _hotZoneList.
 */
#region Using directives

using System;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using WordDocumentEditor;
using Alsavo.Dialogs;
using Alsavo.FormGraphs;
using Alsavo.Elements;
using Alsavo.ElementLists;
using Alsavo.GraphAdaptators;
using Alsavo.Miscellaneous;

#endregion

namespace Alsavo
{
	/// <summary>
	/// Open new OF GDI
	/// </summary>
	public class FormGraphPlan: FormGraph
	{
		/// <summary>
		/// Delegate for clicking on a graphic label
		/// </summary>
		public delegate void GraphPlanClicDelegate(int idx);

		/// <summary>
		/// Delegate for clicking on a graphic label with word name obtained from filterType combobox
		/// </summary>
		public delegate void GraphPlanClicStringDelegate(string name);

		/// <summary>
		/// Delegate for displaying the plan properties
		/// </summary>
		public delegate void PlanPropertyDelegate(GraphAdaptator adaptator);

		private GraphPlanClicDelegate	_clicDelegate;
		private GraphPlanClicStringDelegate _clicStringDelegate;
		private PlanPropertyDelegate	_propertyDelegate;
		private PlanVPDelegate _vpDelegate;
		/// <summary>
		/// Path of the temporary PNG that CutGDI gets from DocumentEditor.getImagePath.
		/// SendPieceToWord overwrites it for each piece, and CutGDI deletes it after the last piece
		/// is inserted.
		/// </summary>
		private string					image_path;
		private Font					_fontCopyright = new Font("Arial Unicode Ms", 6);

		/// <summary>
		/// Extra vertical gap below the title, used when the plot bounds are computed in
		/// PaintPanel. It stays 0 in this class.
		/// </summary>
		private int						_titleSpace = 0;
		/// <summary>
		/// Key code of the last KeyDown in the percent combo box. comboBoxPercent_TextChanged
		/// applies typed text only while this holds 13 (Enter).
		/// </summary>
		private int						_lastKey;
		/// <summary>
		/// Index in the first label list of the label that is currently highlighted under the
		/// mouse, or -1 when none is.
		/// </summary>
		private int						_selectedLabel = -1;
		/// <summary>
		/// Number of label lists added so far, from 0 to 4. It is the next free slot in _name and
		/// _graphic2DList.
		/// </summary>
		private int						_nbPlan = 0;
		/// <summary>
		/// Shadow offset in pixels. It is also added to each label's width and height in the
		/// overlap tests. Zoom plus adds 1 to it and zoom minus takes 1 away.
		/// </summary>
		private int						_shadow = 3;
		/// <summary>
		/// Set whenever the data or the panel size changes. It makes the next PaintPanel rebuild
		/// _bestLabelDisposition through LabelListUpdate, which in turn requests a new annealing
		/// run.
		/// </summary>
		private bool					_labelListUpdate;
		/// <summary>
		/// Becomes true when a second list is added. From then on, points with the same index in
		/// consecutive lists are linked, and only a share of them is drawn.
		/// </summary>
		private bool					_planTypeIsMove = false;
		private bool 					_showGrid = true;
		private bool					_showLinks = true;
		private bool					_showRect = true;
		private bool					_showLabelBorder = true;
		/// <summary>
		/// When false, only the labels of the first list take part in the annealing and in drawing,
		/// and the labels of later lists are left at their starting angle.
		/// </summary>
		private bool					_showMovedLabel = true;
		private bool					_highQualityRendering = true;
		/// <summary>
		/// Stays false until UpdateData is called, so panel paint events do nothing before the
		/// options have been loaded.
		/// </summary>
		private bool 					_readyToPaint = false;
		/// <summary>
		/// Requests an annealing pass in PaintPanel. LabelListUpdate and the percent handlers set
		/// it, and LabelCalculation clears it.
		/// </summary>
		private bool					_needLabelCalculation = true;
		private bool					_showShadows = true;
		/// <summary>
		/// Forces PaintPanel to redraw the back buffer even when the layout is unchanged.
		/// PaintPanel clears it after each paint.
		/// </summary>
		private bool					_needRepaint = true;
		/// <summary>
		/// Fraction, from 0 to 1, of the linked points drawn in move mode, taken from the top of
		/// _sumLength. For example, 0.25 with 40 points draws the 10 points that moved most.
		/// </summary>
		private float					_percent = 1.0f;
		private string					_xAxisCaption;
		private string					_yAxisCaption;
		private string					_copyright;
		private string					_labelDisplayType = "";
		private string					_description = "";
		private System.Windows.Forms.Panel graphPanel;
		private System.Windows.Forms.FontDialog fontDialog;
		/// <summary>
		/// Names passed to LabelsAdd, one slot per list. Slots that were never filled stay null.
		/// </summary>
		private string[]				_name = new String[4];
		/// <summary>
		/// One list per consecutive pair of plans, holding (index, squared distance) pairs.
		/// LabelListUpdate appends each list after sorting it with ComparisonMethod.
		/// </summary>
		private ArrayList				_lineLength = new ArrayList();
		/// <summary>
		/// One Pair per point, holding its index and the sum of its squared displacements across
		/// all consecutive lists. It is sorted with ComparisonMethod, and PaintLabels reads its
		/// leading entries to choose which points to link.
		/// </summary>
		private ArrayList				_sumLength = new ArrayList();
		private Font 					_font;
		/// <summary>
		/// Font used for the clipboard and Word exports. SetOptions and the toolbar handler reset
		/// it to the current screen font.
		/// </summary>
		private Font 					_exportFont;
		/// <summary>
		/// Last known form size. FormGraphPlan_Resize compares the new size against it to resize
		/// the graph panel by the same difference.
		/// </summary>
		private Size					_dialogSize;
		/// <summary>
		/// Off-screen 24-bit bitmap the size of graphPanel. PaintPanel draws into it and copies it
		/// out, and CutGDI slices it for Word.
		/// </summary>
		private Bitmap					_backBufferImage;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;
		private System.Windows.Forms.ToolBar toolBarPlan;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.Button ButtonZoomMinus;
		private System.Windows.Forms.Button ButtonZoomPlus;
		private System.Windows.Forms.Panel panelContainer;
		private System.Windows.Forms.ComboBox comboBoxPercent;
		/// <summary>
		/// Rectangles of the painted labels, each paired with its label text. PaintLabels clears
		/// the list, every PaintLabel call adds to it, and the mouse handlers query it by pixel
		/// position.
		/// </summary>
		private HotZones.HotZoneList	_hotZoneList;
		/// <summary>
		/// Every label of every list in panel coordinates, stored list after list. Label k of list
		/// n sits at k + n * Count / _nbPlan, and every index calculation in PaintLabels and the
		/// mouse handlers relies on this.
		/// </summary>
		private Graphic2DTextList		_bestLabelDisposition = new Graphic2DTextList();
		/// <summary>
		/// Normalized label lists as added by LabelsAdd. Each holds unit-square coordinates with Y
		/// flipped, and LabelListUpdate scales copies of them.
		/// </summary>
		private Graphic2DTextList[]		_graphic2DList = new Graphic2DTextList[4];
		GraphAdaptatorPlan				_planAdaptator = null;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportWord;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button buttonVP;
		private System.Windows.Forms.PrintDialog printDialog;
		/// <summary>
		/// Creator
		/// </summary>
		/// <param name="project">Current project</param>
		/// <param name="adaptator">Graphic Window</param>
		/// <param name="title">Title of Graphic Window</param>
		/// <param name="xAxisCaption">xs axis title</param>
		/// <param name="yAxisCaption">Caption of y axis</param>
		/// <param name="copyright">Name of developper</param>
		public FormGraphPlan(Project project, GraphAdaptator adaptator, string title, string xAxisCaption, string yAxisCaption, string copyright)
			:base(project, adaptator, title)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//we must finish this control of the initialization of the graphic

			toolBarButtonView.ToolTipText	 = XmlLabelHandler.GetMsg("ToolTip.Property");
			// The localized texts replace the tooltips that InitializeComponent set.
			toolBarButtonExport.ToolTipText  = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolBarButtonExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolBarButtonPrint.ToolTipText	 = XmlLabelHandler.GetMsg("ToolTip.Print");

			toolTip.SetToolTip( buttonClose, XmlLabelHandler.GetMsg("ToolTip.Close") );
			toolTip.SetToolTip( ButtonZoomMinus, XmlLabelHandler.GetMsg("ToolTip.ZoomMinus") );
			toolTip.SetToolTip( ButtonZoomPlus, XmlLabelHandler.GetMsg("ToolTip.ZoomPlus") );

			buttonClose.Text		= XmlLabelHandler.GetMsg("Close");
			labelPercent.Text		= XmlLabelHandler.GetMsg("Percentage");

			this.Text				= title;
			// The screen font comes from the GraphAdaptatorPlan settings. The export font starts
			// out as the same Font object.
			_font					= GraphAdaptatorPlan.Font;
			_exportFont				= _font;

			_hotZoneList			= new HotZones.HotZoneList();
			_planTypeIsMove			= false;

			_xAxisCaption			= xAxisCaption;
			_yAxisCaption			= yAxisCaption;
			_copyright				= copyright;
			// This snapshot must be taken after InitializeComponent has sized the form, so that
			// the first Resize event sees a correct difference.
			_dialogSize			    = new Size(this.Width,this.Height);
			// The cast throws InvalidCastException unless the adaptator passed to the base
			// constructor is a GraphAdaptatorPlan.
			_planAdaptator      	= (GraphAdaptatorPlan)_graphAdaptator;
			// The back buffer must exist before any PaintPanel call, because PaintPanel draws into
			// it unconditionally.
			BackBufferInitialize(graphPanel.Width, graphPanel.Height);

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Alsavo.Menu.Results.NetDataProcessing.NetProximitiesExpertsScenariPlan"));
			// The eigenvalue button is shown only for the two adaptator types whose full type
			// names match these strings.
			if(_graphAdaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorPlan1AFC" || _graphAdaptator.GetType().ToString()=="Alsavo.GraphAdaptators.GraphAdaptatorPlan2AFC")
			{
				buttonVP.Visible=true;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (_backBufferImage != null)
					_backBufferImage.Dispose();
				_fontCopyright.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Fill LabelList with list of titles and eventual label
		/// </summary>
		/// <param name="labelList">List of titles and eventual label</param>
		/// <param name="name">name of label list</param>
		public void LabelsAdd(Graphic2DTextList labelList, string name)
		{
			// A fifth list throws, because the name and list arrays have four slots each.
			if(_nbPlan == 4)
				throw new IndexOutOfRangeException("Can only contain 4 differents label lists !");

			// An empty list is ignored and does not use a slot.
			if(labelList.Count == 0)
				return;

			_name[_nbPlan]			= name;
			_graphic2DList[_nbPlan]	= labelList;
			// Shifts the list so that its minimum corner lies at the origin. After that, MaxX and
			// MaxY equal the spans of the data.
			_graphic2DList[_nbPlan].Translate(-_graphic2DList[_nbPlan].MinX, -_graphic2DList[_nbPlan].MinY);

			float xTransformFactorInv = _graphic2DList[_nbPlan].MaxX;
			float yTransformFactorInv = _graphic2DList[_nbPlan].MaxY;
			// A zero span, for example when every x is 3, would make the scale factor divide by
			// zero. Instead the points are moved to 0.5 and the factor is set to 1, so they sit in
			// the middle of the unit range.
			if (xTransformFactorInv == 0)
			{
				_graphic2DList[_nbPlan].Translate(0.5f, 0f);
				xTransformFactorInv = 1;
			}
			if (yTransformFactorInv == 0)
			{
				_graphic2DList[_nbPlan].Translate(0f, 0.5f);
				yTransformFactorInv = 1;
			}
			xTransformFactorInv = 1 / xTransformFactorInv;
			yTransformFactorInv = 1 / yTransformFactorInv;
			// Scales both spans to 1 and negates Y, so that larger data values end up higher on
			// the screen.
			_graphic2DList[_nbPlan].Transform(xTransformFactorInv, -yTransformFactorInv);
			// Brings Y from [-1, 0] back to [0, 1]. The data minimum goes 0 → 0 → 1 (bottom), and
			// the data maximum goes span → -1 → 0 (top).
			_graphic2DList[_nbPlan].Translate(0, 1);
			
			// The second added list turns on move mode and shows the percentage selector.
			if((++_nbPlan) > 1)
			{
				_planTypeIsMove			= true;
				comboBoxPercent.Visible	= true;
				labelPercent.Visible	= true;
			}

			// Makes the next paint rebuild and re-anneal the layout with the new list.
			_labelListUpdate	= true;
		}

		/// <summary>
		/// Fill LabelList with list of titles
		/// </summary>
		/// <param name="labelList">List of titles</param>
		public void LabelsAdd(Graphic2DTextList labelList)
		{
			LabelsAdd(labelList, "");
		}

		/// <summary>
		/// Clear the list of labels.
		/// </summary>
		public void LabelsClear()
		{
			// Only the count and the mode are reset. Old list references and names remain in the
			// arrays until new LabelsAdd calls overwrite them.
			_nbPlan			= 0;
			_planTypeIsMove = false;
		}

		/// <summary>
		/// Export to the clipboard
		/// </summary>
		public override void SendToClipboard()
		{
			ExportToClipBoard();
		}

		/// <summary>
		/// Export to Word
		/// </summary>
		public override void SendToWord()
		{
			// Builds a separate document from the project template, inserts the graph without a
			// trailing new line, and closes the editor.
			DocumentEditor wordEditor = new DocumentEditor();

			wordEditor.LoadTemplate (_project.Template, true);
			SendToWord(wordEditor, false);
			wordEditor.Close();
		}

		/// <summary>
		/// Export to an open instance of Word
		/// </summary>
		/// <param name="wordEditor">Alsavo's own Word class (calls MS Word) </param>
		public override void SendToWord(DocumentEditor wordEditor)
		{
			// Inserts the graph into an editor the caller owns, followed by a new line, and leaves
			// the editor open.
			SendToWord(wordEditor, true);
		}

		/// <summary>
		/// Refresh the options and repaint the graph
		/// </summary>
		public override void UpdateData()
		{
			// Enables panel painting, loads the display options from the adaptator settings, and
			// repaints at once.
			_readyToPaint = true;
			SetOptions();
			graphPanel.Refresh();
		}

		/// <summary>
		/// Writes in a Word document that is opened
		/// </summary>
		/// <param name="wordEditor">Word document</param>
		/// <param name="newLine">Include a new line.</param>
		private void SendToWord(DocumentEditor wordEditor, bool newLine)
		{
			int		nbZoomMinus	= 0;
			// Word's drawing area in pixels. CutGDI compares the bitmap against it to decide
			// whether and how to split the image.
			Size	areaSize	= wordEditor.GetDrawingZoneInPixels (false);
			SizeF	size		= new SizeF((float)areaSize.Width, (float)areaSize.Height);

			wordEditor.SetTextStyle("MorpholBlockTextCentered");

			//export to clipboard
			_labelListUpdate	= true;
			// Repaints the back buffer at the export font so that the bitmap matches what will be
			// exported. The panel is redrawn as a side effect.
			using (Graphics panelGraphics = Graphics.FromHwnd(graphPanel.Handle))
				PaintPanel(panelGraphics, _exportFont, 0, 0);
			// With UseCut, AutoWndSize may enlarge the panel and font until labels overlap by no
			// more than 200 square pixels. The layout is then painted again at that size.
			if (GraphAdaptatorPlan.UseCut)
			{
				nbZoomMinus	= AutoWndSize ();
				_labelListUpdate	= true;
				using (Graphics panelGraphics = Graphics.FromHwnd(graphPanel.Handle))
					PaintPanel(panelGraphics, _exportFont, 0, 0);
			}

			_labelListUpdate	= true;
			Rectangle bound		= new Rectangle(new Point(0,0), new Size(_backBufferImage.Width,_backBufferImage.Height));
			// With UseCut, the target area becomes the enlarged bitmap's own size, so CutGDI
			// measures the bitmap against itself rather than against Word's drawing area.
			if (GraphAdaptatorPlan.UseCut)
				size	= new Size(_backBufferImage.Width,_backBufferImage.Height);

			CutGDI(wordEditor,  _backBufferImage, bound, size);
			if (newLine)
				wordEditor.NewLine();

			//restore the size.
			if (GraphAdaptatorPlan.UseCut)
			{
				// Undoes the zoom-ins made by AutoWndSize one step at a time, bringing the panel
				// and font back to their earlier size.
				for (int i=0; i<nbZoomMinus; ++i)
					ButtonZoomMinus_Click(null,null);
			}
		}

		/// <summary>
		/// Send the piece of the bitmap to the Word document
		/// </summary>
		/// <param name="src">Bitmap</param>
		/// <param name="bound">Size of area</param>
		/// <returns></returns>
		private int SendPieceToWord(DocumentEditor wordEditor, Bitmap src, Rectangle bound)
		{
			// The piece is written at image_path, which must happen before Word reads it.
			using (Bitmap piece = src.Clone(bound, src.PixelFormat))
				piece.Save(image_path, ImageFormat.Png);

			//insert the graph into the wordcompte-rendu.
			//The image will be deleted by the DocumentEditor (bool 'true' in the 'project.CreateWordDocument(true)')
			wordEditor.Image (image_path);

			// Each call counts as one inserted image in CutGDI's running total.
			return 1;
		}

		/// <summary>
		/// Returns the size of a windows with which this diagramm is fine
		/// </summary>
		/// <returns>Level of Zoom minus.</returns>
		public int AutoWndSize()
		{
			// Counts zoom-in steps despite the variable name. The caller uses the count to zoom
			// back out the same number of times.
			int levelZoomMinus	= 0;
			// Zooms in while the total overlap exceeds 200 square pixels, at most three times.
			// Each ButtonZoomPlus_Click resizes the panel, and the loop relies on the resulting
			// repaint in graphPanel_SizeChanged to update _bestLabelDisposition before the next
			// test.
			while (SurfaceCoveredBy(_bestLabelDisposition) > 200 && levelZoomMinus < 3)
			{
				ButtonZoomPlus_Click(null, null);
				levelZoomMinus ++;
			}

			return levelZoomMinus;
		}

		///<summary>
		/// cut the src picture into some samples and send them to the GDI+ (communication with Word)
		/// (exported to Word)
		///</summary>
		/// <param name="wordDocumentEditor">The Alsavo Word handler</param>
		/// <param name="src">Picture to draw</param>
		/// <param name="bound">Space taken by the picture</param>
		/// <param name="size">Specifies the size in millimmeter of the container</param>
		private void CutGDI(DocumentEditor wordDocumentEditor, Bitmap src, Rectangle bound, SizeF size)
		{
			int nbImages		= 0;
			bool landscape	= false;


			// Computing dimension
			Size size_2			= new Size(bound.Width / 2, bound.Height / 2);
			// An odd pixel goes to the right or bottom part. For example, an 801x601 bound gives a
			// 400x300 top-left part, 401x300 top-right, 400x301 bottom-left and 401x301
			// bottom-right.
			Size size_2_rev		= new Size(bound.Width  - size_2.Width, size_2.Height);
			Size size_2_rev2	= new Size(size_2.Width , bound.Height  - size_2.Height);
			Size size_4			= new Size(size_2_rev.Width, size_2_rev2.Height);


			// Computing coordinates
			Point pos			= bound.Location;
			// Top-left corners of the other three parts, each offset by the width or height of the
			// top-left part.
			Point pos_2_rev		= new Point(pos.X + size_2.Width , pos.Y					);
			Point pos_2_rev2	= new Point(pos.X				 , pos.Y + size_2.Height	);
			Point pos_4			= new Point(pos_2_rev.X			 , pos_2_rev2.Y				);


			// Creating the cutted area
			Rectangle area		= new Rectangle(pos		  , size_2		);
			Rectangle area_2rev	= new Rectangle(pos_2_rev , size_2_rev	);
			Rectangle area_2rev2	= new Rectangle(pos_2_rev2, size_2_rev2	);
			Rectangle area_4	= new Rectangle(pos_4	  , size_4		);


			// Each piece is written to this picture file in turn
			image_path						= DocumentEditor.getImagePath ();


			// Starting cutted
			if ((size_4.Width > size.Height && size_4.Height > size.Height) || (size_4.Width > size.Width && size_4.Height > size.Width))
			{
				if (bound.Width > bound.Height)
					landscape = true;
				// Reached when both sides of a quarter exceed the area height, or both exceed the
				// area width. The bitmap is then sent as four quadrants, in the order top-left,
				// top-right, bottom-left, bottom-right.
				nbImages += SendPieceToWord(wordDocumentEditor, src, area);
				nbImages += SendPieceToWord(wordDocumentEditor, src, area_2rev);
				nbImages += SendPieceToWord(wordDocumentEditor, src, area_2rev2);
				nbImages += SendPieceToWord(wordDocumentEditor, src, area_4);
			}
			else if (bound.Width <= size.Width && bound.Height <= size.Height)
				nbImages += SendPieceToWord(wordDocumentEditor, src, bound);
			else if (bound.Width <= size.Height && bound.Height <= size.Width)
			{
				// The whole bitmap fits only with the area's sides swapped: its width is within
				// the area height and its height within the area width.
				landscape = true;
				nbImages += SendPieceToWord(wordDocumentEditor, src, bound);
			}
			else if (size_2_rev2.Height <= size.Height && bound.Width <= size.Width)
			{
				// The full width fits and the taller half fits the area height, so the bitmap is
				// sent as a top strip and a bottom strip.
				nbImages += SendPieceToWord(wordDocumentEditor, src, new Rectangle (pos, new Size(bound.Width, size_2.Height)));
				nbImages += SendPieceToWord(wordDocumentEditor, src, new Rectangle (pos_2_rev2, new Size(bound.Width, size_2_rev2.Height)));
			}
			else if ((size_2_rev.Width <= size.Width && bound.Height <= size.Height) || 
				(size_2_rev.Width <= size.Height && bound.Width <= size.Height))
			{
				// The wider half fits with the full height, either in the upright area or with its
				// sides swapped, so the bitmap is sent as a left strip and a right strip.
				nbImages += SendPieceToWord(wordDocumentEditor, src, new Rectangle (pos, new Size(size_2.Width, bound.Height)));
				nbImages += SendPieceToWord(wordDocumentEditor, src, new Rectangle (pos_2_rev, new Size(size_2_rev.Width, bound.Height)));
			}
			else if (size_2_rev2.Height <= size.Width && bound.Height <= size.Height)
			{
				// The bitmap is split into top and bottom strips, as above, when the taller half
				// fits the area width and the full height fits the area height.
				landscape = true;
				nbImages += SendPieceToWord(wordDocumentEditor, src, new Rectangle (pos, new Size(bound.Width, size_2.Height)));
				nbImages += SendPieceToWord(wordDocumentEditor, src, new Rectangle (pos_2_rev2, new Size(bound.Width, size_2_rev2.Height)));
			}
			else
			{
				// When no test matches, the whole bitmap is sent as a single image.
				if (bound.Width > bound.Height)
					landscape = true;
				nbImages += SendPieceToWord(wordDocumentEditor, src, bound);
			}


			// The temporary picture is removed here once every piece has been inserted.
			if (File.Exists(image_path))
				File.Delete (image_path);
		}

		private void ExportToPrinter()
		{
			// The document is printed only if the user confirms the print dialog.
			if(printDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					printDocument.Print();
				}
				catch
				{
					// Any exception raised while printing is reported in a localized error box
					// rather than passed to the caller.
					MessageBox.Show( XmlLabelHandler.GetMsg("Error.Print"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void ExportToClipBoard()
		{
			// The form's device context serves only as the reference for creating the enhanced
			// metafile. It is released and disposed straight afterwards.
			Graphics g     = this.CreateGraphics();
			IntPtr ipHdc   = g.GetHdc();
			Metafile metafile   = new Metafile(ipHdc, EmfType.EmfOnly);
			g.ReleaseHdc(ipHdc);
			g.Dispose();

			// Drawing onto this Graphics records into the metafile. PaintPanel still renders into
			// the back buffer and then copies the bitmap in.
			g = Graphics.FromImage(metafile);

			// Keep the current label disposition
			Graphic2DTextList backupLabel = (Graphic2DTextList)_bestLabelDisposition.Clone();

			// Forces a fresh layout and annealing at the export font for the recorded image.
			_labelListUpdate = true;
			PaintPanel(g, _exportFont, 0, 0);

			// Restore the old label disposition
			_needRepaint = true;
			// Puts the screen layout back. Because LabelCalculation has already cleared
			// _needLabelCalculation, the repaint at the screen font triggered by _needRepaint only
			// redraws the restored positions and does not compute new ones.
			_bestLabelDisposition = backupLabel;
			if (_bestLabelDisposition.Count != 0)
				using (Graphics panelGraphics = Graphics.FromHwnd(graphPanel.Handle))
					PaintPanel(panelGraphics, _font, 0, 0);

			g.Dispose();

			IntPtr hWnd = this.Handle;
			// If the clipboard cannot be opened, nothing is copied and the method simply returns.
			if(!Win32.OpenClipboard(hWnd))
				return;

			// Remove any clipboard data
			Win32.EmptyClipboard();

			// Get the enhanced metafile handle
			IntPtr hEmf = metafile.GetHenhmetafile();

			// Store it in the clipboard
			Win32.SetClipboardData(Win32.CF_ENHMETAFILE, hEmf);

			// Close the clipboard again to let other apps get to it
			Win32.CloseClipboard();
		}

		private void SendToClipboard(IntPtr data, int type)
		{
			// Same clipboard sequence as ExportToClipBoard, but for any handle and format, with
			// panelContainer as the clipboard owner.
			if(!Win32.OpenClipboard(panelContainer.Handle))
				return;

			// Change Clipboard content
			Win32.EmptyClipboard();
			Win32.SetClipboardData(type, data);

			// Close the clipboard again to let other apps get to it
			Win32.CloseClipboard();
		}

		/// <summary>
		/// Inverse a boolean and check or not the menuItem
		/// </summary>
		/// <param name="flag">Boolean to set</param>
		/// <param name="menuItem">Menu to check (or not)</param>
		private void ToggleFlagAndUpdate(ref bool flag, MenuItem menuItem)
		{
			// Flips the option, mirrors it in the menu check mark, and forces a redraw without a
			// new layout.
			flag = !flag;
			menuItem.Checked = flag;
			_needRepaint = true;
			graphPanel.Refresh();
		}


		/// <summary>
		/// All refresh options
		/// </summary>
		private void SetOptions()
		{
			// Copies the shared display settings into the fields that painting reads. UpdateData
			// calls this before each repaint.
			_highQualityRendering	= GraphAdaptatorPlan.HighQuality;
			_showGrid				= GraphAdaptatorPlan.ShowGrid   ;
			_showLabelBorder		= GraphAdaptatorPlan.ShowLabelBorder;
			_showLinks				= GraphAdaptatorPlan.ShowLinks     ;
			_showShadows			= GraphAdaptatorPlan.ShowShadows;
			_showRect				= GraphAdaptatorPlan.ShowPlanBounds;
			_font					= GraphAdaptatorPlan.Font;
			// Resetting the export font here means a zoom-adjusted export font set earlier is
			// lost.
			_exportFont				= _font;		// this does not save the size for export
		}

		/// <summary>
		/// Comparison method
		/// </summary>
		/// <param name="first">Element</param>
		/// <param name="second">Element</param>
		/// <returns>Integer</returns>
		private int ComparisonMethod(Object first, Object second)
		{
			// Both Pairs must hold a boxed double in Second, or the casts throw. The result is the
			// reverse of ascending numeric order, so a sort that follows the usual comparison
			// convention places the largest values first.
			double a = (double)((Pair)first).Second;
			double b = (double)((Pair)second).Second;

			if(a < b)       return 1;
			else if(a > b)  return -1;
			else			return 0;
		}

		/// <summary>
		/// Calcul the covered surface by label from labelList at index `index`
		/// </summary>
		/// <param name="label">Graphic2DText</param>
		/// <param name="labelList">List of labels</param>
		/// <param name="avoid">Index to ignore</param>
		/// <param name="nbCollision">Number of collision</param>
		/// <returns>Surface covered in pixels</returns>
		private float SurfaceCoveredBy(Graphic2DText label, Graphic2DTextList labelList, int avoid, ref int nbCollision)
		{
			// Sums the overlap area between this label's rectangle and every other label's
			// rectangle, each enlarged by the shadow offset. It also counts how many rectangles
			// overlap and checks whether a point dot falls under a label.
			float surface				= 0;
			float s;
			// The dot has a diameter of half the font size, so dot12 is its radius. The tests
			// below check the dot's edges at the center plus or minus dot12.
			float sizeDot				= _font.Size / 2;
			float dot12					= sizeDot/2;
			bool  overlapped			= false;
			int nbElement				= labelList.Count;
			int shadow					= (_showShadows? _shadow : 0);
			int dotHitsX, dotHitsY;
			Graphic2DText label2;
			PointF inter				= new PointF(0, 0);
			PointF point1, point2, point3, point4;
			point1						= label.PointPosition;
			point2						= label.LabelPosition;

			// Reset the number of collisions
			nbCollision					= 0;

			//compute collision
			for(int i = 0; i < nbElement; i++)
			{
				// Skips the label's own slot so that it does not collide with itself.
				if(avoid == i)
					continue;

				// The hit counters and the overlap extents are reset for each other label.
				dotHitsX = dotHitsY				= 0;
				inter.X					= inter.Y = 0;
				label2					= labelList.Get(i);
				point3					= label2.PointPosition;
				point4					= label2.LabelPosition;

				// Calccul des recouvrements
				if(point4.X >= point2.X && point4.X <= (point2.X + label.Width+shadow))
					inter.X = Math.Min((point2.X + label.Width+shadow) - point4.X, label2.Width + shadow);
				else if(point2.X >= point4.X && point2.X <= (point4.X + label2.Width+shadow))
					inter.X = Math.Min(point4.X + label2.Width+shadow- point2.X, label.Width + shadow);

				// For each axis, whichever rectangle starts first determines the overlap length,
				// which is capped by the other rectangle's size. For example, x=10 with width 40,
				// a second label at x=40 with width 30, and shadow 3 give min(53-40, 33) = 13.
				if(point4.Y >= point2.Y && point4.Y <= point2.Y + label.Height + shadow)
					inter.Y = Math.Min((point2.Y + label.Height + shadow) - point4.Y, label2.Height + shadow);
				else if(point2.Y >= point4.Y && point2.Y <= point4.Y + label2.Height + shadow)
					inter.Y = Math.Min(point4.Y + label2.Height + shadow - point2.Y, label.Height + shadow);
				//FIN

				// Calccule des points sur la parabole
				if(point1.X - dot12 >= point4.X && point1.X - dot12 <= point4.X + label2.Width + shadow)
					dotHitsX++;
				else if(point3.X - dot12 >= point2.X && point3.X - dot12 <= point2.X + label.Width + shadow)
					dotHitsX++;

				// The dot of either label is tested against the other label's rectangle along each
				// axis separately.
				if(point1.Y - dot12 >= point4.Y && point1.Y - dot12 <= point4.Y + label2.Height + shadow)
					dotHitsY++;
				else if(point3.Y - dot12 >= point2.Y && point3.Y - dot12 <= point2.Y + label.Height + shadow)
					dotHitsY++;
				//FIN

				// Calccul des points sur le cercle
				if(point1.X + dot12 >= point4.X && point1.X + dot12 <= point4.X + label2.Width + shadow)
					dotHitsX++;
				else if(point3.X + dot12 >= point2.X && point3.X + dot12 <= point2.X + label.Width + shadow)
					dotHitsX++;

				// The edge on the other side of the dot is tested in the same way.
				if(point1.Y + dot12 >= point4.Y && point1.Y + dot12 <= point4.Y + label2.Height + shadow)
					dotHitsY++;
				else if(point3.Y + dot12 >= point2.Y && point3.Y + dot12 <= point2.Y + label.Height + shadow)
					dotHitsY++;
				//FIN

				s = inter.X * inter.Y;

				// Any pair with a non-zero overlap area counts as one collision.
				if(s!=0)
					nbCollision++;

				// A hit on both axes counts as a dot lying under a label. The hits need not come
				// from the same test.
				if(dotHitsX != 0 && dotHitsY != 0)
					overlapped	= true;

				surface += s;
			}

			// -1 is a sentinel for "a point is hidden". PlaceLabel uses it to retry, and it
			// overrides the collision count.
			if(overlapped)
				nbCollision = -1;

			return surface;
		}

		/// <summary>
		/// Calccule the covered surface for all label
		/// </summary>
		/// <param name="lst">label list</param>
		/// <returns>Surface covered in pixels</returns>
		private float SurfaceCoveredBy(Graphic2DTextList lst)
		{
			// Total overlap of the whole layout. Each overlapping pair is counted twice, once from
			// each side.
			float surface = 0;
			int i = -1;
			int nbCollision = 0;

			// i starts at -1, so ++i passes each label's own index as the slot to skip.
			foreach(Graphic2DText label in lst)
				surface += SurfaceCoveredBy(label, lst, ++i, ref nbCollision);

			return surface;
		}

		/// <summary>
		/// Initialize backBufferImage with new size, devired by last Size
		/// </summary>
		/// <param name="width">Width</param>
		/// <param name="height">Height</param>
		private void BackBufferInitialize(int width, int height)
		{
			// A zero-sized panel, such as a minimized one, keeps the old buffer, because a Bitmap
			// cannot have a zero dimension.
			if(width != 0 && height != 0)
			{
				if(_backBufferImage != null)
					_backBufferImage.Dispose();

				_backBufferImage = new Bitmap(width, height, PixelFormat.Format24bppRgb);
				BackBufferClear();
			}
		}

		/// <summary>
		/// Clear the first bitmap
		/// </summary>
		private void BackBufferClear()
		{
			Graphics g = Graphics.FromImage(_backBufferImage);

			// Fills the buffer with white by drawing one white line per pixel row.
			for(int ctrY = 0; ctrY < _backBufferImage.Height; ++ ctrY)
				g.DrawLine(Pens.White, new Point(0, ctrY), new Point(_backBufferImage.Width - 1, ctrY));

			g.Dispose();
		}

		private float CalcMu(float p1, float p2, float pCalc)
		{
			// Position of pCalc along the segment p1→p2, where 0 means p1 and 1 means p2. For
			// example, p1=10, p2=20, pCalc=15 gives 0.5. Callers must ensure p1 != p2.
			return (pCalc - p1) / (p2 - p1);
		}

		private bool DoesIntersect(Graphic2DText label, PointF p1, PointF p2)
		{
			// Uses the bottom-left and top-right corners of a box anchored at the point position
			// with the label's size.
			PointF p3 = new PointF(label.PointPosition.X, label.PointPosition.Y + label.Height);
			PointF p4 = new PointF(label.PointPosition.X + label.Width, label.PointPosition.Y);
			float mu;

			// Between the lower and the bottom edge ?
			if(p1.Y != p2.Y)
			{
				// Along any axis where the segment is not flat, both corners must fall inside the
				// segment's range, with mu between 0 and 1, or the result is false.
				mu = CalcMu(p1.Y, p2.Y, p3.Y);
				if(mu < 0 || mu > 1)
					return false;

				mu = CalcMu(p1.Y, p2.Y, p4.Y);
				if(mu < 0 || mu > 1)
					return false;
			}

			// Between the left and the right edge ?
			if(p1.X != p2.X)
			{
				mu = CalcMu(p1.X, p2.X, p3.X);
				if(mu < 0 || mu > 1)
					return false;

				mu = CalcMu(p1.X, p2.X, p4.X);
				if(mu < 0 || mu > 1)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Calccul best disposition
		/// </summary>
		/// <param name="g">GDI+ Environment</param>
		/// <param name="bounds">Bounds to use for disposition</param>
		/// <param name="font">Current font</param>
		private void LabelListUpdate(Graphics g, Rectangle bounds, Font font)
		{
			_bestLabelDisposition.Clear();

			// The first list, scaled from the unit square to the bounds, starts the combined
			// layout. Later lists are appended to this same object.
			Graphic2DTextList g2d_1 = new Graphic2DTextList(_graphic2DList[0]);
			g2d_1.Transform(bounds.Width, bounds.Height);
			_bestLabelDisposition = g2d_1;

			//if rate between two element is minimum
			//we translate til they match
			if(_planTypeIsMove)
			{
				// One running total per point of the first list, all starting at 0.
				_sumLength.Clear();
				for(int i = 0; i < g2d_1.Count; i ++)
					_sumLength.Add(new Pair(i, (double)0));

				Graphic2DTextList g2d;

				//go throught ecah element
				for(int n = 1; n < _nbPlan; n++, g2d_1 = g2d)
				{
					PointF p1;
					PointF p2;
					g2d = new Graphic2DTextList(_graphic2DList[n]);
					g2d.Transform(bounds.Width, bounds.Height);
					ArrayList lengths = new ArrayList();

					for(int i = 0; i < g2d_1.Count; i ++)
					{
						// Points with the same index in different lists are treated as the same
						// item, so every list must have the same count and order.
						p1 = g2d_1.Get(i).PointPosition;
						p2 = g2d.Get(i).PointPosition;

						// Squared distance between the two positions. For example, (10,20) and
						// (13,24) give 9 + 16 = 25.
						lengths.Add(new Pair(
							i, 
							Math.Pow((double)(p1.X - p2.X), 2) + 
							Math.Pow((double)(p1.Y - p2.Y), 2)));

						Pair pair	= (Pair)_sumLength[i];
						// Adds this step's displacement to the point's running total.
						pair.Second	= (double)pair.Second + (double)((Pair)lengths[i]).Second;
					}

					Sort.BubbleSort(lengths, new Sort.ComparisonDelegate(ComparisonMethod));
					_lineLength.Add(lengths);
					_bestLabelDisposition.AddRange(g2d);
				}

				// Puts the points that moved most, summed over all steps, first. PaintLabels shows
				// only a leading share of them.
				Sort.BubbleSort(_sumLength, new Sort.ComparisonDelegate(ComparisonMethod));
			}

			// Moves the scaled unit coordinates into the plot rectangle on the panel.
			_bestLabelDisposition.Translate(bounds.Left, bounds.Top);

			foreach(Graphic2DText g2d in _bestLabelDisposition)
			{
				// The label size depends on the font, so it must be measured again whenever the
				// font or zoom changes.
				g2d.Size = g.MeasureString(g2d.Text, font);
				g2d.MoveAway(12 );
				g2d.CalcGoodAngles(bounds);
			}

			// A new layout always needs a new annealing pass before it is drawn.
			_needLabelCalculation = true;
		}

		private bool LabelNotIn(Graphic2DText label, RectangleF zone)
		{
			PointF p1 = label.LabelPosition;
			PointF p2 = new PointF(p1.X + label.Width, p1.Y + label.Height);

			// Returns false only when both corners of the label rectangle lie inside the zone, so
			// a label that sticks out on any side counts as outside.
			return (p1.X >= zone.Left && p1.X <= zone.Right		&&
				p2.X >= zone.Left && p2.X <= zone.Right		&&
				p1.Y >= zone.Top && p1.Y <= zone.Bottom		&& 
				p2.Y >= zone.Top && p2.Y <= zone.Bottom)		? false : true;
		}

		private float PlaceLabel(Graphic2DText label, Graphic2DTextList labelList, int index, RectangleF zone, Random rnd, bool move, int moveAway)
		{
			// Both counters start at -1 so that the ++ tests allow exactly 10 tries. nbLoopIn is
			// shared by all outer passes, so the combined in-zone retries are capped at 10.
			int nbLoopIn	= -1;
			int nbLoopNo	= -1;
			int nbCollision	= 0;

			float s;

			while (true)
			{
				// On the very first placement, with move false and moveAway 0, the label keeps its
				// position for the first evaluation.
				if (move || moveAway != 0)
				{
					// In move mode, the label is pushed out to a random distance between 12 and 11
					// + moveAway before its angle is drawn again.
					if (move)
						label.MoveAway (12 + rnd.Next(moveAway));

					label.Random(rnd);
				}

				// Redraws the label until it lies inside the zone, or until the shared 10-try
				// budget runs out.
				while(LabelNotIn(label, zone) && ++nbLoopIn < 10)
				{
					if (move)
						label.MoveAway(12 + rnd.Next(moveAway));

					label.Random(rnd);
				}

				s = SurfaceCoveredBy(label, labelList, index, ref nbCollision);
				// The loop stops once no dot is hidden, or after 10 extra passes. Either way s
				// holds the overlap of the last tested position.
				if (nbCollision != -1 || ++nbLoopNo >= 10)
					break;
				// A hidden dot in non-move mode turns on randomization for the next pass.
				if (!move)
					moveAway	= 1;
			}

			// If the in-zone budget ran out, up to 20 further tries are made to bring the label
			// back inside the zone.
			if (nbLoopIn >= 10)
			{
				nbLoopIn = -1;
				while(LabelNotIn(label, zone) && ++nbLoopIn < 20)
				{
					if (move)
						label.MoveAway(12 + rnd.Next(moveAway));

					label.Random(rnd);
				}
			}

			return s;
		}

		/// <summary>
		/// Label calculation whith simulated annealing
		/// </summary>
		/// <param name="zone">Bounds</param>
		private void LabelCalculation(RectangleF zone)
		{
			int i, nb, m;
			float[] E = new float [_bestLabelDisposition.Count];
			// Seeded from the clock, so two runs on the same data can give different layouts.
			Random rnd = new Random((int)DateTime.Now.Ticks);
			this.Cursor = Cursors.WaitCursor;

			// Without moved labels, only the first list's labels, which are the first Count /
			// _nbPlan entries, are optimized.
			if(_showMovedLabel)
				nb = _bestLabelDisposition.Count;
			else
				nb = _bestLabelDisposition.Count / _nbPlan;

			// Gives every label a starting angle of 45 degrees, including those that are not laid
			// out below.
			foreach (Graphic2DText label in _bestLabelDisposition)
				label.SetAngle (45);

			// Each label's first placement fills E[i] with its starting overlap, which is its
			// energy in the annealing.
			for (i = 0; i < nb; ++i)
				E[i] = PlaceLabel(_bestLabelDisposition.Get(i), _bestLabelDisposition, i, zone, rnd, false, 0);


			int j = 1;
			bool change;
			// The move amplitude is zone.Width / j, so it grows as j counts down. With a 500-pixel
			// zone it is 6 at j=74 and 250 at j=2.
			float s2, Ep, SmallestGain = zone.Width;

			// Cooling starts at 2000 and multiplies by 0.9 per step until the temperature drops
			// below 1.
			float T0		= 2000, T100 = 0.9f;
			Graphic2DText current = new Graphic2DText("Virtual label");
			Graphic2DText trial = current.Clone();


			// The number of cooling steps is ceil(ln 1999 / -ln 0.9) = ceil(72.1) = 73, so j
			// starts at 74. m = 73 / 12 = 6, so only the last steps, j=6 down to 2, move labels
			// outward as well as re-angling them.
			j	= (int)Math.Ceiling(-Math.Log(T0-1)/Math.Log(T100));
			m	= j/12;
			j++;

			for (float T = T0; T >= 1; T *= T100, j--)
			{
				// Each temperature tries nb randomly chosen labels, and the same label may be
				// chosen more than once.
				for (int n = 0; n < nb; ++n)
				{
					i = rnd.Next(nb);
					current = _bestLabelDisposition.Get(i);
					// The candidate is a clone, so the stored label is unchanged unless the move
					// is accepted. The stored label still sits in the list, but its index is
					// skipped in the overlap test.
					trial = current.Clone();

					Ep = PlaceLabel(trial, _bestLabelDisposition, i, zone, rnd, (j <= m), (int)(SmallestGain/j));
					// Change in overlap energy. A zero change leaves the label as it is.
					s2 = Ep - E[i];

					if (s2 == 0)
						continue;

					// Metropolis rule. A worse move is accepted with probability about exp(-s2/T).
					// For s2=100, T=2000 gives about 951 in 1000, while T=10 gives about 0.045, so
					// only a draw of 0 accepts.
					change = rnd.Next(1000)
						<= Math.Exp(-s2/T) * 1000;

					if (s2 < 0 || change)
					{
						// Copies the accepted candidate into the label object held by the layout.
						current.Copy (trial);
						E[i] = Ep;
					}
				}
			}

			_needLabelCalculation = false;

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Paint all for the panel
		/// </summary>
		/// <param name="g">GDI+ Environment</param>
		/// <param name="font">Font to use</param>
		/// <param name="marginLeft">Width befor title</param>
		/// <param name="marginTop">Height befor title</param>
		private void PaintPanel(Graphics g, Font font, int marginLeft, int marginTop)
		{
			// All drawing goes to the back buffer. The target Graphics receives only the finished
			// bitmap.
			Graphics bitmapGraph = Graphics.FromImage(_backBufferImage);

			if(_highQualityRendering)
			{
				g.InterpolationMode		 = InterpolationMode.HighQualityBicubic;
				g.SmoothingMode			 = SmoothingMode.AntiAlias;
				bitmapGraph.InterpolationMode	 = InterpolationMode.HighQualityBicubic;
				bitmapGraph.SmoothingMode		 = SmoothingMode.AntiAlias;
			}

			// With no lists, or with nothing flagged, the existing buffer is just copied again.
			if(_nbPlan != 0 && (_needRepaint || _labelListUpdate || _needLabelCalculation))
			{
				BackBufferClear();

				// Plot bounds. The left margin is the width of "X". The top margin is the height
				// of "Y", plus the title height and _titleSpace. The right margin is twice the
				// width of "Y", and the bottom margin is twice the height of "X".
				Rectangle ptBounds = new Rectangle(
					bitmapGraph.MeasureString("X", font).ToSize().Width + marginLeft, 
					bitmapGraph.MeasureString("Y", font).ToSize().Height + 
					bitmapGraph.MeasureString(this.Text, font).ToSize().Height + _titleSpace + marginTop, 
					graphPanel.ClientSize.Width - 
					bitmapGraph.MeasureString("Y", font).ToSize().Width * 2 - marginLeft, 
					graphPanel.ClientSize.Height - 
					bitmapGraph.MeasureString("X", font).ToSize().Height * 2 - 
					bitmapGraph.MeasureString(this.Text, font).ToSize().Height - _titleSpace - marginTop);

				// LabelListUpdate sets _needLabelCalculation, so a rebuilt layout is always
				// annealed within the same paint.
				if(_labelListUpdate)
					LabelListUpdate(bitmapGraph, ptBounds, font);

				if(_needLabelCalculation)
					LabelCalculation(ptBounds);

				if(_labelListUpdate)
					_labelListUpdate = false;

				// Extents of the placed layout. The grid's center lines are drawn at the middle of
				// this rectangle rather than the middle of the plot bounds.
				PointF  a = new PointF(_bestLabelDisposition.MinX, _bestLabelDisposition.MinY);
				PointF  b = new PointF(_bestLabelDisposition.MaxX, _bestLabelDisposition.MaxY);

				Rectangle ptBoundsReal = new Rectangle((int)a.X, (int)a.Y, (int)(b.X - a.X), (int)(b.Y - a.Y));
				PaintGrid(bitmapGraph, ptBounds, ptBoundsReal, font);

				PaintTitle(bitmapGraph, font, this.Text, marginLeft, marginTop);

				if(_nbPlan != 0)
					PaintLabels(_bestLabelDisposition, bitmapGraph, font);

				StringFormat  strFormat = new StringFormat(StringFormatFlags.DirectionVertical);
				strFormat.Alignment = StringAlignment.Far;

				bitmapGraph.DrawString(_copyright, 
					_fontCopyright, Brushes.Black, 
					graphPanel.ClientSize.Width - ptBounds.Left, 
					ptBounds.Bottom, strFormat);
			}

			g.DrawImageUnscaled(_backBufferImage, 0, 0);
			bitmapGraph.Dispose();

			// Clears the flag so that later paints skip the redraw until something changes.
			_needRepaint = false;
		}

		/// <summary>
		/// Paint titles and there link lines
		/// </summary>
		/// <param name="labels">Labels</param>
		/// <param name="g">GDI+ Environment</param>
		/// <param name="font">Font to use</param>
		private void PaintLabels(Graphic2DTextList labels, Graphics g, Font font)
		{
			int nbLabels	= labels.Count;

			// Dotted pattern, 1 unit on and 1.5 off, for the leader lines from points to labels.
			// It is reassigned before each use.
			float[] dashPattern = {1.0F, 1.5F};
			Pen penReal = new Pen(Color.Black, 1);
			penReal.DashStyle = DashStyle.Custom;
			penReal.DashPattern = dashPattern;

			Graphic2DText label;
			Graphic2DText label2;

			// Hot zones are rebuilt from scratch, because PaintLabel adds one for every label it
			// draws.
			_hotZoneList.Clear();
			//if type of graphic is plan type
			//we paint evry big links that unify the two plan
			if(_planTypeIsMove)
			{
				// Handles each consecutive pair of lists i and i+1, reusing the same point ranking
				// from _sumLength.
				for(int i = 0; i < _nbPlan - 1; i++)
				{
					// Truncates the share. For example, 0.75 of 10 points shows 7.
					int nbShown		= (int)(_percent * _sumLength.Count);

					for(int j = 0 ; j < nbShown; j++)
					{
						int idx			= (int)((Pair)_sumLength[j]).First;
						// Point idx of list i sits at idx + i * nbLabels / _nbPlan. With 80 labels
						// in 2 lists, point 5 of the second list is at 45.
						label			= labels.Get(idx + i * nbLabels / _nbPlan);

						label2			= labels.Get(idx + (i + 1) * nbLabels / _nbPlan);

						// Blue dotted line joining the point's position in the two lists.
						if(_showLinks)
							DrawLinkLine(g, label.PointPositionInt, label2.PointPositionInt);

						// there is the point and the title at the end of it (vector)
						if(i == 0 || _showMovedLabel)
						{
							// Leader line from the point to its label, followed by a gray offset
							// copy as its shadow.
							dashPattern[0]	=1.0F;
							dashPattern[1]	=1.5F;
							penReal.DashStyle = DashStyle.Custom;
							penReal.DashPattern = dashPattern;
							penReal.Color	= Color.Black;
							g.DrawLine(penReal, label.PointPosition, label.LinkPoint);
							penReal.Color	= Color.Gray;
							if(_showShadows)
								g.DrawLine(penReal, label.PointPosition.X + _shadow, label.PointPosition.Y + _shadow, label.LinkPoint.X + _shadow, label.LinkPoint.Y + _shadow);
						}

						if(_showMovedLabel)
						{
							dashPattern[0]	= 1.0F;
							dashPattern[1]	= 1.5F;
							penReal.DashStyle = DashStyle.Custom;
							penReal.DashPattern = dashPattern;
							penReal.Color	= Color.Black;
							g.DrawLine(penReal, label2.PointPosition, label2.LinkPoint);
							penReal.Color	= Color.Gray;
							if(_showShadows)
								g.DrawLine(penReal, label2.PointPosition.X + _shadow, label2.PointPosition.Y + _shadow, label2.LinkPoint.X + _shadow, label2.LinkPoint.Y + _shadow);
						}
					}

					// Labels are painted in a second loop so that they are drawn over every line
					// of this pair.
					for(int j = 0 ; j < nbShown; j++)
					{
						int idx	= (int)((Pair)_sumLength[j]).First;
						label	= labels.Get(idx + i * nbLabels/ _nbPlan);
						label2	= labels.Get(idx + (i + 1) * nbLabels/ _nbPlan);

						if(i == 0 || _showMovedLabel)
							PaintLabel(g, label, font, 
							label.BackColor, Color.Black);

						if(_showMovedLabel)
							PaintLabel(g, label2, font, 
							label2.BackColor, Color.Black);
					}
				}
			}
			//if not a plan
			else
			{
				// Without move mode, every label gets a leader line first and is then painted over
				// all the lines.
				for(int i = 0 ; i < nbLabels; i++)
				{
					label = labels.Get(i);
					dashPattern[0]	   = 1.0F;
					dashPattern[1]	   = 1.5F;
					penReal.DashStyle  = DashStyle.Custom;
					penReal.DashPattern= dashPattern;

					penReal.Color	   = Color.Black;
					g.DrawLine(penReal, label.PointPosition, label.LinkPoint);
					penReal.Color	   = Color.Gray;
					if(_showShadows)
						g.DrawLine(penReal, label.PointPosition.X + _shadow, label.PointPosition.Y + _shadow, label.LinkPoint.X + _shadow, label.LinkPoint.Y + _shadow);
				}

				for(int i = 0 ; i < nbLabels; i++)
				{
					label = labels.Get(i);

					PaintLabel(g, label, font, 
						label.BackColor, Color.Black);
				}
			}
		}

		private void PaintLabel(Graphics g, Graphic2DText label, Font font, Color backColor, Color labelBorder)
		{
			// The dot's diameter is half the font size and it is centered on the point, so it
			// scales with zoom.
			SolidBrush brush		= new SolidBrush(backColor);
			Pen pen					= new Pen(labelBorder);
			Rectangle textRectangle = new Rectangle(
				label.LabelPositionInt.X, 
				label.LabelPositionInt.Y, 
				(int)label.Width, 
				(int)label.Height);
			float  sizeDot			= font.Size / 2;
			float  dot12			= sizeDot / 2;
				
			if(_showShadows)
				g.FillEllipse(Brushes.Gray, label.PointPosition.X - dot12 + _shadow , 
					label.PointPosition.Y - dot12 + _shadow, sizeDot, sizeDot);

			g.FillEllipse(brush, label.PointPosition.X - dot12, 
				label.PointPosition.Y - dot12, sizeDot, sizeDot);
			g.DrawEllipse(pen, label.PointPosition.X - dot12, 
				label.PointPosition.Y - dot12, sizeDot, sizeDot);

			if(_showLabelBorder)
			{
				if(_showShadows)
				{
					// The shadow is two gray strips along the bottom and right edges, offset by
					// _shadow.
					g.FillRectangle(Brushes.Gray, textRectangle.X + _shadow, 
						textRectangle.Y + textRectangle.Height, textRectangle.Width, _shadow);
					
					g.FillRectangle(Brushes.Gray, textRectangle.X + textRectangle.Width, 
						textRectangle.Y + _shadow, _shadow, textRectangle.Height - _shadow + 1);
				}

				g.FillRectangle(brush, textRectangle);
				g.DrawRectangle(pen, textRectangle);
			}

			g.DrawString(label.Text, font, Brushes.Black, 
				textRectangle.Location.X, 
				textRectangle.Location.Y);
			brush.Dispose();
			pen.Dispose();

			// Every call adds a zone, including the repaints made when a hovered label is
			// highlighted.
			_hotZoneList.Add(new HotZones.HotZone(textRectangle, label.Text));
		}

		/// <summary>
		/// Paint axis and square
		/// </summary>
		/// <param name="g">GDI+ Environment</param>
		/// <param name="labelBounds">Bounds of window</param>
		/// <param name="ptBounds">bounds of axis</param>
		/// <param name="font">font to use</param>
		private void PaintGrid(Graphics g, Rectangle labelBounds, Rectangle ptBounds, Font font)
		{
			// labelBounds is the plot area and ptBounds is the extent of the placed labels. The
			// frame uses the first, and the center lines use the middle of the second.
			if(_showRect)
				g.DrawRectangle(Pens.Black, labelBounds);

			// Show Grid
			if(_showGrid)
			{
				Pen pen = new Pen(Color.Gray);
				pen.DashStyle = DashStyle.Dash;

				// Vertical dashed line through the middle of the layout extents, running the full
				// plot height.
				g.DrawLine(pen, new Point(ptBounds.Left + ptBounds.Width/2, labelBounds.Top), 
					new Point(ptBounds.Left + ptBounds.Width/2, labelBounds.Bottom));

				g.DrawLine(pen, new Point(labelBounds.Left, ptBounds.Top + ptBounds.Height/2), 
					new Point(labelBounds.Right, ptBounds.Top + ptBounds.Height/2));
			}

			// Moves the origin left of the plot by the caption's height at mid-height. After a
			// 270-degree rotation the Y caption reads from bottom to top.
			g.TranslateTransform(labelBounds.Left - g.MeasureString(_yAxisCaption, font).Height, 
				labelBounds.Top + labelBounds.Height/2);
			g.RotateTransform(270);
			g.DrawString(_yAxisCaption, font, Brushes.Black, 0, 0);
			// The transform must be reset before the X caption is drawn, or that caption would be
			// rotated as well.
			g.ResetTransform();

			// Draw x axis title
			g.DrawString(_xAxisCaption, font, Brushes.Black, labelBounds.Left + 
				(labelBounds.Width)/2 - g.MeasureString(_xAxisCaption, font).Width/2, labelBounds.Bottom);
		}

		/// <summary>
		/// Draw a line between two points
		/// </summary>
		/// <param name="g">GDI+ Environment</param>
		/// <param name="p1">Point 1</param>
		/// <param name="p2">Point 2</param>
		private void DrawLinkLine(Graphics g, System.Drawing.Point p1, System.Drawing.Point p2)
		{
			Pen pen1			= new Pen(Brushes.DarkBlue, 1);
			float[] dashPattern = {1.0F, 2.0F};

			pen1.DashStyle		= DashStyle.Custom;
			pen1.DashPattern	= dashPattern;

			// A small 3-pixel dot marks each end of the link.
			g.FillEllipse(Brushes.Blue, p1.X - 1.5f, p1.Y - 1.5f, 3, 3);
			g.DrawLine(pen1, p1, p2);
			g.FillEllipse(Brushes.Blue, p2.X - 1.5f, p2.Y - 1.5f, 3, 3);
		}

		/// <summary>
		/// Paint titles
		/// </summary>
		/// <param name="g">GDI+ Environment</param>
		/// <param name="font">Font to use</param>
		/// <param name="title">Title</param>
		/// <param name="xAdd">Width before title</param>
		/// <param name="yAdd">Height before title</param>
		private void PaintTitle(Graphics g, Font font, string title, int xAdd, int yAdd)
		{
			Rectangle rectangle	= new Rectangle(new Point(xAdd, yAdd), graphPanel.ClientSize);

			Font titleFont = font;
			try
			{
				// Bold text 2 points larger. If the font cannot be created, for example because
				// the family has no bold style, the title falls back to the given font.
				titleFont	= new Font(font.FontFamily, font.Size + 2, FontStyle.Bold);
			}
			catch {}

			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;

			g.DrawString(title, titleFont, Brushes.Black, rectangle, stringFormat);
			// Only a font created here is disposed. The caller's font is left alone.
			if (titleFont != font)
				titleFont.Dispose();
		}


		private void graphPanel_SizeChanged(object sender, System.EventArgs e)
		{
			// A new panel size needs a buffer of the same size and a new layout scaled to the new
			// bounds.
			_labelListUpdate	= true;
			BackBufferInitialize(graphPanel.Width, graphPanel.Height);
			graphPanel.Refresh();
		}

		/// <summary>
		/// Event call each time graphPanel have to paint
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">GDI+ Environment</param>
		private void OnPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Painting waits until UpdateData has loaded the options.
			if(_readyToPaint)
				PaintPanel(e.Graphics, _font, 0, 0);
		}


		/// <summary>
		/// Event call when mouse down
		/// for clic handling
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">mouse arguments</param>
		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Text of the label under the pointer. The text "." is not treated as a label.
				string s = (string)_hotZoneList.GetDataAt(e.X, e.Y);
				if(s != null && s != ".")
				{
					// On cherche le type selectionné
					int n = _project.ActionList[s];

					// The label text is looked up first as an action, then as a policy, then as a
					// scenario. The first match opens its modal dialog, and no match does nothing.
					if(n != -1)
					{
						Elements.Action action = (Elements.Action)_project.ActionList[n];
						DialogAction d = new DialogAction(_project, action);
						d.ShowDialog();
					}
					else
					{
						n = _project.PolicyList[s];
						if(n != -1)
						{
							Policy policy = (Policy)_project.PolicyList[n];
							DialogPolicy d = new DialogPolicy(_project, policy);
							d.ShowDialog();
						}
						else
						{
							n = _project.ScenarioList[s];
							if(n != -1)
							{
								Scenario scenario = (Scenario)_project.ScenarioList[n];
								DialogScenario d = new DialogScenario(_project, scenario);
								d.ShowDialog();
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Event call when mouse move
		/// to change selected label
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void graphPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Text of the label under the pointer, if any, used to update the highlight.
			string s = (string)_hotZoneList.GetDataAt(e.X, e.Y);
			if(s != null && s != ".")
			{
				// On souligne le type selectionné
				int cpt = 0;
				// Finds the label's index by text in the first list. A label of a later list with
				// the same text maps to that same index.
				foreach(Graphic2DText g2d in _graphic2DList[0])
				{
					if(g2d.Text == s)
						break;
					cpt ++;
				}

				if(cpt < _graphic2DList[0].Count)
				{
					// Redraws only when the hovered label changes, which avoids flicker on every
					// mouse move.
					if(_selectedLabel != cpt)
					{
						// The highlight is drawn straight onto the panel, not into the back
						// buffer, so the next full paint erases it.
						Graphics panelGraphics = Graphics.FromHwnd(graphPanel.Handle);
						if(_selectedLabel != -1)
						{
							// Redraws the previous selection in its normal colors before the new
							// one is highlighted.
							PaintLabel(panelGraphics,
								_bestLabelDisposition.Get(_selectedLabel), _font, 
								_bestLabelDisposition.Get(_selectedLabel).BackColor, 
								Color.Black);

							if(_planTypeIsMove && ShowMovedLabel)
							{
								for(int i = 1 ; i < _nbPlan; i++)
								{
									// The same point in later lists sits at the selected index +
									// Count * i / _nbPlan.
									PaintLabel(panelGraphics,
										_bestLabelDisposition.Get(
										_selectedLabel + _bestLabelDisposition.Count * i/ _nbPlan), 
										_font, 
										_bestLabelDisposition.Get(
										_selectedLabel + _bestLabelDisposition.Count * i/ _nbPlan).BackColor, 
										Color.Black);
								}
							}
						}

						_selectedLabel = cpt;
						// The new selection is drawn with its select color and a gray border.
						PaintLabel(panelGraphics,
							_bestLabelDisposition.Get(_selectedLabel), _font, 
							_bestLabelDisposition.Get(_selectedLabel).SelectColor, 
							Color.Gray);

						if(_planTypeIsMove && ShowMovedLabel)
						{
							for(int i = 1 ; i < _nbPlan; i++)
							{
								PaintLabel(panelGraphics,
									_bestLabelDisposition.Get(
									_selectedLabel + _bestLabelDisposition.Count * i/ _nbPlan), 
									_font, 
									_bestLabelDisposition.Get(
									_selectedLabel + _bestLabelDisposition.Count * i/ _nbPlan).SelectColor, 
									Color.Gray);
							}
						}
						panelGraphics.Dispose();
					}
				}
			}
			else if(_selectedLabel != -1)
			{
				// The pointer has left every label, so the old highlight is cleared and the
				// selection reset.
				Graphics panelGraphics = Graphics.FromHwnd(graphPanel.Handle);
				PaintLabel(panelGraphics,
					_bestLabelDisposition.Get(_selectedLabel), _font, 
					_bestLabelDisposition.Get(_selectedLabel).BackColor, 
					Color.Black);

				if(_planTypeIsMove && ShowMovedLabel)
				{
					for(int i = 1 ; i < _nbPlan; i++)
					{
						PaintLabel(panelGraphics,
							_bestLabelDisposition.Get(
							_selectedLabel + _bestLabelDisposition.Count * i/ _nbPlan), 
							_font, 
							_bestLabelDisposition.Get(
							_selectedLabel + _bestLabelDisposition.Count * i/ _nbPlan).BackColor, 
							Color.Black);
					}
				}

				panelGraphics.Dispose();
				_selectedLabel = -1;
			}
		}

		/// <summary>
		/// Zoom plus : add 1 to size of all characters sizes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonZoomPlus_Click(object sender, System.EventArgs e)
		{
			// Each zoom-in enlarges the panel 1.5 times. For example, 558x494 becomes 837x741.
			float width		= graphPanel.Width;
			float height	= graphPanel.Height;
			ButtonZoomMinus.Enabled = true;

			width *= 1.5f;
			height *= 1.5f;
			try
			{
				// If the larger font cannot be created, the old font is kept and only the panel
				// grows.
				_font = new System.Drawing.Font(_font.FontFamily, _font.Size + 1);
			}
			catch {}
			_shadow ++;

			// Setting the size raises graphPanel_SizeChanged, which rebuilds the layout and
			// repaints.
			graphPanel.Size = new Size((int)width, (int)height);
		}

		/// <summary>
		/// Zoom minus : remove 1 to size of all characters sizes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonZoomMinus_Click(object sender, System.EventArgs e)
		{
			float width		= graphPanel.Width;
			float height	= graphPanel.Height;

			// Scaling by 2/3 undoes a zoom-in: 837 × 2/3 = 558. Truncation to int can lose a
			// pixel.
			width *= 2.0f/3;
			height *= 2.0f/3;

			try
			{
				_font = new Font(_font.FontFamily, _font.Size - 1);
			}
			catch{}

			// Zooming out further is blocked once the font has shrunk to 1 point or less.
			if(_font.Size <= 1)
				ButtonZoomMinus.Enabled = false;
			_shadow--;

			int width1 = (int)width;
			int height1 = (int)height;

			graphPanel.Size = new System.Drawing.Size(width1, height1);
		}

		private void menuItemCopier_Click(object sender, System.EventArgs e)
		{
			ExportToClipBoard();
		}

		/// <summary>
		/// Event of ToolBar item clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBarPlan_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Buttons are told apart by the Tag strings set in InitializeComponent.
			string buttonTag			= e.Button.Tag.ToString();

			// The properties view opens only when a PropertyDelegate has been supplied.
			if(buttonTag == "toolBarButtonView" && _propertyDelegate != null)
				_propertyDelegate(_graphAdaptator);
			else if(buttonTag == "toolBarButtonExport")
			{
				// Exports use the current, possibly zoomed, screen font.
				_exportFont = _font;
				ExportToClipBoard();
			}
			else if(buttonTag == "toolBarButtonExportWord")
			{
				_exportFont			= _font;
				SendToWord();
			}
			else if(buttonTag == "toolBarButtonPrint")
			{
				// Printing goes through Word. The graph is inserted into a project document, which
				// is closed and then printed.
				DocumentEditor word		= _project.CreateWordDocument(false); //on affiche pas la compte-rendu généré en Word
				SendToWord(word);
				word.Close();
				word.Print();
			}
		}

		//delegué pour les valeurs propres
		public delegate void PlanVPDelegate();

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
		}

		private void FormGraphPlan_Resize(object sender, System.EventArgs e)
		{
			// The panel grows or shrinks by the same amount as the form. For example, a form
			// widened from 600 to 650 adds 50 pixels to the panel.
			int  hDialogDiff		= this.Width  - _dialogSize.Width;
			int  vDialogDiff		= this.Height - _dialogSize.Height;
			this.SuspendLayout ();
			_dialogSize.Width		= this.Width ;
			_dialogSize.Height		= this.Height ;
			graphPanel.Size = new System.Drawing.Size (graphPanel.Width + hDialogDiff, graphPanel.Height + vDialogDiff);
			this.ResumeLayout ();
		}

		private void comboBoxPercent_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Drops the last character, the "%" of the list items. For example, "75%" becomes
			// 0.75. The chosen item is read, since Text still holds the previous value during
			// this event. A value that does not parse leaves the percentage as it was.
			string percentText = (string)comboBoxPercent.SelectedItem;
			percentText = percentText.Substring(0, percentText.Length - 1);
			try
			{
				_percent = int.Parse(percentText) / 100.0f;
				// Only the annealing is requested. The lists and rankings stay as they are, and
				// _percent takes effect in PaintLabels.
				_needLabelCalculation = true;
				graphPanel.Refresh();
			}
			catch(Exception) { }
		}


		private void comboBoxPercent_TextChanged(object sender, System.EventArgs e)
		{
			// Typed text is applied only after Enter. Both "40" and "40%" give 0.4, and text that
			// does not parse is ignored.
			if(_lastKey == 13)    // touche entrée
			{
				string percentText = (string)comboBoxPercent.Text.Clone();

				if(percentText[percentText.Length - 1] == '%') 
					percentText = percentText.Substring(0, percentText.Length - 1);

				try
				{
					_percent = int.Parse(percentText) / 100.0f;
					_needLabelCalculation = true;
					graphPanel.Refresh();
				}
				catch(Exception) { }
			}
		}

		private void comboBoxPercent_KeyDown(object sender, KeyEventArgs e)
		{
			// Records the key for comboBoxPercent_TextChanged, which runs after this handler.
			_lastKey = e.KeyValue;
		}

		private void FormGraphPlan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Any form repaint forces the next panel paint to redraw the back buffer instead of
			// just copying it.
			_needRepaint = true;
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Layout built by the Windows Forms designer. labelCopyright is not declared in this class
		/// and is inherited from FormGraph.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphPlan));
			this.graphPanel = new System.Windows.Forms.Panel();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.toolBarPlan = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.ButtonZoomMinus = new System.Windows.Forms.Button();
			this.ButtonZoomPlus = new System.Windows.Forms.Button();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.comboBoxPercent = new System.Windows.Forms.ComboBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.labelPercent = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonVP = new System.Windows.Forms.Button();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 551);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(562, 16);
			// 
			// graphPanel
			// 
			this.graphPanel.AutoScroll = true;
			this.graphPanel.BackColor = System.Drawing.Color.White;
			this.graphPanel.Location = new System.Drawing.Point(0, 0);
			this.graphPanel.Name = "graphPanel";
			this.graphPanel.Size = new System.Drawing.Size(558, 494);
			this.graphPanel.TabIndex = 0;
			this.graphPanel.SizeChanged += new System.EventHandler(this.graphPanel_SizeChanged);
			this.graphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			this.graphPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.graphPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.graphPanel_MouseMove);
			// 
			// fontDialog
			// 
			this.fontDialog.AllowScriptChange = false;
			this.fontDialog.AllowVerticalFonts = false;
			this.fontDialog.FontMustExist = true;
			this.fontDialog.MaxSize = 80;
			this.fontDialog.MinSize = 5;
			this.fontDialog.ScriptsOnly = true;
			// 
			// toolBarPlan
			// 
			this.toolBarPlan.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.toolBarButtonView,
																							this.toolBarButtonExport,
																							this.toolBarButtonExportWord,
																							this.toolBarButtonPrint});
			this.toolBarPlan.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBarPlan.DropDownArrows = true;
			this.toolBarPlan.ImageList = this.imageListToolBar;
			this.toolBarPlan.Location = new System.Drawing.Point(0, 0);
			this.toolBarPlan.Name = "toolBarPlan";
			this.toolBarPlan.ShowToolTips = true;
			this.toolBarPlan.Size = new System.Drawing.Size(562, 31);
			this.toolBarPlan.TabIndex = 0;
			this.toolBarPlan.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarPlan_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 0;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage...";
			// 
			// toolBarButtonExport
			// 
			this.toolBarButtonExport.ImageIndex = 1;
			this.toolBarButtonExport.Tag = "toolBarButtonExport";
			this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
			// 
			// toolBarButtonExportWord
			// 
			this.toolBarButtonExportWord.ImageIndex = 3;
			this.toolBarButtonExportWord.Tag = "toolBarButtonExportWord";
			this.toolBarButtonExportWord.ToolTipText = "Exporter vers Word";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 2;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			this.toolBarButtonPrint.ToolTipText = "Imprimer";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// printDocument
			// 
			this.printDocument.OriginAtMargins = true;
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// ButtonZoomMinus
			// 
			this.ButtonZoomMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("ButtonZoomMinus.Image")));
			this.ButtonZoomMinus.Location = new System.Drawing.Point(486, 4);
			this.ButtonZoomMinus.Name = "ButtonZoomMinus";
			this.ButtonZoomMinus.TabIndex = 2;
			this.toolTip.SetToolTip(this.ButtonZoomMinus, "Réduire le zoom");
			this.ButtonZoomMinus.Click += new System.EventHandler(this.ButtonZoomMinus_Click);
			// 
			// ButtonZoomPlus
			// 
			this.ButtonZoomPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("ButtonZoomPlus.Image")));
			this.ButtonZoomPlus.Location = new System.Drawing.Point(408, 4);
			this.ButtonZoomPlus.Name = "ButtonZoomPlus";
			this.ButtonZoomPlus.TabIndex = 1;
			this.toolTip.SetToolTip(this.ButtonZoomPlus, "Augmenter le zoom");
			this.ButtonZoomPlus.Click += new System.EventHandler(this.ButtonZoomPlus_Click);
			// 
			// panelContainer
			// 
			this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panelContainer.AutoScroll = true;
			this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContainer.Controls.Add(this.graphPanel);
			this.panelContainer.Location = new System.Drawing.Point(0, 32);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(562, 498);
			this.panelContainer.TabIndex = 5;
			// 
			// comboBoxPercent
			// 
			this.comboBoxPercent.Items.AddRange(new object[] {
																 "100%",
																 "75%",
																 "50%",
																 "25%",
																 "5%"});
			this.comboBoxPercent.Location = new System.Drawing.Point(294, 6);
			this.comboBoxPercent.Name = "comboBoxPercent";
			this.comboBoxPercent.Size = new System.Drawing.Size(56, 21);
			this.comboBoxPercent.TabIndex = 3;
			this.comboBoxPercent.Text = "100%";
			this.comboBoxPercent.Visible = false;
			this.comboBoxPercent.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPercent_SelectionChangeCommitted);
			this.comboBoxPercent.TextChanged += new System.EventHandler(this.comboBoxPercent_TextChanged);
			this.comboBoxPercent.SelectedIndexChanged += new System.EventHandler(this.comboBoxPercent_SelectedIndexChanged);
			this.comboBoxPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxPercent_KeyDown);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(482, 538);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(8, 554);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 16);
			this.label10.TabIndex = 24;
			this.label10.Text = "© Example Labs";
			// 
			// labelPercent
			// 
			this.labelPercent.Location = new System.Drawing.Point(216, 6);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(78, 18);
			this.labelPercent.TabIndex = 25;
			this.labelPercent.Text = "Pourcentage :";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelPercent.Visible = false;
			// 
			// buttonVP
			// 
			this.buttonVP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVP.Location = new System.Drawing.Point(170, 538);
			this.buttonVP.Name = "buttonVP";
			this.buttonVP.Size = new System.Drawing.Size(222, 23);
			this.buttonVP.TabIndex = 27;
			this.buttonVP.Text = "Valeurs propres et inerties";
			this.buttonVP.Visible = false;
			this.buttonVP.Click += new System.EventHandler(this.buttonVP_Click);
			// 
			// FormGraphPlan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(562, 567);
			this.Controls.Add(this.buttonVP);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboBoxPercent);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.ButtonZoomPlus);
			this.Controls.Add(this.ButtonZoomMinus);
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.toolBarPlan);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(504, 528);
			this.Name = "FormGraphPlan";
			this.Text = "PlanForm";
			this.Resize += new System.EventHandler(this.FormGraphPlan_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormGraphPlan_Paint);
			this.Controls.SetChildIndex(this.toolBarPlan, 0);
			this.Controls.SetChildIndex(this.labelPercent, 0);
			this.Controls.SetChildIndex(this.ButtonZoomMinus, 0);
			this.Controls.SetChildIndex(this.ButtonZoomPlus, 0);
			this.Controls.SetChildIndex(this.panelContainer, 0);
			this.Controls.SetChildIndex(this.comboBoxPercent, 0);
			this.Controls.SetChildIndex(this.label10, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.Controls.SetChildIndex(this.buttonVP, 0);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void comboBoxPercent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void buttonVP_Click(object sender, System.EventArgs e)
		{
			// Calls the delegate set through VPDelegate. The button is visible only for the two
			// adaptator types checked in the constructor.
			_vpDelegate();
		}

		#region Accessors
		/// <summary>
		/// Set or get if grid must be show
		/// </summary>
		public bool ShowGrid
		{
			get
			{
				return _showGrid;
			}
			set
			{
				// Each option setter updates both the field and the GraphAdaptatorPlan setting, so
				// that SetOptions reads back the same value.
				_showGrid = value;
				if (_graphAdaptator != null)
					GraphAdaptatorPlan.ShowGrid = value;
			}
		}

		/// <summary>
		/// Set or get if label border have to be show
		/// </summary>
		public bool ShowLabelBorder
		{
			get
			{
				return _showLabelBorder;
			}
			set
			{
				_showLabelBorder = value;
				if (_graphAdaptator != null)
					GraphAdaptatorPlan.ShowLabelBorder = value;
			}
		}

		/// <summary>
		/// Wether or not to use anti-aliasing
		/// </summary>
		public bool HighQuality
		{
			get
			{
				return _highQualityRendering;
			}
			set
			{
				_highQualityRendering = value;
				if (_graphAdaptator != null)
					GraphAdaptatorPlan.HighQuality = value;
			}
		}

		/// <summary>
		/// Set or get if links must be show
		/// </summary>
		public bool ShowLinks
		{
			get
			{
				return _showLinks;
			}
			set
			{
				_showLinks = value;
				if (_graphAdaptator != null)
					GraphAdaptatorPlan.ShowLinks = value;
			}
		}

		/// <summary>
		/// Set or get if plan bounds (square) must be show
		/// </summary>
		public bool ShowPlanBounds
		{
			get
			{
				return _showRect;
			}
			set
			{
				_showRect = value;
				if (_graphAdaptator != null)
					GraphAdaptatorPlan.ShowPlanBounds = value;
			}
		}

		/// <summary>
		/// Set or get type of plan
		/// </summary>
		public bool IsMove
		{
			get
			{
				return _planTypeIsMove;
			}
		}

		/// <summary>
		/// Set or get if shadows must be show
		/// </summary>
		public bool ShowShadows
		{
			get
			{
				return _showShadows;
			}
			set
			{
				_showShadows = value;
				if (_graphAdaptator != null)
					GraphAdaptatorPlan.ShowShadows = value;
			}
		}

		/// <summary>
		/// Set or get if moved label must be show
		/// </summary>
		public bool ShowMovedLabel
		{
			get
			{
				return _showMovedLabel;
			}
			set
			{
				// Unlike the other options, this one is kept only in this form and is not stored
				// in the adaptator settings.
				_showMovedLabel = value;
			}
		}

		/// <summary>
		/// Get label titles
		/// </summary>
		public string[] LabelsTitles
		{
			get
			{
				// Returns the array itself, with four slots. Unused slots hold null.
				return _name;
			}
		}

		/// <summary>
		/// Set or get the type of the displayed variable.
		/// </summary>
		public string LabelsDisplayType
		{
			get
			{
				return _labelDisplayType;
			}
			set
			{
				_labelDisplayType	= value;
			}
		}

		/// <summary>
		/// Set or get the description /comment
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description	= value;
			}
		}

		/// <summary>
		/// Delegate call when clicked on a title
		/// </summary>
		public GraphPlanClicDelegate ClicDelegate
		{
			set
			{
				_clicDelegate = value;
			}
		}

		///<summary>
		/// Delegate call when clicked on a title
		/// The word name of the pair obtained from the filterType comboBox.
		///</summary>
		public GraphPlanClicStringDelegate ClicStringDelegate
		{
			set
			{
				_clicStringDelegate	= value;
			}
		}

		/// <summary>
		/// Set or get the font
		/// </summary>
		public Font GDIFont
		{
			get
			{
				return _font;
			}
			set
			{
				_font	= value;
				// The font is also stored in the adaptator settings, which SetOptions reads back
				// on the next UpdateData.
				GraphAdaptatorPlan.Font	= value;
			}
		}

		/// <summary>
		/// Set caption with axis X
		/// </summary>
		public string XAxisCaption
		{
			set
			{
				// A new caption appears at the next full redraw of the back buffer.
				_xAxisCaption	= value;
			}
		}

		/// <summary>
		/// Set caption with axis Y
		/// </summary>
		public string YAxisCaption
		{
			set
			{
				_yAxisCaption	= value;
			}
		}
		/// <summary>
		/// Set delegate for property display
		/// </summary>
		public PlanPropertyDelegate PropertyDelegate
		{
			set
			{
				_propertyDelegate	= value;
			}
		}

		/// <summary>
		/// Set delegate when valeurs propres are call
		/// </summary>
		public PlanVPDelegate VPDelegate
		{
			set
			{
				_vpDelegate	= value;
			}
		}
		#endregion
	}
}
