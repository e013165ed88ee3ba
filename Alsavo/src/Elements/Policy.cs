using System;
using WordDocumentEditor;
using System.Xml;

namespace Alsavo.Elements
{
	/// <summary>
	/// Un objet Policy est une politique qui par exemple investie de l'argent et applique une stratégies.
	/// </summary>
	/// <remarks>Etend <see cref="Alsavo.Elements.Element"/>.</remarks>
	public class Policy : Element
	{
		/// <summary>
		/// Le poids de la politique
		/// </summary>
		private int _weight = 0;

		/// <summary>
		/// Construire une policy vide.
		/// </summary>
		public Policy() {}

		/// <summary>
		/// Construire une policy à partir des ses labels et de sa des descriptions
		/// </summary>
		/// <param name="shortLabel">ShortLabel de la politique</param>
		/// <param name="longLabel">LongLabel de la politique</param>
		/// <param name="weight">poids de la politique.</param>
		/// <param name="description">Description de la politique</param>
		public Policy ( string shortLabel, string longLabel, int weight, string description):
					base (shortLabel, longLabel, description)
		{
			// The weight is stored as given, without any range check.
			_weight = weight;
		}

		/// <summary>
		/// Transformer cet objet Policy en noeud XML.
		/// </summary>
		public override XmlNode ToXML()
		{
			XmlNode n = XMLData.Instance.MarkupCreate("Policy");
			XMLData.Instance.XmlNodeAppend( n, "longlabel", _longLabel);
			XMLData.Instance.XmlNodeAppend( n, "shortlabel", _shortLabel);
			// Written as text and read back with ToInt32, as the int it is.
			XMLData.Instance.XmlNodeAppend( n, "weight", _weight.ToString());
			XMLData.Instance.XmlNodeAppend( n, "comment", _description);
			return n;
		}

		/// <summary>
		/// Recevoir un objet Policy à partir d'un noeud XML.
		/// </summary>
		/// <param name="rootNode">Noeud XML à partir desquel regénérer l'objet.</param>
		public override void FromXML( XmlNode rootNode )
		{
			// A null node leaves the policy unchanged.
			if ( rootNode == null ) return;

			// Tags are matched by name in any order; missing ones keep their current values.
			foreach (XmlNode node in rootNode.ChildNodes)
			{
				if ( node.Name == "shortlabel" )
					_shortLabel = node.InnerText;
				else if ( node.Name == "longlabel" )
					_longLabel = node.InnerText;
				else if ( node.Name == "weight" )
					_weight = Convert.ToInt32( node.InnerText );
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
			// A field-by-field copy; nothing mutable is shared with the original.
			return new Policy ( _shortLabel, _longLabel, _weight, _description );
		}

		/// <summary>
		/// Retourner un tableau de chaîne (utilisé pour insérer cet objet dans un tableau).
		/// </summary>
		/// <returns>Represenation de cet élément sous forme de tableau de chaine.</returns>
		public override string[] ToArray()
		{
			// Table columns: short label, long label, weight as text, description.
			string[] tab = {_shortLabel, _longLabel, _weight.ToString(), _description};
			return tab;
		}

		/// <summary>
		/// Transforme simplement l'objet en mot
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		public override void ToWordSimple(DocumentEditor wordEditor)
		{
			wordEditor.WriteLn(_shortLabel+" "+_longLabel);
		}

		/// <summary>
		/// Transforme l'objet en mot sans titre.
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		/// <param name="displayEmpty">afficher les champs vides</param>
		protected override void ToWordDetailed( DocumentEditor wordEditor, bool displayEmpty)
		{
			// -1 is treated as a weight with no value and is printed only when displayEmpty is
			// true.
			if ( displayEmpty || _weight != -1)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Policy.Weight")+" : "+_weight.ToString());
			if ( displayEmpty || _description != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Policy.Description")+" : "+_description);
		}

		/// <summary>
		/// obtenir ou modifier le poids de la politique
		/// </summary>
		public	int		Weight
		{
			get { return _weight; }
			set
			{
				// As for the labels, only an actual change marks the project as changed.
				if ( _weight != value )
				{
					_weight = value;
					Project.HasChanged = true;
				}
			}
		}
	}
}
