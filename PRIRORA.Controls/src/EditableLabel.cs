/*
 * A touch-screen text field that paints its own text and lets a separate KeypadText do the typing.
 * Tapping an editable field arms a clear-on-first-key flag, switches to Edit mode and hands the
 * field to the keypad. AddText then appends text, replacing the old value on the first call after
 * the tap, and Validate ends editing and raises Validated. Every text change goes through
 * OnTextChanged, which repaints before raising TextChanged. The ReadOnly and EditMode setters both
 * write the shared mode field, which the Paint handler passes to the drawing routine along with
 * the text, masked as asterisks for passwords.
 */
using NORROTIA.Framework;
using NORROTIA.Framework.TouchScreenControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
	/// 
	/// Description : A custom user control to create Edit button.
	/// Edit button allows a user to display a dynamic text value and also to enter a value thanks to a keypad aside
	/// This user control may manage keypad or not
	/// Create Date : 26/12/2013
	/// </summary>
    public class EditableLabel : ABS_CustomControl
    {
        /// <summary>
        /// Keypad that receives this field when it enters edit mode; it stays null until SetKeypad
        /// is called, and every use checks for null, so the field also works with no keypad.
        /// </summary>
        private KeypadText keypad = null;
        #region Properties

        #region private fields

        private int maxLength = 32767;
        private bool isReadOnly = false;
        private bool editMode = false;

        /// <summary>
        /// Set when a tap starts editing, so the next AddText replaces the old text instead of
        /// appending; that call clears it again.
        /// </summary>
        private bool toBeCleared = false;
        /// <summary>
        /// When true, Paint draws one asterisk per character, while Text still returns the real
        /// value.
        /// </summary>
        private bool isPassword = false;
        private string currentText = string.Empty;
        public event EventHandler TextChanged;
        public event EventHandler Validated;
        private int cornerRadius = 3;
        private int shadowHeigth = 2;
        private int maxDeltaGradient = 15;
        private int deltaShadowLuminosity = 20;
        private bool isFontSizeAdaptable = true;
        /// <summary>
        /// Written as 3 / 4f so the division is done in float and gives 0.75; with two ints it
        /// would give 0.
        /// </summary>
        private float ratioTextArea = 3 / 4f;
        private Color borderColor = Color.Black;
        /// <summary>
        /// Drawing mode handed to DrawDesignSelectorLabel; it holds the enum's default value until
        /// ReadOnly or EditMode is first set, and after that whichever of those two setters ran
        /// last decides it.
        /// </summary>
        private NORROTIA.Framework.TouchScreenControl.Mode mode;
        private int editFrameWidth = 2;
        private System.ComponentModel.IContainer components;

        #endregion

        /// 
        /// Default constructor
        /// 
        public EditableLabel()
        {
            InitializeComponent();
            // Default background only; ChangeColor replaces it with the theme style's color.
            BackColor = Color.WhiteSmoke;
        }

        #region public properties

        public void SetKeypad(KeypadText keypadText)
        {
            keypad = keypadText;        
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

        public bool ReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                // Setting false moves to Tell, not Edit, even while the field is being edited;
                // editMode itself is left as it was.
                if (value)
                    mode = Mode.ReadOnly;
                else
                    mode = Mode.Tell;
                Refresh();
            }
        }

        /// 
        /// Defines maximum length
        /// 
        public int MaxLength
        {
            set
            {
                maxLength = value;
            }
            get
            {
                return maxLength;
            }
        }

        /// 
        /// If true, the control is in Edit mode.
        /// If false, the control is in read mode. You will see Value only.
        /// 
        public bool EditMode
        {
            set
            {
                editMode = value;
                // Leaving edit mode always goes to Tell, so on a read-only field the drawn mode no
                // longer shows ReadOnly, although isReadOnly stays true.
                if (value)
                    mode = Mode.Edit;
                else
                    mode = Mode.Tell;
                Refresh();
            }
            get
            {
                return editMode;                
            }
        }

        /// 
        /// Text that is displayed by the control
        /// 
        public override string Text
        {
            set
            {
                // Assigning the same string raises no event and does no repaint, so handlers only
                // see real changes.
                if (currentText != value)
                {
                    currentText = value;
                    OnTextChanged();
                }
            }
            get
            {
                return currentText;
            }
        }

        public bool IsPassword
        {
            get { return isPassword; }
            set
            {
                isPassword = value;
                this.Refresh();
            }
        }

        #endregion
        #endregion
        #region Methods

        /// <summary>
        /// Example: with Text "abc" and a tap just made, AddText("x") gives "x", then AddText("y")
        /// gives "xy". Unlike the Text setter, it raises TextChanged even when s adds nothing.
        /// </summary>
        public void AddText(string s)
        {
            if (toBeCleared)
            {
                currentText = s;
                OnTextChanged();                
                toBeCleared = false;
                return;
            }
            currentText += s;
            OnTextChanged();
        }

        public void Validate()
        {
            // Clearing EditMode switches the mode to Tell and repaints before Validated is raised,
            // so handlers see the field already out of edit mode.
            EditMode = false;
            Refresh();
            OnValidated(new EventArgs());
        }

        #endregion        
        #region Events

        protected virtual void OnModeChanged(NORROTIA.Framework.TouchScreenControl.ModeChangedEventArgs e)
        {
            // Only entering edit mode reaches the keypad; leaving edit mode never comes through
            // here.
            if (e.IsEditMode && keypad != null)
                keypad.SetButtonText(this);
        }

        protected virtual void OnTextChanged()
        {                        
            // The repaint comes before the event, so the control already shows the new text when
            // subscribers run.
            Refresh();
            if (TextChanged != null)
                TextChanged(this, new EventArgs());
        }

        protected virtual void OnValidated(EventArgs e)
        {
            if (Validated != null)
                Validated(this, e);
        }


        #endregion        
        #region Event handling

		private void ButtonEditable_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
			// The frame is built in an off-screen bitmap the size of the control and copied to the
			// screen with one DrawImage call.
			using (Bitmap bmp = new Bitmap(Width, Height)) 
			{
				using (Graphics g = System.Drawing.Graphics.FromImage(bmp)) 
				{
					string str = currentText;
					if (isPassword)
					{
					    str = string.Empty;
					    // Example: "abc" becomes "***", so only the length of the text shows.
					    for (int i = 0; i< currentText.Length; i++)
					    {
						    str += "*";
					    }
					}                
					// Parent.BackColor is read here, so the control must have a parent when it
					// paints, or this line throws.
					DrawingExtended.DrawDesignSelectorLabel(g, Parent.BackColor,  BackColor, ForeColor, BorderColor, deltaShadowLuminosity,
				    mode, Width, Height, cornerRadius, shadowHeigth, maxDeltaGradient, editFrameWidth, str, Font, isFontSizeAdaptable,
				    ratioTextArea);
				}
				e.Graphics.DrawImage(bmp, 0, 0);
			}
        }

        public override  void ChangeColor()
        {
            try
            {
                // Only the font family comes from the theme; size and style are kept. If that
                // family is not supported, the error is shown, the old font stays, and the colors
                // below are still applied.
                Font =  new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName,Font.Size,Font.Style);                
            }
            catch (NotSupportedException nse)
            {
                MessageBox.Show("EditableLabel.ChangeColor\r\n"+nse.StackTrace);
            }

            // The theme style for this control type and HierarchyUI must be a StyleLinkableLabel,
            // or the cast throws.
            StyleLinkableLabel style = new StyleLinkableLabel((StyleLinkableLabel)ThemeCollection.Instance.GetStyle(this.GetType(),HierarchyUI));
            BackColor = style.BackColor.ToColor();
            ForeColor = style.ForeColor.ToColor();
            BorderColor = style.BorderColor.ToColor();
        }

        public Color BorderColor
        {
            get { return borderColor; }
            // Setting the color does not repaint; it shows at the next paint.
            set { borderColor = value; }
        }

		private void ButtonEditable_Resize(object sender, System.EventArgs e)
		{
			// Repaints so the bitmap is rebuilt at the new Width and Height.
			Refresh();
		}
		
		
		private void LbValue_TextChanged(object sender, EventArgs e)
		{
			OnTextChanged();
		}

		private void ButtonEditableText2_MouseDown(object sender, MouseEventArgs e)
		{	
            // A read-only field ignores taps entirely.
            if (!isReadOnly)
            {
                if (EditMode)
                {
                    // A tap while the field is already being edited calls Saved on the keypad
                    // instead of starting the edit again.
                    if (keypad != null)
                        keypad.Saved();
                }
                else
                {
                    toBeCleared = true;
                    EditMode = true;
                    Refresh();
                    // This is raised last, after the mode change and repaint, so the keypad gets
                    // the field in its final edit state.
                    OnModeChanged(new NORROTIA.Framework.TouchScreenControl.ModeChangedEventArgs(true));
                }
            }
		}	
		
		#endregion

		/// 
		/// Dispose method
		/// 
		/// Is object been disposed ?
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code

		/// 
		/// Method pour InitializeComponent
		/// 
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// 
			// EditableLabel
			// 
			this.Name = "EditableLabel";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonEditable_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonEditableText2_MouseDown);
			this.Resize += new System.EventHandler(this.ButtonEditable_Resize);
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
