using Alsavo.Elements;
using System;
using System.Xml;

namespace Alsavo.ElementLists
{
	/// <summary>
	/// Collection d'objets <see cref="Alsavo.Elements.Policy"/>.
	/// </summary>
	public class PolicyList : ElementList
	{
		/// <summary>
		/// Construire une liste vide.
		/// </summary>
		public PolicyList( ) { }
			
		/// <summary>
		/// Retourner une copie de l'objet qui implémente l'interface.
		/// </summary>
		/// <returns>Une copie de l'objet implémentant l'interface ICloneable</returns> 
		public override object Clone( )
		{			
			// The copy holds the same Policy objects as this list; the elements themselves are not
			// cloned, so editing one changes it in both lists.
			PolicyList pl = new PolicyList();
			foreach( Policy p in this )
				pl.Add( (Element) p);
			return pl;
		}

		/// <summary>
		/// Accéder à l'élément à l'index spécifié.
		/// </summary>
		public Policy Get( int idx )
		{
			// Passing the type lets the base lookup reject an element of another type; a null
			// result is handed back unchanged.
			object elt = GetAtIndex( idx, typeof(Policy));
			if ( elt == null )
				return null;
			else
				return (Policy)elt;
		}

		/// <summary>
		/// Transformer cet ensemble d'objets Policy en noeuds XML.
		/// </summary>
		public override XmlNode ToXML( )
		{
			// The root tag "policies" is the one FromXML expects to find as the first node it is
			// given.
			XmlNode root = XMLData.Instance.MarkupCreate("policies");
			foreach ( Policy p in this )
				root.AppendChild( p.ToXML() );
			return root;
		}

		/// <summary>
		/// Recevoir un objet Policy à partir d'un noeud XML.
		/// </summary>
		/// <param name="nodeList">Noeuds XML à partir desquel regénérer l'objet Policy.</param>
		public override void FromXML( System.Xml.XmlNodeList nodeList )
		{
			// A missing or empty node list leaves the list untouched rather than clearing it.
			if ( nodeList == null || nodeList.Count == 0 ) return;
			// Only the first matching node is read; its children are the individual Policy nodes,
			// and any further nodes in the list are ignored.
			nodeList = nodeList[0].ChildNodes;
			Policy p;
			foreach( XmlNode n in nodeList) 
			{
				// Every child node becomes a Policy, whatever its name, so text or comment nodes
				// under the root would also add entries.
				p = new Policy();
				p.FromXML( n );
				this.Add( p );
			}
		}
	}
}
