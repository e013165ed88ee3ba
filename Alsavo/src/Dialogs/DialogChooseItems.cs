using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Alsavo.GraphAdaptators;

namespace Alsavo.Dialogs
{
	/// <summary>
	/// Modal dialog that lists the keys of a caller's table as check boxes, ticked from each key's
	/// bool value, and writes the ticks back into that same table when OK is accepted. The map-only
	/// constructors show every key sorted; the itemList constructor shows only the given keys in
	/// their given order. OK needs at least one tick and, when a limit is set, no more true values
	/// in the whole table than the limit. The optional font and reset buttons are hidden unless the
	/// caller shows them, and the form's layout is adjusted on load to fit whichever are visible.
	/// </summary>
	public class DialogChooseItems : global::Alsavo.CopyrightedForm
	{
		protected System.Windows.Forms.Button buttonFontSelection;
		protected System.Windows.Forms.GroupBox groupBoxChoose;
		protected System.Windows.Forms.Button buttonOK;
		protected System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.Button buttonReset;
		protected System.Windows.Forms.CheckedListBox checkedListBox;
		// Contient les associations {clé,état}
		// La clé est un string qui va correspondre au texte par défaut de l'élément CheckBox
		// L'état vaut true ou false
		protected Hashtable _map;
		/// <summary>
		/// Holds the adaptator's font from before the first font-button press, so Cancel can put it
		/// back; null means the font was never touched.
		/// </summary>
		private Font _saveFont = null;
		private GraphAdaptator _adaptator;
		/// <summary>
		/// When false, a mouse press in the list clears other ticks, which makes the list
		/// single-choice.
		/// </summary>
		private bool _multiSelection = true;
		/// <summary>
		/// Only read in single-choice mode: when true, the clicked item keeps its state, so a click
		/// can untick it and leave nothing checked; when false every tick is cleared, the clicked
		/// item's included.
		/// </summary>
		private bool _emptySelection = true;

		/// <summary>
		/// Indique combien d'éléments au maximum peuvent être sélectionnés à la fois (0 : pas de limite).
		/// </summary>
		private int _maxToSelect = 0;
		/// <summary>
		/// When set, it fixes which keys are shown and in what order, and Reset reloads from it.
		/// </summary>
		private string[] _itemList = null;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only; _map stays null, so the list and OK cannot be used from this
		/// constructor alone.
		/// </summary>
		protected DialogChooseItems()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Callback given the adaptator when the font button is pressed; buttonFontSelection_Click
		/// ignores its bool result.
		/// </summary>
		public delegate bool Property(GraphAdaptator adaptator);
		private Property _propertyFontDelegate;

		public DialogChooseItems(Hashtable map)
		{
			CommonTasks(map, null, null);
			UpdateData();
		}

		public DialogChooseItems(Hashtable map, int maxToSelect)
		{
			CommonTasks(map, null, null);
			UpdateData();
			// Example: a limit of 2 lets OK through with two true values in the table but refuses
			// three; 0 keeps no limit.
			_maxToSelect = maxToSelect;
		}

		public DialogChooseItems(Hashtable map, Property propertyFontDelegate, GraphAdaptator adaptator)
		{
			CommonTasks(map, propertyFontDelegate, adaptator);
			UpdateData();
		}

		public DialogChooseItems(Hashtable map, string[] itemList, Property propertyFontDelegate, GraphAdaptator adaptator)
		{
			CommonTasks(map, propertyFontDelegate, adaptator);
			_itemList = itemList;
			// Each entry is looked up in the map for its initial tick.
			UpdateData(_itemList);
		}

		private void CommonTasks(Hashtable map, Property propertyFontDelegate, GraphAdaptator adaptator)
		{
			// Must run first, because the lines below set texts on controls it creates.
			InitializeComponent();
			_map = map;
			_adaptator = adaptator;
			_propertyFontDelegate = propertyFontDelegate;

			// Labels are read by key, replacing the designer texts; the font and reset buttons
			// keep their designer texts.
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			this.Text = XmlLabelHandler.GetMsg("DialogChooseItems");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			groupBoxChoose.Text = XmlLabelHandler.GetMsg("DialogChooseItems.GroupBoxChooseTitle");
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void UpdateData()
		{
			// Items appear alphabetically, not in table order, so ApplyChanges matches items to
			// keys by text rather than by index.
			checkedListBox.Sorted = true;
			try
			{
				checkedListBox.Items.Clear();
				foreach (string key in _map.Keys)
					checkedListBox.Items.Add(key,(bool)_map[key]);
			}
			catch (System.InvalidCastException)
			{
				// The items added before the bad value stay in the list, and since table order is
				// arbitrary, which ones they are can vary.
				MessageBox.Show("La table de hachage n'est pas de la forme [clé = string] [valeur = bool] !", 
					XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		private void UpdateData(string[] itemList)
		{
			// Unsorted so the items keep itemList's order.
			checkedListBox.Sorted = false;
			try
			{
				checkedListBox.Items.Clear();
				foreach (string key in itemList)
					checkedListBox.Items.Add(key,(bool)_map[key]);
			}
			catch (System.InvalidCastException)
			{
				MessageBox.Show("La table de hachage n'est pas de la forme [clé = string] [valeur = bool] !", 
					XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Reporte l'état des cases dans la table et vérifie la limite de sélection.
		/// </summary>
		protected virtual bool ApplyChanges()
		{
			// Writes every listed item into a copy of the map by its text; keys not shown in the
			// list keep their old state, yet still count towards the limit below.
			Hashtable states = (Hashtable)_map.Clone();
			// Items are matched to keys by their text, so the direction of the loop has no effect
			// on the result.
			for (int i=(checkedListBox.Items.Count-1);i>=0;i--)
				states[(string)checkedListBox.Items[i]] = checkedListBox.GetItemChecked(i);
			if (_maxToSelect != 0)
			{
				// Counts over the whole table, not just over the ticks in the list.
				if ( CountSelectedItems(states) > _maxToSelect)
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogSelect.Limit"), 
						XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
					// On refusal the caller's map keeps the states it had, while the dialog stays open.
					return false;
				}
			}
			// Written into the same Hashtable instance, so a caller holding a reference to it sees
			// the new states; states is a separate clone, so writing to _map does not disturb this
			// enumeration.
			foreach (DictionaryEntry entry in states)
				_map[entry.Key] = entry.Value;
			return true;
		}

		#region UI
		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			if ((_propertyFontDelegate != null) && (_propertyFontDelegate.Invoke(_adaptator)))
				_adaptator.UpdateData();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Only restores the font if the font button was pressed; the saved font is the one
			// from before the first press.
			if( _saveFont != null )
				_adaptator.Font = _saveFont;
			this.DialogResult = DialogResult.Cancel;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// At least one tick is always required here, whatever EmptySelection says.
			if (checkedListBox.CheckedIndices.Count != 0)
			{
				if (ApplyChanges())
					this.DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.NeedSelection"),
					XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}

		}
		#endregion

		/// <summary>
		/// Every value in the table must be a bool, or the cast throws.
		/// </summary>
		private int CountSelectedItems(Hashtable map)
		{
			int cpt = 0;
			foreach(string key in map.Keys)
				if ((bool)map[key]) ++cpt;
			return cpt;
		}

		/// <summary>
		/// Counts ticks in the list as shown, which may differ from the table until OK is accepted.
		/// </summary>
		public int NbChecked {get{return checkedListBox.CheckedIndices.Count;}}

		public bool ButtonReset
		{
			set{buttonReset.Visible = value;}
		}

		public bool ButtonFont
		{
			set{buttonFontSelection.Visible = value;}
		}

		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			checkedListBox.Enabled = true;
			// Rebuilds from the map, which keeps the states it had at opening until an OK is
			// accepted.
			if (_itemList != null)
				UpdateData(_itemList);
			else
				UpdateData();
		}

		/// <summary>
		/// The font is saved before the callback runs, since the callback may change
		/// adaptator.Font.
		/// </summary>
		private void buttonFontSelection_Click(object sender, System.EventArgs e)
		{
			// sauvegarde de la police précédente.
			if (_saveFont == null)
				_saveFont = _adaptator.Font;
			if (_propertyFontDelegate != null)
				_propertyFontDelegate.Invoke(_adaptator);
		}

		private void DialogChooseItems_Load(object sender, System.EventArgs e)
		{
			if (buttonFontSelection.Visible == false && buttonReset.Visible == false)
			{
				// 2 éléments de décalage.
				int offset = (buttonOK.Top - buttonFontSelection.Top);
				// MinimumSize is lowered before Height, because a height below the minimum size
				// would not be applied.
				this.MinimumSize = new Size(this.MinimumSize.Width,this.MinimumSize.Height - offset);
				this.Height -= offset;
				// Shrinking the form pulls the bottom-anchored group box up by the same offset
				// (375 - 344 = 31); adding it back lets the box reach down over the hidden button
				// row.
				groupBoxChoose.Height +=  offset;
			}
			else if (buttonFontSelection.Visible == false)
			{
				// Computed before moving Left, while Right still refers to the old position: 272 -
				// 8 = 264, so the reset button spans the whole row.
				buttonReset.Width = buttonReset.Right - buttonFontSelection.Left;
				buttonReset.Left = buttonFontSelection.Left;
			}
			else if (buttonReset.Visible == false)
				buttonFontSelection.Width = buttonReset.Right - buttonFontSelection.Left;
		}

		private void checkedListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_multiSelection) return;
			// Only items are checked.
			int clickedIndex, index;
			if (_emptySelection)
			{
				// A point outside every item gives -1, which matches no index, so every tick is
				// cleared.
				clickedIndex = checkedListBox.IndexFromPoint(e.X,e.Y);
				foreach (object it in checkedListBox.CheckedIndices)
				{
					index = (int)it;
					if (clickedIndex != index)
						checkedListBox.SetItemChecked(index,false);
				}
			}
			else
			{
				foreach (object it in checkedListBox.CheckedIndices)
				{
					index = (int)it;
					checkedListBox.SetItemChecked(index,false);
				}
			}
		}

		public bool MultiSelection
		{
			get{return _multiSelection;}
			set{_multiSelection = value;}
		}

		public bool EmptySelection
		{
			get{return _emptySelection;}
			set{_emptySelection = value;}
		}

		/// <summary>
		/// This property is valid only if there is one item selectable.
		/// If the selection is not empty, then the property is valid.
		/// </summary>
		public int ItemChecked
		{
			// The index is in display order, which is sorted for the map-only constructors, so it
			// is not a position in the table.
			get
			{
				// Meant for single-choice mode; -1 means no item is ticked.
				if (checkedListBox.CheckedIndices.Count > 0)
					return checkedListBox.CheckedIndices[0];
				return -1;
			}
		}

		/// <summary>
		/// This property is valid only if there is one item selectable.
		/// If the selection is not empty, then the property is valid.
		/// </summary>
		public string NameChecked
		{
			get
			{
				if (checkedListBox.CheckedIndices.Count > 0)
					return (string)checkedListBox.CheckedItems[0];
				// Returned in place of a name when nothing is ticked.
				return "*error*";
			}
		}

		/// <summary>
		/// Setting a new table does not rebuild the list; Reset does.
		/// </summary>
		public Hashtable Map
		{
			set{_map = value;}
			get{return _map;}
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogChooseItems));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxChoose = new System.Windows.Forms.GroupBox();
			this.checkedListBox = new System.Windows.Forms.CheckedListBox();
			this.buttonFontSelection = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.groupBoxChoose.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 389);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(280, 16);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(112, 375);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(200, 375);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxChoose
			// 
			this.groupBoxChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxChoose.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.checkedListBox});
			this.groupBoxChoose.Location = new System.Drawing.Point(8, 8);
			this.groupBoxChoose.Name = "groupBoxChoose";
			this.groupBoxChoose.Size = new System.Drawing.Size(264, 328);
			this.groupBoxChoose.TabIndex = 8;
			this.groupBoxChoose.TabStop = false;
			this.groupBoxChoose.Text = "Sélection";
			// 
			// checkedListBox
			// 
			this.checkedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBox.CheckOnClick = true;
			this.checkedListBox.HorizontalScrollbar = true;
			this.checkedListBox.Location = new System.Drawing.Point(8, 16);
			this.checkedListBox.MultiColumn = true;
			this.checkedListBox.Name = "checkedListBox";
			this.checkedListBox.Size = new System.Drawing.Size(248, 289);
			this.checkedListBox.TabIndex = 0;
			this.checkedListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkedListBox_MouseDown);
			// 
			// buttonFontSelection
			// 
			this.buttonFontSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFontSelection.Location = new System.Drawing.Point(8, 344);
			this.buttonFontSelection.Name = "buttonFontSelection";
			this.buttonFontSelection.Size = new System.Drawing.Size(128, 24);
			this.buttonFontSelection.TabIndex = 9;
			this.buttonFontSelection.Text = "Choix de la police";
			this.buttonFontSelection.Visible = false;
			this.buttonFontSelection.Click += new System.EventHandler(this.buttonFontSelection_Click);
			// 
			// buttonReset
			// 
			this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReset.Location = new System.Drawing.Point(160, 344);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(112, 24);
			this.buttonReset.TabIndex = 10;
			this.buttonReset.Text = "Réinitialiser";
			this.buttonReset.Visible = false;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// DialogChooseItems
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 405);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonReset,
																		  this.groupBoxChoose,
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.buttonFontSelection});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(288, 439);
			this.MinimumSize = new System.Drawing.Size(288, 439);
			this.Name = "DialogChooseItems";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sélection des éléments à afficher";
			this.Load += new System.EventHandler(this.DialogChooseItems_Load);
			this.Controls.SetChildIndex(this.buttonFontSelection, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.groupBoxChoose, 0);
			this.Controls.SetChildIndex(this.buttonReset, 0);
			this.groupBoxChoose.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
