/*
 * A round two-state button. Pressing the mouse on an enabled, unchecked button shows a solid disc.
 * Releasing it checks this button and sets Checked to false on every other RadioButtonIcon in the
 * same parent's Controls. A checked button ignores the mouse, so it can only be unchecked in code
 * or by a click on a sibling. Theme colours come from the same StyleCheckBox style as
 * CheckboxIcon, and Resize keeps the control square.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using PRIRORA.Controls;


namespace PRIRORA.Controls
{
	/// <summary>A round two state button which unchecks its sibling radio buttons when it gets checked.</summary>
	public partial class RadioButtonIcon: ABS_CustomControl
	{
		/// <summary>A event that is fired when the Checked
		/// property is set.</summary>
		public event EventHandler CheckedStateChanged;
		private bool isCheckedA; 
		/// <summary>
		/// Can only become true while the button is unchecked, because the mouse handlers check for
		/// that first.
		/// </summary>
		private bool pressed;

		private Color foreColorDisabled = Color.Black;
		private Color backColorDisabled = Color.White;


		public RadioButtonIcon(): base()
		{
			#pragma warning disable 642
			this.InitializeComponent();
			this.TextChanged += new EventHandler(this.CheckBoxTS_TextChanged);
			this.Checked = false;
			this.ForeColor = Color.Black;
			this.Refresh();
			#pragma warning restore 642
		}

		/// <summary>Returns or Sets whether this button is checked.</summary>
		public bool Checked
		{
			get { return this.isCheckedA; }
			set
			{
				// Raises the event and repaints on every assignment, so a sibling that is already
				// unchecked still raises CheckedStateChanged when a click unchecks it.
				this.isCheckedA = value;
				this.OnCheckedStateChanged( new EventArgs() );
				this.Refresh();
			}
		}

		/// <summary>Initilises the basic background colours for this panel</summary>
		public override void ChangeColor()
		{
			try {
				this.Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, this.Font.Size, this.Font.Style);
			}
			catch( System.NotSupportedException ex) {
				MessageBox.Show( "CheckboxIcon.ChangeColor\r\n" + ex.StackTrace);
			}
			// The cast throws if the theme returns a style of another type.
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
			// Every paint overwrites BackColor with the parent's colour, so the inner colour while
			// enabled is the parent's rather than the theme's.
			this.BackColor = this.Parent.BackColor;
			using (Bitmap bmpOffscreen = new Bitmap(this.Width, this.Height)) {
				using (Graphics g = Graphics.FromImage( bmpOffscreen )) {
					g.Clear( this.BackColor );

					Color backgroundColor = this.ForeColor;
					Color innerColor = this.BackColor;
					int margin = 2;
					if (!this.Enabled) {
						backgroundColor = this.foreColorDisabled;
						innerColor = this.backColorDisabled;
						margin = 1;
					}

					int widthAdapted = this.Width;
					int heightAdapted = this.Height;
					if ( Tools.IsWindowsCe()) {
						widthAdapted--;
						heightAdapted--;
					}
					// Pressed: a solid disc. Unchecked: a ring as thick as the margin. Checked:
					// the ring plus a centre disc inset by twice the margin. For an enabled
					// 20-pixel button, the ring's inner disc is at 2 with size 16 and the centre
					// disc at 4 with size 12.
					if (pressed) {
						g.FillEllipse( new SolidBrush(backgroundColor), 0, 0, widthAdapted, heightAdapted);
					}
					else if (!this.isCheckedA) {
						g.FillEllipse( new SolidBrush(backgroundColor), 0, 0, widthAdapted, heightAdapted);
						g.FillEllipse( new SolidBrush(innerColor), margin, margin, widthAdapted - 2*margin, heightAdapted - 2*margin);
					}
					else {
						g.FillEllipse( new SolidBrush(backgroundColor), 0, 0, widthAdapted, heightAdapted);
						g.FillEllipse( new SolidBrush(innerColor), margin, margin, widthAdapted - 2*margin, heightAdapted - 2*margin);
						g.FillEllipse( new SolidBrush(backgroundColor), 2*margin, 2*margin, widthAdapted - 4*margin, heightAdapted - 4*margin);
					}
					
					e.Graphics.DrawImage( bmpOffscreen, 0, 0 );
				}
			}
		}

		private void CheckboxIcon_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// An enabled button that is already checked ignores the press, so clicking it again
			// changes nothing.
			if (this.Enabled && !Checked) {
				pressed = true;
				this.Refresh();
			}
		}

		private void CheckboxIcon_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.Enabled && !Checked) {
				pressed = false;
				// This button is checked before its siblings are unchecked, and each assignment
				// raises that button's own CheckedStateChanged.
				this.Checked = true;
				
				// Only direct children of the same parent are visited; radio buttons in other
				// containers keep their state.
				foreach ( Control ctrl in this.Parent.Controls ) {
					if ( ctrl is RadioButtonIcon && ctrl != this ) {
						((RadioButtonIcon) ctrl).Checked = false;
					}
				}
				this.Invalidate();
			}
		}

		private void CheckBoxTS_Resize(object sender, System.EventArgs e)
		{
			// Worked example: 24×30 becomes 24×24; the nested Resize this raises finds the control
			// already square.
			int size = this.Size.Width <= this.Size.Height ? this.Size.Width : this.Size.Height;
			this.Size = new Size(size, size);
			this.Refresh();
		}

		private void CheckBoxTS_TextChanged(object sender, System.EventArgs e)
		{
			this.Refresh();
		}
	}
}
