using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alsavo.Miscellaneous
{
	public class GDIListView
	{
		/// <summary>
		/// Every caller shares this one instance and its layout fields, so two drawing sessions
		/// must not overlap.
		/// </summary>
		static GDIListView _instance=new GDIListView();

		private GDIListView()
		{
			_panel=new Panel();
			try
			{
				_font = new Font("Times new roman",10);
			}
			catch
			{
				_font = _fontCopyRight; 
			}
			// Cells start centered until the Alignment setter changes this format.
			_stringFormat.Alignment=StringAlignment.Center;
			_fontDialog.Font = _font;
		}

        public static GDIListView Instance
        {
            get
            {
                return _instance;
            }
        }

		const int _maxWidth=200;

		/// <summary>
		/// Sum of all table widths plus the gaps between them; the title is centered across it.
		/// </summary>
		float _totalWidth=0;
		float _maxHeight=0;

		/// <summary>
		/// When true, DrawLine moves each point down one row height to step past the header row;
		/// both Initialize overloads set it.
		/// </summary>
		bool _showColumnTitle=false;

		Font _font;
		Panel _panel;
		Graphics _graphic;
		System.Drawing.StringFormat _stringFormat=new StringFormat();
		/// <summary>
		/// Transform taken by SaveTransform; null makes RestoreTransform reset to identity.
		/// </summary>
		System.Drawing.Drawing2D.Matrix _oldTransform=null;

		ArrayList _list=new ArrayList();
		Metafile _metafile=null;
		string _copyright="Copyright";
		HorizontalAlignment _align=HorizontalAlignment.Left;
		/// <summary>
		/// Padding on each side of cell text; each cell dimension grows by 2*_spacing+1, the extra
		/// unit leaving room for the grid line.
		/// </summary>
		int _spacing=0;
		Brush _toggleColor=Brushes.LightYellow;
		Brush _titleColor=Brushes.Gold;
		FontDialog _fontDialog=new FontDialog();
		bool _showFontSelectionDialog=true;

		/// <summary>
		/// Position and size of one drawn table: its left offset, total width and height, the
		/// height of a data row and the column widths.
		/// </summary>
		class ListViewSize
		{
            private int _width, _height, _cellHeight, _x;
            private ArrayList _lstWidth;

            public ListViewSize(int x, int width, int height, int cellHeight, ArrayList lstWidth)
            {
                _x = x;
                _width = width;
                _height = height;
                _cellHeight = cellHeight;
                _lstWidth = lstWidth;
            }

            /// <summary>
            /// The width list holds only columns whose measured width was nonzero, so indices shift
            /// past any empty column.
            /// </summary>
            public int CellWidth(int columnIndex)
            {
                return (int)(_lstWidth[columnIndex]);
            }

            public int Width
            {
                get
                {
                    return _width;
                }
            }

            public int Height
            {
                get
                {
                    return _height;
                }
            }

            public int CellHeight
            {
                get
                {
                    return _cellHeight;
                }
            }

            public int Left
            {
                get { return _x; }
            }

		}

		Font _fontCopyRight=new System.Drawing.Font("Arial Unicode Ms",6);

		private void CopyrightPaint(Graphics graphic)
		{
			if(_list.Count==0)
				return;

			System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();

			ListViewSize sz=(ListViewSize)_list[_list.Count-1];
			
			Font copyrightFont=_fontCopyRight;
			Font hfont=_font;
			
			try
			{
				hfont = new Font(_font.FontFamily, _font.Size+2, FontStyle.Bold);
			}
			catch
			{
			}

			stringFormat.FormatFlags=StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
			stringFormat.LineAlignment=StringAlignment.Far;

			graphic.DrawString(_copyright,copyrightFont,Brushes.Black, sz.Left+sz.Width,
				_maxHeight - graphic.MeasureString(_copyright, copyrightFont).Width + _spacing + 1,stringFormat);
		}

		private void SendToClipboard( IntPtr data, int type)
		{
			// If the clipboard cannot be opened, the data is dropped without any error.
			if (!WinClipboard.OpenClipboard(_panel.Handle)) 
			{
				return; 
			} 

			// Remove the current Clipboard contents 
			WinClipboard.EmptyClipboard(); 

			// 14 is the standard clipboard format number for an enhanced metafile handle.
			WinClipboard.SetClipboardData(type,data);

			// Close the Clipboard. 
			WinClipboard.CloseClipboard(); 

		}

		/// <summary>
		/// The width starts from the header text, while the height starts at zero so only item
		/// cells set the row height. Any cell wider than _maxWidth sets the width to that cap.
		/// Example: header 50, cells 80 then 250 gives width 80, then 200. With no items the height
		/// stays 0.
		/// </summary>
		private Size GetMaxCellSize(int columnIndex, ListView lst)
		{
			ListView.ColumnHeaderCollection cols=lst.Columns;
			ListView.ListViewItemCollection items=lst.Items;

			Size size = _graphic.MeasureString(cols[columnIndex].Text, _font).ToSize();
				
			size.Height=0;

			for(int k=0; k<items.Count; k++)
			{
				ListViewItem.ListViewSubItemCollection subItems=items[k].SubItems;

				// An item may have fewer sub-items than the list has columns: its missing cells
				// are empty.
				if(columnIndex>=subItems.Count)
					continue;

				Size ts= _graphic.MeasureString(subItems[columnIndex].Text, _font).ToSize();

				if(ts.Height>size.Height)
					size.Height=ts.Height;
				
				if(ts.Width>_maxWidth)
					size.Width=_maxWidth;
				else
					if(ts.Width>size.Width)
						size.Width=ts.Width;
			}

			return size;
		}

		/// <summary>
		/// Places text by _align within the given width. Example: x 10, width 100, text 40: Left
		/// draws at 10, Right at 70, Center at 40.
		/// </summary>
		private void DrawString(string str, float x, float y, float width)
		{
			float xPos;
			SizeF size=_graphic.MeasureString(str,_font);

			if(_align==HorizontalAlignment.Left)
				xPos = x;
			else
				if(_align == HorizontalAlignment.Right)
					xPos = x + width - size.Width;
				else
					xPos = x + (width - size.Width)/2;

			_graphic.DrawString(str, _font, Brushes.Black,xPos,y);

		}

		/// <summary>
		/// Returns the tallest header text, or 0 when the list has no columns.
		/// </summary>
		private int GetTitleMaxHeight(ListView lst)
		{
			int max=0;
			int height;
			ListView.ColumnHeaderCollection cols=lst.Columns;

			for(int j=0; j<cols.Count; j++)
			{
				height = _graphic.MeasureString(cols[j].Text, _font).ToSize().Height;

				if(height>max)
					max=height;
			}

			return max;
		}

		private void DrawTable(ListView lst, int xSpacing)
		{
			
			RectangleF stringRectangle = new RectangleF(0,0,0,0);
			// Width counts columns; Height counts items plus one for the header row.
			Size size = new Size(lst.Columns.Count, lst.Items.Count+1);
			// All data rows share the height measured from column 0 only. Example: text height 15,
			// spacing 2 gives 15 + 4 + 1 = 20.
			int cellHeight= GetMaxCellSize(0,lst).Height + 2*_spacing + 1;
			int titleHeight = GetTitleMaxHeight(lst) + 2*_spacing + 1;
			int xPos=0, yPos=0;
			int columnWidth;
			int xOffset;
			int yOffset;
			bool toggle;
			ArrayList lstWidth = new ArrayList();

			// A later table begins past the previous one's right edge plus the gap. Example:
			// previous Left 0, Width 150, xSpacing 30 gives xOffset 180. The translation is undone
			// by RestoreTransform below.
			if(_list.Count!=0)
			{
				_totalWidth+=xSpacing;

				xOffset = xSpacing + ((ListViewSize)_list[_list.Count-1]).Width + ((ListViewSize)_list[_list.Count-1]).Left;

				_graphic.TranslateTransform(xOffset,0);
			}
			else
				xOffset=0;
		
			//vertical lines
			for(int j=0; j<size.Width; j++)
			{
				toggle=false;

				PointF lt=new PointF(xPos, 0);
				PointF lb=new PointF(xPos, cellHeight*(size.Height-1) + titleHeight);
					
				columnWidth = GetMaxCellSize(j,lst).Width;

				// A column that measures zero wide is drawn as a 3-unit strip with its own
				// right-hand line and is left out of lstWidth.
				if(columnWidth!=0)
				{
					columnWidth+= 2*_spacing + 1;
					lstWidth.Add(columnWidth);
				}
				else
					columnWidth=3;

				//title backcolor
				_graphic.FillRectangle(_titleColor,xPos,0,columnWidth,titleHeight);
				
				// Header text is centered in the column. Example: column 85 wide, text 50 gives x
				// = 17.5 + 1 + xPos.
				_graphic.DrawString(lst.Columns[j].Text, _font, Brushes.Black,(columnWidth-_graphic.MeasureString(lst.Columns[j].Text,_font).Width)/2 + 1 +xPos,_spacing+1);

					if(columnWidth==3)
						_graphic.DrawLine(Pens.Black,xPos+columnWidth,0,xPos+columnWidth,cellHeight*(size.Height-1) + titleHeight);				
						
				// Toggle restarts for each column, so the odd rows (second, fourth, and so on) are
				// shaded alike in every column.
				for(int i=0; i<size.Height-1; i++,toggle=!toggle)
				{
					if(toggle)
						_graphic.FillRectangle(_toggleColor,xPos + 1,cellHeight*i+titleHeight,columnWidth,cellHeight);

					stringRectangle.X = xPos + _spacing + 1;
					stringRectangle.Y = cellHeight*i+titleHeight + _spacing + 1;
					stringRectangle.Width = columnWidth - 2*_spacing - 1;
					stringRectangle.Height = cellHeight- 2*_spacing - 1;

					// Items with fewer sub-items leave the remaining cells blank.
					if(j<lst.Items[i].SubItems.Count)
						_graphic.DrawString(lst.Items[i].SubItems[j].Text, _font, Brushes.Black, 
																		stringRectangle, _stringFormat);
				}
					
				_graphic.DrawLine(Pens.Black, lt, lb);

				xPos+=columnWidth;
				
			}

			// By now xPos is the table's full width; horizontal lines follow under the header and
			// under each row.
			yPos+=titleHeight;

			//1st horizontal line
			_graphic.DrawLine(Pens.Black,0,yPos,xPos, yPos);

			for(int i=1; i<size.Height; i++)
			{
				yPos+=cellHeight;

				_graphic.DrawLine(Pens.Black,0,yPos,xPos, yPos);
			}

			_graphic.DrawRectangle(Pens.Black,0,0,xPos, yPos);

			// Undoing the translation lets the next table compute its own offset from the stored
			// Left instead of stacking offsets.
			RestoreTransform();

			_list.Add(new ListViewSize(xOffset, xPos, yPos, cellHeight, lstWidth));

			_totalWidth +=xPos;

			if(yPos>_maxHeight)
				_maxHeight=yPos;
			
		}

		private void SaveTransform()
		{
			// A clone is stored so later changes to the Graphics transform do not alter the saved
			// one.
			_oldTransform = _graphic.Transform.Clone();
		}

		private void RestoreTransform()
		{
			if(_oldTransform==null)
				_graphic.ResetTransform();
			else
				_graphic.Transform = _oldTransform;
		}

		/// <summary>
		/// Adds another table to the current session; Initialize must have run first so a recording
		/// Graphics exists.
		/// </summary>
		public void Add(ListView lst, int xSpacing)
		{
			DrawTable(lst,xSpacing);
		}

		public void ToClipBoard(ListView lst, string title)
		{
			// A cancelled font dialog ends the call before anything is drawn.
			if(this.Initialize()==false)
				return;

			DrawTable(lst,0);

			ToClipBoard(title);
		}

		/// <summary>
		/// Uses the given font without the dialog, then puts the previous font back so the change
		/// lasts only for this copy.
		/// </summary>
		public void ToClipBoard(ListView lst, string title, Font font)
		{
			Font defaultFont=_font;

			Initialize(font);

			DrawTable(lst,0);

			ToClipBoard(title);

			_font = defaultFont;

		}

		public void ToClipBoard(string title)
		{
			try
			{
				Font titleFont=_font;
				
				try
				{
					titleFont = new Font(_font.FontFamily, _font.Size+2, FontStyle.Bold);
				}
				catch
				{
				}

				CopyrightPaint(_graphic);
			
				RestoreTransform();
				_graphic.DrawString(title, titleFont, Brushes.Black, (_totalWidth-_graphic.MeasureString(title,_font).Width)/2,-(_graphic.MeasureString(title,_font).Height+12));

				_graphic.Dispose();

				SendToClipboard(_metafile.GetHenhmetafile(), 14);
			}
			catch(Exception e)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.Clipboard") + "\r\n\r\n" + e.Message, XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}

		}

		private void ToGraphic(string title, Graphics g)
		{
			try
			{

				System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();

				ListViewSize sz=(ListViewSize)_list[_list.Count-1];

				Font copyrightFont=_fontCopyRight;
				Font titleFont=_font;
			
				try
				{
					titleFont = new Font(_font.FontFamily, _font.Size+2, FontStyle.Bold);
				}
				catch
				{
				}

				try
				{
					copyrightFont = new Font(_font.FontFamily, 7, FontStyle.Regular);
				}
				catch
				{
				}

				//Print copyright
				stringFormat.FormatFlags=StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
				stringFormat.LineAlignment=StringAlignment.Far;

				_graphic.DrawString(_copyright,copyrightFont,Brushes.Black, sz.Left+sz.Width,
					_maxHeight - _graphic.MeasureString(_copyright, copyrightFont).Width + _spacing + 1,stringFormat);

				RestoreTransform();
				
				g.DrawString(title, titleFont, Brushes.Black, (_totalWidth-g.MeasureString(title,_font).Width)/2,-(g.MeasureString(title,_font).Height+12));
				
			}
			catch(Exception  e)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.Print") + "\r\n\r\n" + e.Message, XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}

		}

		/// <summary>
		/// Draws one table on a Graphics made from a fresh panel's handle and returns it to the
		/// caller; the layout list and totals are reset and keep describing only this table.
		/// </summary>
		public Graphics ToGraphic(ListView lst)
		{
			Panel pnl = new Panel();
			Graphics g = Graphics.FromHwnd(pnl.Handle);
			Graphics oldGraphic=_graphic;

			_graphic = g;

			_list.Clear();

			_totalWidth=0;
			_maxHeight=0;

			// Saving first makes DrawTable's RestoreTransform return to the Graphics' own
			// transform instead of identity.
			SaveTransform();

			DrawTable(lst,0);

			// Clearing it means later sessions reset to identity again.
			_oldTransform = null;
			_graphic = oldGraphic;

			return g;
		}

		/// <summary>
		/// Same as the overload above, but draws on the caller's Graphics and restores its
		/// transform afterwards.
		/// </summary>
		public Graphics ToGraphic(ListView lst, Graphics g)
		{
			Graphics oldGraphic=_graphic;

			_graphic = g;

			_list.Clear();

			_totalWidth=0;
			_maxHeight=0;

			SaveTransform();

			DrawTable(lst,0);

			_oldTransform = null;
			_graphic = oldGraphic;

			return g;
		}

		public Graphics ToGraphic(ListView lst, Graphics g, string title)
		{
			Graphics oldGraphic=_graphic;

			_graphic = g;

			_list.Clear();

			_totalWidth=0;
			_maxHeight=0;

			SaveTransform();

			DrawTable(lst,0);

			ToGraphic(title, g);

			_oldTransform = null;
			_graphic = oldGraphic;

			return g;
		}

		/// <summary>
		/// Record callback for metafile playback: copies each record's unmanaged bytes into an
		/// array, replays it into _metafile and returns true to continue. A record without data is
		/// replayed with a null array.
		/// </summary>
		bool MetafileCallback(EmfPlusRecordType recordType, int flags, int dataSize, 
			System.IntPtr data, PlayRecordCallback callbackData)
		{
			byte[] dataArray = null;

			if (data != System.IntPtr.Zero)
			{ 
				// Copy the unmanaged record to a managed byte buffer 
				// that can be used by PlayRecord.
				dataArray = new byte[dataSize];
				Marshal.Copy(data, dataArray, 0, dataSize);
			}

			// add the current record to the metafile object
			_metafile.PlayRecord(recordType, flags, dataSize, dataArray);

			return true;
		}


		/// <summary>
		/// Starts a clipboard session: clears the layout, records an enhanced metafile referenced
		/// to the screen via the panel's handle, then lets the user pick a font. Returns false
		/// after disposing both objects when the dialog is cancelled, so the caller must not draw.
		/// </summary>
		public bool Initialize()
		{
			_list.Clear();

			_totalWidth=0;
			_maxHeight=0;

			_showColumnTitle=true;

			_graphic = Graphics.FromHwnd(_panel.Handle);

			IntPtr hdc = _graphic.GetHdc();

			_metafile = new System.Drawing.Imaging.Metafile(hdc,System.Drawing.Imaging.EmfType.EmfOnly);

			// The device context must be released before that Graphics is disposed.
			_graphic.ReleaseHdc(hdc);

			_graphic.Dispose();

			_graphic = Graphics.FromImage(_metafile);


			try
			{
				if(_showFontSelectionDialog)
				{
                    if (_fontDialog.ShowDialog() == DialogResult.OK)
						_font = _fontDialog.Font;
					else
					{
						_graphic.Dispose();
						_metafile.Dispose();
						return false;
					}
				
				}
			}
			catch
			{
				// If showing the dialog throws, the dialog's current font is used; the constructor
				// set it to the default font.
				_font=_fontDialog.Font;
			}

			_graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			_graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			
			return true;
		}

		/// <summary>
		/// Same setup as Initialize() but takes the given font and never shows a dialog.
		/// </summary>
		public void Initialize(Font font)
		{
			_list.Clear();

			_totalWidth=0;
			_maxHeight=0;

			_showColumnTitle=true;

			_graphic = Graphics.FromHwnd(_panel.Handle);

			IntPtr hdc = _graphic.GetHdc();

			_metafile = new System.Drawing.Imaging.Metafile(hdc,System.Drawing.Imaging.EmfType.EmfOnly);

			_graphic.ReleaseHdc(hdc);

			_graphic.Dispose();

			_graphic = Graphics.FromImage(_metafile);

			_font = font;
			
			_graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			_graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			
		}

		/// <summary>
		/// Joins a row in one table to a row in another with a 2-wide line and a 6-wide dot at each
		/// end. Y is the row middle, (row+0.5)*CellHeight, plus one CellHeight when titles show; X
		/// is the table's left edge, middle or right edge. Example: Left 180, Width 150, Right, row
		/// 2, CellHeight 20 gives (330, 70). The line is red when the first point is higher and the
		/// X values differ, otherwise green. Both table indices must exist in _list.
		/// </summary>
		public void DrawLine(HorizontalAlignment firstAlign, int firstTableIndex, int firstColumn, int firstRow, 
			HorizontalAlignment secondAlign, int secondTableIndex, int secondColumn, int secondRow)
		{
			ListViewSize firstSize=(ListViewSize)_list[firstTableIndex];
			ListViewSize secondSize=(ListViewSize)_list[secondTableIndex];

			PointF firstPoint = new PointF(firstSize.Left, (firstRow+0.5f)*firstSize.CellHeight);
			PointF secondPoint = new PointF(secondSize.Left, (secondRow+0.5f)*secondSize.CellHeight);

			if(_showColumnTitle)
				firstPoint.Y = firstPoint.Y + firstSize.CellHeight;

			if(_showColumnTitle)
				secondPoint.Y = secondPoint.Y + secondSize.CellHeight;

			if(firstAlign == HorizontalAlignment.Right)
				firstPoint.X = firstPoint.X + firstSize.Width;
			else
				if(firstAlign==HorizontalAlignment.Center)
					firstPoint.X = firstPoint.X + firstSize.Width/2;
                                                                         
			if(secondAlign == HorizontalAlignment.Right)
				secondPoint.X = secondPoint.X + secondSize.Width;
			else
				if(secondAlign==HorizontalAlignment.Center)
					secondPoint.X = secondPoint.X + secondSize.Width/2;
                                                                       
			Color clr = Color.Green;

			if( (firstPoint.X < secondPoint.X && firstPoint.Y < secondPoint.Y) || 
				(firstPoint.X > secondPoint.X && firstPoint.Y < secondPoint.Y))
			{
				clr = Color.Red;
			}

			Pen pen = new Pen(clr,2);
			SolidBrush brush = new SolidBrush(clr);
			_graphic.DrawLine(pen,firstPoint, secondPoint);
			_graphic.FillEllipse(brush,firstPoint.X - 3, firstPoint.Y - 3, 6, 6);
			_graphic.FillEllipse(brush,secondPoint.X - 3, secondPoint.Y - 3, 6, 6);
			pen.Dispose();
			brush.Dispose();
		}

		public Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font=value;
			}
		}

		public string Copyright
		{
			get
			{
				return _copyright;
			}
			set
			{
				_copyright=value;
			}
		}

		/// <summary>
		/// Header text is always centered; this affects data cells only.
		/// </summary>
		public HorizontalAlignment Alignment
		{
			get
			{
				return _align;
			}
			set
			{
				_align=value;
				// The cells are drawn with _stringFormat, which follows the alignment once it is set.
				_stringFormat.Alignment = (value==HorizontalAlignment.Left) ? StringAlignment.Near : (value==HorizontalAlignment.Right) ? StringAlignment.Far : StringAlignment.Center;
			}
		}

		/// <summary>
		/// Read when a table is drawn, so changing it between Add calls gives tables different
		/// padding.
		/// </summary>
		public int Spacing
		{
			get
			{
				return _spacing;
			}
			set
			{
				_spacing=value;
			}
		}

		public bool ShowColumnTitle
		{
			set
			{
				_showColumnTitle=value;
			}
		}

		/// <summary>
		/// When false, Initialize() keeps the current font.
		/// </summary>
		public bool ShowFontSelectionDialog
		{
			get
			{
				return _showFontSelectionDialog;
			}
			set
			{
				_showFontSelectionDialog=value;
			}
		}

		/// <summary>
		/// Fill of the header row for tables drawn afterwards.
		/// </summary>
		public Brush TitleBrush
		{
			set
			{
				_titleColor = value;
			}
		}

		public float FontSize
		{
			get
			{
				return _font.Size;
			}
			// Builds a regular-style font of the same family at the new size; if that throws, the
			// old font is kept silently.
			set
			{
				try
				{
					_font=new Font(_font.FontFamily,value);
				}
				catch
				{
				}
			}

		}
	}
}
