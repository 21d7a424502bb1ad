/*
 * Shows a framed glyph as a themed, shadowed label. Setting FrameStyle makes the Text a single
 * character whose code is the enum's numeric value. Setting Icon copies that icon's font and size.
 * CalculateFontSize turns the icon width into a font size using a formula chosen by style. Every
 * constructor chains to the parameterless one, which applies designer defaults, zero padding and a
 * shadow before any style or icon is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PRIRORA.Controls
{
    public class Frame : CustomLabel
    {
        #region Attributs
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private FrameStyle frameStyle;
        private Icon icon = null;
        #endregion

        #region Properties
        public FrameStyle FrameStyle
        {
            get { return frameStyle; }
            set
            {
                frameStyle = value;
                // The glyph depends on the enum's underlying numbers, so renumbering FrameStyle
                // changes what is drawn.
                this.Text = ((char)frameStyle).ToString();
            }
        }
        public Icon Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                // The value must be non-null because its Font and Size are read. A new Font is
                // built from name, size and style, so this control does not share the icon's Font
                // object.
                this.Font = new Font(icon.Font.Name, icon.Font.Size, icon.Font.Style);
                this.Size = icon.Size;
            }
        }
        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "Frame";
            this.Size = new System.Drawing.Size(20, 20);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// InitializeComponent sets a transparent 20 by 20 control; padding and shadow are applied
        /// after it so the designer values cannot overwrite them.
        /// </summary>
        public Frame() : base()
        {
            InitializeComponent();
            this.Padding = new Padding(0);
            this.HasShadow = true;
        }

        public Frame(FrameStyle frameStyle) : this()
        {
            this.FrameStyle = frameStyle;
        }

        public Frame(Icon parentIcon) : this()
        {
            this.Icon = parentIcon;
        }

        /// <summary>
        /// Style is set before Icon, so the Icon's font and size are applied after the glyph text
        /// is chosen.
        /// </summary>
        public Frame(FrameStyle frameStyle, Icon parentIcon) : this()
        {
            this.FrameStyle = frameStyle;
            this.Icon = parentIcon;
        }

        #endregion

        #region Other methodes
        /// <summary>
        /// Needs Icon set. For a width of 33: None gives (32*72/96)*1.45 = 34.8, Circle,
        /// CircleFilled and SquareFilled give 32*0.8883391-1.9120071 ≈ 26.51, and Square gives
        /// 32*0.97113013-2.160629 ≈ 28.92.
        /// </summary>
        public float CalculateFontSize()
        {
            float fSize = 0;
            switch (this.FrameStyle)
            {
                case FrameStyle.None:
                    fSize = ((this.Icon.Width - 1) * 72 / 96) * 1.45f;
                    break;
                case FrameStyle.Circle:
                    fSize = ((this.Icon.Width - 1) * 0.8883391f) - 1.9120071f;
                    break;
                case FrameStyle.Square:
                    fSize = ((this.Icon.Width - 1) * 0.97113013f) - 2.160629f;
                    break;
                case FrameStyle.CircleFilled:
                    fSize = ((this.Icon.Width - 1) * 0.8883391f) - 1.9120071f;
                    break;
                case FrameStyle.SquareFilled:
                    fSize = ((this.Icon.Width - 1) * 0.8883391f) - 1.9120071f;
                    break;
            }
            // A small width can make the formula zero or negative, such as Circle at width 1
            // giving about -1.91. Any style not listed leaves 0. Both are raised to 0.5 so a
            // positive size is always returned.
            if (fSize <= 0)
                fSize = 0.5f;
            return fSize;
        }

        public override void ChangeColor()
        {
            // The base theming runs first; afterwards only the font family is replaced, while the
            // current size and style are kept.
            base.ChangeColor();

            try
            {
                // If building the theme font throws NotSupportedException, the previous font stays
                // in place.
                this.Font = new Font(ThemeCollection.Instance.CurrentTheme.LogoFontName, this.Font.Size, this.Font.Style);
            }
            catch (System.NotSupportedException)
            {
            }
        }
        #endregion
    }
}
