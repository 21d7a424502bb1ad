/*
 * A square two-state toggle control that draws itself in OnPaint. Pressing the mouse on an enabled
 * control sets the pressed flag and repaints it as a plain rounded box. Releasing the mouse clears
 * the flag and flips Checked, whose setter raises CheckedStateChanged and repaints. ChangeColor
 * loads the font and the normal and disabled colour pairs from the current theme, and OnPaint uses
 * the disabled pair whenever Enabled is false. Resize keeps the control square at its shorter
 * side.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using PRIRORA.Controls;


namespace PRIRORA.Controls
{
	/// <summary>A two state button consisting of checked and unchecked.</summary>
	public partial class CheckboxIcon: ABS_CustomControl
	{
		/// <summary>A event that is fired when the Checked
		/// property is set.</summary>
		public event EventHandler CheckedStateChanged;
	
		/// <summary>
		/// When true, a checked box draws a second, inset rectangle and the tick in the foreground
		/// colour; when false, only the outer rectangle is drawn and the tick uses the inner
		/// colour.
		/// </summary>
		private bool filledTick = true;
		private bool isCheckedA;
		/// <summary>
		/// True only between MouseDown and MouseUp on an enabled control; while set, OnPaint draws
		/// the pressed look whatever the checked state.
		/// </summary>
		private bool pressed;

		/// <summary>
		/// These defaults stay in use until ChangeColor replaces them with the theme's disabled
		/// colours.
		/// </summary>
		private Color foreColorDisabled = Color.Black;
		private Color backColorDisabled = Color.White;
		
		
		
		public CheckboxIcon(): base()
		{
			#pragma warning disable 642
			this.InitializeComponent();
			this.TextChanged += new EventHandler(this.CheckBoxTS_TextChanged);
			// Assigning through the setter, not the field, also raises CheckedStateChanged and
			// repaints.
			this.Checked = false;
			this.Refresh();
			this.ForeColor = Color.Black;
			#pragma warning restore 642
		}
		
		/// <summary>Returns or Sets whether the tick is filled or emtpied.</summary>
		public bool FilledTick
		{
			get { return filledTick; }
			// No repaint here, so a new value shows only at the next paint.
			set { filledTick = value; }
		}
		
		/// <summary>Returns or Sets whether this button is checked.</summary>
		public bool Checked
		{
			get { return isCheckedA; }
			set
			{
				// The event and the repaint happen on every assignment, even when the value does
				// not change.
				this.isCheckedA = value;
				this.OnCheckedStateChanged( new EventArgs() );
				this.Refresh();
			}
		}
		
		/// <summary>Initilises the basic background colours for this panel</summary>
		public override void ChangeColor()
		{
			try {
				// The theme font name is combined with the current size and style. A
				// NotSupportedException is only reported in a message box, and the colours below
				// are still applied.
				this.Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, this.Font.Size, this.Font.Style);
			}
			catch( System.NotSupportedException ex) {
				MessageBox.Show( "CheckboxIcon.ChangeColor\r\n" + ex.StackTrace);
			}
			// The cast throws if the theme returns a style of another type for this control.
			StyleCheckBox s = new StyleCheckBox( (StyleCheckBox) ThemeCollection.Instance.GetStyle(this.GetType(), this.HierarchyUI) );
			this.BackColor = s.BackColor.ToColor();
			this.ForeColor = s.ForeColor.ToColor();
			this.backColorDisabled = s.BackColorDisabled.ToColor();
			this.foreColorDisabled = s.ForeColorDisabled.ToColor();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			this.Refresh();
		}

		/// <summary>Raises the CheckedStateChanged event.</summary>
		/// <param name="e">The events are unimportant for this event.</param>
		protected virtual void OnCheckedStateChanged(EventArgs e)
		{
			if (this.CheckedStateChanged != null) {
				CheckedStateChanged(this, e);
			}
		}

		/// <summary>Paints the button off screen and draws it onto the control.</summary>
		/// <param name="e">A System.Windows.Forms.PaintEventArgs that contains the
		/// event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The box is drawn onto an off-screen bitmap and then copied in one step. Clearing it
			// with the parent's colour makes the area outside the rounded corners match the
			// parent.
			using (Bitmap bmpOffscreen = new Bitmap(this.Width, this.Height)) {
				using (Graphics g = Graphics.FromImage( bmpOffscreen )) {
					g.Clear( this.Parent.BackColor );
					
					Color backgroundColor = this.ForeColor;
					Color innerColor = this.BackColor;
					int margin = 2;
					if (!this.Enabled) {
						backgroundColor = this.foreColorDisabled;
						innerColor = this.backColorDisabled;
						// A disabled box uses the theme's disabled colours and a 1-pixel inner
						// margin instead of 2.
						margin = 1;
					}

					if (pressed) {
						DrawingExtended.DrawRoundedRectangle4(g, backgroundColor, new Rectangle(0, 0, this.Width, this.Height), 3, innerColor, false, GradientType.Light, 0);
					}
					else if (!isCheckedA) {
						DrawingExtended.DrawRoundedRectangle4(g, backgroundColor, new Rectangle(0, 0, this.Width, this.Height), 3, innerColor, false, GradientType.Light, 0);
						DrawingExtended.DrawRoundedRectangle4(g, innerColor, new Rectangle(margin, margin, this.Width - 2*margin, this.Height - 2*margin), 3, backgroundColor, false, GradientType.Light, 0);
					}
					else {
						// Integer division happens before Convert.ToInt32, which therefore does no
						// rounding. For a 35×35 box: p1 (7,14), p2 (14,26), p3 (28,7), lineWidth
						// 5.
						Point tickPoint1 = new Point(Convert.ToInt32(this.Width/5), Convert.ToInt32(this.Height * 2/5));
						Point tickPoint2 = new Point(Convert.ToInt32(this.Width * 4/10), Convert.ToInt32(this.Height * 3/4));
						Point tickPoint3 = new Point(Convert.ToInt32(this.Width * 4/5), Convert.ToInt32(this.Height /5));
						int lineWidth = this.Width/7;
						Color tickColor;
						if (filledTick) {
							tickColor = backgroundColor;
						}
						else {
							tickColor = innerColor;
						}
						DrawingExtended.DrawRoundedRectangle4(g, backgroundColor, new Rectangle(0, 0, this.Width, this.Height), 3, innerColor, false, GradientType.Light, 0);
						if (filledTick) {
							DrawingExtended.DrawRoundedRectangle4(g, innerColor, new Rectangle(margin, margin, this.Width - 2*margin, this.Height - 2*margin), 3, backgroundColor, false, GradientType.Light, 0);
						}
						g.DrawLine(new Pen(tickColor, lineWidth), tickPoint1.X, tickPoint1.Y, tickPoint2.X, tickPoint2.Y);
						g.DrawLine(new Pen(tickColor, lineWidth), tickPoint3.X, tickPoint3.Y, tickPoint2.X, tickPoint2.Y);

						// A disc of the pen width centred on the corner point fills the notch
						// where the two thick strokes meet. With p2 (14,26) and width 5 it starts
						// at (12,24).
						g.FillEllipse(new SolidBrush(tickColor), Convert.ToInt32(tickPoint2.X - lineWidth/2), Convert.ToInt32(tickPoint2.Y - lineWidth/2), lineWidth, lineWidth);
					}
					
					e.Graphics.DrawImage( bmpOffscreen, 0, 0 );
				}
			}
		}

		private void CheckboxIcon_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.Enabled) {
				pressed = true;
				this.Refresh();
			}
		}

		private void CheckboxIcon_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.Enabled) {
				pressed = false;
				// The Checked setter repaints, which also removes the pressed look.
				Checked = !Checked;
			}
		}

		private void CheckBoxTS_TextChanged(object sender, System.EventArgs e)
		{
			this.Refresh();
		}
		
		private void CheckboxIcon_Resize(object sender, System.EventArgs e)
		{
			// Worked example: a 40×30 resize becomes 30×30. The nested Resize raised by setting
			// Size finds the control already square.
			int size = this.Size.Width <= this.Size.Height ? this.Size.Width : this.Size.Height;
			this.Size = new Size(size, size);
			this.Refresh();
		}
	}
}
