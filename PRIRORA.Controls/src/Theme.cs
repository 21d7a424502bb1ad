/*
 * Describes one visual theme and the HSL color type used to build it. A Theme keeps a font name, a
 * logo font and file, two back colors and a two-level style table that maps a control type's full
 * name, then a hierarchy level name, to a StyleControl. Initialize fills any missing table entries
 * from one base color and a less saturated, darker variant, and GetStyle reads the table. ColorHSL
 * stores hue, saturation and luminosity on scales of 359, 100 and 100. It converts from RGB and
 * HSB, and its adjusters change the object in place and return it for chaining.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using AlphabetCalculator;
namespace PRIRORA.Controls
{
    public class Theme
    {
        #region Constructors

        #endregion

        #region Properties

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create a Theme; it starts
        /// from CadetBlue.
        /// </summary>
        public Theme()
            : this(Color.CadetBlue)
        {

        }

        String name;

        /// <summary>
        /// The outer key is a control type's FullName and the inner key is a HierarchyUI name such
        /// as "Primary". GetStyle looks entries up with the same strings, so both sides must use
        /// them exactly.
        /// </summary>
        SerializableDictionary<string, SerializableDictionary<string, StyleControl>> styles = new SerializableDictionary<string, SerializableDictionary<string, StyleControl>>();

        String fontName = "Tahoma";
        String logoFontName = "FontAwesome";
        String logoFileName;

        ColorHSL backColorPrimary = new ColorHSL(Color.White);
        ColorHSL backColorSecondary = new ColorHSL(Color.Black);

        #endregion

        /// <summary>
        /// The name comes from Color.ToString, so Color.Gray gives "Color [Gray]".
        /// </summary>
        public Theme(Color color)
        {
            this.name = color.ToString();

            Initialize(color);
        }

        /// <summary>
        /// Each control type is added only when its key is absent. Calling this again, or on a
        /// theme read from XML, therefore keeps existing styles and only supplies the missing
        /// types. The secondary color is the base with saturation lowered by 20 and luminosity by 5
        /// on the 0 to 100 scales, so saturation 60 and luminosity 50 become 40 and 45. The
        /// adjusters do no range check of their own.
        /// </summary>
        public void Initialize(Color color)
        {
            ColorHSL HSLstartColor = new ColorHSL(color);

            HSLstartColor.SubstractSaturation(20);
            HSLstartColor.SubstractLuminosity(5);

            Color secondaryColor = HSLstartColor.ToColor();

            //Design のための初期化
            if (styles.ContainsKey((typeof(CustomLabel)).FullName) == false)
            {
                styles.Add((typeof(CustomLabel)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(CustomLabel)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleLabel(color));
                styles[(typeof(CustomLabel)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleLabel(secondaryColor));
            }

            // Icon, Frame and LevelPattern get default-built styles that are the same at both
            // levels.
            if (styles.ContainsKey((typeof(Icon)).FullName) == false)
            {
                styles.Add((typeof(Icon)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(Icon)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleIcon());
                styles[(typeof(Icon)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleIcon());
            }

            if (styles.ContainsKey((typeof(Frame)).FullName) == false)
            {
                styles.Add((typeof(Frame)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(Frame)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleLabel());
                styles[(typeof(Frame)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleLabel());
            }

            if (styles.ContainsKey((typeof(MenuButton)).FullName) == false)
            {
                styles.Add((typeof(MenuButton)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(MenuButton)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleMenuButton(color));
                styles[(typeof(MenuButton)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleMenuButton(secondaryColor));
            }

            if (styles.ContainsKey((typeof(RoundedButton)).FullName) == false)
            {
                styles.Add((typeof(RoundedButton)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(RoundedButton)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleRoundedButton(color));
                styles[(typeof(RoundedButton)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleRoundedButton(secondaryColor));
            }

            // Checkbox and RadioButton take a transparent StyleRoundedButton at both levels, so
            // the base color does not affect them.
            if (styles.ContainsKey((typeof(Checkbox)).FullName) == false)
            {
                styles.Add((typeof(Checkbox)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(Checkbox)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleRoundedButton(Color.Transparent));
                styles[(typeof(Checkbox)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleRoundedButton(Color.Transparent));
            }

            if (styles.ContainsKey((typeof(RadioButton)).FullName) == false)
            {
                styles.Add((typeof(RadioButton)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(RadioButton)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleRoundedButton(Color.Transparent));
                styles[(typeof(RadioButton)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleRoundedButton(Color.Transparent));
            }

            // Both levels are fixed to the same WhiteSmoke and Black colors whatever the base
            // color is; LinkableLabelDate.ChangeColor reads this entry.
            if (styles.ContainsKey((typeof(EditableLabel)).FullName) == false)
            {
                styles.Add((typeof(EditableLabel)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(EditableLabel)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleLinkableLabel(Color.WhiteSmoke, Color.Black, Color.Black, false));
                styles[(typeof(EditableLabel)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleLinkableLabel(Color.WhiteSmoke, Color.Black, Color.Black, false));
            }

            if (styles.ContainsKey((typeof(LevelPattern)).FullName) == false)
            {
                styles.Add((typeof(LevelPattern)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(LevelPattern)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleLevelPattern());
                styles[(typeof(LevelPattern)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleLevelPattern());
            }

            // CheckboxIcon and RadioButtonIcon follow the base and secondary colors, as labels and
            // buttons do.
            if (styles.ContainsKey((typeof(CheckboxIcon)).FullName) == false)
            {
                styles.Add((typeof(CheckboxIcon)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(CheckboxIcon)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleCheckBox(color));
                styles[(typeof(CheckboxIcon)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleCheckBox(secondaryColor));
            }


            if (styles.ContainsKey((typeof(RadioButtonIcon)).FullName) == false)
            {
                styles.Add((typeof(RadioButtonIcon)).FullName, new SerializableDictionary<string, StyleControl>());
                styles[(typeof(RadioButtonIcon)).FullName].Add(HierarchyUI.Primary.ToString(), new StyleCheckBox(color));
                styles[(typeof(RadioButtonIcon)).FullName].Add(HierarchyUI.Secondary.ToString(), new StyleCheckBox(secondaryColor));
            }

        }

        #region Properties

        public String Name { get { return name; } set { name = value; } }
        public String LogoFileName { get { return logoFileName; } set { logoFileName = value; } }
        public String FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }
        public String LogoFontName
        {
            get
            {
                return logoFontName;
            }
            set
            {
                logoFontName = value;
            }
        }

        /// <summary>
        /// Replacing the whole table bypasses Initialize, so GetStyle throws for any type the new
        /// table lacks until Initialize runs again.
        /// </summary>
        public SerializableDictionary<string, SerializableDictionary<string, StyleControl>> Styles { get { return styles; } set { styles = value; } }

        public ColorHSL BackColorPrimary { get { return backColorPrimary; } set { backColorPrimary = value; } }
        public ColorHSL BackColorSecondary { get { return backColorSecondary; } set { backColorSecondary = value; } }

        #endregion

        /// <summary>
        /// Throws KeyNotFoundException for a type Initialize did not register. Container controls
        /// take the Primary style.
        /// </summary>
        public StyleControl GetStyle(System.Type type, HierarchyUI hierarchyUI)
        {
            if (hierarchyUI == HierarchyUI.Container) hierarchyUI = HierarchyUI.Primary;
            return styles[type.FullName][hierarchyUI.ToString()];
        }

    }

    /// <summary>
    /// Keeps hue, saturation and luminosity in the three ColorModel components; every constructor
    /// sets their scales from the static fields below.
    /// </summary>
    public class ColorHSL : ColorModel, ICloneable
    {
        #region Constructors

        public ColorHSL() : this(0, 0, 0, false) { }
        public ColorHSL(int hue, int saturation, int luminosity) : this(hue, saturation, luminosity, false) { }
        public ColorHSL(float hue, float saturation, float luminosity) : this(hue, saturation, luminosity, false) { }
        /// <summary>
        /// Converts through FromColor, then takes the result through the copy constructor.
        /// </summary>
        public ColorHSL(Color color) : this(FromColor(color)) { }
        public ColorHSL(ColorRGB colorRGB) : this(FromRGB(colorRGB)) { }
        public ColorHSL(ColorHSB colorHSB) : this(FromHSB(colorHSB)) { }
        public ColorHSL(ColorHSL colorHSL) : this(colorHSL.Hue, colorHSL.Saturation, colorHSL.Luminosity, colorHSL.IsTransparent) { }
        /// <summary>
        /// Float values are rounded by Convert.ToInt32, which rounds halves to even: 119.5 becomes
        /// 120 and 120.5 also becomes 120.
        /// </summary>
        public ColorHSL(float hue, float saturation, float luminosity, bool isTransparent) : this(Convert.ToInt32(hue), Convert.ToInt32(saturation), Convert.ToInt32(luminosity), isTransparent) { }
        /// <summary>
        /// Every constructor ends here, so each instance gets the 359, 100 and 100 scales. Static
        /// fields are initialized before any constructor runs, even though they are declared
        /// further down.
        /// </summary>
        public ColorHSL(int hue, int saturation, int luminosity, bool isTransparent)
        {
            this.HueScale = hueScale;
            this.SaturationScale = saturationScale;
            this.LuminosityScale = luminosityScale;

            this.Hue = hue;
            this.Saturation = saturation;
            this.Luminosity = luminosity;
            this.IsTransparent = isTransparent;
        }
        #endregion

        #region Properties

        public float Hue { get { return base.Component1; } set { base.Component1 = value; } }
        /// <summary>
        /// The scales are left out of XML; after deserializing, they come from the parameterless
        /// constructor.
        /// </summary>
        [XmlIgnore]
        public int HueScale { get { return base.Component1Scale; } set { base.Component1Scale = value; } }

        public float Saturation { get { return base.Component2; } set { base.Component2 = value; } }
        [XmlIgnore]
        public int SaturationScale { get { return base.Component2Scale; } set { base.Component2Scale = value; } }

        public float Luminosity { get { return base.Component3; } set { base.Component3 = value; } }
        [XmlIgnore]
        public int LuminosityScale { get { return base.Component3Scale; } set { base.Component3Scale = value; } }

        static int hueScale = 359;
        static int luminosityScale = 100;
        static int saturationScale = 100;
        #endregion

        /// <summary>
        /// Joins the strings from Common around the base text and the four values. For pure red it
        /// ends "Hue=0, Saturation=100, Luminosity=50, Transparent=False)".
        /// </summary>
        public override string ToString()
        {
            String colorModel = Common.OpenToString;

            colorModel += base.ToString();

            colorModel += Common.MiddleToString;

            colorModel += "Hue=" + Hue;

            colorModel += Common.SeperationToString;

            colorModel += "Saturation=" + Saturation;

            colorModel += Common.SeperationToString;

            colorModel += "Luminosity=" + Luminosity;

            colorModel += Common.SeperationToString;

            colorModel += "Transparent=" + IsTransparent;

            colorModel += Common.CloseToString;

            return colorModel;
        }

        public static ColorHSL FromHSL(ColorHSL colorHSL)
        {
            return new ColorHSL(colorHSL);
        }

        /// <summary>
        /// Converts HSB to HSL on 0 to 1 values using L = B(2 − S)/2 and S = B·S/(1 − |2L − 1|). S
        /// is taken as 0 when L is 0 or 1, where that divisor is 0. Full saturation and brightness
        /// give L 0.5 and S 1, stored as 50 and 100, and the hue keeps its fraction of the circle.
        /// </summary>
        public static ColorHSL FromHSB(ColorHSB colorHSB)
        {
            float hueTemp = (1.0f * colorHSB.Hue / colorHSB.HueScale);
            float saturationTemp = (1.0f * colorHSB.Saturation / colorHSB.SaturationScale);
            float brightnessTemp = (1.0f * colorHSB.Brightness / colorHSB.BrightnessScale);

            float luminosityTemp = ((brightnessTemp * (2.0f - saturationTemp)) / 2);

            float saturationTemp2;
            if (luminosityTemp == 1 || luminosityTemp == 0)
                saturationTemp2 = 0;
            else
                saturationTemp2 = (brightnessTemp * saturationTemp) / (1 - Math.Abs(2 * luminosityTemp - 1));

            return new ColorHSL(hueTemp * hueScale, saturationTemp2 * saturationScale, luminosityTemp * luminosityScale, colorHSB.IsTransparent);
        }

        /// <summary>
        /// Each channel is first divided by its own scale. Luminosity is the mean of the largest
        /// and smallest channel. Saturation divides their spread by their sum below L 0.5, or by 2
        /// minus their sum from 0.5 up.
        /// </summary>
        public static ColorHSL FromRGB(ColorRGB colorRGB)
        {
            float componentR = (1.0f * colorRGB.Red / colorRGB.RedScale);
            float componentG = (1.0f * colorRGB.Green / colorRGB.GreenScale);
            float componentB = (1.0f * colorRGB.Blue / colorRGB.BlueScale);

            float componentMax = Math.Max(componentR, Math.Max(componentG, componentB));
            float componentMin = Math.Min(componentR, Math.Min(componentG, componentB));
            float componentDifference = componentMax - componentMin;

            float luminosity = (componentMax + componentMin) / 2;

            float hue = 0;
            float saturation = 0;

            // Equal channels give a gray with hue and saturation 0, and this branch also keeps the
            // divisions below from dividing by 0.
            if (componentDifference == 0)
            {
                // グレイ
                hue = 0;
                saturation = 0;
            }
            else
            {
                if (luminosity < 0.5)
                {
                    saturation = componentDifference / (componentMax + componentMin);
                }
                else
                {
                    saturation = componentDifference / (2 - componentMax - componentMin);

                }

                // Hue is found from these offsets as a fraction of the circle. For pure red
                // (1,0,0), deltaR is 0.5 and deltaG and deltaB are 2/3, so hue is 0. For pure
                // green (0,1,0), hue is 2/6 + 2/3 − 2/3 = 1/3, stored as 1/3 × 359 ≈ 119.67 and
                // rounded to 120.
                float deltaR = (((componentMax - componentR) / 6) + (componentDifference / 2)) / componentDifference;
                float deltaG = (((componentMax - componentG) / 6) + (componentDifference / 2)) / componentDifference;
                float deltaB = (((componentMax - componentB) / 6) + (componentDifference / 2)) / componentDifference;


                // When two channels tie for largest, red is checked before green and green before
                // blue.
                if (componentMax == componentR)
                {
                    hue = deltaB - deltaG;
                }
                else if (componentMax == componentG)
                {
                    hue = (2.0f / 6) + deltaR - deltaB;
                }
                else if (componentMax == componentB)
                {
                    hue = (4.0f / 6) + deltaG - deltaR;
                }

                // Wraps the fraction back into 0 to 1 before it is scaled by 359.
                if (hue < 0) hue++;
                if (hue > 1) hue--;
            }

            return new ColorHSL(hue * hueScale, saturation * saturationScale, luminosity * luminosityScale, colorRGB.IsTransparent);
        }

        public static ColorHSL FromColor(Color color)
        {
            return FromRGB(ColorRGB.FromColor(color));
        }

        #region implement

        /// <summary>
        /// ToHSL and Clone return a new copy, so changing the result leaves this color as it was.
        /// </summary>
        public override ColorHSL ToHSL()
        {
            return new ColorHSL(this);
        }

        public override ColorHSB ToHSB()
        {
            return ColorHSB.FromHSL(this);
        }

        public override ColorRGB ToRGB()
        {
            return ColorRGB.FromHSL(this);
        }

        public override Color ToColor()
        {
            return ColorRGB.FromHSL(this).ToColor();
        }

        public override object Clone()
        {
            return new ColorHSL(this);
        }

        #endregion

        /// <summary>
        /// The adjusters change this object and return it, so calls chain as in Theme.Initialize;
        /// keep a separate instance when the original must stay unchanged.
        /// </summary>
        public ColorHSL SubstractLuminosity(int luminosityDifference)
        {
            Luminosity -= luminosityDifference;

            return this;
        }

        public ColorHSL AddLuminosity(int luminosityDifference)
        {
            Luminosity += luminosityDifference;

            return this;
        }

        public ColorHSL SubstractSaturation(int saturationDifference)
        {
            Saturation -= saturationDifference;

            return this;
        }

        public ColorHSL AddSaturation(int saturationDifference)
        {
            Saturation += saturationDifference;

            return this;
        }

        public ColorHSL SubstractHue(int hueDifference)
        {
            Hue -= hueDifference;

            return this;
        }

        public ColorHSL AddHue(int hueDifference)
        {
            Hue += hueDifference;

            return this;
        }

        /// <summary>
        /// Hue is averaged as a plain number, so 350 and 10 give 180. IsTransparent keeps the false
        /// set by the parameterless constructor and is not taken from either input.
        /// </summary>
        public static ColorHSL Mean(ColorHSL color1, ColorHSL color2)
        {
            ColorHSL color = new ColorHSL();

            color.Hue = (color1.Hue + color2.Hue) / 2;
            color.Saturation = (color1.Saturation + color2.Saturation) / 2;
            color.Luminosity = (color1.Luminosity + color2.Luminosity) / 2;

            return color;
        }
    }
}
