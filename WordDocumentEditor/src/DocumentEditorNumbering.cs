using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordDocumentEditor
{
	public partial class DocumentEditor
	{
		/// <summary>
		/// Ajoute la liste à la fin du document, un paragraphe par élément.
		/// kind 1 : liste numérotée, kind 0 : liste à puces (numbering part of the package).
		/// </summary>
		private void generateBulletingNumbering(List<String> list, int kind)
		{
			NumberingDefinitionsPart numberingPart = mainPart.NumberingDefinitionsPart;
			if (numberingPart == null)
				numberingPart = mainPart.AddNewPart<NumberingDefinitionsPart>();
			if (numberingPart.Numbering == null)
				numberingPart.Numbering = new Numbering();
			Numbering numbering = numberingPart.Numbering;

			// A new abstract definition and instance for each list, so every numbered list starts at 1.
			int abstractId = numbering.Elements<AbstractNum>().Select(a => a.AbstractNumberId.Value).DefaultIfEmpty(-1).Max() + 1;
			int numId = numbering.Elements<NumberingInstance>().Select(n => n.NumberID.Value).DefaultIfEmpty(0).Max() + 1;
			Level level = new Level(
				new StartNumberingValue() { Val = 1 },
				new NumberingFormat() { Val = kind == 1 ? NumberFormatValues.Decimal : NumberFormatValues.Bullet },
				new LevelText() { Val = kind == 1 ? "%1." : "\u2022" },
				new LevelJustification() { Val = LevelJustificationValues.Left },
				new PreviousParagraphProperties(new Indentation() { Left = "720", Hanging = "360" })) { LevelIndex = 0 };
			AbstractNum abstractNum = new AbstractNum(level) { AbstractNumberId = abstractId };
			// The abstract definitions come before the instances in the numbering part.
			AbstractNum lastAbstract = numbering.Elements<AbstractNum>().LastOrDefault();
			if (lastAbstract != null)
				numbering.InsertAfter(abstractNum, lastAbstract);
			else
				numbering.PrependChild(abstractNum);
			numbering.Append(new NumberingInstance(new AbstractNumId() { Val = abstractId }) { NumberID = numId });

			foreach (String item in list)
			{
				Paragraph paragraph = new_paragraph();
				paragraph.ParagraphProperties.NumberingProperties = new NumberingProperties(
					new NumberingLevelReference() { Val = 0 }, new NumberingId() { Val = numId });
				paragraph.Append(new Run(new Text(item)));
			}
			new_paragraph();
		}
	}
}
