/*
 * Extends the label style with a frame color and a frame style. Each constructor chains to the
 * matching StyleLabel constructor and then sets the frame fields. The parameterless form uses
 * black throughout, and the copy constructor wraps the source frame color in a new ColorHSL
 * instead of reusing the same instance.
 */
namespace PRIRORA.Controls
{
    public class StyleIcon : StyleLabel
    {
        public StyleIcon()
            : this(System.Drawing.Color.Black)
        {
        }

        public StyleIcon(System.Drawing.Color color)
            : base(color)
        {
            // With a single color, the frame takes the same color that is passed to the base
            // style, and FrameStyle keeps its default.
            FrameColor = new ColorHSL(color);
        }

        public StyleIcon(ColorHSL backColor, ColorHSL foreColor, ColorHSL frameColor, bool hasShadow, FrameStyle frameStyle)
            : base(backColor, foreColor, hasShadow)
        {
            FrameColor = frameColor;
            this.FrameStyle = frameStyle;
        }

        public StyleIcon(System.Drawing.Color backColor, System.Drawing.Color foreColor, System.Drawing.Color frameColor, bool hasShadow, FrameStyle frameStyle)
            : base(backColor, foreColor, hasShadow)
        {
            FrameColor = new ColorHSL(frameColor);
            this.FrameStyle = frameStyle;
        }

        public StyleIcon(StyleIcon style)
            : base(style)
        {
            FrameColor = new ColorHSL(style.FrameColor);
            this.FrameStyle = style.FrameStyle;
        }

        private ColorHSL frameColor;

        public ColorHSL FrameColor
        {
            get { return frameColor; }
            set { frameColor = value; }
        }

        private FrameStyle frameStyle;

        public FrameStyle FrameStyle
        {
            get { return frameStyle; }
            set { frameStyle = value; }
        }
    }
}
