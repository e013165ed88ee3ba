using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Alsavo.Tests
{
	public class ExcelEditorTests
	{
		[Fact]
		public void ExportedSheetReadsBackWithTextAndNumbers()
		{
			var writer = new ExcelDocumentEditor.DocumentEditor();
			writer.New(false);
			writer.ExportToExcel(new object[,] { { "Label", "Weight" }, { "C1", "3" }, { "C2", "1.5" }, { "Phone", "0" } }, 1, 2);
			// Numbers of many digits, written over the last row's cells and into a new cell beside them.
			writer.ExportToExcel(new object[,] { { "Phone", "612345678", "1234567890123" } }, 1, 5);
			writer.Close();

			var reader = new ExcelDocumentEditor.DocumentEditor();
			// Close writes a new workbook into the temporary folder under a name made from the time.
			string tmp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "__AlsavoTmp");
			string file = new DirectoryInfo(tmp).GetFiles("*.xlsx").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
			// A workbook that another program holds open for reading still opens.
			using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
				reader.Open(false, file);
			// [column, row], offset by the cell where the table was written (B3)
			object[,] cells = reader.ImportFromExcel(1, 2, 4, 6);
			reader.Close();

			Assert.Equal("Label", cells[0, 0]);
			Assert.Equal("Weight", cells[1, 0]);
			Assert.Equal("C2", cells[0, 2]);
			Assert.Equal("3", cells[1, 1]);
			Assert.Equal("1.5", cells[1, 2]);
			Assert.Equal("612345678", cells[1, 3]);
			Assert.Equal("1234567890123", cells[2, 3]);
			Assert.Equal("AA", ExcelDocumentEditor.DocumentEditor.IntToExcelColumn(26));
			Assert.Equal(26, ExcelDocumentEditor.DocumentEditor.ExcelColumnToInt("AA"));
		}
	}
}
