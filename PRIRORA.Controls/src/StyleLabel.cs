using System.Drawing;
using PRIRORA.Controls;


namespace PRIRORA.Controls
{
	/// <summary>A colour scheme for a TSLabel.</summary>
	public class StyleLabel: StyleControl
	{
		/// <summary>
		/// Both colours are kept in HSL form so themes can shift luminosity.
		/// </summary>
		private ColorHSL backColor;
		private ColorHSL foreColor;
		

		/// <summary>Creates a scheme for a default TSLabel.</summary>
		public StyleLabel(): this( Color.Black )
		{
		}

		/// <summary>Creates a scheme for a default TSLabel with a custom text color.</summary>
		/// <param name="color">New text color for the default TSLabel.</param>		
		public StyleLabel( Color color )
		{
			// The default label has a transparent background and only its text colour varies.
			this.BackColor = new ColorHSL(Color.Transparent);
			this.ForeColor = new ColorHSL(color);
		}

		/// <summary>Creates a scheme for a TSLabel.</summary>
		/// <param name="backColor">Back colour of the TSLabel.</param>
		/// <param name="foreColor">Text colour of the TSLabel</param>
		/// <param name="hasShadow">Wether every working text has a shadow.</param>
		public StyleLabel( Color backColor, Color foreColor, bool hasShadow )
		{
			this.BackColor = new ColorHSL(backColor);
			this.ForeColor = new ColorHSL(foreColor);
			this.HasShadow = hasShadow;
		}

		/// <summary>Creates a scheme for a TSLabel.</summary>
		/// <param name="backColor">Back colour of the TSLabel.</param>
		/// <param name="foreColor">Text colour of the TSLabel</param>
		/// <param name="hasShadow">Wether every working text has a shadow.</param>
		public StyleLabel( ColorHSL backColor, ColorHSL foreColor, bool hasShadow )
		{
			// The HSL colours are copied, so later changes to the caller's objects do not reach
			// this style.
			this.BackColor = new ColorHSL(backColor);
			this.ForeColor = new ColorHSL(foreColor);
			this.HasShadow = hasShadow;
		}


		/// <summary>Copy constructor.</summary>
		/// <param name="style">Style which is copied.</param>
		public StyleLabel( StyleLabel style) : base(style)
		{
			// A deep copy of both colours, so editing the copy leaves the source style unchanged.
			this.BackColor = new ColorHSL(style.BackColor);
			this.ForeColor = new ColorHSL(style.ForeColor);
			this.HasShadow    = style.hasShadow;
		}

		/// <summary>Colour which is used as the back colour of the TSLabel.</summary>
		public ColorHSL BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; }
		}

		/// <summary>Colour which is used as the text colour of the TSLabel.</summary>
		public ColorHSL ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; }
		}
	}
}
