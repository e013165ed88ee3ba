using System;
using System.Xml;
using WordDocumentEditor;


namespace Alsavo.Elements
{
	/// <summary>
	/// Un objet Action représente une action (politique, sous politique ...).
	/// </summary>
	/// <remarks>Etend <see cref="Alsavo.Elements.Element"/>.</remarks>
	public class Action : Element
	{
		/// <summary>
		/// Construire une action vide.
		/// </summary>
		public Action() {}

		/// <summary>
		/// Construire un action à partir des ses labels et de sa description
		/// </summary>
		/// <param name="shortLabel">ShortLabel de l'action</param>
		/// <param name="longLabel">LongLabel de l'action</param>
		/// <param name="description">Description de l'action</param>
		public Action ( string shortLabel, string longLabel, string description):
			base(shortLabel, longLabel, description) {}


		/// <summary>
		/// Transformer cet objet Action en noeud XML.
		/// </summary>
		public override XmlNode ToXML()
		{
			// Child tag names here must match those tested in FromXML; the description is stored
			// under "comment".
			XmlNode n = XMLData.Instance.MarkupCreate("Action");
			XMLData.Instance.XmlNodeAppend( n, "longlabel", _longLabel);
			XMLData.Instance.XmlNodeAppend( n, "shortlabel", _shortLabel);
			XMLData.Instance.XmlNodeAppend( n, "comment", _description);
			return n;
		}

		/// <summary>
		/// Recevoir un objet Action à partir d'un noeud XML.
		/// </summary>
		/// <param name="rootNode">Noeud XML à partir desquel regénérer l'objet.</param>
		public override void FromXML( XmlNode rootNode )
		{
			// A null node leaves the action as it is.
			if ( rootNode == null ) return;

			// Children are matched by name, so their order does not matter and unknown tags are
			// ignored; a missing tag keeps the current value.
			foreach (XmlNode node in rootNode.ChildNodes)
			{
				if ( node.Name == "shortlabel" )
					_shortLabel = node.InnerText;
				else if ( node.Name == "longlabel" )
					_longLabel = node.InnerText;
				else if ( node.Name == "comment" )
					_description = node.InnerText;
			}
		}

		/// <summary>
		/// Retourner une copie de l'objet qui implémente l'interface.
		/// </summary>
		/// <returns>Une copie de l'objet qui implémente l'interface ICloneable</returns> 
		public override object Clone ()
		{
			// Strings are immutable, so sharing them makes this copy fully independent of the
			// original.
			return new Action ( _shortLabel, _longLabel, _description );
		}

		/// <summary>
		/// Retourner un tableau de chaîne (utilisé pour insérer cet objet dans un tableau).
		/// </summary>
		/// <returns>Represenation de cet élément sous forme de tableau de chaine.</returns>
		public override string[] ToArray()
		{
			// Column order is short label, long label, description, as used for table rows.
			string[] tab = {_shortLabel, _longLabel, _description};
			return tab;
		}

		/// <summary>
		/// Transforme simplement l'objet en mot
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		public override void ToWordSimple(DocumentEditor wordEditor)
		{
			// Short label first, then long label, separated by a space.
			wordEditor.WriteLn(_shortLabel+" "+_longLabel);
		}

		/// <summary>
		/// Transforme l'objet en mot sans titre.
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		/// <param name="displayEmpty">afficher les champs vides</param>
		protected override void ToWordDetailed( DocumentEditor wordEditor, bool displayEmpty)
		{
			// Actions have no weight, so only the description line can appear.
			if ( displayEmpty || _description != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Element.Description")+" : "+_description);
		}
	}
}
