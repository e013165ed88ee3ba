using System;
using WordDocumentEditor;
using System.Xml;

namespace Alsavo.Elements
{
	/// <summary>
	/// Un objet Scenario représente un scenario...
	/// </summary>
	/// <remarks>Etend <see cref="Alsavo.Elements.Element"/>.</remarks>
	public class Scenario : Element
	{
		/// <summary>
		/// Le poids du scénario
		/// </summary>
		private int _weight = 0;

		/// <summary>
		/// Construire un scénario vide.
		/// </summary>
		public Scenario() {}

		/// <summary>
		/// Construire un scenario à partir des ses labels et de sa description
		/// </summary>
		/// <param name="shortLabel">ShortLabel du scénario</param>
		/// <param name="longLabel">LongLabel du scénario</param>
		/// <param name="weight">poids du scénario</param>
		/// <param name="description">Description du scénario</param>
		public Scenario ( string shortLabel, string longLabel, int weight, string description):
			base (shortLabel, longLabel, description) 
		{
			// No validation; any int is accepted here.
			_weight = weight;
		}

		/// <summary>
		/// Transformer cet objet Scenario en noeud XML.
		/// </summary>
		public override XmlNode ToXML()
		{
			XmlNode n = XMLData.Instance.MarkupCreate("Scenario");
			XMLData.Instance.XmlNodeAppend( n, "longlabel", _longLabel);
			XMLData.Instance.XmlNodeAppend( n, "shortlabel", _shortLabel);
			// Saved as decimal text and read back as the int it is.
			XMLData.Instance.XmlNodeAppend( n, "weight", _weight.ToString());
			XMLData.Instance.XmlNodeAppend( n, "comment", _description);
			return n;
		}

		/// <summary>
		/// Recevoir un objet Scenario à partir d'un noeud XML.
		/// </summary>
		/// <param name="rootNode">Noeud XML à partir desquel regénérer l'objet.</param>
		public override void FromXML( XmlNode rootNode )
		{
			// A null node leaves the scenario as it is.
			if ( rootNode == null ) return;

			// Children are matched by tag name, so order is free and unknown tags are skipped.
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
			// Every field is immutable or a value type, so the copy is independent.
			return new Scenario ( _shortLabel, _longLabel, _weight, _description );
		}

		/// <summary>
		/// Retourner un tableau de chaîne (utilisé pour insérer cet objet dans un tableau).
		/// </summary>
		/// <returns>Represenation de cet élément sous forme de tableau de chaine.</returns>
		public override string[] ToArray()
		{
			// Column order is short label, long label, weight, description.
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
			// A weight of -1 is hidden unless displayEmpty is set.
			if ( displayEmpty || _weight != -1)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Scenario.Weight")+" : "+_weight.ToString());
			if ( displayEmpty || _description != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Scenario.Description")+" : "+_description);
		}


		/// <summary>
		/// obtenir ou modifier le poids du scenario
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
