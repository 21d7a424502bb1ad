/*
 * RGB colour on 0–255 scales, built on ColorModel's three clamped components. Every constructor
 * funnels into the four-argument integer constructor, which sets the scales before the values so
 * that clamping uses 255. Conversions from HSL and HSB normalise the source to 0–1 and compute 0–1
 * channels. They then multiply by 255 and round through the float constructor, and ToColor maps
 * the result back to a System.Drawing.Color.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace PRIRORA.Controls
{
    public class ColorRGB : ColorModel, ICloneable
    {
        /// <summary>
        /// Static scales shared by all instances and copied into each instance's ColorModel scale
        /// fields at construction.
        /// </summary>
        static int redScale = 255, greenScale = 255, blueScale = 255;

        public ColorRGB() : this(0, 0, 0, false) { }
        public ColorRGB(int red, int green, int blue) : this(red, green, blue, false) { }
        public ColorRGB(float red, float green, float blue) : this(red, green, blue, false) { }
        public ColorRGB(Color color) : this(ColorRGB.FromColor(color)) { }
        public ColorRGB(ColorHSL colorHSL) : this(ColorRGB.FromHSL(colorHSL)) { }
        public ColorRGB(ColorHSB colorHSB) : this(ColorRGB.FromHSB(colorHSB)) { }
        public ColorRGB(ColorRGB colorRGB) : this(colorRGB.Red, colorRGB.Green, colorRGB.Blue, colorRGB.IsTransparent) { }
        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties going to the even one, so 127.5
        /// becomes 128 and 126.5 becomes 126.
        /// </summary>
        public ColorRGB(float red, float green, float blue, bool isTransparent) : 
            this(Convert.ToInt32(red), Convert.ToInt32(green), Convert.ToInt32(blue), isTransparent) { }
        public ColorRGB(int red, int green, int blue, bool isTransparent)
        {
            // The scales go first because ColorModel clamps each component against its scale,
            // which is still 0 before these lines run.
            RedScale = redScale;
            GreenScale = greenScale;
            BlueScale = blueScale;
            Red = (float)red;
            Green = (float)green;
            Blue = (float)blue;
            IsTransparent = isTransparent;
        }

        public float Red
        {
            get { return Component1; }
            set { Component1 = value; }
        }

        public int RedScale
        {
            get { return Component1Scale; }
            set { Component1Scale = value; }
        }

        public float Green
        {
            get { return Component2; }
            set { Component2 = value; }
        }

        public int GreenScale
        {
            get { return Component2Scale; }
            set { Component2Scale = value; }
        }

        public float Blue
        {
            get { return Component3; }
            set { Component3 = value; }
        }

        public int BlueScale
        {
            get { return Component3Scale; }
            set { Component3Scale = value; }
        }

        public static new ColorRGB FromHSL(ColorHSL colorHSL)
        {
            // Multiplying by 1f forces floating-point division, giving hue, saturation and
            // luminosity as fractions of their scales.
            float hue = 1f * colorHSL.Hue / colorHSL.HueScale;
            float saturation = 1f * colorHSL.Saturation / colorHSL.SaturationScale; ;
            float luminosity = 1f * colorHSL.Luminosity / colorHSL.LuminosityScale; ;

            float red = 0f, green = 0f, blue = 0f;

            // Zero saturation gives a grey, with all three channels equal to the luminosity.
            if (saturation == 0)
            {
                red = luminosity;
                green = luminosity;
                blue = luminosity;
            }
            else
            {
                float lowerBound, upperBound;

                // Worked case: hue 0, saturation 1 and luminosity 0.5 take the else branch, so
                // upper = 0.5 + 1 - 0.5 = 1 and lower = 0. That gives red 1, green 0 and blue 0,
                // returned as (255, 0, 0).
                if (luminosity < 0.5)
                {
                    upperBound = luminosity * (1 + saturation);
                }
                else
                {
                    upperBound = (luminosity + saturation) - (saturation * luminosity);
                }

                lowerBound = 2 * luminosity - upperBound;

                // Red and blue sample the hue a third of a turn ahead and behind; HueToRGB wraps
                // the offset back into 0–1.
                red = HueToRGB(lowerBound, upperBound, hue + (1 / 3f));
                green = HueToRGB(lowerBound, upperBound, hue);
                blue = HueToRGB(lowerBound, upperBound, hue - (1 / 3f));
            }

            return new ColorRGB(red * redScale, green * greenScale, blue * blueScale, colorHSL.IsTransparent);
        }

        /// <summary>
        /// Piecewise ramp over one hue turn. It rises from lower to upper across the first sixth,
        /// stays at upper until one half, falls back to lower by two thirds and stays there. A
        /// single wrap of ±1 covers offsets between -1 and 2.
        /// </summary>
        static float HueToRGB(float lowerBound, float upperBound, float hueValue)
        {
            if (hueValue < 0) hueValue += 1f;
            if (hueValue > 1) hueValue -= 1f;
            if ((6 * hueValue) < 1) return (lowerBound + (upperBound - lowerBound) * 6 * hueValue);
            if ((2 * hueValue) < 1) return (upperBound);
            if ((3 * hueValue) < 2) return (lowerBound + (upperBound - lowerBound) * ((2f / 3f) - hueValue) * 6);
            return (lowerBound);
        }

        public static new ColorRGB FromHSB(ColorHSB colorHSB)
        {
            float hue = 1f * colorHSB.Hue / colorHSB.HueScale;
            float saturation = 1f * colorHSB.Saturation / colorHSB.SaturationScale;
            float brightness = 1f * colorHSB.Brightness / colorHSB.BrightnessScale;

            float red, green, blue;

            if (saturation == 0)
            {
                red = brightness;
                green = brightness;
                blue = brightness;
            }
            else
            {
                float h, i, p, q, t;

                // h splits the hue circle into six sectors. When h equals 6 (hue at its full
                // scale) it is folded to 0, so it lands in sector 0 like hue 0.
                h = hue * 6;
                if (h == 6) h = 0;

                i = (float)Math.Floor(h);

                // p, q and t are the low, falling and rising channel values for the fraction h - i
                // within the sector. For example, hue 0.5, saturation 1 and brightness 1 give h =
                // 3, i = 3, p = 0 and q = 1, so the result is (0, 255, 255).
                p = brightness * (1 - saturation);
                q = brightness * (1 - (saturation * (h - i)));
                t = brightness * (1 - (saturation * (1 - (h - i))));

                if (i == 0)
                {
                    red = brightness;
                    green = t;
                    blue = p;
                }
                else if (i == 1)
                {
                    red = q;
                    green = brightness;
                    blue = p;
                }
                else if (i == 2)
                {
                    red = p;
                    green = brightness;
                    blue = t;
                }
                else if (i == 3)
                {
                    red = p;
                    green = q;
                    blue = brightness;
                }
                else if (i == 4)
                {
                    red = t;
                    green = p;
                    blue = brightness;
                }
                else
                {
                    red = brightness;
                    green = p;
                    blue = q;
                }
            }

            return new ColorRGB(red * redScale, green * greenScale, blue * blueScale, colorHSB.IsTransparent);
        }

        public static new ColorRGB FromRGB(ColorRGB colorRGB)
        {
            return new ColorRGB(colorRGB);
        }

        public static new ColorRGB FromColor(Color color)
        {
            // Only alpha 0 counts as transparent; any other alpha becomes an opaque colour.
            return new ColorRGB(color.R, color.G, color.B, color.A == 0);
        }

        public override ColorHSL ToHSL()
        {
            return ColorHSL.FromRGB(this);
        }

        public override ColorHSB ToHSB()
        {
            return ColorHSB.FromRGB(this);
        }

        public override ColorRGB ToRGB()
        {
            return new ColorRGB(this);
        }

        public override Color ToColor()
        {
            // Transparency short-circuits the channels. Otherwise the result is always fully
            // opaque, because FromArgb with three arguments uses alpha 255.
            if (IsTransparent) return Color.Transparent;

            // Scales each channel back to 0–255 whatever the instance's scale. Convert.ToByte
            // rounds the same way as Convert.ToInt32.
            byte redByte = Convert.ToByte(255f * Red / RedScale),
                greenByte = Convert.ToByte(255f * Green / GreenScale),
                blueByte = Convert.ToByte(255f * Blue / BlueScale);

            return Color.FromArgb(redByte, greenByte, blueByte);
        }

        public override object Clone()
        {
            return new ColorRGB(this);
        }
    }
}
