/*
 * Builds Word documents with WordDocumentEditor.DocumentEditor from the data_en template, then
 * reopens them with the Open XML SDK to check what was written. One test writes a heading, text, a
 * table, a numbered and a bulleted list and a table of contents, then checks their order, styles,
 * cells, list formats and schema validity. The other strips the headers from a copy of the
 * template before the editor writes its own header. FormatOf resolves a paragraph's list format
 * through the numbering part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace Alsavo.Tests
{
	public class WordEditorTests
	{
		public static string Template
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data_en", "Alsavo.dotm"); }
		}

		[Fact]
		public void DocumentFromTemplateHoldsTextTableListsAndTableOfContents()
		{
			// A new Guid name each run keeps runs from reading one another's output.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
			var editor = new WordDocumentEditor.DocumentEditor(file);
			editor.LoadTemplate(Template, false);
			editor.SetTextStyle("MorpholHeading1");
			editor.WriteLn("Criteria");
			editor.SetTextStyle("MorpholBlockText");
			editor.WriteLn("Some text");
			// The data array is indexed column first: [0,0] "C1" and [1,0] "3" form table row 1,
			// and the null at [1,1] becomes the empty cell checked in row 2.
			editor.ExportWordTable(new[] { "Label", "Weight" }, new string[,] { { "C1", "C2" }, { "3", null } }, "Alsavo Table Header", "Alsavo Table Block Text");
			editor.Numbering(new List<string> { "first", "second" });
			editor.Bulleting(new List<string> { "dot" });
			editor.AddTOC();
			editor.Close();

			using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
			{
				Assert.Equal(WordprocessingDocumentType.Document, doc.DocumentType);
				Body body = doc.MainDocumentPart.Document.Body;
				List<Paragraph> paragraphs = body.Elements<Paragraph>().ToList();
				// The table of contents comes first: its title, then its field.
				Assert.Equal("Titre0", paragraphs[0].ParagraphProperties.ParagraphStyleId.Val.Value);
				Assert.Contains(@"TOC \o", string.Concat(paragraphs[1].Descendants<FieldCode>().Select(f => f.Text)));
				Assert.Contains(paragraphs, p => p.InnerText == "Criteria" && p.ParagraphProperties.ParagraphStyleId.Val.Value == "MorpholHeading1");

				Table table = body.Descendants<Table>().Single();
				List<TableRow> rows = table.Elements<TableRow>().ToList();
				Assert.Equal(new[] { "Label", "Weight" }, rows[0].Elements<TableCell>().Select(c => c.InnerText));
				Assert.Equal(new[] { "C1", "3" }, rows[1].Elements<TableCell>().Select(c => c.InnerText));
				Assert.Equal(new[] { "C2", "" }, rows[2].Elements<TableCell>().Select(c => c.InnerText));

				Numbering numbering = doc.MainDocumentPart.NumberingDefinitionsPart.Numbering;
				Paragraph first = paragraphs.Single(p => p.InnerText == "first");
				Paragraph dot = paragraphs.Single(p => p.InnerText == "dot");
				// Decimal comes from Numbering and Bullet from Bulleting, each found through
				// FormatOf.
				Assert.Equal(NumberFormatValues.Decimal, FormatOf(numbering, first));
				Assert.Equal(NumberFormatValues.Bullet, FormatOf(numbering, dot));
				// The final paragraph carries no numbering properties, so no list runs on past its
				// items.
				Assert.Null(paragraphs.Last().ParagraphProperties.NumberingProperties);

				// The section properties stay last, and all but the table (whose borders and shading
				// word processors take as they are) is valid.
				Assert.IsType<SectionProperties>(body.LastChild);
				Assert.Empty(new OpenXmlValidator().Validate(doc).Where(e => !e.Path.XPath.Contains("/w:tbl[")));
			}
		}

		[Fact]
		public void HeaderIsShownWhenTheTemplateHasNoHeaderOrAnEmptyOne()
		{
			// Both cases run in one test: first with no header part at all, then with an empty
			// one.
			foreach (bool emptyPart in new[] { false, true })
			{
				// The template without its header, or with an empty header part that no section refers to.
				string template = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dotm");
				File.Copy(Template, template);
				using (WordprocessingDocument doc = WordprocessingDocument.Open(template, true))
				{
					MainDocumentPart part = doc.MainDocumentPart;
					// References are removed before their parts, so no section is left pointing at
					// a relationship id that DeleteParts drops.
					foreach (HeaderReference reference in part.Document.Body.Descendants<HeaderReference>().ToList())
						reference.Remove();
					part.DeleteParts(part.HeaderParts.ToList());
					if (emptyPart)
						part.AddNewPart<HeaderPart>().FeedData(new MemoryStream());
				}
				string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
				var editor = new WordDocumentEditor.DocumentEditor(file);
				editor.LoadTemplate(template, false);
				editor.WriteLn("Some text");
				editor.Header("Alsavo - Rivers");
				editor.Close();

				using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
				{
					MainDocumentPart part = doc.MainDocumentPart;
					// Single requires the editor to leave exactly one header reference in the
					// body.
					HeaderReference reference = part.Document.Body.Descendants<HeaderReference>().Single();
					Assert.Equal("Alsavo - Rivers", ((HeaderPart)part.GetPartById(reference.Id)).Header.InnerText);
					// Unlike the first test, no validation error is excused here.
					Assert.Empty(new OpenXmlValidator().Validate(doc));
				}
			}
		}

		/// <summary>
		/// Follows the chain paragraph numId, then the NumberingInstance with that id, then its
		/// AbstractNum, then that definition's first level: a numId of 2 whose instance names
		/// abstract id 1 returns the format of abstract 1's first level. Single throws when an id
		/// matches no entry, or more than one.
		/// </summary>
		private static NumberFormatValues FormatOf(Numbering numbering, Paragraph paragraph)
		{
			int numId = paragraph.ParagraphProperties.NumberingProperties.NumberingId.Val.Value;
			int abstractId = numbering.Elements<NumberingInstance>().Single(n => n.NumberID.Value == numId).AbstractNumId.Val.Value;
			return numbering.Elements<AbstractNum>().Single(a => a.AbstractNumberId.Value == abstractId)
				.Elements<Level>().First().NumberingFormat.Val.Value;
		}
	}
}
