using System;
using WordDocumentEditor;
using System.Xml;

namespace Alsavo.Elements
{
	/// <summary>
	/// Un objet User représente un utilisateur logiciel...
	/// </summary>
	/// <remarks>Etend <see cref="Alsavo.Elements.Element"/>.</remarks>
	public class User : Element
	{
		/// <summary>
		/// email de l'utilisateur
		/// </summary>
		private string _email;

		/// <summary>
		/// numéro de téléphone de l'utilisateur
		/// </summary>
		private string _telephone;

		/// <summary>
		/// adresse de l'utilisateur
		/// </summary>
		private string _adress;

		private string _company;

		private string _profession;

		private string _role;

		/// <summary>
		/// Construire un utilisateur vide.
		/// </summary>
		public User() 
		{
			// Every field starts as an empty string so the != "" tests in ToWordDetailed work on a
			// fresh user.
			_email = "";
			_adress = "";
			_company = "";
			_telephone = "";
			_profession = "";
			_role = "";
		}
	
		/// <summary>
		/// Construire un user à partir des ses labels et de sa description
		/// </summary>
		/// <param name="firstName">prenom</param>
		/// <param name="lastName">nom de famille</param>
		/// <param name="eMail">email</param>
		/// <param name="telephone">numéro de téléphone</param>
		/// <param name="adress">adresses</param>
		/// <param name="company">entreprise</param>
		/// <param name="profession">profession</param>
		/// <param name="role">role dans le projet</param>
		/// <param name="description">description</param>
		public User ( string firstName, string lastName,string eMail, string telephone, 
			string adress, string company, string profession, string role, string description):
			base (firstName, lastName, description)
		{
			// These values are stored as given; a null would reach ToWordDetailed, where null !=
			// "" is true, so the line would be written with nothing after it.
			_email = eMail ;
			_telephone = telephone;
			_adress = adress;
			_company = company;
			_profession = profession;
			_role = role;
		}

		/// <summary>
		/// Transformer cet objet User en noeud XML.
		/// </summary>
		public override XmlNode ToXML()
		{
			// The first name goes in the short label and the last name in the long label, so the
			// base label setters edit these names.
			XmlNode n = XMLData.Instance.MarkupCreate("user");
			XMLData.Instance.XmlNodeAppend( n, "firstname", _shortLabel);
			XMLData.Instance.XmlNodeAppend( n, "lastname", _longLabel);
			XMLData.Instance.XmlNodeAppend( n, "email", _email);
			XMLData.Instance.XmlNodeAppend( n, "telephone", _telephone);
			XMLData.Instance.XmlNodeAppend( n, "adress", _adress);
			XMLData.Instance.XmlNodeAppend( n, "company", _company);
			XMLData.Instance.XmlNodeAppend( n, "profession", _profession);
			XMLData.Instance.XmlNodeAppend( n, "role", _role);
			XMLData.Instance.XmlNodeAppend( n, "comment", _description);
			return n;
		}

		/// <summary>
		/// Recevoir un objet User à partir d'un noeud XML.
		/// </summary>
		/// <param name="rootNode">Noeud XML à partir desquel regénérer l'objet.</param>
		public override void FromXML( XmlNode rootNode )
		{
			if ( rootNode == null ) return;

			foreach (XmlNode node in rootNode.ChildNodes)
			{
				// Tags are matched by name; a missing tag keeps the constructor default or the
				// value already there.
				if ( node.Name == "firstname" )
					_shortLabel = node.InnerText;
				else if ( node.Name == "lastname" )
					_longLabel = node.InnerText;
				else if ( node.Name == "email" )
					_email = node.InnerText;
				else if ( node.Name == "telephone" )
					_telephone = node.InnerText;
				else if ( node.Name == "adress" )
					_adress = node.InnerText;
				else if ( node.Name == "company" )
					_company = node.InnerText;
				else if ( node.Name == "profession" )
					_profession = node.InnerText;
				else if ( node.Name == "role" )
					_role = node.InnerText;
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
			// Passes the fields in the constructor's order: labels, email, telephone, address,
			// company, profession, role, description.
			return new User ( _shortLabel, _longLabel, _email, _telephone, _adress, _company, _profession, _role, _description );
		}

		/// <summary>
		/// Retourner un tableau de chaîne (utilisé pour insérer cet objet dans un tableau).
		/// </summary>
		/// <returns>Represenation de cet élément sous forme de tableau de chaine.</returns>
		public override string[] ToArray()
		{
			// Column order must match the table this row is inserted into: first name, last name,
			// email, telephone, address, company, profession, role, description.
			string[] tab = {_shortLabel, _longLabel, _email, _telephone, _adress, _company, _profession, _role, _description};
			return tab;
		}

		/// <summary>
		/// Transforme simplement l'objet en mot
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		public override void ToWordSimple(DocumentEditor wordEditor)
		{
			// Writes the first name then the last name.
			wordEditor.WriteLn(_shortLabel+" "+_longLabel);
		}

		/// <summary>
		/// Transforme l'objet en mot sans titre.
		/// </summary>
		/// <param name="wordEditor">editeur de document</param>
		/// <param name="displayEmpty">afficher les champs vides</param>
		protected override void ToWordDetailed( DocumentEditor wordEditor, bool displayEmpty)
		{
			// Fields are written in a fixed order, role first and description last, each skipped
			// when empty unless displayEmpty is set.
			if ( displayEmpty || _role != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Role")+" : "+_role);
			if ( displayEmpty || _company != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Company")+" : "+_company);
			if ( displayEmpty || _profession != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Profession")+" : "+_profession);
			if ( displayEmpty || _adress != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Adress")+" : "+_adress);
			if ( displayEmpty || _telephone != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Phone")+" : "+_telephone);
			if ( displayEmpty || _email != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.EMail")+" : "+_email);
			if ( displayEmpty || _description != "")
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Description")+" : "+_description);
		}

		/// <summary>
		/// obtenir ou modifier le courrier electronique de l'utilisateur
		/// </summary>
		public	string		EMail
		{
			get { return _email; }
			// None of these contact setters marks the project as changed, unlike the label
			// setters.
			set { _email = value; }
		}

		/// <summary>
		/// obtenir ou modifier le numéro de telephone
		/// </summary>
		public	string		Telephone
		{
			get { return _telephone; }
			set { _telephone = value; }
		}
	
		/// <summary>
		/// obtenir ou modifier l'adresse de l'utilisateur
		/// </summary>
		public	string		Adress
		{
			get { return _adress; }
			set { _adress = value; }
		}

		/// <summary>
		/// obtenir ou modifier l'entreprise de l'utilisateur
		/// </summary>
		public	string		Company
		{
			get { return _company; }
			set { _company = value; }
		}

		/// <summary>
		/// obtenir ou modifier la profession de l'utilisateur
		/// </summary>
		public	string		Profession
		{
			get { return _profession; }
			set { _profession = value; }
		}

		/// <summary>
		/// obtenir ou modifier le role de l'utilisateur
		/// </summary>
		public	string		Role
		{
			get { return _role; }
			set { _role = value; }
		}
	}
}
