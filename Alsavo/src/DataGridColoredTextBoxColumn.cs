/*
 * Paints and edits DataGrid text cells with a background chosen per cell. The Control system
 * colour is used for column index -1 or for cells whose text contains an underscore. The
 * configured colour is used for a fully coloured column or for rows from a given index on, and the
 * incoming brush is used otherwise. The text drawn is read from the grid itself at column
 * _columnIndex + 1, not from the bound source, and is placed according to CellsAlignment. When the
 * adaptator is one of two named evaluation adaptator types, column 0 is painted grey and opened
 * read-only.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alsavo.GraphAdaptators;
namespace Alsavo
{
	/// <summary>
	/// Derivation of DatagridTextBoxColumn.
	/// This class allow to set colors cells on a datagrid from a specified column and a specified row.
	/// </summary>
	public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn 
	{
		protected DataGrid _grid;
		/// <summary>
		/// Cell text is read from grid column _columnIndex + 1, so -1 paints every cell grey and
		/// reads column 0.
		/// </summary>
		protected int _columnIndex;
		/// <summary>
		/// Rows whose index is at least this value get _color; with 0, every row does.
		/// </summary>
		protected int _numRowBeginColored;
		protected Color _color;
		protected bool _columnColored;
		protected GraphAdaptator _adaptator;
		protected HorizontalAlignment _cellsAlignment = HorizontalAlignment.Left;
			
		public DataGridColoredTextBoxColumn( PropertyDescriptor pd, DataGrid grid, int columnIndex, int numRowBeginColored, bool columnColored, Color color) : base( pd )
		{
			_grid = grid;
			_columnIndex = columnIndex;
			_numRowBeginColored = numRowBeginColored;
			_color = color;
			_columnColored = columnColored;
		}

		/// <summary>
		/// Works like the first constructor but also keeps an adaptator, whose exact runtime type
		/// decides whether column 0 is grey and read-only.
		/// </summary>
		public DataGridColoredTextBoxColumn( PropertyDescriptor pd, DataGrid grid, GraphAdaptator adaptator, int columnIndex, int numRowBeginColored, bool columnColored, Color color) : base( pd )
		{
			_grid = grid;
			_columnIndex = columnIndex;
			_numRowBeginColored = numRowBeginColored;
			_color = color;
			_columnColored = columnColored;
			_adaptator = adaptator;
		}

		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight) 
		{			
			// Only the brush of the column colour is made here, and it is disposed once painted.
			Brush colorBrush = null;
			try
			{
				// An exception from the grid lookup or from ToString is written to the console,
				// and the finally block still fills and draws the cell with whichever brush was
				// set.
				if ( _columnIndex == -1 || _grid[ rowNum , _columnIndex + 1 ].ToString().IndexOf("_") >-1)
				{
					backBrush = SystemBrushes.Control;
				}
				else if ( _columnColored || _numRowBeginColored <= rowNum)
				{	
					backBrush = colorBrush = new SolidBrush ( _color );	
				}
			}			
			catch ( Exception e)
			{
				Console.WriteLine(e.ToString());
			}
			finally
			{
				if (_adaptator != null)
				{
					// Compares full runtime type names, so a subclass of either adaptator does not
					// match.
					if (_adaptator.GetType().ToString() == "Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalPolicy" ||
						_adaptator.GetType().ToString() == "Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalScenario")
					{
						if (_columnIndex == 0)
							backBrush = SystemBrushes.Control;
					}
				}
				g.FillRectangle ( backBrush , bounds );
				if ( colorBrush != null )
					colorBrush.Dispose ( );
				
				// Right alignment offsets by the cell width minus the text width minus 1, so a
				// 100-pixel cell with 40-pixel text moves 59 pixels. Centring moves it (100 - 40)
				// / 2 = 30 pixels. The text is measured in HeaderFont.
				if ( _cellsAlignment == HorizontalAlignment.Right )
					bounds.Offset ( bounds.Width - ( int ) g.MeasureString ( _grid [ rowNum , _columnIndex + 1 ].ToString ( ) , _grid.HeaderFont ).Width - 1 , 0 );
				if ( _cellsAlignment == HorizontalAlignment.Center )
					bounds.Offset ( ( bounds.Width - ( int ) g.MeasureString ( _grid [ rowNum ,_columnIndex+ 1 ].ToString( ) , _grid.HeaderFont ).Width ) / 2 , 0 );
				g.DrawString ( _grid [ rowNum , _columnIndex+1 ].ToString( ) , _grid.HeaderFont , foreBrush , bounds );
			}
		}

		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) 
		{
			if (_adaptator != null)
			{
				if (_adaptator.GetType().ToString() == "Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalPolicy" ||
					_adaptator.GetType().ToString() == "Alsavo.GraphAdaptators.GraphAdaptatorDataGridEvalScenario")
				{
					if (_columnIndex == 0)
					{
						// readOnly is forced to true for column 0 of those adaptators, whatever
						// the caller passed.
						base.Edit ( source, rowNum, bounds, true, instantText, cellIsVisible );
						return;
					}
				}
			}
			base.Edit ( source, rowNum, bounds, readOnly, instantText, cellIsVisible );
		}

		public HorizontalAlignment CellsAlignment
		{
			get { return _cellsAlignment; }
			set { _cellsAlignment = value; }
		}

		/// <summary>
		/// Forwards to the base Alignment; this Paint ignores it and lays out cell text by
		/// CellsAlignment instead.
		/// </summary>
		public HorizontalAlignment HeaderAlignment
		{
			get {return Alignment;}
			set {Alignment = value;}
		}

	}
}
