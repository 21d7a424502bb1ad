using System;
using System.Drawing;
using System.Windows.Forms;
using NORROTIA.Framework.TouchScreenControl;


namespace PRIRORA.Controls
{
    public class LinkableLabelList: ABS_CustomControl
    {
        #region Attributes

        private Mode               mode;
        private bool               isShowingKeypad          = false;
        private KeypadListUpDown   keypad;

        private IListChoice        dataSource;

        private int                cornerRadius       = 3;
        private int                shadowHeigth       = 2;
        private int                maxDeltaGradient   = 15;
        private int                deltaShadowLuminosity = 20;
        private float              ratioTextArea      = 0.75f;
        private bool               isFontSizeAdaptable = false;
        private int                editFrameWidth     = 2;

        private Color              borderColor        = Color.Black;

        #endregion

        #region Constructor

        /// <summary>
        /// Linkable label with list
        /// </summary>
        public LinkableLabelList()
        {
            BackColor = Color.WhiteSmoke;
            Size      = new Size(80, 25);
            
            MouseUp += EditUnit_MouseUp;
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Value changed
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion

        #region Properties
        /// <summary>
        /// DataSource
        /// </summary>
        public IListChoice GetDataSource()
        {
            return dataSource;
        }

        /// <summary>
        /// DataSource
        /// </summary>
        public void SetDataSource(IListChoice value)
        {
            this.dataSource = value;
            
            if ( this.dataSource != null )
	        {
		        this.dataSource.Update += DataSource_Update;
	        }
        }

        /// <summary>
        /// Corner radius
        /// </summary>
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

        /// <summary>
        /// Shadow height
        /// </summary>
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

        /// <summary>
        /// MaxDeltaGradient
        /// </summary>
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

        /// <summary>
        /// DeltaShadowLuminosity
        /// </summary>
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

        /// <summary>
        /// Border color
        /// </summary>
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
        #endregion

        #region Methods

        public void SetKeypad(KeypadListUpDown keypad)
        {
            this.keypad = keypad;
        }
        #region Painting
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            
        }

        // Double buffered painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Plan the painting of the scene in memory
            using (Bitmap pbuffer = new Bitmap(Width, Height))
            {   // Graphics
                using (Graphics g = Graphics.FromImage(pbuffer))
                {   // Control format
                    string text = "";
                    if (dataSource != null)
                    {
                        text = dataSource.ToString();
                    }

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

        public override void ChangeColor()
        {
            try
            {
                Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show("LinkableLabelList.ChangeColor\r\n\r\n" + ex.StackTrace);
            }

            // Recover style linkable label
            StyleLinkableLabel  style = new StyleLinkableLabel((StyleLinkableLabel)ThemeCollection.Instance.GetStyle(typeof(EditableLabel), HierarchyUI));

            // In desktop, proceed to update the control
            BackColor   = style.BackColor.ToColor();
            ForeColor   = style.ForeColor.ToColor();
            BorderColor = style.BorderColor.ToColor();

            Invalidate();
        }

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Property changed
        /// </summary>
        private void DataSource_Update(object sender, EventArgs e)
        {
            Refresh();
            OnValueChanged();
        }

        private void ChangeMode(Mode value)
        {   // Change value
            mode    = value;

            Refresh();

            if ( keypad != null )
            {
                if ( mode == Mode.Edit )
                {
                    if ( keypad != null )
                    {
                        keypad.DisableOtherKeypad();
                        keypad.Saved();

                        isShowingKeypad         = true;
	 	                keypad.Visible          = true;

                        keypad.Validate             += Ku_Validate;
                        keypad.SelectedIndexChanged += Ku_SelectedIndexChanged;

                        keypad.SetDataSource(null);
                        keypad.SetDataSource(dataSource.GetChoices());
                        keypad.SelectedText = dataSource.ToString();

                        isShowingKeypad = false;
                    }
                }
                else
                {
                    if ( keypad != null )
                    {
                        keypad.Visible = false;

                        keypad.SelectedIndexChanged -= Ku_SelectedIndexChanged;
                        keypad.Validate             -= Ku_Validate;
                    }
                }
            }
        }

        private void Ku_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isShowingKeypad)
	        {
		        dataSource.SetValue(keypad.SelectedText);
	        }
        }

        private void Ku_Validate(object sender, EventArgs e)
        {
            if (!isShowingKeypad)
	        {
		        dataSource.SetValue(keypad.SelectedText);
                keypad.Visible = false;

                ChangeMode( Mode.Normal );
	        }
        }

        private void EditUnit_MouseUp(object sender, MouseEventArgs e)
        {
            if ( mode == Mode.Normal )
            {
                if ( dataSource != null )
                {
                    ChangeMode(Mode.Edit);
                }
            }
            else
            {
                ChangeMode(Mode.Normal);
            }
        }
        #endregion
    }
}
