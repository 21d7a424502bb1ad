using System.Drawing;

namespace PRIRORA.Controls
{
	/// <summary>
	/// Colours of a button: one back colour, and the text and icon colour when unpressed and when
	/// pressed or selected.
	/// </summary>
	public class StyleButton : StyleControl
	{
		private ColorHSL backColorUnpressed;
		private ColorHSL foreColorUnpressed;
		private ColorHSL foreColorPressed;
		private FrameStyle iconFrameStyle;

		public StyleButton() : this(Color.Gray)
		{
		}

		/// <summary>A button of the given colour with white text and a circled icon.</summary>
		public StyleButton(Color color)
		{
			this.backColorUnpressed = new ColorHSL(color);
			Initialize();
		}

		/// <summary>Copy constructor.</summary>
		public StyleButton(StyleButton style) : base(style)
		{
			this.backColorUnpressed = new ColorHSL(style.BackColorUnpressed);
			this.foreColorUnpressed = new ColorHSL(style.ForeColorUnpressed);
			this.foreColorPressed = new ColorHSL(style.ForeColorPressed);
			this.iconFrameStyle = style.IconFrameStyle;
		}

		public ColorHSL BackColorUnpressed
		{
			get { return this.backColorUnpressed; }
			set { this.backColorUnpressed = value; }
		}

		public ColorHSL ForeColorUnpressed
		{
			get { return this.foreColorUnpressed; }
			set { this.foreColorUnpressed = value; }
		}

		public ColorHSL ForeColorPressed
		{
			get { return this.foreColorPressed; }
			set { this.foreColorPressed = value; }
		}

		public FrameStyle IconFrameStyle
		{
			get { return this.iconFrameStyle; }
			set { this.iconFrameStyle = value; }
		}

		/// <summary>
		/// Default text colours and frame; the back colour is left as set.
		/// </summary>
		protected void Initialize()
		{
			this.foreColorUnpressed = new ColorHSL(Color.White);
			this.foreColorPressed = new ColorHSL(Color.White);
			this.iconFrameStyle = FrameStyle.Circle;
			this.hasShadow = true;
		}
	}
}
