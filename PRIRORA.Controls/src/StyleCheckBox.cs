using System.Drawing;

namespace PRIRORA.Controls
{
	/// <summary>
	/// Colours of a check box or radio button, enabled and disabled.
	/// </summary>
	public class StyleCheckBox : StyleControl
	{
		private ColorHSL backColor;
		private ColorHSL foreColor;
		private ColorHSL backColorDisabled;
		private ColorHSL foreColorDisabled;

		public StyleCheckBox() : this(Color.Gray)
		{
		}

		/// <summary>
		/// A white box drawn in the given colour; disabled, both turn grey.
		/// </summary>
		public StyleCheckBox(Color color)
		{
			this.backColor = new ColorHSL(Color.White);
			this.foreColor = new ColorHSL(color);
			this.backColorDisabled = new ColorHSL(Color.WhiteSmoke);
			this.foreColorDisabled = new ColorHSL(Color.DarkGray);
		}

		/// <summary>Copy constructor.</summary>
		public StyleCheckBox(StyleCheckBox style) : base(style)
		{
			this.backColor = new ColorHSL(style.BackColor);
			this.foreColor = new ColorHSL(style.ForeColor);
			this.backColorDisabled = new ColorHSL(style.BackColorDisabled);
			this.foreColorDisabled = new ColorHSL(style.ForeColorDisabled);
		}

		public ColorHSL BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; }
		}

		public ColorHSL ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; }
		}

		public ColorHSL BackColorDisabled
		{
			get { return this.backColorDisabled; }
			set { this.backColorDisabled = value; }
		}

		public ColorHSL ForeColorDisabled
		{
			get { return this.foreColorDisabled; }
			set { this.foreColorDisabled = value; }
		}
	}
}
