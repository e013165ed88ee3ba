/*
 * Builds a word-processing document with the Open XML SDK. A constructor fixes the output path,
 * and LoadTemplate copies a template there, opens it and sets wordDocument and mainPart, which
 * every other instance method then uses, so LoadTemplate must come first. The writing methods add
 * text, page breaks, tables and pictures, mostly at the paragraph that last_paragraph returns, and
 * new paragraphs go in just ahead of the body's section properties. Close saves the package,
 * closes it and can open the result with its shell handler. AddTOC saves and reopens the package
 * in between.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml;
using System.Drawing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;
using System.Diagnostics;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OpenXmlPowerTools;

namespace WordDocumentEditor
{
    public partial class DocumentEditor
    {
        /// <summary>
        /// Values are distinct bits, so they combine with bitwise OR; for example Bold | Italic
        /// gives 3.
        /// </summary>
        public enum FontStyle
        {
            Normal = 0,
            Bold = 1,
            Italic = 2,
            Underline = 4
        };

		public enum TextAlignment
		{
			Left,
			Right,
			Center,
			Justify
		};

		/// <summary>
		/// Null until LoadTemplate opens the package; AddTOC replaces both this and mainPart with a
		/// reopened package.
		/// </summary>
		WordprocessingDocument wordDocument;
		MainDocumentPart mainPart;
		String path;
		/// <summary>
		/// Set from LoadTemplate's visible argument and read by Close.
		/// </summary>
		Boolean open_doc;

		/// <summary>
		/// The output path is a file in a subfolder of the user's personal folder, created when
		/// missing, named from the current date and time parts joined without padding or
		/// separators, with a .doc extension.
		/// </summary>
		public DocumentEditor()
        {
			DateTime date = DateTime.Now;
			String dirname=Environment.GetFolderPath(Environment.SpecialFolder.Personal)+Path.DirectorySeparatorChar+"__AlsavoTmp";
			if(!Directory.Exists(dirname))Directory.CreateDirectory(dirname);
			String filename=date.Year+""+date.Month+""+date.Day+""+date.Hour+""+date.Minute+""+date.Second+""+date.Millisecond+".doc";
			this.path=dirname+Path.DirectorySeparatorChar+""+filename;
        }

		/// <summary>
		/// The given file is overwritten by LoadTemplate's copy.
		/// </summary>
		public DocumentEditor(String filename)
        {
			this.path = filename;
        }

		/// <summary>
		/// Returns the output path after copying the template over it, opening it read/write and
		/// turning the package type into a plain document.
		/// </summary>
		public String LoadTemplate(String template, bool visible)
		{
			open_doc = visible;
			File.Copy(template,this.path,true);
			wordDocument = WordprocessingDocument.Open(this.path, true);
			wordDocument.ChangeDocumentType(WordprocessingDocumentType.Document);
			this.mainPart = wordDocument.MainDocumentPart;

			// Set the attachedTemplate property to the location of the template.
			DocumentFormat.OpenXml.Wordprocessing.AttachedTemplate attachedTemplate1 = new DocumentFormat.OpenXml.Wordprocessing.AttachedTemplate() { Id = "relationId1" };
			this.mainPart.DocumentSettingsPart.Settings.Append(attachedTemplate1);
			this.mainPart.DocumentSettingsPart.AddExternalRelationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/attachedTemplate", new Uri("file:///"+template, UriKind.Absolute), "relationId1");
			
			// Makes sure the last paragraph has properties with Indentation and
			// SpacingBetweenLines, which SetTextStyle and GetDrawingZoneInPixels read without null
			// checks.
			Paragraph paragraph = this.last_paragraph();
			if (paragraph == null)
				this.new_paragraph();
			else
			{
				if (paragraph.ParagraphProperties == null)
				{
					paragraph.ParagraphProperties = new ParagraphProperties();
					paragraph.ParagraphProperties.Indentation = new Indentation();
					paragraph.ParagraphProperties.SpacingBetweenLines = new SpacingBetweenLines();
				}
				else
				{
					if (paragraph.ParagraphProperties.Indentation == null)
						paragraph.ParagraphProperties.Indentation = new Indentation();
					if (paragraph.ParagraphProperties.SpacingBetweenLines == null)
						paragraph.ParagraphProperties.SpacingBetweenLines = new SpacingBetweenLines();
				}
			}
			return this.path;
		}

		/// <summary>
		/// Hands the file at path to the shell's print verb and waits for that process to end; it
		/// works on the file, not on the package held in memory.
		/// </summary>
		public void Print()
		{
			try
			{
				ProcessStartInfo processInfo = new ProcessStartInfo(this.path);
				processInfo.UseShellExecute = true;
				processInfo.Verb = "print";
				processInfo.RedirectStandardOutput = false;
				processInfo.CreateNoWindow = true;

				Process process = new Process();
				process.StartInfo = processInfo;
				using (process)
				{
					process.Start();
					process.WaitForExit();
				}
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Impression annulée", "Microsoft (r) Word", MessageBoxButtons.OK, MessageBoxIcon.Information);
				//Cancel operation since either Word was not installed or filename was wrong or something.
			}
		}

		public void Close()
		{
			// Saving before closing writes the edited typed tree back into its part.
			mainPart.Document.Save();
			wordDocument.Close();
			// Without a program to show it (no handler for the file type), the saved document stays
			// at path and only the showing is given up.
			try { if(this.open_doc)Process.Start(this.path); }
			catch (System.ComponentModel.Win32Exception e) { Debug.WriteLine(e.ToString()); }
		}

		/// <summary>
		/// Copies the last paragraph's properties so style settings carry on, but clears
		/// indentation and spacing and drops numbering so a list item's number does not repeat in
		/// the next paragraph.
		/// </summary>
		private Paragraph new_paragraph()
		{
			Paragraph newParagraph = new Paragraph();
			Paragraph lastParagraph = this.last_paragraph();

			if (lastParagraph != null && lastParagraph.ParagraphProperties != null)
				newParagraph.ParagraphProperties = (ParagraphProperties)lastParagraph.ParagraphProperties.Clone();
			if (newParagraph.ParagraphProperties == null)
				newParagraph.ParagraphProperties = new ParagraphProperties();
			newParagraph.ParagraphProperties.Indentation = new Indentation();
			newParagraph.ParagraphProperties.SpacingBetweenLines= new SpacingBetweenLines();
			newParagraph.ParagraphProperties.NumberingProperties = null;

			// The section properties stay the last child of the body.
			mainPart.Document.Body.InsertBefore(newParagraph, mainPart.Document.Body.GetFirstChild<SectionProperties>());
			return newParagraph;

		}

		/// <summary>
		/// Uses Descendants, so a paragraph inside a table cell counts too; document order decides
		/// which is last, and null means the body has no paragraph.
		/// </summary>
		private Paragraph last_paragraph()
		{
			return mainPart.Document.Body.Descendants<Paragraph>().LastOrDefault();
		}

		public void FirstPage(String text)
		{
			Body body = mainPart.Document.Body;

			// Prepended first, so every later prepend lands above it: the finished order is 18
			// empty paragraphs, the text paragraph, this break, then the earlier content.
			body.PrependChild(new Paragraph(new Run(new Break() { Type = BreakValues.Page })));

			Paragraph lastParagraph = this.last_paragraph();
			ParagraphProperties pProperties = new ParagraphProperties();
			if (lastParagraph != null && lastParagraph.ParagraphProperties != null)
			{
				pProperties = (ParagraphProperties)lastParagraph.ParagraphProperties.Clone();
			}
			// The newline string is used as a regex pattern, so text split on another line ending
			// stays one line; each later line is joined to the previous one by a line break inside
			// a single paragraph.
			String[] lines = Regex.Split(text, Environment.NewLine);
			Paragraph paragraph = new Paragraph();
			for (int i=0;i<lines.Length;i++)
			{
				if (i!=0)
					paragraph.Append(new Run(new Break()));
				paragraph.Append(new Run(new Text(lines[i])));
			}
			paragraph.ParagraphProperties = pProperties;
			body.PrependChild(paragraph);
			//Push the text down by 18 empty lines
			for (int i = 0; i < 18; i++)
				body.PrependChild(new Paragraph());
		}

		public void Header(String content)
		{
			// Reuses the first header part when one exists, so every call writes into the same
			// header.
			HeaderPart headerPart = mainPart.HeaderParts.FirstOrDefault();
			if (headerPart == null)
				headerPart = mainPart.AddNewPart<HeaderPart>();

			string rId = mainPart.GetIdOfPart(headerPart);
			// A header part shows only once the section properties refer to it.
			if (!mainPart.Document.Body.Descendants<HeaderReference>().Any(r => r.Id == rId))
			{
				SectionProperties sectionProperties = mainPart.Document.Body.Elements<SectionProperties>().LastOrDefault();
				if (sectionProperties == null)
					sectionProperties = mainPart.Document.Body.AppendChild(new SectionProperties());
				// Prepended because header references come first among the section properties'
				// children.
				sectionProperties.PrependChild(new HeaderReference() { Type = HeaderFooterValues.Default, Id = rId });
			}
			Header header = headerPart.Header;
			if (header == null)
				headerPart.Header = header = new Header();
			Paragraph paragraph = header.Descendants<Paragraph>().FirstOrDefault() ;
			if (paragraph == null)
			{
				paragraph = new Paragraph(new Run(new Text(content)));
				header.AppendChild(paragraph);
			}
			else
			{
				// The new run goes in front of any text already there, so the latest call's text
				// comes first.
				paragraph.PrependChild(new Run(new Text(content)));
			}
			ParagraphProperties headerParagraphProperties = new ParagraphProperties();
			headerParagraphProperties.ParagraphStyleId=new ParagraphStyleId(){ Val= "En-tête" };
			// Replaces any earlier paragraph properties of the header paragraph with just this
			// style id.
			paragraph.ParagraphProperties=headerParagraphProperties;
		}

		public void Numbering(List<String> list)
		{
			// 1 selects numbering and 0 selects bullets in generateBulletingNumbering.
			generateBulletingNumbering(list, 1);
		}

		public void Bulleting(List<String> list)
		{
			generateBulletingNumbering(list, 0);
		}

		/// <summary>
		/// Null text adds nothing; the first line continues the current last paragraph and each
		/// further line starts a paragraph from new_paragraph, so "a" + NewLine + "b" puts "a" at
		/// the end of the existing paragraph and "b" in a new one.
		/// </summary>
		private void print_text(String text)
		{
			// A body without any paragraph would make the Append below fail, which is why
			// LoadTemplate makes sure one exists.
			if (text == null)return;
			String[] lines = Regex.Split(text, Environment.NewLine);
			Paragraph lastParagraph = null;
			foreach(String line in lines)
			{
				if (lastParagraph == null)
					lastParagraph = last_paragraph();
				else
				{
					lastParagraph = new_paragraph();
				}
				Run run = new Run();
				run.Append(new Text(line));
				lastParagraph.Append(run);
			}
		}

		public void Write(String text)
		{
			this.print_text(text);
		}

		/// <summary>
		/// The empty paragraph added afterwards is where the next Write continues.
		/// </summary>
		public void WriteLn(String text)
		{
			this.print_text(text);
			this.new_paragraph();
		}

        public void NewLine()
		{
			this.new_paragraph();
		}

		/// <summary>
		/// Adds n empty paragraphs; n = 0 adds none.
		/// </summary>
		public void NewLine(uint n)
		{
			for(uint i = 0; i < n; i++)
				this.NewLine();
		}

		public void Pagebreak()
		{
			Body body=mainPart.Document.Body;
			// The break gets its own paragraph; since that paragraph has no properties, the one
			// new_paragraph adds after it starts from empty properties instead of the earlier
			// style.
			body.InsertBefore(
				new Paragraph(new Run(new Break() { Type = BreakValues.Page })), body.GetFirstChild<SectionProperties>());
			this.new_paragraph();
		}

		public void SetTextStyle(String style)
		{
			// Changes only the last paragraph and needs it to have properties, as paragraphs from
			// new_paragraph and the one LoadTemplate prepares have.
			ParagraphProperties myStyle = this.last_paragraph().ParagraphProperties;
			myStyle.ParagraphStyleId = new ParagraphStyleId() { Val = style };
		}

		public void AddTOC()
		{
			// GetXDocument reads the part's stored XML, so the typed edits are saved and the
			// package reopened first; mainPart is taken from the new package so later calls use
			// it.
			mainPart.Document.Save();
			wordDocument.Close();
			wordDocument.Dispose();
			wordDocument = WordprocessingDocument.Open(this.path, true);
			mainPart = wordDocument.MainDocumentPart;
			// The table of contents goes before the first paragraph of the body, which after
			// FirstPage is the top empty paragraph of the cover page.
			XElement firstParagraph = this.mainPart.GetXDocument().Descendants(W.p).FirstOrDefault();
			// The switch \o '1-3' takes heading levels 1 to 3 and \h makes entries hyperlinks.
			TocAdder.AddToc(wordDocument: wordDocument,
							insertBeforeThisElement: firstParagraph,
							tocSwitches: @"TOC \o '1-3' \h \z \u",
							pageTitle: "Sommaire",
							pageTitleFontSizeInPt: null,
							pageTitleStyle: "Titre0");

		}

		public void ExportWordTable(String[] headers, String[,] table, String headerStyle, String textStyle)
		{
			Table t = new Table();
			TableProperties tblProp;
			// Border size is in eighths of a point, so 2 gives quarter-point lines on every edge
			// and between cells.
			TableBorders insideBorders = new TableBorders(
				new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.BasicThinLines), Size = 2U },
				new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.BasicThinLines), Size = 2U },
				new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.BasicThinLines), Size = 2U },
				new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.BasicThinLines), Size = 2U },
				new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.BasicThinLines), Size = 2U },
				new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.BasicThinLines), Size = 2U });
			tblProp = new TableProperties(
					insideBorders,
					new TableWidth { Type = TableWidthUnitValues.Auto, Width = "0" }
				);
			t.AppendChild(tblProp);

			// The array is indexed [column, row]: a String[3,2] gives 3 columns and 2 data rows
			// under one header row, and headers needs at least as many entries as there are
			// columns.
			int lig=table.GetLength(1);
			int col = table.GetLength(0);
			//Headers
			ParagraphProperties headerParaProp = new ParagraphProperties();
			ParagraphStyleId headerParaCellParagraphStyle = new ParagraphStyleId() { Val = headerStyle };
			headerParaProp.ParagraphStyleId = headerParaCellParagraphStyle;
			ParagraphProperties paraProp = headerParaProp;

			TableRow row = new TableRow();
			TableCellProperties cellProp = new TableCellProperties(new TableCellWidth() { Type = TableWidthUnitValues.Dxa });
			cellProp.Shading = new Shading();
			int red = 230;
			int green = 230;
			int blue = 230;
			// Packs the RGB parts as 0xRRGGBB: 230 * 65536 + 230 * 256 + 230 = 15132390, written
			// as hex "E6E6E6" for a light grey header.
			int theColor = red * 16 * 16 * 16 * 16 + green * 16 * 16 + blue;
			cellProp.Shading.Fill = new StringValue(theColor.ToString("X"));
			for (int i = 0; i < col; i++)
			{
				TableCell cell = new TableCell();
				// Properties are cloned per cell because an element can sit under only one parent.
				cell.TableCellProperties = (TableCellProperties)cellProp.Clone();
				Paragraph p = new Paragraph();
				p.ParagraphProperties = (ParagraphProperties)paraProp.Clone();
				p.Append(new Run(new Text(headers[i])));
				cell.Append(p);
				row.Append(cell);
			}
			t.Append(row);

			paraProp = new ParagraphProperties();
			ParagraphStyleId paraCellParagraphStyle = new ParagraphStyleId() { Val = textStyle };
			paraProp.ParagraphStyleId = paraCellParagraphStyle;
			// Same packing: 239, 255, 255 gives "EFFFFF".
			theColor = 239*16*16*16*16+ 255 * 16 * 16 + 255;
			cellProp = new TableCellProperties(new TableCellWidth() { Type = TableWidthUnitValues.Dxa });
			cellProp.Shading = new Shading();
			cellProp.Shading.Fill = new StringValue(theColor.ToString("X"));
			for (int i=0;i<lig;i++)
			{
				row = new TableRow();
				for (int j = 0; j < col; j++)
				{
					TableCell cell = new TableCell();
					// Only columns with odd index (1, 3, ...) get the shading, so shaded and plain
					// columns alternate starting with a plain one.
					if (j%2==1)cell.TableCellProperties = (TableCellProperties)cellProp.Clone();
					// A null entry becomes an empty cell text.
					String theStr = table[j,i] !=null ? table[j, i]:"";
					Paragraph p = new Paragraph();
					p.ParagraphProperties = (ParagraphProperties)paraProp.Clone();
					p.Append(new Run(new Text(theStr)));
					cell.Append(p);
					row.Append(cell);
				}
				t.Append(row);
			}

			Paragraph lastParagraph = last_paragraph();
			// The table follows the last paragraph, and NewLine then starts a fresh paragraph so
			// later text does not join it.
			lastParagraph.InsertAfterSelf(t);
			NewLine();
		}

		public void Image(String image_path)
		{
			// The part is declared PNG whatever the file holds.
			var imagePart = mainPart.AddImagePart(ImagePartType.Png);
			using (FileStream fileStream = new FileStream(image_path, FileMode.Open))
			{
				imagePart.FeedData(fileStream);
			}
			string rId = mainPart.GetIdOfPart(imagePart);

			// Bitmap gives the size in pixels; each pixel is 9525 EMU (914400 EMU per inch over
			// 96), so 200 x 100 px becomes 1905000 x 952500 EMU.
			System.Drawing.Image img = new Bitmap(image_path);

			var element = new Drawing(
							new Inline(
								new Extent { Cx = Convert.ToInt64(img.Width* 9525), Cy =  Convert.ToInt64(img.Height * 9525) },
								new EffectExtent
								{
									LeftEdge = 0L,
									TopEdge = 0L,
									RightEdge = 0L,
									BottomEdge = 0L
								},
								new DocProperties() { Id = 1U, Name = "Picture 1" },
								new DW.NonVisualGraphicFrameDrawingProperties(
									new A.GraphicFrameLocks() { NoChangeAspect = true }
								),
								new A.Graphic(
											new A.GraphicData(
												new PIC.Picture(
														new PIC.NonVisualPictureProperties(
															new PIC.NonVisualDrawingProperties()
															{
																Id = 0U,
																Name = "New Bitmap Image.jpg"
															},
															new PIC.NonVisualPictureDrawingProperties()
														),
														new PIC.BlipFill(
															new A.Blip(
																			new A.BlipExtensionList(
																				new A.BlipExtension()
																				    {
																						Uri ="{28A0092B-C50C-407E-A947-70E740481C1C}"
																				    }
																			)
															)
															{
																// Links the picture to the image part added above.
																Embed = rId,
																CompressionState = A.BlipCompressionValues.Print
															},
															new A.Stretch(
																new A.FillRectangle()
															)
														),
														new PIC.ShapeProperties(
															new A.Transform2D(
																new A.Offset { X = 0L, Y = 0L },
																new A.Extents {Cx = Convert.ToInt64(img.Width * 9525), Cy =  Convert.ToInt64(img.Height * 9525)}
															),
															new A.PresetGeometry(
																new A.AdjustValueList()
															)
															{ Preset = A.ShapeTypeValues.Rectangle }
														)
													)
											)
										{ Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }
									)
								)
								{
									DistanceFromTop = 0U,
									DistanceFromBottom = 0U,
									DistanceFromLeft = 0U,
									DistanceFromRight = 0U,
									EditId = "50D07946"
								});

			// The bitmap is disposed before the file is deleted below, and the file is deleted
			// once its bytes are in the package.
			img.Dispose();
			Paragraph lastParagraph = this.last_paragraph();
			lastParagraph.Append(new Run(element));
			File.Delete(image_path);
		}

		/// <summary>
		/// Returns an unused name 0 to 999999 with .png in the same subfolder the default
		/// constructor uses, retrying on clashes; the file itself is not created here.
		/// </summary>
		static public String getImagePath()
		{
			String filename;
			String dirname=Environment.GetFolderPath(Environment.SpecialFolder.Personal)+Path.DirectorySeparatorChar+"__AlsavoTmp"+Path.DirectorySeparatorChar;
			if(!Directory.Exists(dirname))Directory.CreateDirectory(dirname);
			Random r=new Random();
			do{
			filename=dirname+r.Next(1000000)+".png";
				}while(File.Exists(filename));
			return filename;
		}

		public Size GetDrawingZoneInPixels(bool LandScape)
		{
			Single hmarge, vmarge, interHmarges, interVmarges;
			Single wDpi, hDpi;
			// Reads screen DPI through a temporary control's graphics, used to turn inches into
			// pixels.
			using (Panel panel = new Panel())
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(panel.Handle))
			{
				wDpi = graphics.DpiX;
				hDpi = graphics.DpiY;
			}
			Paragraph pa=this.last_paragraph();
			// Indentation values, in twentieths of a point, are turned into points and divided by
			// 28.34 into centimetres, with 2.5 cm per side when a value is unset. With defaults in
			// portrait, 21 - 5 = 16 cm, which is 16 / 2.54 * 96 ≈ 605 px wide.
			interHmarges = (((pa.ParagraphProperties.Indentation.Left != null ? Single.Parse(pa.ParagraphProperties.Indentation.Left) / 20f : 2.5f * 28.34f) + (pa.ParagraphProperties.Indentation.Right != null ? Single.Parse(pa.ParagraphProperties.Indentation.Right) / 20f : 2.5f * 28.34f)) / 28.34f);
			// Spacing before and after is converted the same way with a 3 cm default per side;
			// with defaults in portrait, 29.7 - 6 = 23.7 cm, or 23.7 / 2.54 * 96 ≈ 896 px high.
			interVmarges = (((pa.ParagraphProperties.SpacingBetweenLines.Before != null ? Single.Parse(pa.ParagraphProperties.SpacingBetweenLines.Before) / 20f : 3f * 28.34f) + (pa.ParagraphProperties.SpacingBetweenLines.After != null ? Single.Parse(pa.ParagraphProperties.SpacingBetweenLines.After) / 20f : 3f * 28.34f)) / 28.34f);
			// The page is taken as 21 x 29.7 cm, with width and height swapped in landscape.
			if (LandScape)
			{
				hmarge = 29.7f - interHmarges;
				vmarge = 21f - interVmarges;
			}
			else
			{
				hmarge = 21f - interHmarges;
				vmarge = 29.7f - interVmarges;
			}
			Single hmarge2Inch = hmarge / 2.54f;
			Single vmarge2Inch = vmarge / 2.54f;
			Single hmarge2Pix = hmarge2Inch * wDpi;
			Single vmarge2Pix = vmarge2Inch * hDpi;
			// Convert.ToInt32 rounds to the nearest whole pixel.
			return new System.Drawing.Size(Convert.ToInt32(hmarge2Pix), Convert.ToInt32(vmarge2Pix));
		}
    }
}
