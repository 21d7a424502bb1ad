/*
 * Holds the background, text and border colours of an editable field, each as a ColorHSL, plus the
 * shadow flag it inherits from StyleControl. Without arguments it gives a transparent background,
 * black text and border, and no shadow.
 */
using System.Drawing;

namespace PRIRORA.Controls
{
	/// <summary>
	/// Colours of an editable field (EditableLabel and the LinkableLabel controls).
	/// </summary>
	public class StyleLinkableLabel : StyleControl
	{
		private ColorHSL backColor;
		private ColorHSL foreColor;
		private ColorHSL borderColor;

		public StyleLinkableLabel() : this(Color.Transparent, Color.Black, Color.Black, false)
		{
		}

		public StyleLinkableLabel(Color backColor, Color foreColor, Color borderColor, bool hasShadow)
		{
			this.backColor = new ColorHSL(backColor);
			this.foreColor = new ColorHSL(foreColor);
			this.borderColor = new ColorHSL(borderColor);
			// The value goes straight into the inherited field, because this constructor does not
			// chain to the StyleControl copy constructor.
			this.hasShadow = hasShadow;
		}

		/// <summary>Copy constructor.</summary>
		public StyleLinkableLabel(StyleLinkableLabel style) : base(style)
		{
			// base(style) has already copied the shadow flag. These lines copy the three colours
			// into new ColorHSL objects rather than reusing the source's.
			this.backColor = new ColorHSL(style.BackColor);
			this.foreColor = new ColorHSL(style.ForeColor);
			this.borderColor = new ColorHSL(style.BorderColor);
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

		public ColorHSL BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; }
		}
	}
}
