using System;
using System.Drawing;
using System.Xml.Serialization;

namespace PRIRORA.Controls
{
  /// <summary>
  /// Color model HSB(Hue Saturation Brightness) Value
  /// </summary>
  public class ColorHSB : ColorModel, ICloneable
  {
    #region Class variable

    /// <summary>
    /// Static value of a variation range 
    /// of HSB's hue component.
    /// </summary>
    private static int hueScale = 359;

    /// <summary>
    /// Static value of a variation range 
    /// of HSB's brightness component.
    /// </summary>
    private static int brightnessScale = 100;

    /// <summary>
    /// Static value of a variation range 
    /// of HSB's saturation component.
    /// </summary>
    private static int saturationScale = 100;

    #endregion

    #region Constructor

    /// <summary>
    /// ColorHSB default constructor.
    /// </summary>
    public ColorHSB()
      : this( 0, 0, 0, false )
    {
    }

    /// <summary>
    /// ColorHSB custum constructor.
    /// </summary>
    /// <param name="hue">Hue of HSB.</param>
    /// <param name="saturation">Saturation of HSB.</param>
    /// <param name="brightness">brightness of HSB.</param>
    public ColorHSB(
      int hue, int saturation, int brightness )
      : this( hue, saturation, brightness, false )
    {
    }

    /// <summary>
    /// ColorHSB custum constructor.
    /// </summary>
    /// <param name="hue">Hue of HSB.</param>
    /// <param name="saturation">Saturation of HSB.</param>
    /// <param name="brightness">brightness of HSB.</param>
    public ColorHSB(
      float hue, float saturation, float brightness )
      : this( hue, saturation, brightness, false )
    {
    }

    /// <summary>
    /// ColorHSB Color constructor.
    /// </summary>
    /// <param name="color">RGB Color.</param>
    public ColorHSB( Color color )
      : this( ColorHSB.FromColor( color ) )
    {
    }

    /// <summary>
    /// ColorHSB ColorHSL constructor.
    /// </summary>
    /// <param name="colorHSL">ColorHSL.</param>
    public ColorHSB( ColorHSL colorHSL )
      : this( ColorHSB.FromHSL( colorHSL ) )
    {
    }

    /// <summary>
    /// ColorHSB ColorRGB constructor.
    /// </summary>
    /// <param name="colorRGB">ColorRGB.</param>
    public ColorHSB( ColorRGB colorRGB )
      : this( ColorHSB.FromRGB( colorRGB ) )
    {
    }

    /// <summary>
    /// ColorHSB ColorHSB constructor.
    /// </summary>
    /// <param name="colorHSB">ColorHSB.</param>
    public ColorHSB( ColorHSB colorHSB )
      : this(
          colorHSB.Hue,
          colorHSB.Saturation,
          colorHSB.Brightness,
          colorHSB.IsTransparent )
    {
    }

    /// <summary>
    /// ColorHSB custum constructor.
    /// </summary>
    /// <param name="hue">Hue of HSB.</param>
    /// <param name="saturation">Saturation of HSB.</param>
    /// <param name="brightness">brightness of HSB.</param>
    /// <param name="isTransparent">
    /// A value indicating whether acceptable of transpared.
    /// </param>
    public ColorHSB(
      float hue, float saturation, float brightness, bool isTransparent )
      : this(
          Convert.ToInt32( hue ), Convert.ToInt32( saturation ),
          Convert.ToInt32( brightness ), isTransparent )
    {
    }

    /// <summary>
    /// ColorHSB custum constructor.
    /// </summary>
    /// <param name="hue">Hue of HSB.</param>
    /// <param name="saturation">Saturation of HSB.</param>
    /// <param name="brightness">brightness of HSB.</param>
    /// <param name="isTransparent">
    /// A value indicating whether acceptable of transpared.
    /// </param>
    public ColorHSB(
      int hue, int saturation, int brightness, bool isTransparent )
    {
      // Every constructor ends here, so each instance carries the scales 359, 100 and 100. Hue,
      // saturation and brightness are read against these scales.
      this.HueScale = hueScale;
      this.SaturationScale = saturationScale;
      this.BrightnessScale = brightnessScale;
      // Values from the float constructors arrive rounded by Convert.ToInt32, which rounds halves
      // to even: 0.5 becomes 0 and 1.5 becomes 2.
      this.Hue = hue;
      this.Saturation = saturation;
      this.Brightness = brightness;
      this.IsTransparent = isTransparent;
    }

    #endregion

    #region properties

    /// <summary>
    /// Gets and sets Hue value of HSB.
    /// </summary>
    public float Hue
    {
      get { return ( this.Component1 ); }
      set { this.Component1 = value; }
    }

    /// <summary>
    /// Gets and sets Scale value of Hue value.
    /// </summary>
    [XmlIgnore]
    public int HueScale
    {
      get { return ( this.Component1Scale ); }
      set { this.Component1Scale = value; }
    }

    /// <summary>
    /// Gets and sets Saturation value of HSB.
    /// </summary>
    public float Saturation
    {
      get { return ( this.Component2 ); }
      set { this.Component2 = value; }
    }

    /// <summary>
    /// Gets and sets Scale value of Saturation value.
    /// </summary>
    [XmlIgnore]
    public int SaturationScale
    {
      get { return ( this.Component2Scale ); }
      set { this.Component2Scale = value; }
    }

    /// <summary>
    /// Gets and sets Brightness value of HSB.
    /// </summary>
    public float Brightness
    {
      get { return ( this.Component3 ); }
      set { this.Component3 = value; }
    }

    /// <summary>
    /// Gets and sets Scale value of Brightness value.
    /// </summary>
    [XmlIgnore]
    public int BrightnessScale
    {
      get { return ( this.Component3Scale ); }
      set { this.Component3Scale = value; }
    }
    #endregion

    #region From-> X

    /// <summary>
    /// From HSL to HSB.
    /// </summary>
    /// <param name="colorHSL">HSL Color model.</param>
    /// <returns>HSB Color model.</returns>
    public static ColorHSB FromHSL( ColorHSL colorHSL )
    {
      // for easy
      float h = ( 1f * colorHSL.Hue ) / colorHSL.HueScale;
      // Each component becomes a fraction of its own scale, so the formulas below work in the
      // range 0 to 1.
      float s = ( 1f * colorHSL.Saturation ) / colorHSL.SaturationScale;
      float l = ( 1f * colorHSL.Luminosity ) / colorHSL.LuminosityScale;

      // Equivalent to l + s * min(l, 1 - l). For example, l = 0.5 and s = 1 give v = 1.
      float v = ( 2f * l + s * ( 1 - Math.Abs( 2f * l - 1f ) ) ) / 2f;

      float s2;
      // Brightness 0 is black, and saturation is set to 0 instead of dividing by zero.
      if ( v == 0f )
      {
        s2 = 0f;
      }
      else
      {
        // For l = 0.5 and v = 1 this gives 2 * 0.5 / 1 = 1, full saturation.
        s2 = ( 2f * ( v - l ) ) / v;
      }

      // Hue passes through unchanged as a fraction of the HSL scale and is rescaled to this
      // class's 359.
      return (
        new ColorHSB(
          h * hueScale, s2 * saturationScale,
          v * brightnessScale, colorHSL.IsTransparent ) );
    }

    /// <summary>
    /// From HSB to HSB.
    /// </summary>
    /// <param name="colorHSB">HSB Color model.</param>
    /// <returns>HSB Color model.</returns>
    /// <remarks>
    /// Copy constructor and return.
    /// </remarks>
    public static ColorHSB FromHSB( ColorHSB colorHSB )
    {
      return ( new ColorHSB( colorHSB ) );
    }

    /// <summary>
    /// From RGB to HSB.
    /// </summary>
    /// <param name="colorRGB">RGB Color model.</param>
    /// <returns>HSB Color model.</returns>
    public static ColorHSB FromRGB( ColorRGB colorRGB )
    {
      // for easy
      float r = ( 1f * colorRGB.Red ) / colorRGB.RedScale;
      float g = ( 1f * colorRGB.Green ) / colorRGB.GreenScale;
      float b = ( 1f * colorRGB.Blue ) / colorRGB.BlueScale;

      // Brightness is the largest channel; delta is the spread used for saturation and hue.
      float max = Math.Max( r, Math.Max( g, b ) );
      float min = Math.Min( r, Math.Min( g, b ) );
      float delta = max - min;

      float v = max, h = 0f, s = 0f;
      // Equal channels mean grey, where hue has no meaning, so it is fixed at 0. This also keeps
      // the divisions by delta below from running.
      if ( delta == 0f )
      {
        h = 0f;
        s = 0f;
      }
      else
      {
        s = delta / max;

        // Each channel's distance from the maximum is shifted and scaled so the differences below
        // come out in sixths of the hue circle. For pure red (1, 0, 0): deltaR = 0.5 and deltaG =
        // deltaB = 0.667.
        float deltaR = ( ( ( max - r ) / 6f ) + ( delta / 2f ) ) / delta;
        float deltaG = ( ( ( max - g ) / 6f ) + ( delta / 2f ) ) / delta;
        float deltaB = ( ( ( max - b ) / 6f ) + ( delta / 2f ) ) / delta;

        // The order of these tests settles ties. For yellow (1, 1, 0) the red branch runs and
        // gives 0.667 - 0.5 = 0.167, stored as 60 after scaling by 359.
        if ( max == r )
        {
          h = deltaB - deltaG;
        }
        else if ( max == g )
        {
          // The green sector starts at one third, so pure green gives 1/3, stored as 120 after
          // rounding 119.67.
          h = ( 1f / 3f ) + deltaR - deltaB;
        }
        else if ( max == b )
        {
          h = ( 2f / 3f ) + deltaG - deltaR;
        }

        // Brings hue back into 0 to 1. Magenta (1, 0, 1) gives -0.167 from the red branch, which
        // wraps to 0.833 and is stored as 299.
        if ( h < 0 )
        {
          h++;
        }
        if ( h > 1 )
        {
          h--;
        }
      }

      return (
        new ColorHSB(
          h * hueScale, s * saturationScale,
          v * brightnessScale, colorRGB.IsTransparent ) );
    }

    /// <summary>
    /// From Color to HSB.
    /// </summary>
    /// <param name="color">Color.</param>
    /// <returns>HSB Color model.</returns>
    public static ColorHSB FromColor( Color color )
    {
      // Converts through ColorRGB, since this class has no direct path from Color.
      return ( ColorHSB.FromRGB( ColorRGB.FromColor( color ) ) );
    }
    #endregion

    #region To-> X

    /// <summary>
    /// HSB to HSL.
    /// </summary>
    /// <returns>HSL Color.</returns>
    public override ColorHSL ToHSL()
    {
      return ( ColorHSL.FromHSB( this ) );
    }

    /// <summary>
    /// HSB to HSB.
    /// </summary>
    /// <returns>HSB Color.</returns>
    public override ColorHSB ToHSB()
    {
      return ( new ColorHSB( this ) );
    }

    /// <summary>
    /// HSB to RGB.
    /// </summary>
    /// <returns>RGB Color.</returns>
    public override ColorRGB ToRGB()
    {
      return ( ColorRGB.FromHSB( this ) );
    }

    /// <summary>
    /// HSB to Color.
    /// </summary>
    /// <returns>Color.</returns>
    public override Color ToColor()
    {
      return ( ColorRGB.FromHSB( this ).ToColor() );
    }
    #endregion

    #region Interface implement

    /// <summary>
    /// Clone function.
    /// </summary>
    /// <returns>Cloned object.</returns>
    public override object Clone()
    {
      // Builds the clone through the copy constructor rather than MemberwiseClone.
      return ( new ColorHSB( this ) );
    }
    #endregion
  }
}
