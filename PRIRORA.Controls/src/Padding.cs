using System;

namespace PRIRORA.Controls
{
  /// <summary>
  /// Padding alignment.
  /// </summary>
  public class Padding : ICloneable
  {
    /// <summary>
    /// Left padding.
    /// </summary>
    private int left;

    /// <summary>
    /// Right padding.
    /// </summary>
    private int right;

    /// <summary>
    /// Top padding.
    /// </summary>
    private int top;

    /// <summary>
    /// Bottom padding.
    /// </summary>
    private int bottom;


    /// <summary>
    /// Padding constructor.
    /// </summary>
    /// <param name="left">Left padding.</param>
    /// <param name="right">Right padding.</param>
    /// <param name="top">Top padding.</param>
    /// <param name="bottom">Bottom padding.</param>
    public Padding( int left, int right, int top, int bottom )
    {
      // Argument order is left, right, top, bottom, unlike System.Windows.Forms.Padding. This type
      // shares that name, so files importing both namespaces must qualify it.
      this.Left = left;
      this.Right = right;
      this.Top = top;
      this.Bottom = bottom;
    }

    /// <summary>
    /// Padding constructor.
    /// </summary>
    /// <param name="value">Paddings.</param>
    public Padding( int value )
    {
      this.Left = value;
      this.Right = value;
      this.Top = value;
      this.Bottom = value;
    }

    /// <summary>
    /// Padding constructor.
    /// </summary>
    public Padding()
    {
      // The default is 2 on every side.
      this.Left = 2;
      this.Right = 2;
      this.Top = 2;
      this.Bottom = 2;
    }

    /// <summary>
    /// Gets and sets left padding.
    /// </summary>
    public int Left
    {
      get { return this.left; }
      set { this.left = value; }
    }

    /// <summary>
    /// Gets and sets right padding.
    /// </summary>
    public int Right
    {

      get { return this.right; }
      set { this.right = value; }
    }

    /// <summary>
    /// Gets and sets top padding.
    /// </summary>
    public int Top
    {
      get { return this.top; }
      set { this.top = value; }
    }

    /// <summary>
    /// Gets and sets bottom padding.
    /// </summary>
    public int Bottom
    {
      get { return this.bottom; }
      set { this.bottom = value; }
    }

    #region IClonable メンバ

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public object Clone()
    {
      // All four fields are ints, so this shallow copy is a full, independent copy.
      return ( this.MemberwiseClone() );
    }
    #endregion


    /// <summary>
    /// Convert to string.
    /// </summary>
    /// <returns>String converted.</returns>
    public override string ToString()
    {
      // Fields are listed Top, Bottom, Left, Right, the same order that Equals and GetHashCode
      // use.
      string output = Common.OpenToString;
      output += base.ToString();
      output += Common.MiddleToString;
      output += "Top=" + this.Top;
      output += Common.SeperationToString;
      output += "Bottom=" + this.Bottom.ToString();
      output += Common.SeperationToString;
      output += "Left=" + this.Left;
      output += Common.SeperationToString;
      output += "Right=" + this.Right;
      output += Common.CloseToString;
      return ( output );
    }

    /// <summary>
    /// Compares two Padding objects. The result specifies whether the values 
    /// of the Top, Bottom, Left and Right properties of the two objects are equal.
    /// </summary>
    /// <param name="obj">Padding.</param>
    /// <returns>
    /// Return if an System.Object object is equal to the current Padding object.
    /// </returns>
    public override bool Equals( object obj )
    {
      // Null, or any object that is not a Padding, compares unequal.
      Padding ptd = obj as Padding;
      if ( ptd == null )
      {
        return ( false );
      }
      bool result = ( this.Top == ptd.Top && this.Bottom == ptd.Bottom &&
        this.Left == ptd.Left && this.Right == ptd.Right );

      return ( result );
    }

    /// <summary>
    /// Get hash code.
    /// </summary>
    /// <returns>Hash code based on members and types.</returns>
    public override int GetHashCode()
    {
      // 出現しやすい二つの素数に7をかける
      int hash = 13;
      // Seed 13, then multiply by 7 per field. Since int.GetHashCode returns the value itself, all
      // sides at 2 give 93, 653, 4573, 32013. Large values wrap in the default unchecked context.
      // The fields are mutable, so a Padding changed after being used as a dictionary key is no
      // longer found.
      hash = ( hash * 7 ) + Top.GetHashCode();
      hash = ( hash * 7 ) + Bottom.GetHashCode();
      hash = ( hash * 7 ) + Left.GetHashCode();
      hash = ( hash * 7 ) + Right.GetHashCode();

      return hash;
    }
  }
}
