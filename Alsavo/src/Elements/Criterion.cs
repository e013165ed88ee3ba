using System;
using WordDocumentEditor;
using System.Xml;

namespace Alsavo.Elements
{
	/// <summary>
	/// Un objet Criterion représente un critère de jugement pour les politiques.
	/// </summary>
	/// <remarks>Etend <see cref="Alsavo.Elements.Element"/>.</remarks>
	public class Criterion : Element
	{
		/// <summary>
		/// Le poids du critère.
		/// </summary>
		private int _weight = 0;
		
		/// <summary>
		/// Construire un criterion vide.
		/// </summary>
		public Criterion() {}

		/// <summary>
		/// Construire un critère à partir des ses labels et de sa description
		/// </summary>
		/// <param name="shortLabel">ShortLabel du critère</param>
		/// <param name="longLabel">LongLabel du critère</param>
		/// <param name="weight">poids du critère</param>
		/// <param name="description">Description du critère</param>
		public Criterion ( string shortLabel, string longLabel, int weight, string description):
			base (shortLabel, longLabel, description)
		{
			// The weight is kept as given; nothing here checks its range.
			_weight = weight;
		}

		/// <summary>
		/// Transformer cet objet Criterion en noeud XML.
		/// </summary>
		public override XmlNode ToXML()
		{
			XmlNode n = XMLData.Instance.MarkupCreate("Criterion");
			XMLData.Instance.XmlNodeAppend( n, "longlabel", _longLabel);
			XMLData.Instance.XmlNodeAppend( n, "shortlabel", _shortLabel);
			// Saved as decimal text; FromXML reads it back with Convert.ToInt32.
			XMLData.Instance.XmlNodeAppend( n, "weight", _weight.ToString());
			XMLData.Instance.XmlNodeAppend( n, "comment", _description);
			return n;
		}

		/// <summary>
		/// Recevoir un objet Criterion à partir d'un noeud XML.
		/// </summary>
		/// <param name="rootNode">Noeud XML à partir desquel regénérer l'objet.</param>
		public override void FromXML( XmlNode rootNode )
		{
			if ( rootNode == null ) return;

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
			// All fields are strings or an int, so this copy shares no mutable state.
			return new Criterion ( _shortLabel, _longLabel, _weight, _description );
		}

		/// <summary>
		/// Retourner un tableau de chaîne (utilisé pour insérer cet objet dans un tableau).
		/// </summary>
		/// <returns>Represenation de cet élément sous forme de tableau de chaine.</returns>
		public override string[] ToArray()
		{
			// Column order is short label, long label, weight, description; the weight is turned
			// into text.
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
			// A weight of -1 is left out of the report unless displayEmpty is set.
			if ( displayEmpty || _weight != -1)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Criterion.Weight")+" : "+_weight.ToString());
			if ( displayEmpty || _description != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Criterion.Description")+" : "+_description);
		}


		/// <summary>
		/// obtenir ou modifier le poids du critère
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
