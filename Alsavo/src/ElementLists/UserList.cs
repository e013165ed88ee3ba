using Alsavo.Elements;
using System;
using System.Xml;

namespace Alsavo.ElementLists
{
	/// <summary>
	/// Collection d'objets <see cref="Alsavo.Elements.User"/>.
	/// </summary>
	public class UserList : ElementList
	{
		/// <summary>
		/// Construire une liste vide.
		/// </summary>
		public UserList( ) { }

		/// <summary>
		/// Retourner une copie de l'objet qui implémente l'interface.
		/// </summary>
		/// <returns>Une copie de l'objet implémentant l'interface ICloneable</returns> 
		public override object Clone( )
		{			
			// Only the list is new; the User objects are shared with the source list, not cloned.
			UserList ul = new UserList();
			foreach( User u in this )
				ul.Add( (Element) u);
			return ul;
		}

		/// <summary>
		/// Ajouter l'élément spécifié à la fin de la liste.
		/// </summary>
		/// <param name="elt">L'élément à ajouter</param>
		/// <returns>L'élément ajouté</returns>
		public override Element Add( Element elt )
		{
			// Appends straight to the underlying List, skipping whatever the base Add does, so
			// duplicates are accepted as they come.
			List.Add( elt );
			return elt;
		}

		/// <summary>
		/// Accéder à l'élément à l'index spécifié.
		/// </summary>
		public User Get( int idx )
		{
			// Returns null when the base lookup finds nothing of type User at that index.
			object elt = GetAtIndex( idx, typeof(User));
			if ( elt == null )
				return null;
			else
				return (User)elt;
		}

		/// <summary>
		/// Transformer cet ensemble d'objets User en noeuds XML.
		/// </summary>
		public override XmlNode ToXML( )
		{
			// The tag "userList" must match what callers pass back to FromXML.
			XmlNode root = XMLData.Instance.MarkupCreate("userList");
			foreach ( User u in this )
				root.AppendChild( u.ToXML() );
			return root;
		}

		/// <summary>
		/// Recevoir un objet User à partir d'un noeud XML.
		/// </summary>
		/// <param name="nodeList">Noeuds XML à partir desquel regénérer l'objet User.</param>
		public override void FromXML( System.Xml.XmlNodeList nodeList )
		{
			// A null or empty list is ignored and the current users are left in place.
			if ( nodeList == null || nodeList.Count == 0 ) return;
			nodeList = nodeList[0].ChildNodes;
			User u;
			foreach( XmlNode n in nodeList) 
			{
				// Every child of the first node becomes a User and is appended, so loading twice
				// without clearing duplicates the users.
				u = new User();
				u.FromXML( n );
				this.Add( u );
			}
		}
	}
}
