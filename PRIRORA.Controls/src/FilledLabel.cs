using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace PRIRORA.Controls
{
  /// <summary>
  /// Fill label.
  /// </summary>
  public class FilledLabel : ABS_CustomControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Label showing the text.
    /// </summary>
    private CustomLabel textLabel;

    /// <summary>
    /// Label showing the filled pattern.
    /// </summary>
    private CustomLabel fillLabel;

    /// <summary>
    /// Filled pattern of left side of text.
    /// </summary>
    protected string fillPattern = " .";

    /// <summary>
    /// Width of one filled pattern.
    /// </summary>
    protected int fillPatternWidth;

    /// <summary>
    /// Text alignment.
    /// </summary>
    protected TextAlignment textAlignment = TextAlignment.CenterCenter;

    /// <summary>
    /// Constructor.
    /// </summary>
    public FilledLabel()
      : base()
    {
      // InitializeComponent creates both labels, so nothing may touch fillLabel before it runs.
      // textLabel is added first and so sits in front of fillLabel, covering the part of the fill
      // behind the text.
      this.InitializeComponent();
      this.fillLabel.Location = new Point( 0, 0 );

      // Being upper of the parent.
      this.fillLabel.UseBaseHeight = true;

      // Filling.
      this.Fill();
    }

    #region Clean up any resources being used.

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// true if managed resources should be disposed;
    /// otherwise, false.
    /// </param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        this.components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.textLabel = new PRIRORA.Controls.CustomLabel();
      this.fillLabel = new PRIRORA.Controls.CustomLabel();
      this.SuspendLayout();
      // 
      // textLabel
      // 
      this.textLabel.BackColor = System.Drawing.Color.Transparent;
      this.textLabel.BaseHeight = 0;
      this.textLabel.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Regular );
      this.textLabel.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
      this.textLabel.HasShadow = false;
      this.textLabel.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
      this.textLabel.IsPartOfButton = false;
      this.textLabel.Location = new System.Drawing.Point( 0, 0 );
      this.textLabel.MinSize = new System.Drawing.Rectangle( 9, 16, 26, 10 );
      this.textLabel.MultiLine = false;
      this.textLabel.Name = "textLabel";
      this.textLabel.Size = new System.Drawing.Size( 44, 42 );
      this.textLabel.TabIndex = 0;
      this.textLabel.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
      this.textLabel.TextDesignerOnly = "Test";
      this.textLabel.UseBaseHeight = false;
      this.textLabel.UsesTheme = false;
      // 
      // fillLabel
      // 
      this.fillLabel.BackColor = System.Drawing.Color.Transparent;
      this.fillLabel.BaseHeight = 0;
      this.fillLabel.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Regular );
      this.fillLabel.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
      this.fillLabel.HasShadow = false;
      this.fillLabel.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
      this.fillLabel.IsPartOfButton = false;
      this.fillLabel.Location = new System.Drawing.Point( 0, 0 );
      this.fillLabel.MinSize = new System.Drawing.Rectangle( 76, 20, 35, 2 );
      this.fillLabel.MultiLine = false;
      this.fillLabel.Name = "fillLabel";
      this.fillLabel.Size = new System.Drawing.Size( 186, 42 );
      this.fillLabel.TabIndex = 1;
      this.fillLabel.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
      this.fillLabel.TextDesignerOnly = ".........";
      this.fillLabel.UseBaseHeight = false;
      this.fillLabel.UsesTheme = false;
      // 
      // FilledLabel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add( this.textLabel );
      this.Controls.Add( this.fillLabel );
      this.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Regular );
      this.Name = "FilledLabel";
      this.Size = new System.Drawing.Size( 186, 42 );
      this.ResumeLayout( false );
    }
    #endregion

    #region properties

    /// <summary>
    /// Backcolor.
    /// </summary>
    public override Color BackColor
    {
      // Colours, text and font map to textLabel; the fill keeps its own font through FontFill.
      get { return ( this.textLabel.BackColor ); }
      set { this.textLabel.BackColor = value; }
    }

    /// <summary>
    /// Forecolor.
    /// </summary>
    public override Color ForeColor
    {
      get { return ( this.textLabel.ForeColor ); }
      set { this.textLabel.ForeColor = value; }
    }

    /// <summary>
    /// Text.
    /// </summary>
    public override string Text
    {
      get { return ( this.textLabel.Text ); }

      set
      {
        // Invoke needs the control's handle to exist. It runs OnResize so that the text label is
        // resized and the fill redrawn around the new text.
        this.textLabel.Text = value;

        // BaseHeight is the same as TextLabel's Height.
        this.fillLabel.BaseHeight = this.textLabel.MinSize.Height;

        // Updated.
        this.Invoke( new DgIS( this.OnResize ), new object[] { new EventArgs() } );
      }
    }

    /// <summary>
    /// Whether Filling on the line by which underline(base line) 
    /// of realrity is based, or not.
    /// </summary>
    public bool FillOnBaseLine
    {
      get { return ( this.fillLabel.UseBaseHeight ); }
      set { this.fillLabel.UseBaseHeight = value; }
    }

    /// <summary>
    /// Font.
    /// </summary>
    public override Font Font
    {
      get { return ( this.textLabel.Font ); }

      set
      {
        // Change font.
        this.textLabel.Font = value;

        // BaseHeight is the same as TextLabel's Height.
        this.fillLabel.BaseHeight = this.textLabel.MinSize.Height;
      }
    }

    /// <summary>
    /// Filled character's font.
    /// </summary>
    public Font FontFill
    {
      get { return ( this.fillLabel.Font ); }

      set
      {
        // Change font.
        this.fillLabel.Font = value;

        // Calculate size of fill pattern.
        this.CalculateFillPatternSize();
      }
    }

    /// <summary>
    /// A value indicating whether acceptable of theme's using.
    /// </summary>
    public new bool UsesTheme
    {
      get { return ( base.UsesTheme ); }

      set
      {
        // This property hides the base one with new, so setting UsesTheme through a base-class
        // reference skips the child labels.
        base.UsesTheme = value;
        this.fillLabel.UsesTheme = value;
        this.textLabel.UsesTheme = value;

        // BaseHeight is the same as TextLabel's Height.
        this.fillLabel.BaseHeight = this.textLabel.MinSize.Height;
      }
    }

    /// <summary>
    /// Filled pattern.
    /// </summary>
    public string FillPattern
    {
      get { return ( this.fillPattern ); }

      set
      {
        // The pattern width is measured before filling, because Fill divides the label width by
        // it.
        this.fillPattern = value;

        // Calculate size of fill pattern.
        this.CalculateFillPatternSize();

        // Fill.
        this.Fill();
      }
    }

    /// <summary>
    /// Text alignment(arrangement).
    /// </summary>
    public TextAlignment TextAlignment
    {
      get { return ( this.textAlignment ); }

      set
      {
        this.textAlignment = value;
        this.MoveTextLabel();
      }
    }

    /// <summary>
    /// A value indicating whether acceptable of making button, or not.
    /// </summary>
    public bool IsPartOfButton
    {
      get { return ( this.textLabel.IsPartOfButton ); }

      set
      {
        this.textLabel.IsPartOfButton = value;
        this.fillLabel.IsPartOfButton = value;

        // BaseHeight is the same as TextLabel's Height.
        this.fillLabel.BaseHeight = this.textLabel.MinSize.Height;
      }
    }
    #endregion

    /// <summary>
    /// On size changed.
    /// </summary>
    /// <param name="e">Event handler.</param>
    protected override void OnResize( EventArgs e )
    {
      // Resized.
      base.OnResize( e );

      // Measure width including arrangemant.
      Rectangle retRect = DrawingExtended.MeasureString(
        this.CreateGraphics(), this.textLabel.Text,
        this.textLabel.Font, this.textLabel.Size );

      // Change Width of this control.
      this.textLabel.Size = new Size(
        retRect.Width + this.textLabel.Padding.Left +
        this.textLabel.Padding.Right + 6, this.Size.Height );

      // BaseHeight is the same as TextLabel's Height.
      this.fillLabel.BaseHeight = retRect.Height;
      // fillLabel spans the whole control. Both sizes must be set before MoveTextLabel and Fill,
      // which read textLabel.Width and fillLabel.Width. The text label width is the measured text
      // width plus its left and right padding plus 6, so text 40 wide with no padding gives 46.
      this.fillLabel.Size = new Size( this.Width, this.Height );

      // Move TexLabel.
      this.MoveTextLabel();

      // Filling by FilledPattern.
      this.Fill();
    }

    /// <summary>
    /// Move text label.
    /// </summary>
    protected void MoveTextLabel()
    {
      // Only the horizontal part of the alignment is used, and the label always stays at y = 0.
      // Centre example: control 186 and label 46 give x = 93 - 23 = 70. A value outside these nine
      // leaves the label where it is.
      if ( this.TextAlignment == TextAlignment.BottomLeft ||
        this.TextAlignment == TextAlignment.CenterLeft ||
        this.TextAlignment == TextAlignment.TopLeft )
      {
        // Move the edges of left of element to the edges of left of this.
        this.textLabel.Location = new Point( 0, 0 );
      }
      else if ( this.TextAlignment == TextAlignment.BottomRight ||
        this.TextAlignment == TextAlignment.CenterRight ||
        this.TextAlignment == TextAlignment.TopRight )
      {
        // Move the edges of right of element to the edges of right of this.
        this.textLabel.Location = new Point( this.Width - this.textLabel.Width, 0 );
      }
      else if ( this.TextAlignment == TextAlignment.BottomCenter ||
        this.TextAlignment == TextAlignment.CenterCenter ||
        this.TextAlignment == TextAlignment.TopCenter )
      {
        // Move the center of element to the center of this.
        this.textLabel.Location = new Point(
          ( this.Width / 2 ) - ( this.textLabel.Width / 2 ), 0 );
      }
    }

    /// <summary>
    /// Calculate size of fill pattern.
    /// </summary>
    protected void CalculateFillPatternSize()
    {
      // Get Graphics instance.
      Graphics graphics = this.CreateGraphics();

      // Get size of filled pattern.
      Rectangle singlePattern = DrawingExtended.MeasureString(
        graphics, this.FillPattern, this.FontFill, this.Size );

      // Get size of filled pattern multiplied.
      Rectangle multiplyPattern = DrawingExtended.MeasureString(
        graphics, this.FillPattern + this.FillPattern, this.FontFill, this.Size );

      // Measuring the pattern once and twice and taking the difference cancels any fixed margin
      // the measurement adds; 14 and 22 pixels give a pattern width of 8.
      graphics.Dispose();

      // Difference.
      this.fillPatternWidth = multiplyPattern.Width - singlePattern.Width;
    }

    /// <summary>
    /// Fill.
    /// </summary>
    protected void Fill()
    {
      // Measure the pattern when it has not been measured yet.
      if ( this.fillPatternWidth <= 0 )
      {
        this.CalculateFillPatternSize();
      }

      // Number of filled pattern.
      int times = this.fillPatternWidth > 0
        ? ( int )Math.Floor( 1f * this.fillLabel.Width / this.fillPatternWidth ) : 0;

      // Fill.
      this.fillLabel.Text = string.Empty;
      // Counts the whole patterns that fit the fill label. Width 186 with pattern width 8 gives 23
      // copies, and the leftover space stays empty.
      for ( int i = 0; i < times; i++ )
      {
        this.fillLabel.Text += this.FillPattern;
      }
    }
  }
}
