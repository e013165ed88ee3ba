// Stand-in, written from its one caller (WordDocumentEditor.DocumentEditor.AddTOC), for the
// table-of-contents helpers of a package that no registry here serves. It holds only the members
// that the caller uses: the main part as an XDocument, the WordprocessingML names, and AddToc,
// which inserts a title paragraph and a TOC field that the word processor fills on opening.
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;

namespace OpenXmlPowerTools
{
	public static class W
	{
		public static readonly XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
		public static readonly XName p = w + "p";
		public static readonly XName r = w + "r";
		public static readonly XName t = w + "t";
		public static readonly XName pPr = w + "pPr";
		public static readonly XName pStyle = w + "pStyle";
		public static readonly XName rPr = w + "rPr";
		public static readonly XName sz = w + "sz";
		public static readonly XName val = w + "val";
		public static readonly XName fldChar = w + "fldChar";
		public static readonly XName fldCharType = w + "fldCharType";
		public static readonly XName instrText = w + "instrText";
		public static readonly XName updateFields = w + "updateFields";
	}

	public static class PtOpenXmlExtensions
	{
		// The XDocument of a part is read once and kept on the part, so that changes made to it
		// are written back by PutXDocument.
		public static XDocument GetXDocument(this OpenXmlPart part)
		{
			XDocument xdoc = part.Annotation<XDocument>();
			if (xdoc != null)
				return xdoc;
			using (Stream stream = part.GetStream())
				xdoc = stream.Length == 0 ? new XDocument() : XDocument.Load(XmlReader.Create(stream));
			part.AddAnnotation(xdoc);
			return xdoc;
		}

		public static void PutXDocument(this OpenXmlPart part)
		{
			XDocument xdoc = part.GetXDocument();
			using (Stream stream = part.GetStream(FileMode.Create, FileAccess.Write))
			using (XmlWriter writer = XmlWriter.Create(stream))
				xdoc.Save(writer);
		}
	}

	public static class TocAdder
	{
		public static void AddToc(WordprocessingDocument wordDocument, XElement insertBeforeThisElement, string tocSwitches,
			string pageTitle, int? pageTitleFontSizeInPt, string pageTitleStyle)
		{
			MainDocumentPart mainPart = wordDocument.MainDocumentPart;
			XDocument xdoc = mainPart.GetXDocument();

			XElement titleProperties = new XElement(W.pPr, new XElement(W.pStyle, new XAttribute(W.val, pageTitleStyle ?? "TOCHeading")));
			XElement titleRun = new XElement(W.r, new XElement(W.t, pageTitle ?? ""));
			if (pageTitleFontSizeInPt != null)
				titleRun.AddFirst(new XElement(W.rPr, new XElement(W.sz, new XAttribute(W.val, pageTitleFontSizeInPt.Value * 2))));
			XElement title = new XElement(W.p, titleProperties, titleRun);
			// The field is left empty: the word processor computes its entries when it updates the
			// fields of the document on opening.
			XElement field = new XElement(W.p,
				new XElement(W.r, new XElement(W.fldChar, new XAttribute(W.fldCharType, "begin"))),
				new XElement(W.r, new XElement(W.instrText, new XAttribute(XNamespace.Xml + "space", "preserve"), tocSwitches)),
				new XElement(W.r, new XElement(W.fldChar, new XAttribute(W.fldCharType, "separate"))),
				new XElement(W.r, new XElement(W.fldChar, new XAttribute(W.fldCharType, "end"))));

			if (insertBeforeThisElement != null)
				insertBeforeThisElement.AddBeforeSelf(title, field);
			else
				xdoc.Root.Element(W.w + "body").AddFirst(title, field);
			mainPart.PutXDocument();

			DocumentSettingsPart settingsPart = mainPart.DocumentSettingsPart;
			if (settingsPart != null)
			{
				XDocument settings = settingsPart.GetXDocument();
				if (settings.Root.Element(W.updateFields) == null)
					settings.Root.Add(new XElement(W.updateFields, new XAttribute(W.val, "true")));
				settingsPart.PutXDocument();
			}
		}
	}
}
