namespace PRIRORA.Controls
{
    using System.Drawing;


    /// <summary>
    /// Enables the control to be themed
    /// </summary>
    public class StyleMenuButton: StyleButton
    {
        #region Declaration
        private GradientSettings gradientSettingsHorizontalPressed;
        private GradientSettings gradientSettingsHorizontalUnpressed;
        private GradientSettings gradientSettingsVerticalPressed;
        private GradientSettings gradientSettingsVerticalUnpressed;
        #endregion

        #region Constructor

        public StyleMenuButton()
        {
            Initialize();
        }

        public StyleMenuButton(Color color) : base(color)
        {
            Initialize();
        }


        public StyleMenuButton(StyleMenuButton style) : base(style)
        {
            // Each setting is rebuilt from its Proportion and MaxColorDelta, so the copy never
            // shares GradientSettings objects with the source style. Every one of the four
            // settings on the source must be non-null.
            GradientSettingsHorizontalPressed   = new GradientSettings( style.GradientSettingsHorizontalPressed.Proportion, style.GradientSettingsHorizontalPressed.MaxColorDelta );
            GradientSettingsHorizontalUnpressed = new GradientSettings( style.GradientSettingsHorizontalUnpressed.Proportion, style.GradientSettingsHorizontalUnpressed.MaxColorDelta );
            GradientSettingsVerticalPressed     = new GradientSettings( style.GradientSettingsVerticalPressed.Proportion, style.GradientSettingsVerticalPressed.MaxColorDelta );
            GradientSettingsVerticalUnpressed   = new GradientSettings( style.GradientSettingsVerticalUnpressed.Proportion, style.GradientSettingsVerticalUnpressed.MaxColorDelta );
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gradient settings of the control when it is pressed (the darkest colour being over
        ///  the bright).
        /// </summary>
        public GradientSettings GradientSettingsHorizontalPressed
        {
            get
            {
                return gradientSettingsHorizontalPressed;
            }
            set
            {
                gradientSettingsHorizontalPressed = value;
            }
        }

        /// <summary>
        /// Gradient settings of the control when it is unpressed (the brightest colour
        ///  being over the darkest).
        /// </summary>
        public GradientSettings GradientSettingsHorizontalUnpressed
        {
            get
            {
                return gradientSettingsHorizontalUnpressed;
            }
            set
            {
                gradientSettingsHorizontalUnpressed = value;
            }
        }

        /// <summary>
        /// Gradient settings of the control when it is pressed (the darkest colour being over
        ///  the bright).
        /// </summary>
        public GradientSettings GradientSettingsVerticalPressed
        {
            get
            {
                return gradientSettingsVerticalPressed;
            }
            set
            {
                gradientSettingsVerticalPressed = value;
            }
        }

        /// <summary>
        /// Gradient settings of the control when it is unpressed (the brightest colour
        ///  being over the darkest).
        /// </summary>
        public GradientSettings GradientSettingsVerticalUnpressed
        {
            get
            {
                return gradientSettingsVerticalUnpressed;
            }
            set
            {
                gradientSettingsVerticalUnpressed = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This hides the base Initialize and runs only from the two non-copy constructors, after
        /// the base constructor. The copy constructor skips it and takes every value from the
        /// source style.
        /// </summary>
        private new void Initialize()
        {
            IconFrameStyle                      = FrameStyle.Square;
            // Horizontal gradients use proportion 0.33 and vertical ones 0.2. All four use a
            // maximum colour delta of 15, and the pressed and unpressed states start out
            // identical.
            GradientSettingsHorizontalPressed   = new GradientSettings(0.33F, 15);
            GradientSettingsHorizontalUnpressed = new GradientSettings(0.33F, 15);
            GradientSettingsVerticalPressed     = new GradientSettings(0.2F, 15);
            GradientSettingsVerticalUnpressed   = new GradientSettings(0.2F, 15);
        }
        #endregion
    }
}
