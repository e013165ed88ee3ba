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
			writer.ExportToExcel(new object[,] { { "Label", "Weight" }, { "C1", "3" }, { "C2", "1.5" } }, 1, 2);
			writer.Close();

			var reader = new ExcelDocumentEditor.DocumentEditor();
			// Close writes a new workbook into the temporary folder under a name made from the time.
			string tmp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "__AlsavoTmp");
			string file = new DirectoryInfo(tmp).GetFiles("*.xlsx").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
			reader.Open(false, file);
			// [column, row], offset by the cell where the table was written (B3)
			object[,] cells = reader.ImportFromExcel(1, 2, 3, 5);
			reader.Close();

			Assert.Equal("Label", cells[0, 0]);
			Assert.Equal("Weight", cells[1, 0]);
			Assert.Equal("C2", cells[0, 2]);
			Assert.Equal("3", cells[1, 1]);
			Assert.Equal("1.5", cells[1, 2]);
			Assert.Equal("AA", ExcelDocumentEditor.DocumentEditor.IntToExcelColumn(26));
			Assert.Equal(26, ExcelDocumentEditor.DocumentEditor.ExcelColumnToInt("AA"));
		}
	}
}
