using System;
using System.Xml;
using WordDocumentEditor;

namespace Alsavo.Elements
{
	/// <summary>
	/// Classe de base pour tout les élements de ce projet (Action, Policy ...).
	/// Implémente la plupart des propriétés communes aux élements (labels, description)
	/// </summary>
	public abstract class Element : System.ICloneable
	{
		/// <summary>
		/// Le Shortlabel de l'élément
		/// </summary>
		protected string	_shortLabel	= "";

		/// <summary>
		/// Le LongLabel de l'élément
		/// </summary>
		protected string	_longLabel	= "";

		/// <summary>
		/// La description de l'élément
		/// </summary>
		protected string	_description	= "";

		/// <summary>
		/// Transformer de cet élément en noeud XML.
		/// </summary>
		public abstract XmlNode ToXML();

		/// <summary>
		/// Recevoir un élement à partir d'un noeud XML.
		/// </summary>
		/// <param name="rootNode">Noeud XML à partir desquel regénérer l'élement.</param>
		public abstract void FromXML(XmlNode rootNode);

		/// <summary>
		/// Retourner une copie de l'objet qui implémente l'interface.
		/// </summary>
		/// <returns>Une copie de l'objet implémentant l'interface ICloneable</returns>
		public abstract object Clone( );

		/// <summary>
		/// Retourner un tableau de chaîne (utilisé pour insérer cet objet dans un tableau).
		/// </summary>
		/// <returns>Represenation de cet élément sous forme de tableau de chaine.</returns>
		public abstract string[] ToArray ();

		/// <summary>
		/// Constructeur vide.
		/// </summary>
		public Element() {}

		/// <summary>
		/// Construire un élément à partir des ses labels et de sa description
		/// </summary>
		/// <param name="shortLabel">ShortLabel de l'élément</param>
		/// <param name="longLabel">LongLabel de l'élément</param>
		/// <param name="description">Description de l'élément</param>
		public Element( string shortLabel, string longLabel, string description)
		{
			// No null checks here; a null label would reach string concatenation and the
			// comparisons in the setters unchanged.
			_shortLabel = shortLabel;
			_longLabel = longLabel;
			_description = description;
		}

		/// <summary>
		/// Transforme simplement l'objet en mot
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		public virtual void ToWordSimple(DocumentEditor wordEditor)
		{
			// The base format is long label followed by the short label in brackets; the
			// subclasses shown override it with short then long.
			wordEditor.WriteLn(_longLabel+" ("+_shortLabel+")");
		}

		/// <summary>
		/// Transforme l'objet en mot à l'aide de zones de textes
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		/// <param name="heading">zone de texte titre</param>
		/// <param name="blockText">zone de texte principale</param>
		/// <param name="displayEmpty">afficher les champs vides</param>
		public void ToWordDetailed( DocumentEditor wordEditor, string heading, string blockText, bool displayEmpty)
		{
			// on met le titre pour l'élément avec le Label et le label SHORT si pas null
			if(heading!=null)
				wordEditor.SetTextStyle(heading);
			// on affiche simplement l'élément
			ToWordSimple(wordEditor);

			// The block style is applied only after the heading line is written, so the heading
			// style covers just that one line.
			if(blockText!=null)
				wordEditor.SetTextStyle(blockText);
			// Dispatches to the protected virtual overload, so each subclass adds its own fields
			// below the heading.
			ToWordDetailed( wordEditor, displayEmpty);

		}

		/// <summary>
		/// Transforme l'objet en mot sans titre.
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		/// <param name="displayEmpty">afficher les champs vides</param>
		protected virtual void ToWordDetailed( DocumentEditor wordEditor, bool displayEmpty)
		{
			// An empty description is skipped unless displayEmpty asks for every field.
			if ( displayEmpty || _description != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Element.Description")+" : "+_description);
		}

		/// <summary>
		/// Obtenir ou modifier le short label.
		/// </summary>
		public string ShortLabel
		{
			get 
			{ 
				return _shortLabel; 
			}
			set 
			{
				// Comparing first means assigning the same text does not mark the project as
				// changed.
				if ( _shortLabel != value )
				{
					_shortLabel = value; 
					// Any real change to a label flags the whole project as modified.
					Project.HasChanged = true;
				}
			}
		}

		/// <summary>
		/// Obtenir ou modifier le long label.
		/// </summary>
		public string LongLabel
		{
			get 
			{ 
				return _longLabel;
			}
			set 
			{ 
				// Same rule as ShortLabel: only an actual change sets Project.HasChanged.
				if ( _longLabel != value )
				{
					_longLabel = value; 
					Project.HasChanged = true;
				}
			}
		}
        
		/// <summary>
		/// Obtenir ou modifier la description.
		/// </summary>
		public string Description
		{
			get 
			{ 
				return _description;
			}
			set 
			{ 
				// Setting an identical description leaves the project's changed flag alone.
				if ( _description != value )
				{
					_description = value ; 
					Project.HasChanged = true;
				}
			}
		}
	}
}
