/*
 * Provides a base Form that follows the shared ThemeCollection. While UsesTheme is on, the form
 * listens to ThemeChanged and applies the theme font and background through ChangeColor. Closing
 * the form stops that and turns theming off for its direct ABS_CustomControl children.
 * InvokePaintBackground and InvokeResize let children have the form paint a shifted part of its
 * background, or re-run resize logic for itself and those children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Custom form control. Handles themes.
    /// </summary>
    public class CustomForm : Form, IPaintControl
    {
        #region Designer code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Name = "CustomForm";
            this.Text = "CustomForm";
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        public CustomForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Closing the form runs CustomForm_Closed, which detaches the handler the shared
            // ThemeCollection holds.
            this.Closed += new EventHandler(CustomForm_Closed);
        }

        protected bool usesTheme;

        public bool UsesTheme
        {
            get { return usesTheme; }
            set
            {
                usesTheme = value;
                if (usesTheme)
                {
                    // Removing before adding keeps a single subscription when UsesTheme is set to
                    // true more than once. ChangeColor then applies the current theme at once
                    // instead of waiting for the next change.
                    ThemeCollection.Instance.ThemeChanged -= ChangeColor;
                    ThemeCollection.Instance.ThemeChanged += ChangeColor;
                    ChangeColor();
                }
                else
                {
                    ThemeCollection.Instance.ThemeChanged -= ChangeColor;
                }
            }
        }

        public virtual void CustomForm_Closed(object sender, EventArgs e)
        {
            UsesTheme = false;

            // Only direct children are visited, so ABS_CustomControl instances nested inside
            // panels are not reached here.
            foreach (Control control in Controls)
            {
                ABS_CustomControl c = control as ABS_CustomControl;
                if (c != null)
                {
                    c.DisableTheme();
                }
            }
        }

        public void InvokePaintBackground(PaintEventArgs e, Point location)
        {
            // Shifts the clip rectangle by location so the form paints the matching part of its
            // own background: location (10, 20) and clip (0, 0, 50, 30) give (10, 20, 50, 30), on
            // the same Graphics.
            Rectangle lineargradient = new Rectangle(location.X + e.ClipRectangle.Left, location.Y + e.ClipRectangle.Top, e.ClipRectangle.Width, e.ClipRectangle.Height);
            PaintEventArgs pe = new PaintEventArgs(e.Graphics, lineargradient);
            OnPaintBackground(pe);

        }

        public virtual void InvokeResize()
        {
            InvokeResize(new EventArgs());
        }

        public virtual void InvokeResize(EventArgs e)
        {
            // Children are resized first, and the form's own OnResize runs last.
            foreach (Control control in Controls)
            {
                if (control is ABS_CustomControl)
                {
                    ((ABS_CustomControl)control).InvokeResize(e);
                }
            }
            OnResize(e);
        }

        protected virtual void ChangeColor()
        {
            // Only the font family follows the theme; size and style come from the current Font.
            Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);

            // A fully transparent BackColor (alpha 0) is left unchanged, so a transparent form
            // stays transparent.
            if (BackColor.A != 0)
            {
                BackColor = ThemeCollection.Instance.CurrentTheme.BackColorPrimary.ToColor();
            }
        }
    }
}
