using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Represents a form to display messages to the user, prompt it for input, or ask it to decide on the program proceeding.
    /// </summary>
    public class MessageForm : CustomForm
    {
        /// <summary>
        /// GWL_STYLE is the Win32 index of a window's style bits. BS_MULTILINE lets a button's text
        /// wrap onto several lines.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int BS_MULTILINE = 0x2000;

        private System.ComponentModel.IContainer components;
        private ClassicButton btOk;
        private ClassicButton btClose;
        private ClassicButton btCancel;
        private ClassicButton bt31;
        private ClassicButton bt32;
        private ClassicButton bt33;
        private CustomLabel label1;

        /// <summary>
        /// coredll is the Windows CE system library. The constructors call MakeButtonMultiline only
        /// when isCe is true.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr window, int index);

        [DllImport("coredll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr window, int index, int newLong);

        private MessageForm(string message, string title, ButtonType buttonType, bool isCe)
        {
            InitializeComponent();

            label1.Text = message;
            Text = title;

            // OkCancel shows OK and Cancel. Any other ButtonType shows only Close.
            switch (buttonType)
            {
                case ButtonType.OkCancel:
                    bt31.Visible = false;
                    bt32.Visible = false;
                    bt33.Visible = false;
                    btCancel.Visible = true;
                    btClose.Visible = false;
                    btOk.Visible = true;
                    break;
                default:
                    bt31.Visible = false;
                    bt32.Visible = false;
                    bt33.Visible = false;
                    btCancel.Visible = false;
                    btClose.Visible = true;
                    btOk.Visible = false;
                    break;
            }

            if (isCe)
            {
                MakeButtonMultiline(bt31);
                MakeButtonMultiline(bt32);
                MakeButtonMultiline(bt33);
                MakeButtonMultiline(btCancel);
                MakeButtonMultiline(btClose);
                MakeButtonMultiline(btOk);
            }
            UsesTheme = true;
        }

        /// <summary>
        /// The yes text goes on btCancel (x 74) and returns Yes. The no text goes on btOk (x 202)
        /// and returns No. This replaces their designer results.
        /// </summary>
        private MessageForm(string message, string title, string yes, string no, bool isCe)
        {
            InitializeComponent();

            label1.Text = message;
            Text = title;

            btCancel.Text = yes;
            btCancel.DialogResult = DialogResult.Yes;
            btOk.Text = no;
            btOk.DialogResult = DialogResult.No;

            bt31.Visible = false;
            bt32.Visible = false;
            bt33.Visible = false;

            btClose.Visible = false;
            btOk.Visible = true;
            btCancel.Visible = true;

            if (isCe)
            {
                MakeButtonMultiline(bt31);
                MakeButtonMultiline(bt32);
                MakeButtonMultiline(bt33);
                MakeButtonMultiline(btCancel);
                MakeButtonMultiline(btClose);
                MakeButtonMultiline(btOk);
            }
            UsesTheme = true;
        }

        /// <summary>
        /// bt31 (x 26) returns Yes, bt32 (x 138) returns No and bt33 (x 248) returns Retry. This
        /// replaces their designer results.
        /// </summary>
        private MessageForm(string message, string title, string yes, string no, string retry, bool isCe)
        {
            InitializeComponent();

            label1.Text = message;
            Text = title;

            bt31.Text = yes;
            bt31.DialogResult = DialogResult.Yes;
            bt32.Text = no;
            bt32.DialogResult = DialogResult.No;
            bt33.Text = retry;
            bt33.DialogResult = DialogResult.Retry;

            bt31.Visible = true;
            bt32.Visible = true;
            bt33.Visible = true;

            btCancel.Visible = false;
            btClose.Visible = false;
            btOk.Visible = false;

            if (isCe)
            {
                MakeButtonMultiline(bt31);
                MakeButtonMultiline(bt32);
                MakeButtonMultiline(bt33);
                MakeButtonMultiline(btCancel);
                MakeButtonMultiline(btClose);
                MakeButtonMultiline(btOk);
            }
            UsesTheme = true;
        }

        /// <summary>
        /// Button multi-line adapter
        /// </summary>
        /// <param name="b">The button to adapt</param>
        public static void MakeButtonMultiline(ClassicButton b)
        {
            // Reading Handle creates the button's window if it does not exist yet, so the style is
            // set before the form is shown.
            IntPtr handler = b.Handle;
            // Get the previous state
            int oldState = GetWindowLong(handler, GWL_STYLE);
            // Add the MultiLine
            SetWindowLong(handler, GWL_STYLE, oldState | BS_MULTILINE);
        }

        /// <summary>
        /// Show the message box with the specified text and then closes it.
        /// </summary>
        /// <param name="message">the text to display</param>
        /// <param name="title">the text to display in the title bar</param>
        /// <param name="buttonType">Specifies the buttons to display on the message box.</param>
        public static DialogResult ShowDialog(string message, string title, ButtonType buttonType)
        {
            // Whether the system is Windows CE is detected at run time.
            return ShowDialog(new MessageForm(message, title, buttonType, NORROTIA.Framework.Toolbox.IsWindowsCe()));
        }

        /// <summary>
        /// Show the message box with the specified text and then closes it.
        /// </summary>
        /// <param name="message">the text to display</param>
        /// <param name="title">the text to display in the title bar</param>
        /// <param name="buttonType">Specifies the buttons to display on the message box.</param>
        /// <param name="isCe">True if the Operating system is Windows CE</param>
        public static DialogResult ShowDialog(string message, string title, ButtonType buttonType, bool isCe)
        {
            return ShowDialog(new MessageForm(message, title, buttonType, isCe));
        }

        /// <summary>
        /// Show the message box with the specified text and then closes it.
        /// </summary>
        /// <param name="message">the text to display</param>
        /// <param name="title">the text to display in the title bar</param>
        /// <param name="yes">The text of the first button</param>
        /// <param name="no">The text of the second button</param>
        public static DialogResult ShowDialog(string message, string title, string yes, string no)
        {
            return ShowDialog(new MessageForm(message, title, yes, no, NORROTIA.Framework.Toolbox.IsWindowsCe()));
        }

        /// <summary>
        /// Show the message box with the specified text and then closes it.
        /// </summary>
        /// <param name="message">the text to display</param>
        /// <param name="title">the text to display in the title bar</param>
        /// <param name="yes">The text of the first button</param>
        /// <param name="no">The text of the second button</param>
        /// <param name="isCe">True if the Operating system is Windows CE</param>
        public static DialogResult ShowDialog(string message, string title, string yes, string no, bool isCe)
        {
            return ShowDialog(new MessageForm(message, title, yes, no, isCe));
        }

        /// <summary>
        /// Show the message box with the specified text and then closes it.
        /// </summary>
        /// <param name="message">the text to display</param>
        /// <param name="title">the text to display in the title bar</param>
        /// <param name="yes">The text of the first button</param>
        /// <param name="no">The text of the second button</param>
        /// <param name="retry">The text of the third button</param>
        /// <param name="isCe">True if the Operating system is Windows CE</param>
        public static DialogResult ShowDialog(string message, string title, string yes, string no, string retry, bool isCe)
        {
            return ShowDialog(new MessageForm(message, title, yes, no, retry, isCe));
        }

        /// <summary>
        /// Show the message box with the specified text and then closes it.
        /// </summary>
        /// <param name="message">the text to display</param>
        /// <param name="title">the text to display in the title bar</param>
        /// <param name="yes">The text of the first button</param>
        /// <param name="no">The text of the second button</param>
        /// <param name="retry">The text of the third button</param>
        public static DialogResult ShowDialog(string message, string title, string yes, string no, string retry)
        {
            return ShowDialog(new MessageForm(message, title, yes, no, retry, NORROTIA.Framework.Toolbox.IsWindowsCe()));
        }

        /// <summary>
        /// The form is shown topmost and modal. A form shown with ShowDialog is not disposed on
        /// close, so it is disposed here after the result is read.
        /// </summary>
        private static DialogResult ShowDialog(MessageForm mbts)
        {
            mbts.TopMost = true;
            DialogResult result = mbts.ShowDialog();
            mbts.Dispose();
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btClose and bt32 share one position, and btCancel and btOk overlap bt31 to bt33. Each
        /// constructor leaves only one non-overlapping set visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt33 = new PRIRORA.Controls.ClassicButton();
            this.bt32 = new PRIRORA.Controls.ClassicButton();
            this.bt31 = new PRIRORA.Controls.ClassicButton();
            this.btCancel = new PRIRORA.Controls.ClassicButton();
            this.btClose = new PRIRORA.Controls.ClassicButton();
            this.btOk = new PRIRORA.Controls.ClassicButton();
            this.label1 = new PRIRORA.Controls.CustomLabel();
            this.SuspendLayout();
            this.bt33.CornerRadius = 3;
            this.bt33.DeltaShadowLuminosity = 20;
            this.bt33.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt33.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.bt33.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt33.IsFontSizeAdaptable = false;
            this.bt33.IsPressed = false;
            this.bt33.IsSelected = false;
            this.bt33.Location = new System.Drawing.Point(248, 124);
            this.bt33.MaxDeltaGradient = 15;
            this.bt33.Name = "bt33";
            this.bt33.RatioTextArea = 0.75F;
            this.bt33.ShadowHeigth = 2;
            this.bt33.Size = new System.Drawing.Size(67, 75);
            this.bt33.TabIndex = 8;
            this.bt33.Text = "3/3";
            this.bt33.UsesTheme = true;
            this.bt32.CornerRadius = 3;
            this.bt32.DeltaShadowLuminosity = 20;
            this.bt32.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.bt32.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.bt32.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt32.IsFontSizeAdaptable = false;
            this.bt32.IsPressed = false;
            this.bt32.IsSelected = false;
            this.bt32.Location = new System.Drawing.Point(138, 124);
            this.bt32.MaxDeltaGradient = 15;
            this.bt32.Name = "bt32";
            this.bt32.RatioTextArea = 0.75F;
            this.bt32.ShadowHeigth = 2;
            this.bt32.Size = new System.Drawing.Size(67, 75);
            this.bt32.TabIndex = 7;
            this.bt32.Text = "3/2";
            this.bt32.UsesTheme = true;
            this.bt31.CornerRadius = 3;
            this.bt31.DeltaShadowLuminosity = 20;
            this.bt31.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt31.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.bt31.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt31.IsFontSizeAdaptable = false;
            this.bt31.IsPressed = false;
            this.bt31.IsSelected = false;
            this.bt31.Location = new System.Drawing.Point(26, 124);
            this.bt31.MaxDeltaGradient = 15;
            this.bt31.Name = "bt31";
            this.bt31.RatioTextArea = 0.75F;
            this.bt31.ShadowHeigth = 2;
            this.bt31.Size = new System.Drawing.Size(67, 75);
            this.bt31.TabIndex = 6;
            this.bt31.Text = "3/1";
            this.bt31.UsesTheme = true;
            this.btCancel.CornerRadius = 3;
            this.btCancel.DeltaShadowLuminosity = 20;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btCancel.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btCancel.IsFontSizeAdaptable = false;
            this.btCancel.IsPressed = false;
            this.btCancel.IsSelected = false;
            this.btCancel.Location = new System.Drawing.Point(74, 124);
            this.btCancel.MaxDeltaGradient = 15;
            this.btCancel.Name = "btCancel";
            this.btCancel.RatioTextArea = 0.75F;
            this.btCancel.ShadowHeigth = 2;
            this.btCancel.Size = new System.Drawing.Size(67, 75);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UsesTheme = true;
            this.btClose.CornerRadius = 3;
            this.btClose.DeltaShadowLuminosity = 20;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btClose.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btClose.IsFontSizeAdaptable = false;
            this.btClose.IsPressed = false;
            this.btClose.IsSelected = false;
            this.btClose.Location = new System.Drawing.Point(138, 124);
            this.btClose.MaxDeltaGradient = 15;
            this.btClose.Name = "btClose";
            this.btClose.RatioTextArea = 0.75F;
            this.btClose.ShadowHeigth = 2;
            this.btClose.Size = new System.Drawing.Size(67, 75);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "Close";
            this.btClose.UsesTheme = true;
            this.btOk.CornerRadius = 3;
            this.btOk.DeltaShadowLuminosity = 20;
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btOk.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btOk.IsFontSizeAdaptable = false;
            this.btOk.IsPressed = false;
            this.btOk.IsSelected = false;
            this.btOk.Location = new System.Drawing.Point(202, 124);
            this.btOk.MaxDeltaGradient = 15;
            this.btOk.Name = "btOk";
            this.btOk.RatioTextArea = 0.75F;
            this.btOk.ShadowHeigth = 2;
            this.btOk.Size = new System.Drawing.Size(67, 75);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "OK";
            this.btOk.UsesTheme = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BaseHeight = 0;
            this.label1.Font = new System.Drawing.Font("Leelawadee", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label1.HasShadow = false;
            this.label1.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.label1.IsFlat = true;
            this.label1.IsPartOfButton = false;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.MinSize = new System.Drawing.Rectangle(-60, 48, 454, 14);
            this.label1.MultiLine = true;
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(334, 109);
            this.label1.TabIndex = 10;
            this.label1.TextAlignment = PRIRORA.Controls.TextAlignment.TopCenter;
            this.label1.TextDesignerOnly = "Please empty the corresponding bottle and press OK to continue, or press cancel to" +
    " abort.";
            this.label1.UseBaseHeight = false;
            this.label1.UsesTheme = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 202);
            this.Controls.Add(this.bt33);
            this.Controls.Add(this.bt32);
            this.Controls.Add(this.bt31);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MessageForm";
            this.Text = "MessageForm";
            this.ResumeLayout(false);
        }
    }
}
