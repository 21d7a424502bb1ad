/*
 * Extends the button style with four settings: corner radius, shadow height, border flag and
 * gradient. Each is held twice, once for the pressed look and once for the unpressed look. With
 * the plain or the colour constructor, the field initialisers set both looks to radius 3, shadow
 * 2, no border and a gradient built from 0.33 and 15. The copy constructor replaces all eight
 * values with those of the source after the base constructor has run.
 */
using System.Drawing;

namespace PRIRORA.Controls
{
	/// <summary>
	/// Button style with rounded corners, a drop shadow, an optional border and a gradient, each
	/// set apart for the unpressed and the pressed look.
	/// </summary>
	public class StyleRoundedButton : StyleButton
	{
		private int cornerRadiusPressed = 3;
		private int cornerRadiusUnpressed = 3;
		private int shadowHeightPressed = 2;
		private int shadowHeightUnpressed = 2;
		private bool hasBorderPressed;
		private bool hasBorderUnpressed;
		/// <summary>
		/// Each initialiser creates its own GradientSettings object, so at construction the pressed
		/// and unpressed looks do not share one.
		/// </summary>
		private GradientSettings gradientSettingsPressed = new GradientSettings(0.33F, 15);
		private GradientSettings gradientSettingsUnpressed = new GradientSettings(0.33F, 15);

		public StyleRoundedButton()
		{
		}

		public StyleRoundedButton(Color color) : base(color)
		{
		}

		/// <summary>Copy constructor; the gradient settings are copied, not shared.</summary>
		public StyleRoundedButton(StyleRoundedButton style) : base(style)
		{
			this.cornerRadiusPressed = style.CornerRadiusPressed;
			this.cornerRadiusUnpressed = style.CornerRadiusUnpressed;
			this.shadowHeightPressed = style.ShadowHeightPressed;
			this.shadowHeightUnpressed = style.ShadowHeightUnpressed;
			this.hasBorderPressed = style.HasBorderPressed;
			this.hasBorderUnpressed = style.HasBorderUnpressed;
			// A new GradientSettings is built from the source's Proportion and MaxColorDelta
			// instead of assigning the source's object, so the copy keeps its own gradient
			// settings.
			this.gradientSettingsPressed = new GradientSettings(style.GradientSettingsPressed.Proportion, style.GradientSettingsPressed.MaxColorDelta);
			this.gradientSettingsUnpressed = new GradientSettings(style.GradientSettingsUnpressed.Proportion, style.GradientSettingsUnpressed.MaxColorDelta);
		}

		public int CornerRadiusPressed
		{
			get { return this.cornerRadiusPressed; }
			set { this.cornerRadiusPressed = value; }
		}

		public int CornerRadiusUnpressed
		{
			get { return this.cornerRadiusUnpressed; }
			set { this.cornerRadiusUnpressed = value; }
		}

		public int ShadowHeightPressed
		{
			get { return this.shadowHeightPressed; }
			set { this.shadowHeightPressed = value; }
		}

		public int ShadowHeightUnpressed
		{
			get { return this.shadowHeightUnpressed; }
			set { this.shadowHeightUnpressed = value; }
		}

		public bool HasBorderPressed
		{
			get { return this.hasBorderPressed; }
			set { this.hasBorderPressed = value; }
		}

		public bool HasBorderUnpressed
		{
			get { return this.hasBorderUnpressed; }
			set { this.hasBorderUnpressed = value; }
		}

		public GradientSettings GradientSettingsPressed
		{
			get { return this.gradientSettingsPressed; }
			set { this.gradientSettingsPressed = value; }
		}

		public GradientSettings GradientSettingsUnpressed
		{
			get { return this.gradientSettingsUnpressed; }
			set { this.gradientSettingsUnpressed = value; }
		}
	}
}
