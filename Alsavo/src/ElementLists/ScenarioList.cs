using Alsavo.Elements;
using System;
using System.Xml;

namespace Alsavo.ElementLists
{
	/// <summary>
	/// Collection d'objets <see cref="Alsavo.Elements.Scenario"/>.
	/// </summary>
	public class ScenarioList : ElementList
	{
		/// <summary>
		/// Construire une liste vide.
		/// </summary>
		public ScenarioList( ) {}

		/// <summary>
		/// Retourner une copie de l'objet qui implémente l'interface.
		/// </summary>
		/// <returns>Une copie de l'objet implémentant l'interface ICloneable</returns> 
		public override object Clone( )
		{			
			// The copy shares the same Scenario objects as this list; only the list itself is new.
			ScenarioList sl = new ScenarioList();
			foreach( Scenario s in this )
				sl.Add((Element)s);
			return sl;
		}

		/// <summary>
		/// Accéder à l'élément à l'index spécifié.
		/// </summary>
		public Scenario Get( int idx )
		{
			// A null from the typed lookup is passed straight back to the caller.
			object elt = GetAtIndex( idx, typeof(Scenario));
			if ( elt == null )
				return null;
			else
				return (Scenario)elt;
		}

		/// <summary>
		/// Transformer cet ensemble d'objets Scenario en noeuds XML.
		/// </summary>
		public override XmlNode ToXML( )
		{
			// FromXML reads the children of the first node it receives, so it must be handed the
			// "scenarios" node written here.
			XmlNode root = XMLData.Instance.MarkupCreate("scenarios");
			foreach ( Scenario s in this )
				root.AppendChild( s.ToXML() );
			return root;
		}

		/// <summary>
		/// Recevoir un objet Scenario à partir d'un noeud XML.
		/// </summary>
		/// <param name="nodeList">Noeuds XML à partir desquel regénérer l'objet Scenario.</param>
		public override void FromXML( System.Xml.XmlNodeList nodeList )
		{
			// Nothing is loaded, and existing entries are kept, when no node is supplied.
			if ( nodeList == null || nodeList.Count == 0 ) return;
			nodeList = nodeList[0].ChildNodes;
			Scenario s;
			foreach( XmlNode n in nodeList) 
			{
				// Each child is read into a new Scenario and appended after the entries already in
				// the list.
				s = new Scenario();
				s.FromXML( n );
				this.Add( s );
			}
		}
	}
}
