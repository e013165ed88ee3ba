/*
 * Shows the application's About dialog. InitializeComponent builds a fixed-size, non-resizable
 * form of labels, link labels and pictures with designer texts. The constructor then overwrites
 * the window title and most descriptive labels with messages looked up by key through
 * XmlLabelHandler.GetMsg. The two link labels open their own current text through the shell when
 * clicked, so the address shown and the address opened come from the same message. The picture
 * click handlers each open a fixed address.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Resources;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Alsavo;
#endregion

namespace Alsavo.Dialogs
{
	public class DialogAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelLicence;
		private System.Windows.Forms.Label labelCréation;
		private System.Windows.Forms.Label labelConcours;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.LinkLabel linkLabelOutils;
		private System.Windows.Forms.LinkLabel linkLabelWelvetec;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.Label labelMELREDOR;
		private System.Windows.Forms.Label labelIxnofen;
		private System.Windows.Forms.Label labelEmerald;
		private System.Windows.Forms.Label labelCMN;
		private System.Windows.Forms.Label labelMAE;
		private System.Windows.Forms.Label labelADP;
		private System.Windows.Forms.Label labelCrédit;
		private System.Windows.Forms.Label labelJalrebex;
		private System.Windows.Forms.Label labelIxleria;
		private System.Windows.Forms.Label labelManpower;
		private System.Windows.Forms.Label labelFT;
		private System.Windows.Forms.Label labelRALLETEC;
		private System.Windows.Forms.Label labelAzur;
		private System.Windows.Forms.Label labelDRAROTRO;
		private System.Windows.Forms.Label labelBel;
		private System.Windows.Forms.Label labelZENDAVAN;
		private System.Windows.Forms.Label labelADECO;
		private System.Windows.Forms.Label labelDralevik;
		private System.Windows.Forms.Label labelComp;
		private System.Windows.Forms.Label labelRef1;
		private System.Windows.Forms.Label labelRef2;
		private System.Windows.Forms.Label labelRef3;
		private System.Windows.Forms.Label labelDiff;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first: the label fields stay null until it creates them,
        /// and every assignment below would otherwise throw NullReferenceException.
        /// </summary>
        public DialogAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Replaces the designer title with the message under this key, so the title comes from
			// the message table rather than from the literal set in InitializeComponent.
			this.Text = XmlLabelHandler.GetMsg("Alsavo.Menu.Help.About");
			labelCréation.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelCreation");
			labelComp.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelComp");
			labelRef1.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelRef1");
			labelRef2.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelRef2");
			labelRef3.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelRef3");
			labelDiff.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelDiff");
			// This link takes its text from the "linkLabelDiff" key. Its click handler opens
			// whatever this text holds, so every translation of that message must stay a complete
			// URL.
			linkLabelOutils.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.linkLabelDiff");
			labelConcours.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelConcours");
			labelLicence.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.labelLicence");
			// This message must also stay a complete URL, because its click handler opens the
			// label text.
			linkLabelWelvetec.Text = XmlLabelHandler.GetMsg("Alsavo.DialogAbout.linkLabelWelvetec");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed child objects are released only on an explicit Dispose. The base class
			// always runs afterwards so the window handle is freed on both paths.
			if( disposing )
			{
				// Nothing in this class assigns components, so it can be null here.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogAbout));
		    this.labelVersion = new System.Windows.Forms.Label();
		    this.labelLicence = new System.Windows.Forms.Label();
		    this.labelCréation = new System.Windows.Forms.Label();
		    this.labelComp = new System.Windows.Forms.Label();
		    this.labelRef1 = new System.Windows.Forms.Label();
		    this.labelRef2 = new System.Windows.Forms.Label();
		    this.labelRef3 = new System.Windows.Forms.Label();
		    this.labelDiff = new System.Windows.Forms.Label();
		    this.linkLabelOutils = new System.Windows.Forms.LinkLabel();
		    this.labelConcours = new System.Windows.Forms.Label();
		    this.linkLabelWelvetec = new System.Windows.Forms.LinkLabel();
		    this.pictureBox2 = new System.Windows.Forms.PictureBox();
		    this.labelCopyright = new System.Windows.Forms.Label();
		    this.pictureBox1 = new System.Windows.Forms.PictureBox();
		    this.pictureBox4 = new System.Windows.Forms.PictureBox();
		    this.pictureBox5 = new System.Windows.Forms.PictureBox();
		    this.labelMELREDOR = new System.Windows.Forms.Label();
		    this.labelIxnofen = new System.Windows.Forms.Label();
		    this.labelEmerald = new System.Windows.Forms.Label();
		    this.labelCMN = new System.Windows.Forms.Label();
		    this.labelMAE = new System.Windows.Forms.Label();
		    this.labelADP = new System.Windows.Forms.Label();
		    this.labelCrédit = new System.Windows.Forms.Label();
		    this.labelJalrebex = new System.Windows.Forms.Label();
		    this.labelIxleria = new System.Windows.Forms.Label();
		    this.labelManpower = new System.Windows.Forms.Label();
		    this.labelFT = new System.Windows.Forms.Label();
		    this.labelRALLETEC = new System.Windows.Forms.Label();
		    this.labelAzur = new System.Windows.Forms.Label();
		    this.labelDRAROTRO = new System.Windows.Forms.Label();
		    this.labelBel = new System.Windows.Forms.Label();
		    this.labelZENDAVAN = new System.Windows.Forms.Label();
		    this.labelADECO = new System.Windows.Forms.Label();
		    this.labelDralevik = new System.Windows.Forms.Label();
		    this.SuspendLayout();
		    // 
		    // labelVersion
		    // 
		    this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelVersion.Location = new System.Drawing.Point(264, 72);
		    this.labelVersion.Name = "labelVersion";
		    this.labelVersion.Size = new System.Drawing.Size(152, 16);
		    this.labelVersion.TabIndex = 0;
		    this.labelVersion.Text = "Version 4.0  -  2004";
		    // 
		    // labelLicence
		    // 
		    this.labelLicence.Location = new System.Drawing.Point(136, 472);
		    this.labelLicence.Name = "labelLicence";
		    this.labelLicence.Size = new System.Drawing.Size(432, 32);
		    this.labelLicence.TabIndex = 1;
		    this.labelLicence.Text = "Ce produit est un logiciel en accès libre, de ce fait il est possible de le téléc" +
		        "harger gratuitement sur Internet.";
		    // 
		    // labelCréation
		    // 
		    this.labelCréation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelCréation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.labelCréation.Location = new System.Drawing.Point(200, 88);
		    this.labelCréation.Name = "labelCréation";
		    this.labelCréation.Size = new System.Drawing.Size(256, 40);
		    this.labelCréation.TabIndex = 16;
		    this.labelCréation.Text = "Cette méthode a été conçue par Jean MARTIN et Paul DURAND  en 1989.";
		    this.labelCréation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // labelComp
		    // 
		    this.labelComp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelComp.Location = new System.Drawing.Point(136, 136);
		    this.labelComp.Name = "labelComp";
		    this.labelComp.Size = new System.Drawing.Size(368, 16);
		    this.labelComp.TabIndex = 19;
		    this.labelComp.Text = "Pour comprendre la méthode et ses applications, voir les ouvrages :";
		    // 
		    // labelRef1
		    // 
		    this.labelRef1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelRef1.Location = new System.Drawing.Point(136, 152);
		    this.labelRef1.Name = "labelRef1";
		    this.labelRef1.Size = new System.Drawing.Size(416, 32);
		    this.labelRef1.TabIndex = 20;
		    this.labelRef1.Text = "Jean MARTIN, \"Manuel de prospective stratégique - Tome II\", 2ème édition,  Dunod" +
		        ", 2001";
		    // 
		    // labelRef2
		    // 
		    this.labelRef2.Location = new System.Drawing.Point(136, 184);
		    this.labelRef2.Name = "labelRef2";
		    this.labelRef2.Size = new System.Drawing.Size(408, 32);
		    this.labelRef2.TabIndex = 21;
		    this.labelRef2.Text = "Jean MARTIN, \"Creating Futures - Scenario Planning as a strategic Management Too" +
		        "l\", Economica-Brookings, 2001";
		    // 
		    // labelRef3
		    // 
		    this.labelRef3.Location = new System.Drawing.Point(136, 216);
		    this.labelRef3.Name = "labelRef3";
		    this.labelRef3.Size = new System.Drawing.Size(416, 32);
		    this.labelRef3.TabIndex = 22;
		    this.labelRef3.Text = "Cf. “La boite à outils de prospective stratégique“, 5ème édition mise à jour,  Nove" +
		        "mbre 2001 – Traduit en français, anglais, espagnol et portuguais ";
		    // 
		    // labelDiff
		    // 
		    this.labelDiff.Location = new System.Drawing.Point(136, 248);
		    this.labelDiff.Name = "labelDiff";
		    this.labelDiff.Size = new System.Drawing.Size(136, 23);
		    this.labelDiff.TabIndex = 23;
		    this.labelDiff.Text = "Diffusion en ligne :";
		    // 
		    // linkLabelOutils
		    // 
		    this.linkLabelOutils.Location = new System.Drawing.Point(232, 248);
		    this.linkLabelOutils.Name = "linkLabelOutils";
		    this.linkLabelOutils.Size = new System.Drawing.Size(336, 16);
		    this.linkLabelOutils.TabIndex = 24;
		    this.linkLabelOutils.TabStop = true;
		    this.linkLabelOutils.Text = "http://www.obrador.example/welvetec/lips/conferences/outils.php";
		    this.linkLabelOutils.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOutils_LinkClicked);
		    // 
		    // labelConcours
		    // 
		    this.labelConcours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelConcours.Location = new System.Drawing.Point(136, 280);
		    this.labelConcours.Name = "labelConcours";
		    this.labelConcours.Size = new System.Drawing.Size(448, 16);
		    this.labelConcours.TabIndex = 25;
		    this.labelConcours.Text = "Ce logiciel a été développé avec le concours de :";
		    // 
		    // linkLabelWelvetec
		    // 
		    this.linkLabelWelvetec.Location = new System.Drawing.Point(224, 504);
		    this.linkLabelWelvetec.Name = "linkLabelWelvetec";
		    this.linkLabelWelvetec.Size = new System.Drawing.Size(152, 16);
		    this.linkLabelWelvetec.TabIndex = 29;
		    this.linkLabelWelvetec.TabStop = true;
		    this.linkLabelWelvetec.Text = "http://www.brivano.example/welvetec";
		    this.linkLabelWelvetec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWelvetec_LinkClicked);
		    // 
		    // pictureBox2
		    // 
		    this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
		    this.pictureBox2.Location = new System.Drawing.Point(160, 8);
		    this.pictureBox2.Name = "pictureBox2";
		    this.pictureBox2.Size = new System.Drawing.Size(360, 64);
		    this.pictureBox2.TabIndex = 42;
		    this.pictureBox2.TabStop = false;
		    // 
		    // labelCopyright
		    // 
		    this.labelCopyright.Location = new System.Drawing.Point(392, 504);
		    this.labelCopyright.Name = "labelCopyright";
		    this.labelCopyright.Size = new System.Drawing.Size(168, 23);
		    this.labelCopyright.TabIndex = 71;
		    this.labelCopyright.Text = " © WELVETEC-QUANENIX-ALSAVO";
		    // 
		    // pictureBox1
		    // 
		    this.pictureBox1.BackColor = System.Drawing.Color.White;
		    this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
		    this.pictureBox1.Location = new System.Drawing.Point(0, 0);
		    this.pictureBox1.Name = "pictureBox1";
		    this.pictureBox1.Size = new System.Drawing.Size(136, 312);
		    this.pictureBox1.TabIndex = 72;
		    this.pictureBox1.TabStop = false;
		    // 
		    // pictureBox4
		    // 
		    this.pictureBox4.BackColor = System.Drawing.Color.White;
		    this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
		    this.pictureBox4.Location = new System.Drawing.Point(8, 312);
		    this.pictureBox4.Name = "pictureBox4";
		    this.pictureBox4.Size = new System.Drawing.Size(128, 80);
		    this.pictureBox4.TabIndex = 73;
		    this.pictureBox4.TabStop = false;
		    // 
		    // pictureBox5
		    // 
		    this.pictureBox5.BackColor = System.Drawing.Color.White;
		    this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
		    this.pictureBox5.Location = new System.Drawing.Point(0, 400);
		    this.pictureBox5.Name = "pictureBox5";
		    this.pictureBox5.Size = new System.Drawing.Size(128, 120);
		    this.pictureBox5.TabIndex = 74;
		    this.pictureBox5.TabStop = false;
		    // 
		    // labelMELREDOR
		    // 
		    this.labelMELREDOR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelMELREDOR.Location = new System.Drawing.Point(136, 368);
		    this.labelMELREDOR.Name = "labelMELREDOR";
		    this.labelMELREDOR.TabIndex = 141;
		    this.labelMELREDOR.Text = "MELREDOR";
		    // 
		    // labelIxnofen
		    // 
		    this.labelIxnofen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelIxnofen.Location = new System.Drawing.Point(416, 416);
		    this.labelIxnofen.Name = "labelIxnofen";
		    this.labelIxnofen.TabIndex = 140;
		    this.labelIxnofen.Text = "Ixnofen";
		    // 
		    // labelEmerald
		    // 
		    this.labelEmerald.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelEmerald.Location = new System.Drawing.Point(416, 392);
		    this.labelEmerald.Name = "labelEmerald";
		    this.labelEmerald.TabIndex = 139;
		    this.labelEmerald.Text = "Orvalis";
		    // 
		    // labelCMN
		    // 
		    this.labelCMN.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelCMN.Location = new System.Drawing.Point(416, 368);
		    this.labelCMN.Name = "labelCMN";
		    this.labelCMN.Size = new System.Drawing.Size(120, 23);
		    this.labelCMN.TabIndex = 138;
		    this.labelCMN.Text = "Banque Septentrion";
		    // 
		    // labelMAE
		    // 
		    this.labelMAE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelMAE.Location = new System.Drawing.Point(264, 296);
		    this.labelMAE.Name = "labelMAE";
		    this.labelMAE.Size = new System.Drawing.Size(208, 23);
		    this.labelMAE.TabIndex = 137;
		    this.labelMAE.Text = "Office Central Exemple";
		    // 
		    // labelADP
		    // 
		    this.labelADP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelADP.Location = new System.Drawing.Point(264, 320);
		    this.labelADP.Name = "labelADP";
		    this.labelADP.TabIndex = 136;
		    this.labelADP.Text = "Plateforme Aérienne Sud";
		    // 
		    // labelCrédit
		    // 
		    this.labelCrédit.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelCrédit.Location = new System.Drawing.Point(136, 392);
		    this.labelCrédit.Name = "labelCrédit";
		    this.labelCrédit.Size = new System.Drawing.Size(120, 23);
		    this.labelCrédit.TabIndex = 135;
		    this.labelCrédit.Text = "Banque Littorale";
		    // 
		    // labelJalrebex
		    // 
		    this.labelJalrebex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelJalrebex.Location = new System.Drawing.Point(264, 368);
		    this.labelJalrebex.Name = "labelJalrebex";
		    this.labelJalrebex.TabIndex = 131;
		    this.labelJalrebex.Text = "Jalrebex";
		    // 
		    // labelIxleria
		    // 
		    this.labelIxleria.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelIxleria.Location = new System.Drawing.Point(136, 440);
		    this.labelIxleria.Name = "labelIxleria";
		    this.labelIxleria.Size = new System.Drawing.Size(112, 23);
		    this.labelIxleria.TabIndex = 127;
		    this.labelIxleria.Text = "Solvarix-Ixleria";
		    // 
		    // labelManpower
		    // 
		    this.labelManpower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelManpower.Location = new System.Drawing.Point(264, 416);
		    this.labelManpower.Name = "labelManpower";
		    this.labelManpower.TabIndex = 128;
		    this.labelManpower.Text = "Travailia";
		    // 
		    // labelFT
		    // 
		    this.labelFT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelFT.Location = new System.Drawing.Point(136, 416);
		    this.labelFT.Name = "labelFT";
		    this.labelFT.Size = new System.Drawing.Size(120, 16);
		    this.labelFT.TabIndex = 129;
		    this.labelFT.Text = "Opérateur Nexa";
		    // 
		    // labelRALLETEC
		    // 
		    this.labelRALLETEC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelRALLETEC.Location = new System.Drawing.Point(136, 344);
		    this.labelRALLETEC.Name = "labelRALLETEC";
		    this.labelRALLETEC.TabIndex = 130;
		    this.labelRALLETEC.Text = "RALLETEC Agro";
		    // 
		    // labelAzur
		    // 
		    this.labelAzur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelAzur.Location = new System.Drawing.Point(416, 320);
		    this.labelAzur.Name = "labelAzur";
		    this.labelAzur.TabIndex = 134;
		    this.labelAzur.Text = "Mistral-GALROTEC ";
		    // 
		    // labelDRAROTRO
		    // 
		    this.labelDRAROTRO.BackColor = System.Drawing.Color.White;
		    this.labelDRAROTRO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelDRAROTRO.Location = new System.Drawing.Point(264, 392);
		    this.labelDRAROTRO.Name = "labelDRAROTRO";
		    this.labelDRAROTRO.TabIndex = 133;
		    this.labelDRAROTRO.Text = "DRAROTRO";
		    // 
		    // labelBel
		    // 
		    this.labelBel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelBel.Location = new System.Drawing.Point(264, 344);
		    this.labelBel.Name = "labelBel";
		    this.labelBel.TabIndex = 132;
		    this.labelBel.Text = "Lumen";
		    // 
		    // labelZENDAVAN
		    // 
		    this.labelZENDAVAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelZENDAVAN.Location = new System.Drawing.Point(416, 344);
		    this.labelZENDAVAN.Name = "labelZENDAVAN";
		    this.labelZENDAVAN.TabIndex = 126;
		    this.labelZENDAVAN.Text = "Zendavan";
		    // 
		    // labelADECO
		    // 
		    this.labelADECO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelADECO.Location = new System.Drawing.Point(136, 320);
		    this.labelADECO.Name = "labelADECO";
		    this.labelADECO.TabIndex = 125;
		    this.labelADECO.Text = "Solrevel";
		    // 
		    // labelDralevik
		    // 
		    this.labelDralevik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.labelDralevik.Location = new System.Drawing.Point(136, 296);
		    this.labelDralevik.Name = "labelDralevik";
		    this.labelDralevik.Size = new System.Drawing.Size(80, 23);
		    this.labelDralevik.TabIndex = 124;
		    this.labelDralevik.Text = "Dralevik";
		    // 
		    // DialogAbout
		    // 
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.BackColor = System.Drawing.Color.White;
		    this.ClientSize = new System.Drawing.Size(544, 520);
		    this.Controls.Add(this.labelMELREDOR);
		    this.Controls.Add(this.labelIxnofen);
		    this.Controls.Add(this.labelEmerald);
		    this.Controls.Add(this.labelCMN);
		    this.Controls.Add(this.labelMAE);
		    this.Controls.Add(this.labelADP);
		    this.Controls.Add(this.labelCrédit);
		    this.Controls.Add(this.labelJalrebex);
		    this.Controls.Add(this.labelIxleria);
		    this.Controls.Add(this.labelManpower);
		    this.Controls.Add(this.labelFT);
		    this.Controls.Add(this.labelRALLETEC);
		    this.Controls.Add(this.labelAzur);
		    this.Controls.Add(this.labelDRAROTRO);
		    this.Controls.Add(this.labelBel);
		    this.Controls.Add(this.labelZENDAVAN);
		    this.Controls.Add(this.labelADECO);
		    this.Controls.Add(this.labelDralevik);
		    this.Controls.Add(this.pictureBox1);
		    this.Controls.Add(this.pictureBox4);
		    this.Controls.Add(this.pictureBox5);
		    this.Controls.Add(this.labelCopyright);
		    this.Controls.Add(this.linkLabelWelvetec);
		    this.Controls.Add(this.pictureBox2);
		    this.Controls.Add(this.labelVersion);
		    this.Controls.Add(this.linkLabelOutils);
		    this.Controls.Add(this.labelDiff);
		    this.Controls.Add(this.labelConcours);
		    this.Controls.Add(this.labelRef3);
		    this.Controls.Add(this.labelRef2);
		    this.Controls.Add(this.labelRef1);
		    this.Controls.Add(this.labelComp);
		    this.Controls.Add(this.labelCréation);
		    this.Controls.Add(this.labelLicence);
		    this.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		    this.MaximizeBox = false;
		    this.MaximumSize = new System.Drawing.Size(550, 552);
		    this.MinimizeBox = false;
		    this.MinimumSize = new System.Drawing.Size(550, 552);
		    this.Name = "DialogAbout";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    this.Text = "A propos de Alsavo";
		    this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// InitializeComponent wires this to linkLabelOutils.LinkClicked. A Win32Exception is
		/// caught and only written to debug output, so the dialog stays open and the user sees no
		/// message.
		/// </summary>
		private void linkLabelOutils_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start opens the URL through the shell's default browser; where none can be
			// started, the page is not shown. An empty text makes the call throw, and that is not
			// caught here.
			try { System.Diagnostics.Process.Start(linkLabelOutils.Text); }
			catch (Win32Exception ex) { Debug.WriteLine(ex.ToString()); }
		}

		/// <summary>
		/// Wired to linkLabelWelvetec.LinkClicked; a Win32Exception ends the same way, as debug
		/// output only.
		/// </summary>
		private void linkLabelWelvetec_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The same rule applies here: the localised label text is the address that gets
			// opened.
			try { System.Diagnostics.Process.Start(linkLabelWelvetec.Text); }
			catch (Win32Exception ex) { Debug.WriteLine(ex.ToString()); }
		}

		/// <summary>
		/// Unlike the link handlers, this opens a literal address, so no message key affects where
		/// it goes.
		/// </summary>
		private void pictureBoxWelvetec_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.obrador.example/welvetec/");
		}

		/// <summary>
		/// Follows the same pattern as the handler above, with its own literal address.
		/// </summary>
		private void pictureBoxQuanenix_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.quanenix.example/");
		}

		/// <summary>
		/// Follows the same pattern again, opening its own literal address through the shell.
		/// </summary>
		private void pictureBox3IE_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.brivano.example/");
		}
	}
}
