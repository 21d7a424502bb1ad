/*
 * Base of the colour classes: it holds three float components, each clamped into 0 up to its own
 * integer scale, plus a transparency flag. Subclasses such as ColorRGB give the components names
 * and supply the conversions. The static factories and the virtual To methods are the points where
 * the subclasses hook in.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace PRIRORA.Controls
{
    public class ColorModel : ICloneable
    {
        /// <summary>
        /// Each scale is the upper bound of its component. A scale must be set before its
        /// component, because with scale 0 every value clamps to 0.
        /// </summary>
        int component1Scale, component2Scale, component3Scale;
        float component1, component2, component3;
        bool isTransparent = false;

        public ColorModel()
        { }
        public ColorModel(int component1, int component2, int component3)
        { }
        public ColorModel(Color color)
        {
        }
        public ColorModel(ColorHSL colorHSL)
        {
        }
        public ColorModel(ColorHSB colorHSB)
        {
        }
        public ColorModel(ColorRGB colorRGB)
        { }
        public ColorModel(ColorModel colorModel)
        { }

        [XmlIgnore]
        public float Component1
        {
            get { return component1; }
            set
            {
                // Clamps to the range 0 to Component1Scale: with scale 255, -5 becomes 0 and 300
                // becomes 255.
                component1 = value < 0 ? 0 : value;
                component1 = component1 > Component1Scale ? Component1Scale : component1;
            }
        }

        [XmlIgnore]
        public int Component1Scale
        {
            get { return component1Scale; }
            set { component1Scale = value; }
        }

        [XmlIgnore]
        public float Component2
        {
            get { return component2; }
            set
            {
                component2 = value < 0 ? 0 : value;
                // Same clamping as Component1, against Component2Scale.
                component2 = component2 > Component2Scale ? Component2Scale : component2;
            }
        }

        [XmlIgnore]
        public int Component2Scale
        {
            get { return component2Scale; }
            set { component2Scale = value; }
        }

        [XmlIgnore]
        public float Component3
        {
            get { return component3; }
            set
            {
                component3 = value < 0 ? 0 : value;
                component3 = component3 > Component3Scale ? Component3Scale : component3;
            }
        }

        [XmlIgnore]
        public int Component3Scale
        {
            get { return component3Scale; }
            set { component3Scale = value; }
        }

        public bool IsTransparent
        {
            get { return isTransparent; }
            set { isTransparent = value; }
        }

        /// <summary>
        /// These factories are static, so ColorRGB hides them with new instead of overriding them.
        /// Which version runs depends on the type named in the call.
        /// </summary>
        public static ColorModel FromHSL(ColorHSL colorHSL)
        {
            return new ColorModel();
        }

        public static ColorModel FromHSB(ColorHSB colorHSB)
        {
            return new ColorModel();
        }

        public static ColorModel FromRGB(ColorRGB colorRGB)
        {
            return new ColorModel();
        }

        public static ColorModel FromColor(Color color)
        {
            return new ColorModel();
        }

        /// <summary>
        /// The virtual conversions are the ones ColorRGB overrides, so calling them through a
        /// ColorModel variable reaches the subclass code.
        /// </summary>
        public virtual ColorHSL ToHSL()
        {
            return new ColorHSL();
        }

        public virtual ColorHSB ToHSB()
        {
            return new ColorHSB();
        }

        public virtual ColorRGB ToRGB()
        {
            return new ColorRGB();
        }

        public virtual Color ToColor()
        {
            return new Color();
        }

        public virtual object Clone()
        {
            return new ColorModel(this);
        }


    }
}
