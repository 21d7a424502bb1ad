/*
 * A titled list of contact names with up and down buttons that move the selection one row at a
 * time. SetContacts fills the inner ListBox from ContactDetails, can add each contact's Id to its
 * name, and then selects the first row. Every selection change, whether it comes from the list,
 * the buttons or the SelectedIndex property, runs through ListBox1_SelectedIndexChanged. That
 * handler raises SelectedIndexChanged to subscribers and then enables each button only if a move
 * in its direction is possible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PRIRORA.Framework.Contacts;

namespace PRIRORA.Controls
{

    public class DisplayContactList : ABS_CustomControl
    {
        // EVENTS

        private EventHandler selectedIndexChanged;
        public event EventHandler SelectedIndexChanged
        {
            add
            {
                selectedIndexChanged += value;
            }
            remove
            {
                selectedIndexChanged -= value;
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBox1;
        private PRIRORA.Controls.CustomLabel lbTitle;
        private PRIRORA.Controls.ClassicButton btUp;
        private PRIRORA.Controls.ClassicButton btDown;

        /// <summary>
        /// Returns the ListBox's own collection. Items added through it skip both the Id formatting
        /// and the button disabling that SetContacts applies.
        /// </summary>
        public System.Windows.Forms.ListBox.ObjectCollection Items
        {
            get
            {
                return this.listBox1.Items;
            }
        }
        private bool displayID = false;

        /// <summary>
        /// SetContacts reads this only while it runs, so it must be set before that call. Rows
        /// already in the list keep their text.
        /// </summary>
        public bool DisplayID
        {
            get { return this.displayID; }
            set { this.displayID = value; }
        }
        public int SelectedIndex
        {
            get { return this.listBox1.SelectedIndex; }
            // Values out of range, including -1, are ignored without notice, so this property
            // cannot clear the selection.
            set
            {
                if ((0 <= value) && (value < this.listBox1.Items.Count))
                {
                    this.listBox1.SelectedIndex = value;
                }
            }
        }
        public DisplayContactList()
        {
            InitializeComponent();
            this.btDown.Icon = IconCharset.LongArrowDown;
            this.btDown.FontIcon = new System.Drawing.Font("FontAwesome", 20, System.Drawing.FontStyle.Bold);
            this.btUp.Icon = IconCharset.LongArrowUp;
            this.btUp.FontIcon = new System.Drawing.Font("FontAwesome", 20, System.Drawing.FontStyle.Bold);
            UsesTheme = true;

        }
        public string Title
        {
            get { return this.lbTitle.Text; }
            set { this.lbTitle.Text = value; }
        }
        /// <summary>
        /// The Id is added with no separator, so Name "Ann" with Id 7 shows as "Ann(7)". A null
        /// list just empties the control.
        /// </summary>
        public void SetContacts(List<ContactDetails> contacts)
        {
            this.listBox1.Items.Clear();


            string name = "";
            if (contacts != null)
            {
                foreach (ContactDetails contact in contacts)
                {
                    name = contact.Name;
                    if (this.DisplayID)
                    {
                        name = name + "(" + contact.Id + ")";
                    }

                    this.listBox1.Items.Add(name);

                }
            }
            // On an empty list, index 0 is out of range and the setter ignores it, so the buttons
            // are disabled explicitly below.
            this.SelectedIndex = 0;
            if (this.listBox1.Items.Count == 0)
            {
                this.btUp.Enabled = this.btDown.Enabled = false;
            }
        }
        /// <summary>
        /// Both Click and DoubleClick are wired here, so each tap of a quick pair moves one row.
        /// With no selection (-1), it selects the first row.
        /// </summary>
        private void BtDown_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex < this.listBox1.Items.Count - 1)
            {
                SelectedIndex = this.listBox1.SelectedIndex + 1;
            }

        }
        private void BtUp_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex > 0)
            {
                SelectedIndex = this.listBox1.SelectedIndex - 1;
            }
        }

        /// <summary>
        /// Subscribers run before the buttons are updated. With three rows at index 2, Up ends
        /// enabled and Down disabled.
        /// </summary>
        private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged(e);
            this.btUp.Enabled = (this.listBox1.SelectedIndex > 0);
            this.btDown.Enabled = (this.listBox1.SelectedIndex < (this.listBox1.Items.Count - 1));
        }

        public virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (selectedIndexChanged != null)
            {
                selectedIndexChanged(this, e);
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

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.lbTitle = new PRIRORA.Controls.CustomLabel();
            this.btUp = new PRIRORA.Controls.ClassicButton();
            this.btDown = new PRIRORA.Controls.ClassicButton();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.listBox1.Items.Add("123456789a123456789b123456789c123456789d123456789e123456789f");
            this.listBox1.ForeColor = System.Drawing.Color.Black;
            this.listBox1.Location = new System.Drawing.Point(3, 35);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(217, 226);
            this.listBox1.TabIndex = 748;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.BaseHeight = 0;
            this.lbTitle.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lbTitle.HasShadow = false;
            this.lbTitle.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.lbTitle.IsFlat = true;
            this.lbTitle.IsPartOfButton = false;
            this.lbTitle.Location = new System.Drawing.Point(3, 3);
            this.lbTitle.MinSize = new System.Drawing.Rectangle(122, 2, 35, 18);
            this.lbTitle.MultiLine = false;
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(278, 29);
            this.lbTitle.TabIndex = 751;
            this.lbTitle.TextAlignment = PRIRORA.Controls.TextAlignment.TopCenter;
            this.lbTitle.TextDesignerOnly = "Title";
            this.lbTitle.UseBaseHeight = false;
            this.lbTitle.UsesTheme = true;
            // 
            // btUp
            // 
            this.btUp.CornerRadius = 3;
            this.btUp.DeltaShadowLuminosity = 20;
            this.btUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.btUp.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btUp.IsFontSizeAdaptable = false;
            this.btUp.IsPressed = false;
            this.btUp.IsSelected = false;
            this.btUp.Location = new System.Drawing.Point(223, 87);
            this.btUp.MaxDeltaGradient = 15;
            this.btUp.Name = "btUp";
            this.btUp.RatioTextArea = 0.75F;
            this.btUp.ShadowHeigth = 2;
            this.btUp.Size = new System.Drawing.Size(49, 58);
            this.btUp.TabIndex = 754;
            this.btUp.UsesTheme = true;
            this.btUp.DoubleClick += new System.EventHandler(this.BtUp_Click);
            this.btUp.Click += new System.EventHandler(this.BtUp_Click);
            // 
            // btDown
            // 
            this.btDown.CornerRadius = 3;
            this.btDown.DeltaShadowLuminosity = 20;
            this.btDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.btDown.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btDown.IsFontSizeAdaptable = false;
            this.btDown.IsPressed = false;
            this.btDown.IsSelected = false;
            this.btDown.Location = new System.Drawing.Point(223, 151);
            this.btDown.MaxDeltaGradient = 15;
            this.btDown.Name = "btDown";
            this.btDown.RatioTextArea = 0.75F;
            this.btDown.ShadowHeigth = 2;
            this.btDown.Size = new System.Drawing.Size(49, 58);
            this.btDown.TabIndex = 754;
            this.btDown.UsesTheme = true;
            this.btDown.DoubleClick += new System.EventHandler(this.BtDown_Click);
            this.btDown.Click += new System.EventHandler(this.BtDown_Click);
            // 
            // DisplayContactList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btDown);
            this.Controls.Add(this.btUp);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.listBox1);
            this.Name = "DisplayContactList";
            this.Size = new System.Drawing.Size(285, 265);
            this.ResumeLayout(false);
        }
    }
}
