using System;
using System.Drawing;
using System.Windows.Forms;
using NORROTIA.Framework.TouchScreenControl;

namespace PRIRORA.Controls
{
    public class LinkableLabelNumUnit: ABS_CustomControl
    {
        #region Attributes

        private KeypadNumber       keypad;

        private Color              borderColor        = Color.Blue;

        private bool               isReadOnly;
        private bool               editMode;
        private Mode               mode;
        private bool               isFontSizeAdaptable;

        private int                precision          = 0;

        private double             value              = 0;
        private double             minimum            = 0;
        private double             maximum            = 100;
        private string             unit               = string.Empty;

        private UnitType           unitType           = UnitType.NoTemperature;
        private double             convertingFactorFromBaseToUnit   = 1;

        private int                cornerRadius       = 3;
        private int                shadowHeigth       = 2;
        private int                maxDeltaGradient   = 15;
        private int                deltaShadowLuminosity = 20;
        private float              ratioTextArea      = 0.75f;
        private int                editFrameWidth     = 2;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        public UnitType UnitType
        {
            get
            {
                return unitType;
            }
            set
            {
                if (unitType == value)
                {
                    return;
                }
                unitType = value;
                OnValueChanged();
                Refresh();
            }
        }

        public int CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                cornerRadius = value;
            }
        }

        public int ShadowHeigth
        {
            get
            {
                return shadowHeigth;
            }
            set
            {
                shadowHeigth = value;
            }
        }

        public int MaxDeltaGradient
        {
            get
            {
                return maxDeltaGradient;
            }
            set
            {
                maxDeltaGradient = value;
            }
        }

        public int DeltaShadowLuminosity
        {
            get
            {
                return deltaShadowLuminosity;
            }
            set
            {
                deltaShadowLuminosity = value;
            }
        }

        public bool IsFontSizeAdaptable
        {
            get
            {
                return isFontSizeAdaptable;
            }
            set
            {
                isFontSizeAdaptable = value;
            }
        }

        public float RatioTextArea
        {
            get
            {
                return ratioTextArea;
            }
            set
            {
                ratioTextArea = value;
            }
        }

        public int EditFrameWidth
        {
            get
            {
                return editFrameWidth;
            }
            set
            {
                editFrameWidth = value;
            }
        }

        #endregion

        #region Methods

        public LinkableLabelNumUnit(double min, double value, double max)
        {
            InitializeComponent();
            BackColor = Color.WhiteSmoke;

            Set(min, value, max);

            MouseDown      += ButtonEditableNumeric2_MouseDown;
        }

        public LinkableLabelNumUnit()
            : this(0, 50, 100)
        {

        }

        public KeypadNumber GetKeypad()
        {
            return keypad;
        }

        public void SetKeypad(KeypadNumber keypad)
        {
            this.keypad = keypad;
        }

        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        public bool EditMode
        {
            get
            {
                return editMode;
            }
            set
            {
                editMode = value;
                mode     = editMode ? Mode.Edit : Mode.Normal;
                OnModeChanged(new ModeChangedEventArgs(editMode));
            }
        }

        public bool ReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
                mode = isReadOnly ? Mode.Lock : Mode.Normal;
                Refresh();
            }
        }

        public int Precision
        {
            get
            {
                return precision;
            }
            set
            {
                if (precision == value) 
                {
                    return;
                }
                precision = value;
                Refresh();
            }
        }

        public double ValueInBase
        {
            get
            {
                return value;
            }
            set
            {
                double temp = ( value < minimum ) ? minimum : 
                    ( ( value > maximum ) ? maximum : value );

                if (this.value == temp)
                {
                    return;
                }
                this.value = temp;

                Refresh();
                OnValueChanged();
            }
        }

        public double ValueInUnit
        {
            get
            {
                double convertedvalue = 1;

                switch (UnitType)
                {
                    case UnitType.NoTemperature:
                        convertedvalue = (ValueInBase * convertingFactorFromBaseToUnit);
                        break;

                    case UnitType.TemperatureCelsius:
                        convertedvalue = ValueInBase;
                        break;

                    case UnitType.TemperatureFahrenheit:
                        convertedvalue = (ValueInBase * 9 / 5) + 32;
                        break;
                }

                return convertedvalue;
            }

            set
            {
                switch (UnitType)
                {
                    case UnitType.NoTemperature:
                        ValueInBase = value / convertingFactorFromBaseToUnit;
                        break;

                    case UnitType.TemperatureCelsius:
                        ValueInBase = value;
                        break;

                    case UnitType.TemperatureFahrenheit:
                        ValueInBase = (value - 32) * 5 / 9;
                        break;
                }
            }
        }

        public double MaximumInUnit
        {
            get
            {
                double convertedvalue = 1;

                switch (UnitType)
                {
                    case UnitType.NoTemperature:
                        convertedvalue = (maximum * convertingFactorFromBaseToUnit);
                        break;

                    case UnitType.TemperatureCelsius:
                        convertedvalue = maximum;
                        break;

                    case UnitType.TemperatureFahrenheit:
                        convertedvalue = (maximum * 9 / 5) + 32;
                        break;
                }

                return convertedvalue;
            }
        }

        public double MinimumInUnit
        {
            get
            {
                double convertedvalue = 1;

                switch (UnitType)
                {
                    case UnitType.NoTemperature:
                        convertedvalue = (minimum * convertingFactorFromBaseToUnit);
                        break;

                    case UnitType.TemperatureCelsius:
                        convertedvalue = minimum;
                        break;

                    case UnitType.TemperatureFahrenheit:
                        convertedvalue = (minimum * 9 / 5) + 32;
                        break;
                }

                return convertedvalue;
            }
        }

        public double Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                if (value <= minimum)
                {
                    minimum = value;
                }

                maximum = value;
                if (this.value > maximum)
                {
                    ValueInBase = maximum;
                }
            }
        }

        public double Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                if (value >= maximum)
                {
                    maximum = value;
                }

                minimum = value;
                if (this.value < minimum)
                {
                    ValueInBase = minimum;
                }
            }
        }

        public double ConvertingFactorFromBaseToUnit
        {
            get
            {
                return convertingFactorFromBaseToUnit;
            }
            set
            {
                if (convertingFactorFromBaseToUnit == value)
                {
                    return;
                }
                convertingFactorFromBaseToUnit = value;

                OnValueChanged();
                Refresh();
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                if (unit == value)
                {
                    return;
                }
                unit = value;
                Refresh();
            }
        }

        public void Validate()
        {
            EditMode = false;
        }

        public void Set(double min, double value, double max)
        {
            minimum = double.MinValue;
            maximum = double.MaxValue;

            ValueInBase  = value;
            minimum      = min;
            maximum      = max;
        }

        #region EventHandler

        [Obsolete("TextChanged is obsolete. Use ValueChanged instead")]
        public new event EventHandler TextChanged;
        public event EventHandler ValueChanged;
        public event ModeChangedEventHandler ModeChanged;

        protected virtual void OnModeChanged(ModeChangedEventArgs e)
        {
            if (e.IsEditMode && keypad != null)
            {
                keypad.SetBen2(this);
            }

            if (ModeChanged != null)
            {
                ModeChanged(this, e);
            }

            Refresh();
        }

        protected virtual void OnValueChanged()
        {
            if (TextChanged != null)
            {
                TextChanged(this, new EventArgs());
            }

            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        private void ButtonEditableNumeric2_MouseDown(object sender, MouseEventArgs e)
        {
            if (!isReadOnly)
            {
                if (EditMode)
                {
                    if (keypad != null)
                    {
                        keypad.Saved();
                    }
                }
                else
                {
                    EditMode = true;
                }
            }
        }

        #endregion

        #region Painting

        // Double buffered painting
        private void ButtonEditable_Paint(object sender, PaintEventArgs e)
        {   // Plan the painting of the scene in memory
            using (Bitmap pbuffer = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(pbuffer))
                {
                    string text;
                    text = (ValueInUnit).ToString("F" + precision);

                    if (unit != string.Empty)
                        text = (ValueInUnit).ToString("F" + precision) + " " + unit;
                    else
                        text = ValueInUnit.ToString("F" + precision);

                    {   // Graphic used for multiple files
                        DrawingExtended.DrawDesignSelectorLabel(g, Parent.BackColor, BackColor, ForeColor, BorderColor,
                                                                deltaShadowLuminosity, mode, Width, Height, cornerRadius,
                                                                shadowHeigth, maxDeltaGradient, editFrameWidth, text, Font,
                                                                isFontSizeAdaptable, ratioTextArea);
                    }
                }   // Ok transfer to a buffer
                
                e.Graphics.DrawImage(pbuffer, 0, 0);
            }
        }

        #endregion

        // The ThemeManager notifies the control to change colours
        public override void ChangeColor()
        {
            try
            {
                Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show("LinkableLabelNumUnit.ChangeColor\r\n" + ex.StackTrace);
            }

            // Recover style linkable label
            StyleLinkableLabel  style = new StyleLinkableLabel((StyleLinkableLabel)ThemeCollection.Instance.GetStyle(typeof(EditableLabel), HierarchyUI));

            // In desktop, proceed to update the control
            BackColor   = style.BackColor.ToColor();
            ForeColor   = style.ForeColor.ToColor();
            BorderColor = style.BorderColor.ToColor();
        }

        #region Resize

        private void ButtonEditable_Resize(object sender, EventArgs e)
        {
            Refresh();
        }
        #endregion
        #endregion

        #region Default code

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
            this.SuspendLayout();
            // 
            // LinkableLabelNumUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "LinkableLabelNumUnit";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonEditable_Paint);
            this.Resize += new System.EventHandler(this.ButtonEditable_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
