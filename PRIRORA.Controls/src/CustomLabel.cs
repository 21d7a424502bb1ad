/*
 * Themed label that draws its text into an off-screen bitmap, kept until something calls Reset.
 * Colours and shadow come from a StyleLabel that ChangeColor reloads from ThemeCollection. The
 * Text, ForeColor and BackColor setters call Reset, which drops the bitmap and invalidates, and
 * the next OnPaint rebuilds it through Draw. Draw either centres a single line and records its
 * size in MinSize, or word-wraps the text to the control width. When IsPartOfButton is set,
 * OnPaint paints nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public class CustomLabel : ABS_CustomControl
    {
        private System.ComponentModel.IContainer components;

        int shadowLuminosityThreshold = 40;

        /// <summary>
        /// The current style. ChangeColor replaces the whole object rather than editing it.
        /// </summary>
        protected StyleLabel k = new StyleLabel();
        private TextAlignment textAlignment = TextAlignment.CenterCenter;
        private bool isPartOfButton;
        private int shadowOffset = 1;
        /// <summary>
        /// Rectangle returned by the last single-line Draw; MinResize turns it into a control size.
        /// </summary>
        Rectangle minSize;
        bool multiLine = false;
        bool useBaseHeight;
        int baseHeight;

        public CustomLabel()
        {
            InitializeComponent();
            
            Padding = new Padding(2);
        }
        
        public override string Text {
            get {
                return text;
            }

            set {
                // Skipping unchanged text avoids dropping the cached bitmap and repainting for
                // nothing.
                if (text == value) return;
                text = value;
                Reset();
            }
        }
        public bool UseBaseHeight
        {
            get
            {
                return useBaseHeight;
            }
            set
            {
                useBaseHeight = value;
            }
        }
        public int BaseHeight
        {
            get
            {
                return baseHeight;
            }
            set
            {
                baseHeight = value;
            }
        }
        
        public TextAlignment TextAlignment {
            get {
                return textAlignment;
            }

            set {
                textAlignment = value;
            }
        }
        public bool IsPartOfButton
        {
            get { return isPartOfButton; }
            set { isPartOfButton = value; }
        }
        public int ShadowLuminosityThreshold
        {
            get { return shadowLuminosityThreshold; }
        }
        public int ShadowOffset
        {
            get { return shadowOffset; }
        }
        public Rectangle MinSize
        {
            get { return minSize; }
            set { minSize = value; }
        }

        public override Color ForeColor {
            get {
                return k.ForeColor.ToColor();
            }
            set {
                // Compares the converted Color, then stores the value as a ColorHSL in the style;
                // the Reset call is what makes the change visible.
                if (ForeColor == value) return;
                k.ForeColor = new ColorHSL(value);
                Reset();
            }
        }
        
        public override Color BackColor {
            get {
                return k.BackColor.ToColor();
            }
            set {
                if (BackColor == value) return;
                k.BackColor = new ColorHSL(value);
                Reset();
            }
        }

        public override bool ToBeRefresh
        {
            get
            {
                return base.ToBeRefresh;
            }
            set
            {
                base.ToBeRefresh = value;
                // Both handlers are removed first so that repeated assignments never subscribe
                // Reset twice, and removing a handler that is not attached does nothing. Only
                // Reset is added back, and only when the value is true.
                ThemeCollection.Instance.Refresh -= new ThemeCollection.ThemeChangedEventHandler(this.Refresh);
                ThemeCollection.Instance.Refresh -= new ThemeCollection.ThemeChangedEventHandler(this.Reset);
                if (value)
                    ThemeCollection.Instance.Refresh += new ThemeCollection.ThemeChangedEventHandler(this.Reset);
            }
        }

        public bool HasShadow
        {
            get { return k.HasShadow; }
            set { k.HasShadow = value; }
        }

        public bool MultiLine
        {
            get { return multiLine; }
            set { multiLine = value; }
        }

        public void Reset()
        {
            // Clearing the bitmap makes the next OnPaint redraw it. When called from another
            // thread, Invoke runs Invalidate on the control's own thread and waits for it.
            bmpOffscreen = null;
            if (InvokeRequired) Invoke(new DgVoid(this.Invalidate));
            else                Invalidate();
        }
					
        Bitmap bmpOffscreen;
        Graphics currentGraphics;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsPartOfButton)
            {
                if (bmpOffscreen == null)
                {
                    // The bitmap is built once per Reset or ChangeColor and reused by later
                    // paints, so anything that changes the look has to clear it.
                    bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);

                    currentGraphics = Graphics.FromImage(bmpOffscreen);
                    // A background with alpha 0 is handed to DrawingExtended.MakeImageTransparent;
                    // any other background is filled with the colour.
                    if (BackColor.A == 0)
                    {
                        DrawingExtended.MakeImageTransparent(currentGraphics, new Point(0, 0), this);
                    }
                    else currentGraphics.Clear(BackColor);
                    
                    Draw(currentGraphics);
                    currentGraphics.Dispose();
                }
                
                e.Graphics.DrawImage(bmpOffscreen, 0, 0);
            }
        }

        public override void ChangeColor()
        {
            base.ChangeColor();
            if (!IsPartOfButton)
            {
                try
                {
                    // GetType() makes each subclass look up its own style, and any failure falls
                    // back to a default StyleLabel. The bitmap is then cleared so the next paint
                    // uses the new colours.
                    this.k = new StyleLabel((StyleLabel)(ThemeCollection.Instance.GetStyle(this.GetType(), this.HierarchyUI)));
                }
                catch { this.k = new StyleLabel(); }
                bmpOffscreen = null;
            }
        }

        public void MinResize(bool widthResize, bool heightResize)
        {
            // Adds the padding around MinSize on the chosen axes and keeps the current width or
            // height on the other axis.
            int width = widthResize ? (MinSize.Width + Padding.Left + Padding.Right) : Width;
            int height = heightResize ? (MinSize.Height + Padding.Top + Padding.Bottom) : Height;
            Size = new Size(width, height);
        }

        public virtual void Draw(Graphics graphics)
        {
            Draw(graphics, new Point(0, 0), k);
        }

        public virtual void Draw(Graphics graphics, Point location)
        {
            Draw(graphics, location, k);
        }
        
        public virtual void Draw(Graphics graphics, Point location, StyleLabel style)
        {
            // Nothing is drawn when the style's fore colour is transparent or there is no text,
            // and MinSize then keeps its previous value.
            if (style.ForeColor.IsTransparent || Text == string.Empty) return;
            if (multiLine)
            {
                Rectangle measureRect = new Rectangle();
                string text = string.Empty;
                Size availableSpace = new Size(this.Size.Width * 2, this.Size.Height * 2);
                string[] words = Text.Split(' ');
                int i = 0;
                // Greedy wrap in which each outer pass emits one line. Example with width 100: if
                // "aa " measures 40, "aa bb " 80 and "aa bb cc " 120, the inner loop stops at 120
                // with i = 3. The line is still over 100, so i steps back to 2, the line is cut to
                // "aa bb ", and the next pass starts with "cc".
                while (i < words.Length)
                {
                    string textLine = string.Empty;
                    do
                    {
                        textLine += words[i] + " ";
                        i++;
                        measureRect = DrawingExtended.MeasureString(graphics, textLine, Font, availableSpace);
                    }
                    while (measureRect.Width < this.Size.Width && i < words.Length);

                    textLine = textLine.Substring(0, textLine.Length - 1);

                    if (measureRect.Width > this.Size.Width)
                    {
                        i--;
                        // The cut keeps the text up to and including the last space, which removes
                        // the word that overflowed.
                        textLine = textLine.Substring(0, textLine.LastIndexOf(' ')+1);

                        // An empty line means even the first word did not fit, so that word is
                        // split character by character.
                        if (textLine == string.Empty)
                        {
                            int j = 0;
                            string word = words[i];
                            do
                            {
                                textLine += word[j];
                                j++;
                                measureRect = DrawingExtended.MeasureString(graphics, textLine, Font, availableSpace);
                            }
                            while (measureRect.Width < this.Size.Width && j < word.Length);
                            // More than one character fitted, so the overflowing last character is
                            // dropped and the rest of the word stays in words[i] for the next
                            // line.
                            if (measureRect.Width >= this.Size.Width && j > 1)
                            {
                                textLine = textLine.Substring(0, textLine.Length - 1);
                                words[i] = words[i].Substring(textLine.Length);
                            }
                            else if (j < word.Length)
                            {
                                // Only one character was measured and it already reached the
                                // width. It is emitted alone, and the remainder waits for the next
                                // line.
                                words[i] = words[i].Substring(j);
                            }
                            else
                            {
                                // Every character of the word was taken, so the word is consumed
                                // and i moves past it.
                                i++;
                            }
                        }
                    }

                    text += textLine + "\n";
                }

                // The wrapped text goes into the field rather than the Text property, so Reset is
                // not called in the middle of a paint. The field is restored afterwards, so Text
                // still returns the caller's text.
                string previousText = this.text;
                this.text = text;
                DrawingExtended.DrawStringCenteredInLabel(graphics, this, style, location, false);
                this.text = previousText;
            }
            else
            {
                // Borders are requested only for an exact CustomLabel, not for subclasses such as
                // Cell.
                bool includeBorders = GetType() == typeof(CustomLabel);
                MinSize = DrawingExtended.DrawStringCenteredInLabel(graphics, this, style, location, includeBorders);
            }
        }

        /// <summary>
        /// Moves the luminosity 50 away from the threshold of 40 and sets saturation to 10, so 70
        /// becomes 20 and 10 becomes 60. Exactly 40 becomes 0 and leaves saturation unchanged,
        /// which also avoids dividing by a zero difference.
        /// </summary>
        public ColorHSL GetShadowColor(ColorHSL colorInput)
        {
            ColorHSL shadowColor = new ColorHSL(colorInput);

            if (shadowColor.Luminosity == shadowLuminosityThreshold) shadowColor.Luminosity = 0;
            else
            {
                float difference = shadowColor.Luminosity - shadowLuminosityThreshold;
                shadowColor.Luminosity -= difference / Math.Abs(difference) * (50);
                shadowColor.Saturation = 10;
            }

            return shadowColor;
        }

		#region Component designer
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // CustomLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "CustomLabel";
            this.Size = new System.Drawing.Size(100, 15);
            this.ResumeLayout(false);
        }
		#endregion
    }

    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,

        CenterLeft,
        CenterCenter,
        CenterRight,

        BottomLeft,
        BottomCenter,
        BottomRight,

        LeftTop,
        LeftCenter,
        LeftBottom,

        CenterTop,
        CenterBottom,

        RightTop,
        RightCenter,
        RightBottom
    }
}
