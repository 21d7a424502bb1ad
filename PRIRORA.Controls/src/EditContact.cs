/*
 * Lays out a title, two captions and two editable fields in a fixed 250 by 250 panel, then binds
 * the fields to a ContactDetails object. Setting Contact copies its name and number into the
 * fields. When a field raises Validated, its text is copied back into that same object and Saved
 * is raised, so listeners see the contact already changed. The constructor builds the fields
 * before it hooks their events and assigns Contact, because both of those steps use the fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PRIRORA.Controls;

namespace PRIRORA.Framework.Contacts
{
    /// <summary>
    /// Shows one contact's name and number in fields edited with a text keypad. Each validated
    /// field is written to the contact and raises Saved. Without a contact the fields are empty
    /// and read only.
    /// </summary>
    public class EditContact : ABS_CustomControl
    {
        private System.ComponentModel.IContainer components = null;
        private CustomLabel lbTitle;
        private CustomLabel lbName;
        private CustomLabel lbNumber;
        private EditableLabel lbNameValue;
        private EditableLabel lbNumberValue;

        /// <summary>
        /// The object being edited, not a copy: the Validated handlers write straight into it, so
        /// the caller's instance changes.
        /// </summary>
        private ContactDetails contact;
        private KeypadText keypad;

        public event EventHandler Saved;

        public EditContact()
        {
            InitializeComponent();
            // Hooked once here. Contact can be replaced later without re-hooking, because the
            // handlers read the contact field each time.
            lbNameValue.Validated += new EventHandler(LbNameValue_Validated);
            lbNumberValue.Validated += new EventHandler(LbNumberValue_Validated);
            Contact = null;
        }

        /// <summary>
        /// The contact edited, or null for none.
        /// </summary>
        public ContactDetails Contact
        {
            get { return contact; }
            set
            {
                contact = value;
                lbNameValue.Text = contact == null ? string.Empty : contact.Name;
                lbNumberValue.Text = contact == null ? string.Empty : contact.Number;
                // One chained assignment keeps both fields' ReadOnly equal. For example, assigning
                // a contact after null makes both fields editable again.
                lbNameValue.ReadOnly = lbNumberValue.ReadOnly = contact == null;
            }
        }

        /// <summary>
        /// The keypad both fields are edited with.
        /// </summary>
        public KeypadText Keypad
        {
            get { return keypad; }
            set
            {
                keypad = value;
                lbNameValue.SetKeypad(keypad);
                lbNumberValue.SetKeypad(keypad);
            }
        }

        private void LbNameValue_Validated(object sender, EventArgs e)
        {
            // A Validated event that arrives with no contact writes nothing and raises no Saved.
            if (contact != null)
            {
                contact.Name = lbNameValue.Text;
                OnSaved(e);
            }
        }

        private void LbNumberValue_Validated(object sender, EventArgs e)
        {
            if (contact != null)
            {
                contact.Number = lbNumberValue.Text;
                OnSaved(e);
            }
        }

        protected virtual void OnSaved(EventArgs e)
        {
            if (Saved != null)
            {
                Saved(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared factory for the captions: each is 240 by 25 at x = 3 with grey bold text, and
        /// only the name, text and vertical position differ. The label is added to Controls before
        /// it is returned.
        /// </summary>
        private CustomLabel CreateLabel(string name, string text, int y)
        {
            CustomLabel label = new CustomLabel();
            label.BackColor = Color.Transparent;
            label.Font = new Font("Leelawadee", 10F, FontStyle.Bold);
            label.ForeColor = Color.FromArgb(128, 128, 128);
            label.HierarchyUI = HierarchyUI.Primary;
            label.Location = new Point(3, y);
            label.Name = name;
            label.Size = new Size(240, 25);
            label.TextAlignment = TextAlignment.CenterLeft;
            label.TextDesignerOnly = text;
            label.UsesTheme = true;
            Controls.Add(label);
            return label;
        }

        private EditableLabel CreateField(string name, int y)
        {
            EditableLabel field = new EditableLabel();
            field.Font = new Font("Leelawadee", 10F, FontStyle.Bold);
            field.HierarchyUI = HierarchyUI.Primary;
            field.IsFontSizeAdaptable = false;
            field.Location = new Point(3, y);
            field.MaxLength = 32;
            field.Name = name;
            field.Size = new Size(240, 45);
            field.UsesTheme = true;
            Controls.Add(field);
            return field;
        }

        /// <summary>
        /// Stacks the rows at y = 3, 40, 68, 130 and 158. The second field ends at 158 + 45 = 203,
        /// inside the 250 pixel height. Only the title is re-aligned after creation.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lbTitle = CreateLabel("lbTitle", "Contact", 3);
            this.lbTitle.TextAlignment = TextAlignment.TopCenter;
            this.lbName = CreateLabel("lbName", "Name", 40);
            this.lbNameValue = CreateField("lbNameValue", 68);
            this.lbNumber = CreateLabel("lbNumber", "Number", 130);
            this.lbNumberValue = CreateField("lbNumberValue", 158);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Name = "EditContact";
            this.Size = new Size(250, 250);
            this.ResumeLayout(false);
        }
    }
}
