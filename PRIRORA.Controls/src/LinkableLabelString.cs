/*
 * Shows the selected entry of a string list and lets the user pick another one on a shared
 * KeypadListUpDown. When the control is not read only, each tap toggles between NotEditable and
 * Edit. Entering Edit loads the keypad with this list and the current text and hooks its events.
 * Validate from the keypad, or another tap, leaves Edit, hides the keypad and unhooks the events.
 * Depending on UpdateOnSelection, a pick is applied either as the keypad selection moves or only
 * when the keypad validates. ChangeColor takes the theme's font family and the EditableLabel style
 * colours.
 */
using System;
using System.Collections.Generic;
using NORROTIA.Framework.TouchScreenControl;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Represents a keypad editable label showing one text of a list, picked with a
    /// KeypadListUpDown
    /// </summary>
    public class LinkableLabelString : ABS_CustomControl
    {
        private int cornerRadius = 3;
        private int shadowHeigth = 2;
        private int maxDeltaGradient = 15;
        private int deltaShadowLuminosity = 20;
        private bool isFontSizeAdaptable;
        private float ratioTextArea = 0.75f;
        private int editFrameWidth = 2;
        private bool updateOnSelection = true;
        private bool readOnly;

        /// <summary>
        /// Passed to the painter. ReadOnly switches it between ReadOnly and NotEditable, and taps
        /// switch it between NotEditable and Edit.
        /// </summary>
        private Mode mode;
        /// <summary>
        /// True only while ChangeMode loads the keypad. Events the keypad raises during that
        /// loading are ignored by both handlers.
        /// </summary>
        private bool isShowingKeypad = false;
        private Color borderColor = Color.Black;

        private KeypadListUpDown keypad;

        /// <summary>
        /// The texts to choose from; the caller fills this list itself.
        /// </summary>
        private List<string> dataSource = new List<string>();
        /// <summary>
        /// -1 means nothing is selected, and the shown text is then empty.
        /// </summary>
        private int selectedIndex = -1;

        public LinkableLabelString()
            : base()
        {
            this.BackColor = Color.WhiteSmoke;
            this.Size = new Size(80, 25);
            this.MouseUp += new MouseEventHandler(EditUnit_MouseUp);
        }

        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }

        public int ShadowHeigth
        {
            get { return shadowHeigth; }
            set { shadowHeigth = value; }
        }

        public int MaxDeltaGradient
        {
            get { return maxDeltaGradient; }
            set { maxDeltaGradient = value; }
        }

        public int DeltaShadowLuminosity
        {
            get { return deltaShadowLuminosity; }
            set { deltaShadowLuminosity = value; }
        }

        public bool IsFontSizeAdaptable
        {
            get { return isFontSizeAdaptable; }
            set { isFontSizeAdaptable = value; }
        }

        public float RatioTextArea
        {
            get { return ratioTextArea; }
            set { ratioTextArea = value; }
        }

        public int EditFrameWidth
        {
            get { return editFrameWidth; }
            set { editFrameWidth = value; }
        }

        /// <summary>
        /// Should the ValueChanged event be raise on selection changed or at validation time
        /// </summary>
        public bool UpdateOnSelection
        {
            get { return updateOnSelection; }
            set { updateOnSelection = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                mode = value ? Mode.ReadOnly : Mode.NotEditable;
                Refresh();
            }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Pair the control with a keypad in order to automatically show the keypad
        /// </summary>
        public void SetKeypad(KeypadListUpDown keypad)
        {
            this.keypad = keypad;
        }

        public List<string> GetDataSource()
        {
            return dataSource;
        }

        /// <summary>
        /// Index of the text shown, -1 for none; a change raises ValueChanged.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // Setting the same index returns early, so it neither repaints nor raises
                // ValueChanged.
                if (selectedIndex == value)
                    return;
                selectedIndex = value;
                Refresh();
                OnValueChanged();
            }
        }

        /// <summary>
        /// The text shown; setting a text of the list selects it.
        /// </summary>
        public string Value
        {
            // Any index outside the list, including -1 or one left over after the list was
            // shortened, reads as empty text.
            get { return (selectedIndex >= 0 && selectedIndex < dataSource.Count) ? dataSource[selectedIndex] : string.Empty; }
            // A text that is not in the list gives -1. That clears the selection and raises
            // ValueChanged if something was selected.
            set { SelectedIndex = dataSource.IndexOf(value); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws into an off-screen bitmap of the control's size and copies it with one
            // DrawImage. Both the bitmap and its Graphics are disposed after each paint.
            using (Bitmap bmp = new Bitmap(this.Width, this.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Passes the parent's back colour as well, so painting needs the control to be
                    // inside a parent.
                    DrawingExtended.DrawDesignSelectorLabel(g, Parent.BackColor, BackColor, ForeColor, BorderColor, deltaShadowLuminosity, mode,
                    Width, Height, cornerRadius, shadowHeigth, maxDeltaGradient, editFrameWidth, Value, Font, this.isFontSizeAdaptable, ratioTextArea);
                }
                e.Graphics.DrawImage(bmp, 0, 0);
            }
        }

        public override void ChangeColor()
        {
            try
            {
                // Keeps the size and style but takes the theme's font family. On
                // NotSupportedException the old font stays, the stack trace is shown, and the
                // colours below are still applied.
                Font = new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show("LinkableLabelString.ChangeColor\r\n" + ex.StackTrace);
            }
            // Uses the style registered for EditableLabel at this control's HierarchyUI, copied
            // into a new StyleLinkableLabel. The cast needs that registered style to be a
            // StyleLinkableLabel.
            StyleLinkableLabel styleLinkableLabel = new StyleLinkableLabel((StyleLinkableLabel)ThemeCollection.Instance.GetStyle(typeof(EditableLabel), HierarchyUI));
            BackColor = styleLinkableLabel.BackColor.ToColor();
            ForeColor = styleLinkableLabel.ForeColor.ToColor();
            BorderColor = styleLinkableLabel.BorderColor.ToColor();
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Entering Edit shows the keypad on the list with the current text selected.
        /// </summary>
        private void ChangeMode(Mode value)
        {
            mode = value;
            Refresh();

            if (keypad != null)
            {
                if (mode == Mode.Edit)
                {
                    // These calls run before this control hooks the keypad's events, so anything
                    // they raise does not reach this control's handlers.
                    keypad.DisableOtherKeypad();
                    keypad.Saved();

                    isShowingKeypad = true;
                    keypad.Visible = true;
                    keypad.Validate += Ku_Validate;
                    if (updateOnSelection)
                        keypad.SelectedIndexChanged += Ku_SelectedIndexChanged;

                    // Resets the keypad's list with null, gives it this list, then selects the
                    // current text so the keypad opens on it.
                    keypad.SetDataSource(null);
                    keypad.SetDataSource(dataSource);
                    keypad.SelectedText = Value;
                    isShowingKeypad = false;
                }
                else
                {
                    keypad.Visible = false;
                    if (updateOnSelection)
                        keypad.SelectedIndexChanged -= Ku_SelectedIndexChanged;
                    keypad.Validate -= Ku_Validate;
                }
            }
        }

        private void Ku_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isShowingKeypad)
            {
                // With UpdateOnSelection, each pick on the keypad is applied at once and raises
                // ValueChanged through SelectedIndex.
                SelectedIndex = keypad.SelectedIndex;
            }
        }

        private void Ku_Validate(object sender, EventArgs e)
        {
            if (!isShowingKeypad)
            {
                // Without UpdateOnSelection, the pick is applied only here, when the keypad
                // validates.
                if (!updateOnSelection)
                {
                    SelectedIndex = keypad.SelectedIndex;
                }
                keypad.Visible = false;
                // Leaving Edit unhooks both handlers, so a later validation of the shared keypad
                // by another control does not reach this one.
                ChangeMode(Mode.NotEditable);
            }
        }

        private void EditUnit_MouseUp(object sender, MouseEventArgs e)
        {
            // A second tap while editing leaves Edit without going through Ku_Validate. With
            // UpdateOnSelection off, the keypad's pick is then not applied.
            if (!this.ReadOnly)
            {
                if (mode == Mode.NotEditable)
                    ChangeMode(Mode.Edit);
                else
                    ChangeMode(Mode.NotEditable);
            }
        }
    }
}
