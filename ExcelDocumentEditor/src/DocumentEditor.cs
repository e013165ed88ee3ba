/*
 * Builds or reads a single-sheet spreadsheet workbook in memory with the Open XML SDK, writes
 * object tables and list-view contents into it, and reads rectangular ranges back out. New or Open
 * must run first: they set the package, workbook part, first worksheet part and sheet data that
 * the export and import methods use. Exports go through one table method. It pads missing rows and
 * cells, stores numeric text as numbers and other text in the shared string table, then gives each
 * written cell style index 1, the bordered format New registers. Close writes a newly created
 * workbook to a timestamped file in a working folder, and can then open the file with the
 * associated program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace ExcelDocumentEditor
{
    /// <summary>
    /// One instance handles one workbook at a time; calling New or Open again replaces these fields
    /// without closing the previous package.
    /// </summary>
    public class DocumentEditor
    {
        /// <summary>
        /// Backing field for Filename; none of the methods here read it, and Close saves to path
        /// instead.
        /// </summary>
        protected string _filename;

        /// <summary>
        /// Package and parts chosen by New or Open; later calls work on the first sheet through
        /// worksheetPart and sheetdata.
        /// </summary>
        private SpreadsheetDocument excelDocument;
        private WorkbookPart workbookPart;
        private WorksheetPart worksheetPart;
        private SheetData sheetdata;
        /// <summary>
        /// Set only by New; a non-null value tells Close to save the package to path.
        /// </summary>
        private MemoryStream createdStream;
        /// <summary>
        /// Set only by Open, which opens the package read-only, so Close only releases it.
        /// </summary>
        private MemoryStream openedStream;
        /// <summary>
        /// Target of Close: a generated temporary file after New, or the given file after Open;
        /// Close also passes it to Process.Start.
        /// </summary>
        private String path;

        /// <summary>
        /// Copied from the visible argument of New or Open; when true, Close opens path with the
        /// associated program.
        /// </summary>
        private bool open_doc;

        /// <summary>
        /// Only makes sure the working folder exists; no workbook exists until New or Open is
        /// called.
        /// </summary>
        public DocumentEditor()
        {
            createdStream = null;
            openedStream = null;
            string tmp_dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "__AlsavoTmp" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(tmp_dir))
                Directory.CreateDirectory(tmp_dir);
        }

        /// <summary>
        /// Builds an empty workbook in memory with one sheet, a minimal stylesheet and an empty
        /// shared string table; nothing reaches disk until Close.
        /// </summary>
        public void New(bool visible)
        {
            DateTime dt = DateTime.Now;
            string tmp_dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar+ "__AlsavoTmp" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(tmp_dir))
                Directory.CreateDirectory(tmp_dir);

            // The name joins the current time parts with no separators or zero padding.
            String filename= dt.Year + "" + dt.Month + "" + dt.Day + "" + dt.Hour + "" + dt.Minute + "" + dt.Second + "" + dt.Millisecond + ".xlsx";
            path = tmp_dir + filename;

            createdStream = new MemoryStream();

            excelDocument = SpreadsheetDocument.Create(createdStream, SpreadsheetDocumentType.Workbook);

            // create the workbook part
            workbookPart = excelDocument.AddWorkbookPart();
            workbookPart.Workbook = new Workbook();

            // create a Worksheet
            worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            sheetdata = new SheetData();
            worksheetPart.Worksheet = new Worksheet(sheetdata);

            // The Sheet entry is created after the worksheet part because it needs that part's
            // relationship id.
            Sheets sheets =
                excelDocument.WorkbookPart.Workbook.AppendChild<Sheets>(
                    new Sheets());

            // create Sheet
            Sheet sheet = new Sheet()
            {
                Id = excelDocument.WorkbookPart.
                    GetIdOfPart(worksheetPart),
                SheetId = 1,
                Name = "Sheet 1"
            };

            sheets.AppendChild(sheet);

            // creates the environment to handle Styles like Borders
            workbookPart.AddNewPart<WorkbookStylesPart>();
            workbookPart.WorkbookStylesPart.Stylesheet = new Stylesheet();

            // Count starts at 0 so that the post-increment in InsertBorder yields each new
            // border's zero-based index.
            Borders borders = new Borders();
            borders.Count = 0;
            workbookPart.WorkbookStylesPart.Stylesheet.Append(borders);

            CellFormats cellFormats = new CellFormats();
            cellFormats.Count = 0;
            workbookPart.WorkbookStylesPart.Stylesheet.Append(cellFormats);

            // One default font and one default fill are added, each with a matching count.
            workbookPart.WorkbookStylesPart.Stylesheet.Fonts = new Fonts();
            workbookPart.WorkbookStylesPart.Stylesheet.Fonts.Count = 1;
            workbookPart.WorkbookStylesPart.Stylesheet.Fonts.Append(new Font());

            workbookPart.WorkbookStylesPart.Stylesheet.Fills = new Fills();
            workbookPart.WorkbookStylesPart.Stylesheet.Fills.Append(new Fill());
            workbookPart.WorkbookStylesPart.Stylesheet.Fills.Count = 1;

            // Border 0 and cell format 0 stay plain, the default for cells without a style index.
            InsertBorder(workbookPart, new Border());
            InsertCellFormat(workbookPart, new CellFormat());

            // Format index 1 points at the thin-line border, which becomes border index 1;
            // SetBorderAndFill gives every exported cell this index.
            var cellFormat = new CellFormat();
            cellFormat.BorderId = InsertBorder(workbookPart, GenerateBorder());
            cellFormat.ApplyBorder = true;
            InsertCellFormat(workbookPart, cellFormat);

            // creates storage for shared strings
            SharedStringTablePart shareStringPart = workbookPart.AddNewPart<SharedStringTablePart>();
            shareStringPart.SharedStringTable = new SharedStringTable();

            open_doc = visible;
        }

        /// <summary>
        /// Returns a fixed 1 by 1 rectangle at the origin, independent of the document.
        /// </summary>
        public System.Drawing.Rectangle GetPossibleRectangle()
        {
            return new System.Drawing.Rectangle(0, 0,1,1);
        }

        /// <summary>
        /// Copies the whole file into a memory stream so the file handle is released before
        /// parsing, then opens the package read-only and selects its first sheet.
        /// </summary>
        public void Open(bool visible, String filename)
        {
            string tmp_dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "__AlsavoTmp" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(tmp_dir))
                Directory.CreateDirectory(tmp_dir);

            path = filename;
            // read file into memory
            System.IO.FileStream f = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            byte[] array = new byte[f.Length];
            f.Read(array, 0, Convert.ToInt32(f.Length));

            openedStream = new MemoryStream();
            openedStream.Write(array, 0, array.Length);

            f.Close();
            f.Dispose();

            // transfer from memory to handler
            excelDocument = SpreadsheetDocument.Open(openedStream,false);

            workbookPart = excelDocument.WorkbookPart;
            // FirstOrDefault gives null for a workbook with no sheets, and the part lookup below
            // then throws NullReferenceException.
            Sheet theSheet = workbookPart.Workbook.Descendants<Sheet>().FirstOrDefault();
            worksheetPart = (WorksheetPart)workbookPart.GetPartById(theSheet.Id);

            Worksheet worksheet = worksheetPart.Worksheet;
            // This SheetData becomes the target of exports and the source of imports.
            sheetdata = worksheet.Elements<SheetData>().FirstOrDefault();

            open_doc = visible;
        }             
        
        public void SaveAs(String fileName)
        {
            
        }

        /// <summary>
        /// Closes the document and saves the changes of a newly created one
        /// </summary>
        public void Close()
        {
            // createdStream is only set by New, so only a newly created workbook is written to
            // path.
            if (createdStream != null)
            {
                // The workbook is saved and the package closed first so every part is flushed into
                // createdStream before ToArray copies it.
                workbookPart.Workbook.Save();

                // Close the document.
                excelDocument.Close();

                // get file from memory
                System.IO.FileStream f = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                f.Write(createdStream.ToArray(), 0, Convert.ToInt32(createdStream.Length));

                f.Close();
                createdStream.Close();
                createdStream.Dispose();
                createdStream = null;
            }
            else if (openedStream != null)
            {
                // Close the document.
                excelDocument.Close();

                openedStream.Close();
                openedStream.Dispose();
                openedStream = null;
            }
            // Process.Start opens the file with the program associated with .xlsx. For a created
            // workbook, path is the file in the temporary folder. Without such a program the saved
            // workbook stays there and only the showing is given up.
            try { if (open_doc) Process.Start(path); }
            catch (System.ComponentModel.Win32Exception e) { Debug.WriteLine(e.ToString()); }
        }

        /// <summary>
        /// Writes the table starting at the top-left cell A1.
        /// </summary>
        public void ExportToExcel(Object[,] table)
        {
            ExportToExcel(table, 0, 0);
        }
      
	    /// <summary>
	    /// Converts an integer column index into a letter string
	    /// </summary>
	    private string ColumnLetter(int intCol)
	    {
		    // Takes a zero-based index and builds up to three base-26 letters, where 64 turns a
		    // zero digit into a blank that Trim removes; for example 0 gives blank, blank, 'A', so
		    // "A", and 27 gives blank, 'A', 'B', so "AB".
		    var intFirstLetter = ((intCol) / 676) + 64;
		    var intSecondLetter = ((intCol % 676) / 26) + 64;
            var intThirdLetter = (intCol % 26) + 65;

            var firstLetter = (intFirstLetter > 64) ? (char) intFirstLetter : ' ';
            var secondLetter = (intSecondLetter > 64) ? (char) intSecondLetter : ' ';
            var thirdLetter = (char)intThirdLetter;

		    return string.Concat(firstLetter, secondLetter,thirdLetter).Trim();
	    }

        /// <summary>
        /// Returns the zero-based index of text in the shared string table by a linear scan,
        /// reusing an item with the same InnerText or appending one; after a full scan i equals the
        /// new item's index. With items "x" and "y", "y" returns 1, while "z" is appended, the
        /// table saved, and 2 returned.
        /// </summary>
        private int addSharedString(String text)
        {
            int i = 0;
            foreach (var item in workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>())
            {
                if (item.InnerText == text)
                {
                    return i;
                }
                i++;
            }
            workbookPart.SharedStringTablePart.SharedStringTable.AppendChild(
                new SharedStringItem(new Text(text)));
            workbookPart.SharedStringTablePart.SharedStringTable.Save();

            return i;
        }

        /// <summary>
        /// Builds a new cell at cell_ref; ExportToExcel repeats the same value rule inline for
        /// cells that already exist.
        /// </summary>
        private Cell createCell(String text, String cell_ref)
        {
            double number = 0;
            // Text that parses as a number is stored as a number, and anything else, including an
            // empty string, is stored as a shared string. The round-trip format keeps every digit.
            if(!double.TryParse(text, out number))
	        {     
		        return new Cell(){DataType = CellValues.SharedString, CellReference = cell_ref,
                                CellValue = new CellValue(addSharedString(text).ToString())};
	        }
	        else {
	            // Replace turns the decimal comma of cultures that use one into a point, so 2,5 is
	            // stored as 2.5.
	            return new Cell(){DataType = CellValues.Number, CellReference = cell_ref,
                                CellValue = new CellValue(number.ToString("R").Replace(',','.'))};
	        }   
        }

        /// <summary>
        /// Copies table into the sheet with element [0,0] at zero-based column whereX and row
        /// whereY; the first dimension is rows and the second is columns. Existing cells in the
        /// range are overwritten, missing rows and leading cells are padded with empty ones, and
        /// each written cell then gets style index 1.
        /// </summary>
        public void ExportToExcel(Object[,] table, int whereX, int whereY)
        {
            // rowIndex is the current row count; padding adds empty rows with 1-based RowIndex
            // values up to whereY, so an empty sheet with whereY 2 gets rows 1 and 2.
            int rowIndex = sheetdata.ChildElements.Count;
            List<String> my_cell_refs = new List<string>();

            // complete the rows
            for(uint i = Convert.ToUInt32(rowIndex); i<whereY; i++)
                sheetdata.AppendChild(new Row(){RowIndex=i+1});

            // iterate over rows
            for(int row=whereY; row < whereY + table.GetLength(0); row++)
	        {
                // Rows created here are appended to sheetdata only after their cells are filled.
                bool newlyRow = false;
                int cellIndex;
                Row aRow;
                // Rows are found by position, which relies on the sheet holding one Row per index
                // from row 1, as the padding keeps for sheets built by this class.
                if (row < sheetdata.ChildElements.Count)
                {
                    aRow = (Row)sheetdata.ChildElements[row];
                    cellIndex = aRow.ChildElements.Count;
                }
                else {
                    aRow = new Row(){RowIndex=Convert.ToUInt32(row+1)};
                    cellIndex = aRow.ChildElements.Count;
                    newlyRow=true;
                }

                // complete the columns
                for(uint j = Convert.ToUInt32(cellIndex); j<whereX; j++)
                {
                    // Cells left of whereX are filled with empty shared-string cells so that cell
                    // position j in the row matches column j.
                    String cell_ref = ColumnLetter(Convert.ToInt32(j)) + (row+1);
                    aRow.AppendChild(createCell("", cell_ref));
                }

                // iterate over columns
	            for(int j=whereX; j < whereX + table.GetLength(1);j++)
	            {
                    // Every element must be non-null, since ToString is called on it.
                    String text = table[row-whereY,j-whereX].ToString();
                    // An existing cell at position j keeps its reference; only its type and value
                    // are replaced.
                    if(j < aRow.ChildElements.Count)
                    {
                        Cell cell = (Cell)aRow.ChildElements[j];
                        double number = 0;
                        
                        if(!double.TryParse(text, out number))
                        {
                            cell.DataType = CellValues.SharedString;
                            cell.CellValue = new CellValue(addSharedString(text).ToString());
                        }
                        else {
                            cell.DataType = CellValues.Number;
	                        cell.CellValue = new CellValue(number.ToString("R").Replace(',','.'));
                        }
                        my_cell_refs.Add(cell.CellReference);
                    }
                    else {
                        String cell_ref = ColumnLetter(j) + (row+1);
                        aRow.AppendChild(createCell(text,cell_ref));
                        my_cell_refs.Add(cell_ref);
                    }
	            }
	            // The row must be in sheetdata before styling because GetCell searches the
	            // worksheet; otherwise it returns null and setting StyleIndex throws.
	            if(newlyRow) sheetdata.AppendChild(aRow);

                // Styling runs once per row, after all its cells are placed.
                foreach(String cell_ref in my_cell_refs)
                {
                    SetBorderAndFill(workbookPart, worksheetPart, cell_ref);
                }

                my_cell_refs.Clear();
	        }
        }

        public void ExportToExcel(ListView listView)
        {
            ExportToExcel(listView,0,0);
        }

        /// <summary>
        /// Writes the column headers at row whereY and the item texts from row whereY+1 on; every
        /// item needs a subitem for each column, or the SubItems index throws.
        /// </summary>
        public void ExportToExcel(ListView listView, int whereX, int whereY)
        {
            Object[,] values = new Object[listView.Items.Count,listView.Columns.Count];

            for(int i=0; i<values.GetLength(1); i++)
		            for(int j=0; j<values.GetLength(0); j++)
                        values[j,i] = listView.Items[j].SubItems[i].Text;

            // When the sheet has no row at whereY yet, the data call's padding creates it empty,
            // and the header call below then fills that row.
            ExportToExcel(values,whereX, whereY+1);

            Object[,] header = new Object[1,listView.Columns.Count];

            for(int i=0; i<values.GetLength(1); i++)
                header[0,i] = listView.Columns[i].Text;

            ExportToExcel(header,whereX,whereY);
        }

        public void ExportToExcel(ListView listView, ArrayList selectedColumnsByIndex, int whereX, int whereY)
        {

        }

        /// <summary>
        /// Splits a reference such as "AB12" at its first digit and returns zero-based (column,
        /// row), here (27, 11); the reference must contain a digit, or the scan runs past its end.
        /// </summary>
        public Tuple<int,int> cellReferenceToIntValues(String cell_ref)
        {
            String part_alpha = "";
            int i = 0;
            
            while(!char.IsNumber(cell_ref[i]))
            {
                part_alpha+=cell_ref[i++];
            }
            int col = ExcelColumnToInt(part_alpha);
            int row = Convert.ToInt32(cell_ref.Substring(i,cell_ref.Length-i))-1;

            return new Tuple<int,int>(col, row);
        }

        /// <summary>
        /// Returns the cells in columns startX to lastX-1 and rows startY to lastY-1, all
        /// zero-based, as an array indexed [column, row], the reverse of the order ExportToExcel
        /// takes. Shared-string cells give their text and other cells their stored text. Returns
        /// null when no cell in the range has a non-empty value.
        /// </summary>
        public object[,] ImportFromExcel(int startX, int startY, int lastX, int lastY)
        {
            object[,] returnArray = new Object[lastX-startX, lastY-startY];
            bool allIsEmpty = true;
            int columnIndex = 0;
            int rowIndex = 0;
            SharedStringTable sharedStringTable = null;

            if(workbookPart.SharedStringTablePart != null) sharedStringTable = workbookPart.SharedStringTablePart.SharedStringTable;

            // Every cell must carry a CellReference, since its coordinates come only from parsing
            // that reference.
            foreach (Row r in sheetdata.Elements<Row>())
            {
                foreach (Cell c in r.Elements<Cell>())
                {
                    String cell_ref = c.CellReference;
                    Tuple<int,int> coordinates = cellReferenceToIntValues(cell_ref);
                    columnIndex = coordinates.Item1;
                    rowIndex = coordinates.Item2;
                    
                    if(columnIndex >= startX && columnIndex < lastX && rowIndex >= startY && rowIndex < lastY)
                    {
                        if(c!=null && c.CellValue != null && c.CellValue.Text != "")
		                {
			                // The value of a shared-string cell is a zero-based index into the
			                // shared string table.
			                if(c.DataType == "s")
			                {
                                returnArray[columnIndex-startX,rowIndex-startY] = sharedStringTable.ElementAt(
				                                Convert.ToInt32(c.CellValue.Text)).InnerText;
			                }
			                else
                                returnArray[columnIndex-startX,rowIndex-startY] = c.CellValue.Text;
                            allIsEmpty = false;
		                }
                    }
                }
            }
            if(allIsEmpty) return null;
            else return returnArray;
        }

        /// <summary>
        /// Converts a zero-based column index to letters: the last letter adds 65 so that 0 gives
        /// A, and earlier letters add 64 because they count from 1. For example 27 gives 'B', then
        /// n becomes 1 and gives 'A', so "AB"; 26 gives "AA".
        /// </summary>
        public static string IntToExcelColumn(int n)
        {
            string s = "";
            if (n==0) return "A";
            s = Convert.ToString(Convert.ToChar((65 + (n % 26)))) + s;
            n /= 26;
            while (n > 0)
            {
                s = Convert.ToString(Convert.ToChar((64 + (n % 26)))) + s;
                n /= 26;
            }
            return s;
        }

        /// <summary>
        /// Reads the letters as base-26 digits with A as 1, ignoring case, then subtracts 1 for a
        /// zero-based index: "AB" gives 1*26 + 2 = 28, so 27.
        /// </summary>
        public static int ExcelColumnToInt(String col)
        {
            String s = col.ToUpper();
            double value = 0;
            double r = 0;
            for (int i = 0; i < s.Length; i++)
            {
                r = Convert.ToDouble(s[i] - 65) + 1;
                value += Math.Pow(26, s.Length - 1 - i)*r;
            }
            return Convert.ToInt32(value - 1);
        }

        /// <summary>
        /// Builds a reference from zero-based coordinates, so (1, 2) gives "B3".
        /// </summary>
        public String GetExcelCell(int x, int y)
        {
            return IntToExcelColumn(x) + (y + 1).ToString();
        }

        public void UniformizeCellsWidth( int firstX, int lastX)
        {

        }

        public void AdjustsSeparetelyCellsWidth(int firstX, int lastX)
        {

        }

        public String Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        /// <summary>
        /// Builds a border with thin lines on all four sides, each with the same indexed color, and
        /// an empty diagonal; New registers it as border 1.
        /// </summary>
        public Border GenerateBorder()
        {
            Border border1 = new Border();

            LeftBorder leftBorder1 = new LeftBorder(){Style = BorderStyleValues.Thin};
            Color color1 = new Color(){Indexed = 64U};

            leftBorder1.Append(color1);

            RightBorder rightBorder1 = new RightBorder(){Style = BorderStyleValues.Thin};
            Color color2 = new Color(){Indexed = 64U};

            rightBorder1.Append(color2);

            TopBorder topBorder1 = new TopBorder(){Style = BorderStyleValues.Thin};
            Color color3 = new Color(){Indexed = 64U};

            topBorder1.Append(color3);

            BottomBorder bottomBorder1 = new BottomBorder(){Style = BorderStyleValues.Thin};
            Color color4 = new Color(){Indexed = 64U};

            bottomBorder1.Append(color4);
            DiagonalBorder diagonalBorder1 = new DiagonalBorder();

            border1.Append(leftBorder1);
            border1.Append(rightBorder1);
            border1.Append(topBorder1);
            border1.Append(bottomBorder1);
            border1.Append(diagonalBorder1);

            return border1;
        }

        /// <summary>
        /// Builds a solid pattern fill with a fixed ARGB foreground color and an indexed background
        /// color.
        /// </summary>
        public Fill GenerateFill()
        {
            Fill fill1 = new Fill();

            // creates pattern to fill the background of the cell
            PatternFill patternFill1 = new PatternFill(){PatternType = PatternValues.Solid};
            ForegroundColor foregroundColor1 = new ForegroundColor(){Rgb = "FFFFFF00"};
            BackgroundColor backgroundColor1 = new BackgroundColor(){Indexed = 64U};

            patternFill1.Append(foregroundColor1);
            patternFill1.Append(backgroundColor1);

            fill1.Append(patternFill1);

            return fill1;
        }

        /// <summary>
        /// Appends to the first Borders collection and returns Count before the increment, which is
        /// the new border's zero-based index while Count matches the children. With Count 1 the new
        /// border gets index 1 and Count becomes 2. Count must already be set, as New does.
        /// </summary>
        public UInt32 InsertBorder(
            WorkbookPart workbookPart,
            Border border)
        {
            Borders borders =
                workbookPart.
                WorkbookStylesPart.Stylesheet.
                Elements<Borders>().First();
            borders.Append(border);
            return borders.Count++;
        }

        /// <summary>
        /// Same scheme for fills; after New, Count is 1, so the first inserted fill gets index 1.
        /// </summary>
        public UInt32 InsertFill(
            WorkbookPart workbookPart,
            Fill fill)
        {
            Fills fills = workbookPart.WorkbookStylesPart.Stylesheet.Elements<Fills>().FirstOrDefault();
            fills.Append(fill);
            return fills.Count++;
        }

        /// <summary>
        /// gets the cell format associated with a specific index
        /// borders and cell colors are formats of styles @styleIndex
        /// </summary>
        public CellFormat GetCellFormat(
            WorkbookPart workbookPart,
            UInt32 styleIndex)
        {
            // ElementAt throws when styleIndex is not below the number of cell formats.
            return workbookPart.WorkbookStylesPart.Stylesheet.Elements<CellFormats>()
                .First().Elements<CellFormat>().ElementAt((Int32)styleIndex);
        }

        /// <summary>
        /// Same post-increment scheme as InsertBorder; New uses it to create formats 0 and 1.
        /// </summary>
        public UInt32 InsertCellFormat(
            WorkbookPart workbookPart,
            CellFormat cellFormat)
        {
            CellFormats cellFormats = workbookPart.
                WorkbookStylesPart.Stylesheet.Elements<CellFormats>().First();
            cellFormats.Append(cellFormat);

            return cellFormats.Count++;
        }

        /// <summary>
        /// Searches every cell of the worksheet; SingleOrDefault returns null when nothing matches
        /// and throws when two cells share the reference.
        /// </summary>
        public Cell GetCell(WorksheetPart workSheetPart, String cellAddress)
        {
            return workSheetPart.Worksheet.Descendants<Cell>()
            .SingleOrDefault(c => cellAddress.Equals(c.CellReference));
        }

        /// <summary>
        /// Sets style index 1, which in a workbook built by New is the thin-border format; the cell
        /// must already exist.
        /// </summary>
        public void SetBorderAndFill(WorkbookPart workbookPart, WorksheetPart workSheetPart, String cell_ref)
        {
            Cell cell = GetCell(workSheetPart, cell_ref);
            cell.StyleIndex = 1;
        }
    }
}
