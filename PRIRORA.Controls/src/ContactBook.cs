/*
 * Lets the user browse, add, remove and edit the contacts in a list passed in by the caller, and
 * changes that list directly. The list control shows the contacts, and picking one loads it into
 * the editor. Each Saved event from the editor refills the list and keeps the same row selected.
 * Add and Remove change the list, refill the display and then move the selection.
 */
using PRIRORA.Framework.Contacts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace PRIRORA.Controls
{
	public class ContactBook : CustomForm
	{
		private IContainer components = null;
		private EditContact editContact1;
		private DisplayContactList displayContactList1;
		private ClassicButton btAdd;
		private ClassicButton btRemove;
		private ClassicButton btClose;
		private KeypadText keypadText;
		private List<ContactDetails> contacts;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.displayContactList1 = new DisplayContactList();
			this.editContact1 = new EditContact();
			this.btAdd = new ClassicButton();
			this.btRemove = new ClassicButton();
			this.btClose = new ClassicButton();
			this.keypadText = new KeypadText();
			base.SuspendLayout();
			this.displayContactList1.BackColor = System.Drawing.Color.White;
			this.displayContactList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.displayContactList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
			this.displayContactList1.HierarchyUI = HierarchyUI.Primary;
			this.displayContactList1.IsFlat = true;
			this.displayContactList1.Location = new System.Drawing.Point(3, 4);
			this.displayContactList1.Name = "displayContactList1";
			this.displayContactList1.SelectedIndex = -1;
			this.displayContactList1.Size = new System.Drawing.Size(281, 258);
			this.displayContactList1.TabIndex = 748;
			this.displayContactList1.TextDesignerOnly = "";
			this.displayContactList1.Title = "Contacts";
			this.displayContactList1.UsesTheme = false;
			this.displayContactList1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
			this.editContact1.BackColor = System.Drawing.Color.White;
			this.editContact1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.editContact1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
			this.editContact1.HierarchyUI = HierarchyUI.Primary;
			this.editContact1.IsFlat = true;
			this.editContact1.Location = new System.Drawing.Point(290, 12);
			this.editContact1.Name = "editContact1";
			this.editContact1.Size = new System.Drawing.Size(250, 250);
			this.editContact1.TabIndex = 0;
			this.editContact1.TextDesignerOnly = "";
			this.editContact1.UsesTheme = false;
			this.btAdd.CornerRadius = 3;
			this.btAdd.DeltaShadowLuminosity = 20;
			this.btAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btAdd.Font = new System.Drawing.Font("Leelawadee", 10f, System.Drawing.FontStyle.Bold);
			this.btAdd.HierarchyUI = HierarchyUI.Primary;
			this.btAdd.IsFontSizeAdaptable = false;
			this.btAdd.IsPressed = false;
			this.btAdd.IsSelected = false;
			this.btAdd.Location = new System.Drawing.Point(3, 277);
			this.btAdd.MaxDeltaGradient = 15;
			this.btAdd.Name = "btAdd";
			this.btAdd.RatioTextArea = 0.75f;
			this.btAdd.ShadowHeigth = 2;
			this.btAdd.Size = new System.Drawing.Size(105, 54);
			this.btAdd.TabIndex = 749;
			this.btAdd.Text = "Add";
			this.btAdd.UsesTheme = true;
			this.btAdd.DoubleClick += new System.EventHandler(this.BtAdd_Click);
			this.btAdd.Click += new System.EventHandler(this.BtAdd_Click);
			this.btRemove.CornerRadius = 3;
			this.btRemove.DeltaShadowLuminosity = 20;
			this.btRemove.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btRemove.Font = new System.Drawing.Font("Leelawadee", 10f, System.Drawing.FontStyle.Bold);
			this.btRemove.HierarchyUI = HierarchyUI.Primary;
			this.btRemove.IsFontSizeAdaptable = false;
			this.btRemove.IsPressed = false;
			this.btRemove.IsSelected = false;
			this.btRemove.Location = new System.Drawing.Point(115, 277);
			this.btRemove.MaxDeltaGradient = 15;
			this.btRemove.Name = "btRemove";
			this.btRemove.RatioTextArea = 0.75f;
			this.btRemove.ShadowHeigth = 2;
			this.btRemove.Size = new System.Drawing.Size(105, 54);
			this.btRemove.TabIndex = 750;
			this.btRemove.Text = "Remove";
			this.btRemove.UsesTheme = true;
			this.btRemove.DoubleClick += new System.EventHandler(this.BtRemove_Click);
			this.btRemove.Click += new System.EventHandler(this.BtRemove_Click);
			this.btClose.CornerRadius = 3;
			this.btClose.DeltaShadowLuminosity = 20;
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btClose.Font = new System.Drawing.Font("Leelawadee", 10f, System.Drawing.FontStyle.Bold);
			this.btClose.HierarchyUI = HierarchyUI.Primary;
			this.btClose.IsFontSizeAdaptable = false;
			this.btClose.IsPressed = false;
			this.btClose.IsSelected = false;
			this.btClose.Location = new System.Drawing.Point(677, 277);
			this.btClose.MaxDeltaGradient = 15;
			this.btClose.Name = "btClose";
			this.btClose.RatioTextArea = 0.75f;
			this.btClose.ShadowHeigth = 2;
			this.btClose.Size = new System.Drawing.Size(105, 54);
			this.btClose.TabIndex = 751;
			this.btClose.Text = "Close";
			this.btClose.UsesTheme = true;
			this.btClose.Click += new System.EventHandler(this.BtClose_Click);
			this.keypadText.BackColor = System.Drawing.Color.White;
			this.keypadText.DataType = NORROTIA.Framework.TouchScreenControl.eKTSType.Real;
			this.keypadText.Font = new System.Drawing.Font("Leelawadee", 10f, System.Drawing.FontStyle.Bold);
			this.keypadText.HierarchyUI = HierarchyUI.Primary;
			this.keypadText.IsFlat = true;
			this.keypadText.IsNumerical = false;
			this.keypadText.IsShifted = true;
			this.keypadText.Location = new System.Drawing.Point(551, 0);
			this.keypadText.MaxLength = 32767;
			this.keypadText.Name = "keypadText";
			this.keypadText.PreviousValue = " ";
			this.keypadText.Size = new System.Drawing.Size(233, 331);
			this.keypadText.TabIndex = 752;
			this.keypadText.TextDesignerOnly = " ";
			this.keypadText.UsesTheme = false;
			this.keypadText.Visible = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(785, 334);
			base.ControlBox = false;
			base.Controls.Add(this.keypadText);
			base.Controls.Add(this.btClose);
			base.Controls.Add(this.btRemove);
			base.Controls.Add(this.btAdd);
			base.Controls.Add(this.displayContactList1);
			base.Controls.Add(this.editContact1);
			this.Name = "ContactBook";
			this.Text = "Address Book";
			base.ResumeLayout(false);
		}
		public ContactBook(List<ContactDetails> contacts)
		{
			this.InitializeComponent();
			// The list is kept by reference, so adds and removes here show up in the caller's
			// list.
			this.contacts = contacts;
			this.displayContactList1.DisplayID = true;
			this.UpdateContactList();
			// An empty list gives the editor null instead of indexing a missing first element.
			if (this.contacts.Count > 0)
			{
				this.editContact1.Contact = this.contacts[0];
			}
			else
			{
				this.editContact1.Contact = null;
			}
			this.editContact1.Keypad = this.keypadText;
			this.keypadText.UsesTheme = true;
			this.editContact1.Saved += new EventHandler(this.EditContact1_Saved);
			this.UsesTheme = true;
		}
		private void UpdateContactList()
		{
			this.displayContactList1.SetContacts(this.contacts);
		}
		private void EditContact1_Saved(object sender, EventArgs e)
		{
			// The index is read before SetContacts refills the list and set again afterwards, so
			// the edited entry stays selected.
			int selectedIndex = this.displayContactList1.SelectedIndex;
			this.UpdateContactList();
			this.displayContactList1.SelectedIndex = selectedIndex;
		}
		private void BtClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list row number is used directly as the index into contacts, so the display
			// order must match the list order.
			this.editContact1.Contact = this.contacts[this.displayContactList1.SelectedIndex];
		}
		private void BtAdd_Click(object sender, EventArgs e)
		{
			this.contacts.Add(new ContactDetails("New Contact", string.Empty));
			this.UpdateContactList();
			// Selecting the last row, which is the new contact, raises SelectedIndexChanged, and
			// that loads the new contact into the editor. Both Click and DoubleClick call this
			// handler.
			this.displayContactList1.SelectedIndex = this.displayContactList1.Items.Count - 1;
		}
		private void BtRemove_Click(object sender, EventArgs e)
		{
			int selectedIndex = this.displayContactList1.SelectedIndex;
			// The check turns away -1 (no selection) and any index past the end.
			if (this.contacts.Count > 0 && selectedIndex >= 0 && selectedIndex < this.contacts.Count)
			{
				this.contacts.RemoveAt(selectedIndex);
				this.UpdateContactList();
				// The selection moves back one row. Removing index 3 selects 2, and removing index
				// 0 selects the new first entry.
				if (selectedIndex > 0)
				{
					this.displayContactList1.SelectedIndex = selectedIndex - 1;
				}
				else
				{
					this.displayContactList1.SelectedIndex = 0;
				}
			}
			// Once the last contact is removed, the editor is cleared.
			if (this.contacts.Count == 0)
			{
				this.editContact1.Contact = null;
			}
		}
	}
}
