/*
 * A touch control that shows a date as text and opens a date keypad to change it when tapped. Each
 * mouse-up flips between Application and Edit mode. Entering Edit loads the format, bounds and
 * current value into the keypad and listens for its Validate event; a validation copies the
 * keypad's date back and returns to Application mode. Colors and font come from the current
 * theme's EditableLabel style, and all painting is done by one drawing helper.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using NORROTIA.Framework.TouchScreenControl;

namespace PRIRORA.Controls
{
    public class LinkableLabelDate : ABS_CustomControl
    {
        Mode mode; 
        bool isShowingKeypad;
        DateKeypad keyPad;
        bool isFontSizeAdaptable;


        /// <summary>
        /// These are the default range and start value. The setters below never compare Value with
        /// DateMin or DateMax, and the bounds only reach the keypad when editing starts.
        /// </summary>
        DateTime dateMin = new DateTime(2000, 01, 01);
        DateTime dateMax = new DateTime(2100, 01, 01);
        DateTime value = new DateTime(2000, 01, 01);
        String format = "yyyy/MM/dd";

        int cornerRadius = 3;

        int shadowHeigth = 2;
        int maxDeltaGradient = 15;
        int deltaShadowLuminosity = 20;

        float ratioTextArea = 0.75f;
        int editFrameWidth = 2;

        Color borderColor = Color.Black;


        public event EventHandler ValueChanged;

        #region Properties

        public int CornerRadius { get { return cornerRadius; } set { cornerRadius = value; } }

        public int ShadowHeigth { get { return shadowHeigth; } set { shadowHeigth = value; } }

        public int MaxDeltaGradient { get { return maxDeltaGradient; } set { maxDeltaGradient = value; } }

        public int DeltaShadowLuminosity { get { return deltaShadowLuminosity; } set { deltaShadowLuminosity = value; } }

        public bool IsFontSizeAdaptable { get { return isFontSizeAdaptable; } set { isFontSizeAdaptable = value; } }

        public float RatioTextArea { get { return ratioTextArea; } set { ratioTextArea = value; } }

        public int EditFrameWidth { get { return editFrameWidth; } set { editFrameWidth = value; } }

        /// <summary>
        /// Only Format repaints on change; the other setters take effect on the next paint.
        /// </summary>
        public String Format { get { return format; } set { format = value; this.Refresh(); } }

        public DateTime DateMin { get { return dateMin; } set { dateMin = value; } }

        public DateTime DateMax { get { return dateMax; } set { dateMax = value; } }

        public DateTime Value { get { return value; } set { this.value = value; } }

        public Color BorderColor { get { return borderColor; } set { borderColor = value; } }
        #endregion

        public LinkableLabelDate()
        {

            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Size = new Size(80, 25);

            this.MouseUp += new MouseEventHandler(EditUnit_MouseUp);
        }

        /// <summary>
        /// Without a keypad, tapping still switches mode and repaints, but no editor opens and
        /// ValueChanged never fires.
        /// </summary>
        public void SetKeypad(DateKeypad keypad)
        {
            this.keyPad = keypad;
        }

        /// <summary>
        /// Rebuilds the font under the theme's font name, keeping size and style; if that font is
        /// not supported, a message box shows and the old font stays. Colors are read from the
        /// EditableLabel entry, which Theme.Initialize fills with a StyleLinkableLabel for both
        /// levels.
        /// </summary>
        public override void ChangeColor()
        {
            try
            {
                this.Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, this.Font.Size, this.Font.Style);
            }
            catch (NotSupportedException e)
            {
                MessageBox.Show("LinkableLabelDate.ChangeColor\r\n" + e.StackTrace);
            }

            StyleLinkableLabel style = new StyleLinkableLabel((StyleLinkableLabel)ThemeCollection.Instance.GetStyle(typeof(EditableLabel), HierarchyUI));

            this.BackColor = style.BackColor.ToColor();
            this.ForeColor = style.ForeColor.ToColor();
            this.BorderColor = style.BorderColor.ToColor();
        }

        #region Events

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Left empty so nothing is erased between paints; OnPaint covers the whole control with
        /// its image.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draws into an off-screen bitmap of the control's size and copies it in one call. The
            // parent's back color is passed in, so the control needs a Parent when painted.
            using (Bitmap b = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    DrawingExtended.DrawDesignSelectorLabel(g, this.Parent.BackColor, BackColor, ForeColor, BorderColor, deltaShadowLuminosity, mode, Width, Height, cornerRadius, shadowHeigth, maxDeltaGradient, editFrameWidth, this.value.ToString(this.format), Font, isFontSizeAdaptable, ratioTextArea);
                }
                e.Graphics.DrawImage(b, 0, 0);
            }
        }

        void ChangeMode(Mode mode)
        {
            this.mode = mode;
            Refresh();
            if (keyPad != null)
            {
                if (this.mode == Mode.Edit)
                {
                    if (keyPad != null)
                    {
                        keyPad.DisableOtherKeypad();
                        keyPad.Saved();
                        keyPad.FormatCurrentDate = format;
                        keyPad.MinDate = dateMin;
                        keyPad.MaxDate = dateMax;
                        keyPad.CurrentDateTime = value;

                        // KeyPad_Validate ignores Validate while this flag is set, and the flag is
                        // cleared again before ChangeMode returns.
                        isShowingKeypad = true;
                        keyPad.Visible = true;

                        // The handler is added on each entry to Edit and removed on each exit, so
                        // one validation reaches this control once.
                        keyPad.Validate += new EventHandler(KeyPad_Validate);

                        isShowingKeypad = false;
                    }
                }
                else
                {
                    if (keyPad != null)
                    {
                        keyPad.Visible = false;
                        keyPad.Validate -= KeyPad_Validate;
                    }

                    // Raised on every exit from Edit, whether or not the date changed. This
                    // includes a tap that closes the keypad without validating.
                    OnValueChanged();
                }
            }
        }

        void KeyPad_Validate(object sender, EventArgs e)
        {
            if (!isShowingKeypad)
            {
                value = keyPad.CurrentDateTime;
                keyPad.Visible = false;
                this.ChangeMode(Mode.Application);
            }
        }

        #endregion

        #region Mouse Events

        void EditUnit_MouseUp(object sender, MouseEventArgs e)
        {
            if (mode == Mode.Application)
            {
                ChangeMode(Mode.Edit);
            }
            else
            {
                ChangeMode(Mode.Application);
            }
        }

        #endregion
    }
}
