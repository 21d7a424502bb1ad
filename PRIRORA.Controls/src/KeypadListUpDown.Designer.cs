using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public partial class KeypadListUpDown : Keypad
    {
        private System.ComponentModel.IContainer components;

        private ListBox listBox;

        private ClassicButton btEnter;

        private ClassicButton btCancel;

        private ClassicButton btUp;

        private ClassicButton btDown;

        private string previousValue = string.Empty;

        public KeypadListUpDown()
        {
            this.InitializeComponent();

            this.listBox.Items.Clear();

            this.btDown.Icon = IconCharset.LongArrowDown;
            this.btDown.FontIcon = new Font("FontAwesome", 20, FontStyle.Bold);
            this.btUp.Icon = IconCharset.LongArrowUp;
            this.btUp.FontIcon = new Font("FontAwesome", 20, FontStyle.Bold);
        }

        public event EventHandler SelectedIndexChanged;

        public event EventHandler Validate;

        public override System.Drawing.Font Font
        {
            get
            {
                return this.btEnter.Font;
            }

            set
            {
                this.btCancel.Font = value;
                this.btEnter.Font = value;
                this.listBox.Font = value;
            }
        }

        public ListBox.ObjectCollection Items
        {
            get
            {
                return this.listBox.Items;
            }
        }

        public string SelectedText
        {
            get
            {
                return this.listBox.Text;
            }

            set
            {
                this.listBox.Text = value;
                this.previousValue = value;
                this.EnableUpDown();
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.listBox.SelectedIndex;
            }

            set
            {
                this.listBox.SelectedIndex = value;
                this.previousValue = this.listBox.Text;
                this.EnableUpDown();
            }
        }

        public object GetDataSource()
        {
            return this.listBox.DataSource;
        }

        public void SetDataSource(object value)
        {
            this.listBox.SelectedIndexChanged -= this.ListBox_SelectedIndexChanged;
            this.listBox.BeginUpdate();
            this.listBox.DataSource = value;
            this.listBox.EndUpdate();
            this.listBox.SelectedIndex = -1;
            this.listBox.SelectedIndexChanged += this.ListBox_SelectedIndexChanged;
        }

        public List<string> GetItemsList()
        {
            List<string> RetValue = new List<string>();
            for (int i = 0; i < this.listBox.Items.Count; i++)
            {
                RetValue.Add(this.listBox.Items[i].ToString());
            }

            return RetValue;
        }

        public void SetItemsList(List<string> value)
        {
            this.listBox.Items.Clear();
            for (int i = 0; i < value.Count; i++)
            {
                this.listBox.Items.Add(value[i]);
            }

            this.EnableUpDown();
        }

        public override void Saved()
        {
            this.previousValue = this.SelectedText;
            this.OnValidate(new System.EventArgs());
        }

        public void Canceled()
        {
            this.SelectedText = this.previousValue;
            this.OnValidate(new System.EventArgs());
        }

        protected virtual void OnSelectedIndexChanged(System.EventArgs e)
        {
            // Invokes the delegates.
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(this, e);
            }
        }

        protected virtual void OnValidate(System.EventArgs e)
        {
            // Invokes the delegates.
            if (this.Validate != null)
            {
                this.Validate(this, e);
            }
        }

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
            this.listBox = new System.Windows.Forms.ListBox();
            this.btEnter = new ClassicButton();
            this.btCancel = new ClassicButton();
            this.btUp = new ClassicButton();
            this.btDown = new ClassicButton();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.listBox.ForeColor = System.Drawing.Color.Black;
            this.listBox.Location = new System.Drawing.Point(4, 4);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(210, 290);
            this.listBox.TabIndex = 0;
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            // 
            // btEnter
            //
            this.btEnter.CornerRadius = 3;
            this.btEnter.DeltaShadowLuminosity = 20;
            this.btEnter.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btEnter.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btEnter.IsFontSizeAdaptable = false;
            this.btEnter.IsPressed = false;
            this.btEnter.IsSelected = false;
            this.btEnter.Location = new System.Drawing.Point(4, 301);
            this.btEnter.MaxDeltaGradient = 15;
            this.btEnter.Name = "btEnter";
            this.btEnter.RatioTextArea = 0.75f;
            this.btEnter.ShadowHeigth = 2;
            this.btEnter.Size = new System.Drawing.Size(143, 58);
            this.btEnter.TabIndex = 5;
            this.btEnter.Text = "Enter";
            this.btEnter.UsesTheme = true;
            this.btEnter.Click += new System.EventHandler(this.BtEnter_Click);
            // 
            // btCancel
            //
            this.btCancel.CornerRadius = 3;
            this.btCancel.DeltaShadowLuminosity = 20;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btCancel.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btCancel.IsFontSizeAdaptable = false;
            this.btCancel.IsPressed = false;
            this.btCancel.IsSelected = false;
            this.btCancel.Location = new System.Drawing.Point(158, 300);
            this.btCancel.MaxDeltaGradient = 15;
            this.btCancel.Name = "btCancel";
            this.btCancel.RatioTextArea = 0.75f;
            this.btCancel.ShadowHeigth = 2;
            this.btCancel.Size = new System.Drawing.Size(143, 58);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "Cancel";
            this.btCancel.UsesTheme = true;
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // btUp
            // 
            this.btUp.CornerRadius = 3;
            this.btUp.DeltaShadowLuminosity = 20;
            this.btUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.btUp.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btUp.IsFontSizeAdaptable = false;
            this.btUp.IsPressed = false;
            this.btUp.IsSelected = false;
            this.btUp.Location = new System.Drawing.Point(234, 44);
            this.btUp.MaxDeltaGradient = 15;
            this.btUp.Name = "btUp";
            this.btUp.RatioTextArea = 0.75f;
            this.btUp.ShadowHeigth = 2;
            this.btUp.Size = new System.Drawing.Size(67, 74);
            this.btUp.TabIndex = 7;
            this.btUp.UsesTheme = true;
            this.btUp.DoubleClick += new System.EventHandler(this.BtUp_Click);
            this.btUp.Click += new System.EventHandler(this.BtUp_Click);
            // 
            // btDown
            // 
            this.btDown.CornerRadius = 3;
            this.btDown.DeltaShadowLuminosity = 20;
            this.btDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.btDown.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btDown.IsFontSizeAdaptable = false;
            this.btDown.IsPressed = false;
            this.btDown.IsSelected = false;
            this.btDown.Location = new System.Drawing.Point(234, 159);
            this.btDown.MaxDeltaGradient = 15;
            this.btDown.Name = "btDown";
            this.btDown.RatioTextArea = 0.75f;
            this.btDown.ShadowHeigth = 2;
            this.btDown.Size = new System.Drawing.Size(67, 73);
            this.btDown.TabIndex = 7;
            this.btDown.UsesTheme = true;
            this.btDown.DoubleClick += new System.EventHandler(this.BtDown_Click);
            this.btDown.Click += new System.EventHandler(this.BtDown_Click);
            //
            // KeypadListUpDown
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btDown);
            this.Controls.Add(this.btUp);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btEnter);
            this.Controls.Add(this.listBox);
            this.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.Name = "KeypadListUpDown";
            this.Size = new System.Drawing.Size(316, 362);
            this.Resize += new System.EventHandler(this.KeyPadUpDown_Resize);
            this.ResumeLayout(false);
        }
    }
}
