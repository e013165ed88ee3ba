using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alsavo
{
	/// <summary>
	/// Base form for the application's windows: a credit label docked to the bottom, so forms that
	/// derive from it show the line under their own controls.
	/// </summary>
	public class CopyrightedForm : System.Windows.Forms.Form

	{
		/// <summary>
		/// Protected so derived forms can move, restyle or re-text the credit line.
		/// </summary>
		protected System.Windows.Forms.Label labelCopyright;
		private System.ComponentModel.Container components = null;

		public CopyrightedForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless the designer adds non-control components.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCopyright = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.labelCopyright.Location = new System.Drawing.Point(0, 141);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(186, 16);
			this.labelCopyright.TabIndex = 7;
			this.labelCopyright.Text = " © Northwind-Fabrikam-ALSAVO";
			// 
			// CopyrightedForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(186, 157);
			this.Controls.Add(this.labelCopyright);
			this.Name = "CopyrightedForm";
			this.Text = "CopyrightedForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
