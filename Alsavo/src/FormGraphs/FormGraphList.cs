/*
 * Provides the shared button bar for list-style graph windows: a close button plus icon buttons
 * for properties, clipboard, Word export and printing, each with a localized tool tip. Word export
 * and printing act only once a ToWord delegate is set. Both build a document editor through that
 * delegate and hand it to SendToWord, which a subclass such as FormGraphListSimple fills. The
 * properties button passes the adaptator to a Property delegate and refreshes through UpdateData
 * when that returns true. Closing the window notifies the adaptator, and the clipboard button gets
 * its Click handler only in a subclass.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alsavo.Miscellaneous;
using Alsavo.GraphAdaptators;
using WordDocumentEditor;

namespace Alsavo.FormGraphs
{
	/// <summary>
	/// Description résumée de FormGraphList.
	/// </summary>
	public class FormGraphList : FormGraph
	{
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.Button buttonClose;
		protected System.Windows.Forms.Button buttonExportToClipboard;
        protected System.Windows.Forms.Button buttonExportToWord;
		protected System.Windows.Forms.Button buttonPrint;
		protected System.Windows.Forms.Button buttonProperty;

		protected FormGraphList()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		public FormGraphList(GraphAdaptator adaptator) : base(adaptator)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// Runs after InitializeComponent because the buttons exist only from then on; these
			// texts replace the French designer defaults with messages looked up by key.
			buttonClose.Text=XmlLabelHandler.GetMsg("Close"); 
			toolTip.SetToolTip(buttonClose,XmlLabelHandler.GetMsg("ToolTip.Close"));
			toolTip.SetToolTip(buttonExportToClipboard,XmlLabelHandler.GetMsg("ToolTip.ToClipboard"));
            toolTip.SetToolTip(buttonExportToWord,XmlLabelHandler.GetMsg("ToolTip.ToWord"));
			toolTip.SetToolTip(buttonPrint,XmlLabelHandler.GetMsg("ToolTip.Print"));
			toolTip.SetToolTip(buttonProperty,XmlLabelHandler.GetMsg("ToolTip.Property"));
		}

		/// <summary>
		/// Same setup as the adaptator-only constructor, with the project also passed on to
		/// FormGraph.
		/// </summary>
		public FormGraphList(Project project, GraphAdaptator adaptator) : base(project, adaptator)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			buttonClose.Text=XmlLabelHandler.GetMsg("Close"); 
			toolTip.SetToolTip(buttonClose,XmlLabelHandler.GetMsg("ToolTip.Close"));
            toolTip.SetToolTip(buttonExportToClipboard,XmlLabelHandler.GetMsg("ToolTip.ToClipboard"));
			toolTip.SetToolTip(buttonExportToWord,XmlLabelHandler.GetMsg("ToolTip.ToWord"));
			toolTip.SetToolTip(buttonPrint,XmlLabelHandler.GetMsg("ToolTip.Print"));
			toolTip.SetToolTip(buttonProperty,XmlLabelHandler.GetMsg("ToolTip.Property"));
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// components owns the tool tip, which InitializeComponent creates with it, so
					// disposing it releases the tool tip too.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du Concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphList));
			this.buttonClose = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(components);
			this.buttonExportToClipboard = new System.Windows.Forms.Button();
			this.buttonExportToWord = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonProperty = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 197);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(240, 16);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(171, 168);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(64, 24);
			this.buttonClose.TabIndex = 8;
			this.buttonClose.Text = "Fermer";
			this.toolTip.SetToolTip(this.buttonClose, "Fermer la fenêtre");
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonExportToClipboard
			// 
			this.buttonExportToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
			this.buttonExportToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToClipboard.Image")));
			this.buttonExportToClipboard.Location = new System.Drawing.Point(40, 168);
			this.buttonExportToClipboard.Name = "buttonExportToClipboard";
			this.buttonExportToClipboard.Size = new System.Drawing.Size(32, 24);
			this.buttonExportToClipboard.TabIndex = 10;
			this.toolTip.SetToolTip(this.buttonExportToClipboard, "Exporter vers le presse-papiers");
			// 
			// buttonExportToWord
			// 
			this.buttonExportToWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
			this.buttonExportToWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToWord.Image")));
			this.buttonExportToWord.Location = new System.Drawing.Point(72, 168);
			this.buttonExportToWord.Name = "buttonExportToWord";
			this.buttonExportToWord.Size = new System.Drawing.Size(32, 24);
			this.buttonExportToWord.TabIndex = 8;
			this.toolTip.SetToolTip(this.buttonExportToWord, "Exporter vers Word");
			this.buttonExportToWord.Click += new System.EventHandler(this.buttonExportToWord_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
			this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
			this.buttonPrint.Location = new System.Drawing.Point(104, 168);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(32, 24);
			this.buttonPrint.TabIndex = 9;
			this.toolTip.SetToolTip(this.buttonPrint, "Imprimer");
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonProperty
			// 
			this.buttonProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.None)));
			this.buttonProperty.Image = ((System.Drawing.Image)(resources.GetObject("buttonProperty.Image")));
			this.buttonProperty.Location = new System.Drawing.Point(8, 168);
			this.buttonProperty.Name = "buttonProperty";
			this.buttonProperty.Size = new System.Drawing.Size(32, 24);
			this.buttonProperty.TabIndex = 11;
			this.buttonProperty.Click += new System.EventHandler(this.buttonProperty_Click);
			this.toolTip.SetToolTip(this.buttonProperty, "Ouvrir la fenêtre de propriétés...");
			// 
			// FormGraphList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 213);
			this.Controls.Add(this.buttonProperty);
			this.Controls.Add(this.buttonExportToWord);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonExportToClipboard);
			this.Controls.Add(this.buttonClose);
			this.Name = "FormGraphList";
			this.Text = "FormGraph";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGraph_Closing);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.Controls.SetChildIndex(this.buttonExportToClipboard, 0);
			this.Controls.SetChildIndex(this.buttonPrint, 0);
			this.Controls.SetChildIndex(this.buttonExportToWord, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonProperty, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Skipped when _graphAdaptator is null.
		/// </summary>
		private void FormGraph_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Handles the Closing event rather than the close button, so the adaptator is told
			// however the window ends up closed.
			if (_graphAdaptator!=null) _graphAdaptator.FormGraphClosed();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// The flag is passed as true when exporting and false when printing.
        /// </summary>
        public delegate WordDocumentEditor.DocumentEditor ToWord(bool visible);

        protected global::Alsavo.FormGraphs.FormGraphList.ToWord _toWordDelegate;
        private void buttonExportToWord_Click(object sender, System.EventArgs e)
        {
            if (_toWordDelegate != null)
            {
                // The delegate makes the editor, SendToWord fills it with this window's content,
                // and the editor is then closed.
                WordDocumentEditor.DocumentEditor wordEditor = _toWordDelegate(true);
                this.SendToWord(wordEditor);
                wordEditor.Close();
            }
        }

        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            if (_toWordDelegate != null)
            {
                // Same path as the export, but with false as the flag, and it ends with Print
                // rather than Close.
                WordDocumentEditor.DocumentEditor wordEditor = _toWordDelegate(false);
                this.SendToWord(wordEditor);
                wordEditor.Print();
            }
        }

		private global::Alsavo.Dialogs.DialogChooseItems.Property _propertyDelegate;
		private void buttonProperty_Click(object sender, System.EventArgs e)
		{
			// The display is rebuilt through UpdateData only when the delegate returns true.
			if (_propertyDelegate!=null)
				if (_propertyDelegate(_graphAdaptator)) UpdateData();
		}
		
		/// <summary>
		/// Delegate linked to the button "Word": export current display in Microsoft Word. Please be sure
		/// that delegate represent a valid method that do this action.
		/// </summary>
		public global::Alsavo.FormGraphs.FormGraphList.ToWord ToWordDelegate
		{
			// Write-only; with no delegate set, the Word and print buttons do nothing.
			set
			{
				_toWordDelegate=value;
			}
		}

		/// <summary>
		/// Delegate linked to the button "Properties" : open a window that let the user to
		/// change the properties of the "Adaptator" of this display.
		/// </summary>
		public global::Alsavo.Dialogs.DialogChooseItems.Property PropertyDelegate
		{
			// Write-only; with no delegate set, the properties button does nothing.
			set
			{
				_propertyDelegate=value;
			}
		}

	}
}
