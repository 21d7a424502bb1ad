using System;
using System.Collections.Generic;
using NORROTIA.Framework.TouchScreenControl;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Represents a keypad editable label with an Enum value
    /// </summary>
    public class LinkableLabelEnum : ABS_CustomControl
    {
        private int cornerRadius = 3;

        /// <summary>
        /// The CornerRadius of the LinkableLabelEnum
        /// </summary>
        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }

        private int shadowHeigth = 2;

        /// <summary>
        /// The shadow height of the LinkableLabelEnum
        /// </summary>
        public int ShadowHeigth
        {
            get { return shadowHeigth; }
            set { shadowHeigth = value; }
        }

        private int maxDeltaGradient = 15;

        /// <summary>
        /// The maximum gradient from center to bottom of the LinkableLabelEnum
        /// </summary>
        public int MaxDeltaGradient
        {
            get { return maxDeltaGradient; }
            set { maxDeltaGradient = value; }
        }

        private int deltaShadowLuminosity = 20;
        /// <summary>
        /// Between the button and the shadow, the color changes a little bit, this parameter tells how much the luminosity changes.
        /// </summary>
        public int DeltaShadowLuminosity
        {
            get { return deltaShadowLuminosity; }
            set { deltaShadowLuminosity = value; }
        }

        private bool isFontSizeAdaptable;
        /// <summary>
        /// Is the text automatically resized to fit in the button
        /// </summary>
        public bool IsFontSizeAdaptable
        {
            get { return isFontSizeAdaptable; }
            set { isFontSizeAdaptable = value; }
        }

        private float ratioTextArea = 0.75f;
        /// <summary>
        /// The ratio of the text area compared to the button allowed when IsFontSizeAdaptable is true
        /// </summary>
        public float RatioTextArea
        {
            get { return ratioTextArea; }
            set { ratioTextArea = value; }
        }

        private int editFrameWidth = 2;
        /// <summary>
        /// The width of the inside edit frame
        /// </summary>
        public int EditFrameWidth
        {
            get { return editFrameWidth; }
            set { editFrameWidth = value; }
        }

        private bool updateOnSelection = true;
        /// <summary>
        /// Should the ValueChanged event be raise on selection changed or at validation time
        /// </summary>
        public bool UpdateOnSelection
        {
            get { return updateOnSelection; }
            set { updateOnSelection = value; }
        }

        private Mode mode;
        private bool isShowingKeypad = false;
        private Color borderColor = Color.Black;

        private KeypadListUpDown keypad;

        /// <summary>
        /// Initializes a new instance of the LinkableLabelEnum class
        /// </summary>
        public LinkableLabelEnum()
            : base()
        {
            this.BackColor = Color.WhiteSmoke;
            this.Size = new Size(80, 25);
            this.MouseUp += new MouseEventHandler(EditUnit_MouseUp);
            // Until SetData runs, the choice list holds one empty string. SetKeypad hands that
            // list to a keypad paired early.
            listChoice = new List<string>();
            listChoice.Add(string.Empty);

        }

        /// <summary>
        /// Pair the control with a keypad in order to automatically show the keypad
        /// </summary>
        /// <param name="keypad">The Keypad control</param>
        public void SetKeypad(KeypadListUpDown keypad)
        {
            this.keypad = keypad;
            if (this.keypad != null)
            {
                // The keypad is given the listChoice instance itself, which SetData later clears
                // and refills.
                this.keypad.SetDataSource(listChoice);
            }
        }

        private Enum data;
        private List<string> listChoice;

        /// <summary>
        /// Sets the data to display in the control
        /// </summary>
        /// <param name="data">The Enum data</param>
        public void SetData(Enum data)
        {
            // Only descriptions are compared. A new value whose description equals the current one
            // is ignored and raises no ValueChanged. The first call, while data is null, always
            // proceeds.
            if (this.data != null && NORROTIA.Framework.Toolbox.GetEnumDescription(this.data) == NORROTIA.Framework.Toolbox.GetEnumDescription(data))
                return;
            this.data = data;

            listChoice.Clear();
            // The choices are every item of the new value's enum type, in the order GetEnumItem
            // returns them.
            foreach(Enum e in NORROTIA.Framework.Toolbox.GetEnumItem(this.data))
            {
                listChoice.Add(NORROTIA.Framework.Toolbox.GetEnumDescription(e));
            }
            Refresh();
            // Raised for every accepted SetData, including calls from code rather than from the
            // keypad.
            OnValueChanged();
        }

        /// <summary>
        /// Gets the data displayed in the control
        /// </summary>
        public Enum GetData()
        {
            return data;
        }

        private bool readOnly;
        /// <summary>
        /// Set the control in ReadOnly mode
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                if (value)
                {
                    // Clearing ReadOnly always returns to NotEditable, never to Edit.
                    mode = Mode.ReadOnly;
                }
                else
                {
                    mode = Mode.NotEditable;
                }
                Refresh();
            }
        }
        
        /// <summary>
        /// This method manages the custom design of the control.
        /// </summary>
        /// <param name="e">Object provinding event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Drawing goes to a bitmap of the control's size, which is then copied in a single
            // DrawImage call.
            using (Bitmap bmp = new Bitmap(this.Width, this.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // A control with no data yet shows the literal text NULL.
                    string text = (data == null ? "NULL" : NORROTIA.Framework.Toolbox.GetEnumDescription(data));

                    // Painting reads Parent.BackColor, so the control must have a parent when it
                    // paints.
                    DrawingExtended.DrawDesignSelectorLabel(g, Parent.BackColor, BackColor, ForeColor, BorderColor, deltaShadowLuminosity, mode,
                    Width, Height, cornerRadius, shadowHeigth, maxDeltaGradient, editFrameWidth, text, Font, this.isFontSizeAdaptable, ratioTextArea);
                }
                e.Graphics.DrawImage(bmp, 0, 0);
            }
        }

        /// <summary>
        /// This method should be called each time the theme was changed
        /// to allow the control to update all its parameters.
        /// </summary>
        public override void ChangeColor()
        {
            try
            {
                // Only the font family comes from the theme, and size and style are kept. If this
                // fails, the old font stays and the colours below are still applied.
                Font = new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show("LinkableLabelEnum.ChangeColor\r\n" + ex.StackTrace);
            }
            // The style is looked up under the EditableLabel type rather than this class, and is
            // copied before use.
            StyleLinkableLabel styleLinkableLabel = new StyleLinkableLabel((StyleLinkableLabel) ThemeCollection.Instance.GetStyle(typeof(EditableLabel), HierarchyUI));
            BackColor = styleLinkableLabel.BackColor.ToColor();
            ForeColor = styleLinkableLabel.ForeColor.ToColor();
            BorderColor = styleLinkableLabel.BorderColor.ToColor();

        }

        /// <summary>
        /// The Border color of the LinkableLabelEnum control
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        #region Event Handling

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Refresh comes before the keypad work, so the new mode is drawn first.
        /// </summary>
        private void ChangeMode(Mode value)
        {
            mode = value;
            Refresh();

            if (keypad != null)
            {
                if (mode == Mode.Edit)
                {
                    if (keypad != null)
                    {
                        // Other keypads are disabled before this one is shown.
                        keypad.DisableOtherKeypad();
                        // Fix for Validate event not raised
                        keypad.Saved();

                        // While this flag is set, the handlers ignore the SelectedIndexChanged and
                        // Validate events raised by loading the list and preselecting the current
                        // value. Without it, loading the list would write back into data.
                        isShowingKeypad = true;

                        keypad.Visible = true;

                        // Handlers are added on each entry to Edit and removed on leaving it.
                        // UpdateOnSelection must not change while in Edit, because adding and
                        // removing test it separately.
                        keypad.Validate += Ku_Validate;
                        if (updateOnSelection)
                            keypad.SelectedIndexChanged += Ku_SelectedIndexChanged;

                        keypad.SetDataSource(null);
                        keypad.SetDataSource(listChoice);

                        if (data != null)
                            keypad.SelectedText = NORROTIA.Framework.Toolbox.GetEnumDescription(data);

                        isShowingKeypad = false;
                    }
                }
                else if (keypad != null)
                {
                    // Leaving Edit hides the keypad and detaches both handlers.
                    keypad.Visible = false;
                    if (updateOnSelection)
                        keypad.SelectedIndexChanged -= Ku_SelectedIndexChanged;
                    keypad.Validate -= Ku_Validate;
                }
            }
        }

        /// <summary>
        /// With UpdateOnSelection, every selection is applied to data and raises ValueChanged
        /// immediately.
        /// </summary>
        private void Ku_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isShowingKeypad)
            {
                SetDataString(keypad.SelectedText);
            }
        }

        /// <summary>
        /// Without UpdateOnSelection, the selection is applied only here, on validation. The return
        /// to NotEditable then detaches both handlers.
        /// </summary>
        private void Ku_Validate(object sender, EventArgs e)
        {
            if (!isShowingKeypad)
            {
                if (!updateOnSelection)
                {
                    SetDataString(keypad.SelectedText);
                }
                keypad.Visible = false;
                ChangeMode(Mode.NotEditable);
            }
        }

        /// <summary>
        /// A tap toggles between Edit and NotEditable. Taps are ignored while ReadOnly.
        /// </summary>
        void EditUnit_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.ReadOnly)
            {
                if (mode == Mode.NotEditable)
                    ChangeMode(Mode.Edit);
                else
                    ChangeMode(Mode.NotEditable);
            }
        }

        /// <summary>
        /// Matching is by description, and the first item with that description wins. If nothing
        /// matches, data keeps its value.
        /// </summary>
        private void SetDataString(string s)
        {
            if (data == null)
                return;
            if (NORROTIA.Framework.Toolbox.GetEnumDescription(data) == s)
                return;
            foreach (Enum e in NORROTIA.Framework.Toolbox.GetEnumItem(data))
            {
                if (NORROTIA.Framework.Toolbox.GetEnumDescription(e) == s)
                {
                    data = e;
                    break;
                }
            }

            Refresh();
            OnValueChanged();
        }
        #endregion

    }
}
