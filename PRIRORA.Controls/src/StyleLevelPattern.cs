/*
 * A style that holds seven HSL colors for a level-pattern control. Field initializers set the
 * defaults: black for back, text, border and upper gradient, white for the under gradient and fore
 * color, and blue for water. The copy constructor lets StyleControl copy its own state, then
 * builds a new ColorHSL for each of the seven colors so the copy and the source don't share color
 * objects.
 */
#region

using System.Drawing;
using System.Xml.Serialization;

#endregion

namespace PRIRORA.Controls
{
  public class StyleLevelPattern : StyleControl
  {
    private ColorHSL backColor = new ColorHSL( Color.Black );
    private ColorHSL textColor = new ColorHSL( Color.Black );
    private ColorHSL borderColor = new ColorHSL( Color.Black );
    private ColorHSL upperGradColor = new ColorHSL( Color.Black );
    private ColorHSL underGradColor = new ColorHSL( Color.White );
    private ColorHSL waterColor = new ColorHSL( Color.Blue );
    private ColorHSL foreColor = new ColorHSL( Color.White );

    /// <summary>
    /// Leaves every color at its field default.
    /// </summary>
    public StyleLevelPattern()
    {
    }

    public StyleLevelPattern( StyleLevelPattern style )
      : base( style )
    {
      this.backColor = new ColorHSL( style.BackColor );
      this.foreColor = new ColorHSL( style.ForeColor );
      this.textColor = new ColorHSL( style.TextColor );
      this.borderColor = new ColorHSL( style.BorderColor );
      this.upperGradColor = new ColorHSL( style.UpperGradColor );
      this.underGradColor = new ColorHSL( style.UnderGradColor );
      this.waterColor = new ColorHSL( style.WaterColor );
      // The shadow flag is read from the source's field and written through this style's property.
      this.HasShadow = style.hasShadow;
    }

    #region properties

    /// <summary>
    /// Setters store the given instance as it is, so changing that ColorHSL later also changes this
    /// style. Only the copy constructor makes separate instances.
    /// </summary>
    public ColorHSL BackColor
    {
      get { return this.backColor; }
      set { this.backColor = value; }
    }

    public ColorHSL TextColor
    {
      get { return this.textColor; }
      set { this.textColor = value; }
    }

    public ColorHSL BorderColor
    {
      get { return this.borderColor; }
      set { this.borderColor = value; }
    }

    public ColorHSL UpperGradColor
    {
      get { return this.upperGradColor; }
      set { this.upperGradColor = value; }
    }

    public ColorHSL UnderGradColor
    {
      get { return this.underGradColor; }
      set { this.underGradColor = value; }
    }

    public ColorHSL WaterColor
    {
      get { return this.waterColor; }
      set { this.waterColor = value; }
    }

    public ColorHSL ForeColor
    {
      get { return this.foreColor; }
      set { this.foreColor = value; }
    }

    #endregion
  }
}
