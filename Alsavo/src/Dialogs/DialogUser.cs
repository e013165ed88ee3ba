/*
 * Shows a form for creating or editing an analysis user in a project, with extra group boxes for
 * professional and contact data added to the base element dialog. The constructors pass the
 * project, a localized title and, when editing, the existing User to the base class, which keeps
 * them as _project and _element. CommonTasks must call InitializeComponent before it touches any
 * of this class's controls, because the control fields stay null until then. It then localizes the
 * captions, fills the fields from _element when there is one, and registers a graph adaptator
 * dependency. ApplyChanges later reads the same text boxes back into the model.
 */
#region Using Directives

using System.Windows.Forms;
using Alsavo.Elements;
using Alsavo.GraphAdaptators;

#endregion

namespace Alsavo.Dialogs
{
/// <summary>
/// Boîte de dialogue : création d'un utilisateur d'analyse.
/// </summary>
/// <remarks>
/// Elle possède :
///		- Pour attributs :  les caractéristiques d'un utilisateur d'analyse.
///		- Pour méthode :    la création d'un utilisateur d'analyse. 
/// </remarks>
	public class DialogUser : global::Alsavo.Dialogs.DialogElement
	{
		#region Form components
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// These controls are created only in InitializeComponent, so any code that uses them must
		/// run after CommonTasks has called it.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxContact;
		private System.Windows.Forms.Label labelAdress;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.TextBox textBoxAdress;
		private System.Windows.Forms.TextBox textBoxPhone;
		private System.Windows.Forms.TextBox textBoxMail;
		private System.Windows.Forms.Label labelMail;
		private System.Windows.Forms.TextBox textBoxCompany;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.TextBox textBoxProfession;
		private System.Windows.Forms.Label labelProfession;
		private System.Windows.Forms.TextBox textBoxRole;
		private System.Windows.Forms.Label labelRole;
		private System.Windows.Forms.GroupBox groupBoxWork;
		#endregion


		/// <summary>
		/// Kept private for the designer only; it never passes a project, so a dialog built this
		/// way has no project to add a user to.
		/// </summary>
		private DialogUser() : base()
		{
			// Nécessaire au concepteur.
			InitializeComponent();
		}

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="project">Projet auquel sera ajouté l'utilisateur d'analyse.</param>
	    public DialogUser(Project project) : base (project, XmlLabelHandler.GetMsg("User")) { }

	    /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="project">Projet contenant l'utilisateur d'analyse.</param>
        /// <param name="user">Utilisateur d'analyse à modifier.</param>
        public DialogUser(Project project, User user) : base(project, XmlLabelHandler.GetMsg("User"), user) { }

        /// <summary>
        /// Redéfinition de la méthode CommonTasks de la mère.
        /// Initialise les autres composants et les champs texte selon que l'on souhaite créer ou modifier.
        /// </summary>
		protected override void CommonTasks()
        {
			// Null when creating a user; the cast assumes the base class was given a User or
			// nothing.
			User user_e = (User) _element;

			// Nécessaire au concepteur.
			InitializeComponent();

			// The localized captions overwrite the French defaults written by InitializeComponent,
			// so they must be set after that call; each field caption gets " :" appended to match
			// the designer text.
			groupBoxName.Text = XmlLabelHandler.GetMsg("User");
			groupBoxWork.Text = XmlLabelHandler.GetMsg("User.ProfessionalData");
			groupBoxContact.Text = XmlLabelHandler.GetMsg("User.Contact");
			groupBoxDescription.Text = XmlLabelHandler.GetMsg("User.Description");
			labelShortLabel.Text = XmlLabelHandler.GetMsg("User.ShortLabel") + " :";
			labelLongLabel.Text = XmlLabelHandler.GetMsg("User.LongLabel") + " :";
			labelAdress.Text = XmlLabelHandler.GetMsg("User.Adress") + " :";
			labelCompany.Text = XmlLabelHandler.GetMsg("User.Company") + " :";
			labelMail.Text = XmlLabelHandler.GetMsg("User.EMail") + " :";
			labelPhone.Text = XmlLabelHandler.GetMsg("User.Phone") + " :";
			labelProfession.Text = XmlLabelHandler.GetMsg("User.Profession") + " :";
			labelRole.Text = XmlLabelHandler.GetMsg("User.Role") + " :";
			// The title is set before the editing branch below, which appends the user's labels to
			// it.
			this.Text = XmlLabelHandler.GetMsg("UserCard");
			
			// Fields are filled only when editing; in creation mode they keep the empty text set
			// by InitializeComponent.
			if (user_e != null)
			{
				// Only the six fields specific to this dialog are copied here; this method does
				// not fill the short label, long label and description boxes.
				textBoxAdress.Text = user_e.Adress;
				textBoxCompany.Text = user_e.Company;
				textBoxMail.Text = user_e.EMail;
				textBoxPhone.Text = user_e.Telephone;
				textBoxProfession.Text = user_e.Profession;
				textBoxRole.Text = user_e.Role;
				// The title gets the user's short and long labels appended, so it is set after the
				// localized "UserCard" text.
				this.Text += " : " + user_e.ShortLabel + " " + user_e.LongLabel;
			}

			// Registers the user list graph adaptator as depending on this dialog.
			_dependance.Add(typeof(GraphAdaptatorUserList));

			// Attaches dynamic help to the dialog, using the localized text of the workgroup add
			// menu entry as its topic.
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Alsavo.Menu.Workgroup.Add"));
        }

		#region Component Designer generated code
		/// <summary>
		/// Méthode nécessaire au support du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogUser));
			
			groupBoxContact = new System.Windows.Forms.GroupBox();
			textBoxMail = new System.Windows.Forms.TextBox();
			labelMail = new System.Windows.Forms.Label();
			textBoxPhone = new System.Windows.Forms.TextBox();
			textBoxAdress = new System.Windows.Forms.TextBox();
			labelPhone = new System.Windows.Forms.Label();
			labelAdress = new System.Windows.Forms.Label();
			groupBoxWork = new System.Windows.Forms.GroupBox();
			textBoxCompany = new System.Windows.Forms.TextBox();
			labelCompany = new System.Windows.Forms.Label();
			textBoxProfession = new System.Windows.Forms.TextBox();
			labelProfession = new System.Windows.Forms.Label();
			textBoxRole = new System.Windows.Forms.TextBox();
			labelRole = new System.Windows.Forms.Label();
			groupBoxName.SuspendLayout();
			groupBoxContact.SuspendLayout();
			groupBoxWork.SuspendLayout();
			SuspendLayout();
			// 
			// buttonExportWord
			// 
			buttonExportWord.Image = null;
			buttonExportWord.Location = new System.Drawing.Point(8, 472);
			buttonExportWord.Name = "buttonExportWord";
			buttonExportWord.TabIndex = 4;
			toolTip.SetToolTip(this.buttonExportWord, "ToolTip.ToWord");

			// 
			// buttonCancel
			// 
			buttonCancel.Location = new System.Drawing.Point(360, 472);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.TabIndex = 7;
			// 
			// buttonOK
			// 
			buttonOK.Location = new System.Drawing.Point(272, 472);
			buttonOK.Name = "buttonOK";
			buttonOK.TabIndex = 6;
			// 
			// buttonPrint
			// 
			buttonPrint.Image = null;
			buttonPrint.Location = new System.Drawing.Point(40, 472);
			buttonPrint.Name = "buttonPrint";
			buttonPrint.TabIndex = 5;
			toolTip.SetToolTip(this.buttonPrint, "ToolTip.Print");

			// 
			// groupBoxDescription
			// 
			groupBoxDescription.Location = new System.Drawing.Point(8, 360);
			groupBoxDescription.Name = "groupBoxDescription";
			groupBoxDescription.Size = new System.Drawing.Size(424, 104);
			groupBoxDescription.TabIndex = 3;
			// 
			// textBoxDescription
			// 
			textBoxDescription.MaxLength = 512;
			textBoxDescription.Name = "textBoxDescription";
			textBoxDescription.Size = new System.Drawing.Size(408, 80);
			// 
			// groupBoxName
			// 
			groupBoxName.Controls.Add(textBoxRole);
			groupBoxName.Controls.Add(labelRole);
			groupBoxName.Name = "groupBoxName";
			groupBoxName.Size = new System.Drawing.Size(424, 120);
			groupBoxName.Controls.SetChildIndex(labelShortLabel, 0);
			groupBoxName.Controls.SetChildIndex(labelLongLabel, 0);
			groupBoxName.Controls.SetChildIndex(textBoxShortLabel, 0);
			groupBoxName.Controls.SetChildIndex(textBoxLongLabel, 0);
			groupBoxName.Controls.SetChildIndex(labelRole, 0);
			groupBoxName.Controls.SetChildIndex(textBoxRole, 0);
			// 
			// textBoxLongLabel
			// 
			textBoxLongLabel.Name = "textBoxLongLabel";
			textBoxLongLabel.Size = new System.Drawing.Size(328, 20);
			// 
			// textBoxShortLabel
			// 
			textBoxShortLabel.Name = "textBoxShortLabel";
			// 
			// labelLongLabel
			// 
			labelLongLabel.Name = "labelLongLabel";
			// 
			// labelShortLabel
			// 
			labelShortLabel.Name = "labelShortLabel";
			// 
			// labelCopyright
			// 
			labelCopyright.Location = new System.Drawing.Point(0, 501);
			labelCopyright.Name = "labelCopyright";
			labelCopyright.Size = new System.Drawing.Size(440, 16);
			// 
			// groupBoxContact
			// 
			groupBoxContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			groupBoxContact.Controls.Add(textBoxMail);
			groupBoxContact.Controls.Add(labelMail);
			groupBoxContact.Controls.Add(textBoxPhone);
			groupBoxContact.Controls.Add(textBoxAdress);
			groupBoxContact.Controls.Add(labelPhone);
			groupBoxContact.Controls.Add(labelAdress);
			groupBoxContact.Location = new System.Drawing.Point(8, 232);
			groupBoxContact.Name = "groupBoxContact";
			groupBoxContact.Size = new System.Drawing.Size(424, 120);
			groupBoxContact.TabIndex = 2;
			groupBoxContact.TabStop = false;
			groupBoxContact.Text = "Contact";
			// 
			// textBoxMail
			// 
			textBoxMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			textBoxMail.Location = new System.Drawing.Point(80, 88);
			textBoxMail.Name = "textBoxMail";
			textBoxMail.Size = new System.Drawing.Size(328, 20);
			textBoxMail.TabIndex = 2;
			textBoxMail.Text = "";
			// 
			// labelMail
			// 
			labelMail.Location = new System.Drawing.Point(8, 88);
			labelMail.Name = "labelMail";
			labelMail.TabIndex = 4;
			labelMail.Text = "E-Mail :";
			labelMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPhone
			// 
			textBoxPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			textBoxPhone.Location = new System.Drawing.Point(80, 56);
			textBoxPhone.Name = "textBoxPhone";
			textBoxPhone.Size = new System.Drawing.Size(328, 20);
			textBoxPhone.TabIndex = 1;
			textBoxPhone.Text = "";
			// 
			// textBoxAdress
			// 
			textBoxAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			textBoxAdress.Location = new System.Drawing.Point(80, 24);
			textBoxAdress.Name = "textBoxAdress";
			textBoxAdress.Size = new System.Drawing.Size(328, 20);
			textBoxAdress.TabIndex = 0;
			textBoxAdress.Text = "";
			// 
			// labelPhone
			// 
			labelPhone.Location = new System.Drawing.Point(8, 56);
			labelPhone.Name = "labelPhone";
			labelPhone.TabIndex = 1;
			labelPhone.Text = "Téléphone :";
			labelPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAdress
			// 
			labelAdress.Location = new System.Drawing.Point(8, 24);
			labelAdress.Name = "labelAdress";
			labelAdress.TabIndex = 0;
			labelAdress.Text = "Adresse :";
			labelAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxWork
			// 
			groupBoxWork.Controls.Add(textBoxCompany);
			groupBoxWork.Controls.Add(labelCompany);
			groupBoxWork.Controls.Add(textBoxProfession);
			groupBoxWork.Controls.Add(labelProfession);
			groupBoxWork.Location = new System.Drawing.Point(8, 136);
			groupBoxWork.Name = "groupBoxWork";
			groupBoxWork.Size = new System.Drawing.Size(424, 88);
			groupBoxWork.TabIndex = 1;
			groupBoxWork.TabStop = false;
			groupBoxWork.Text = "Données professionnelles";
			// 
			// textBoxCompany
			// 
			textBoxCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			textBoxCompany.Location = new System.Drawing.Point(80, 56);
			textBoxCompany.Name = "textBoxCompany";
			textBoxCompany.Size = new System.Drawing.Size(328, 20);
			textBoxCompany.TabIndex = 1;
			textBoxCompany.Text = "";
			// 
			// labelCompany
			// 
			labelCompany.Location = new System.Drawing.Point(8, 56);
			labelCompany.Name = "labelCompany";
			labelCompany.TabIndex = 10;
			labelCompany.Text = "Société :";
			labelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxProfession
			// 
			textBoxProfession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			textBoxProfession.Location = new System.Drawing.Point(80, 24);
			textBoxProfession.Name = "textBoxProfession";
			textBoxProfession.Size = new System.Drawing.Size(328, 20);
			textBoxProfession.TabIndex = 0;
			textBoxProfession.Text = "";
			// 
			// labelProfession
			// 
			labelProfession.Location = new System.Drawing.Point(8, 24);
			labelProfession.Name = "labelProfession";
			labelProfession.TabIndex = 7;
			labelProfession.Text = "Profession :";
			labelProfession.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxRole
			// 
			textBoxRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			textBoxRole.Location = new System.Drawing.Point(80, 88);
			textBoxRole.Name = "textBoxRole";
			textBoxRole.Size = new System.Drawing.Size(328, 20);
			textBoxRole.TabIndex = 2;
			textBoxRole.Text = "";
			// 
			// labelRole
			// 
			labelRole.Location = new System.Drawing.Point(8, 88);
			labelRole.Name = "labelRole";
			labelRole.TabIndex = 9;
			labelRole.Text = "Rôle :";
			labelRole.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DialogUser
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(440, 517);
			Controls.Add(groupBoxWork);
			Controls.Add(groupBoxContact);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MaximumSize = new System.Drawing.Size(448, 551);
			MinimumSize = new System.Drawing.Size(448, 551);
			Name = "DialogUser";
			Controls.SetChildIndex(groupBoxContact, 0);
			Controls.SetChildIndex(groupBoxWork, 0);
			Controls.SetChildIndex(labelCopyright, 0);
			Controls.SetChildIndex(groupBoxName, 0);
			Controls.SetChildIndex(groupBoxDescription, 0);
			Controls.SetChildIndex(buttonOK, 0);
			Controls.SetChildIndex(buttonCancel, 0);
			Controls.SetChildIndex(buttonExportWord, 0);
			Controls.SetChildIndex(buttonPrint, 0);
			groupBoxName.ResumeLayout(false);
			groupBoxContact.ResumeLayout(false);
			groupBoxWork.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Release resources
		/// </summary>
		///<param name="disposing">True if called explicitly by Dispose</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true, while base.Dispose runs
			// in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}


        /// <summary>
        /// Reads all nine text boxes. When creating, it passes them to the User constructor in this
        /// order: short label, long label, mail, phone, address, company, profession and role, then
        /// description.
        /// </summary>
        protected override bool ApplyChanges()
        {
            // The element passed to the constructor decides between editing in place and adding a
            // new user.
            if(_element != null) // Modification
            {
                // The cast relies on _element being a User, which the editing constructor
                // guarantees.
                User user_e = (User) _element;
                // Editing writes straight into the existing User, bypassing the duplicate label
                // check that ElementList.Add performs.
                user_e.ShortLabel = textBoxShortLabel.Text;
                user_e.LongLabel = textBoxLongLabel.Text;
                user_e.EMail = textBoxMail.Text;
                user_e.Telephone = textBoxPhone.Text;
                user_e.Adress = textBoxAdress.Text;
                user_e.Company = textBoxCompany.Text;
                user_e.Profession = textBoxProfession.Text;
                user_e.Role = textBoxRole.Text;
                // The description comes from the base class text box, which InitializeComponent
                // limits to 512 characters.
                user_e.Description = textBoxDescription.Text;
            }
            else
                _project.UserList.Add(new User(
                                        textBoxShortLabel.Text,
                                        textBoxLongLabel.Text,
                                        textBoxMail.Text,
                                        textBoxPhone.Text,
                                        textBoxAdress.Text,
                                        textBoxCompany.Text,
                                        textBoxProfession.Text,
                                        textBoxRole.Text,
                                        textBoxDescription.Text));
            // Always reports success, even when the list's Add refused a duplicate and returned
            // null.
            return true;
        }
	}
}
