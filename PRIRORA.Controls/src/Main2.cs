/*
 * A test form for ButtonPanel and ClassicButton. Four numbered buttons each set the panel's
 * StratDisplay to 0, 1, 2 or 3 and show the panel. The reset button hides the panel and puts into
 * a label the mean of the timing values that ClassicButton keeps in its static StratTime. The form
 * writes only StratDisplay and Visible on the panel, and reads the timings from ClassicButton.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace PRIRORA.Controls
{
  /// <summary>
  ///   Summary description for Main2.
  /// </summary>
  public class Main2 : PRIRORA.Controls.CustomForm
  {
    /// <summary>
    /// Holds the last mean shown. It is set back to 0 before each new average.
    /// </summary>
    private double average = 0;

    /// <summary>
    ///   Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private ClassicButton classicButton1;
    private ClassicButton classicButton2;
    private ClassicButton classicButton3;
    private ClassicButton classicButton4;
    private ButtonPanel buttonPanel1;
    private CustomLabel customLabel1;
    private ClassicButton classicButton5;

    public Main2()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }


    #region Windows Form Designer generated code

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    /// <summary>
    /// The list is picked by ClassicButton.StratDisplay, not by the panel's StratDisplay that the
    /// other buttons set. For values 2, 4 and 9 the label shows 5. An empty list gives 0/0, which
    /// as a double is NaN, and the label shows that.
    /// </summary>
    private void classicButton4_Click( object sender, EventArgs e )
    {
      this.buttonPanel1.Visible = false;

      average = 0;
      double sum;
      foreach ( double number in ClassicButton.StratTime[ClassicButton.StratDisplay] )
      {
        sum = number;
        average += sum;
      }
      average = average / ClassicButton.StratTime[ClassicButton.StratDisplay].Count;
      this.customLabel1.Text = average.ToString();
    }

    /// <summary>
    /// Each numbered button sets the panel index to the number on its caption and shows the panel.
    /// classicButton5 carries index 3.
    /// </summary>
    private void classicButton1_Click( object sender, EventArgs e )
    {
      this.buttonPanel1.StratDisplay = 0;
      this.buttonPanel1.Visible = true;
    }

    private void classicButton2_Click( object sender, EventArgs e )
    {
      this.buttonPanel1.StratDisplay = 1;
      this.buttonPanel1.Visible = true;
    }

    private void classicButton3_Click( object sender, EventArgs e )
    {
      this.buttonPanel1.StratDisplay = 2;
      this.buttonPanel1.Visible = true;
    }

    private void classicButton5_Click( object sender, EventArgs e )
    {
      this.buttonPanel1.StratDisplay = 3;
      this.buttonPanel1.Visible = true;
    }

    private void InitializeComponent()
    {
      this.classicButton1 = new PRIRORA.Controls.ClassicButton();
      this.classicButton2 = new PRIRORA.Controls.ClassicButton();
      this.classicButton3 = new PRIRORA.Controls.ClassicButton();
      this.classicButton4 = new PRIRORA.Controls.ClassicButton();
      this.buttonPanel1 = new PRIRORA.Controls.ButtonPanel();
      this.customLabel1 = new PRIRORA.Controls.CustomLabel();
      this.classicButton5 = new PRIRORA.Controls.ClassicButton();
      this.SuspendLayout();
      // 
      // classicButton1
      // 
      this.classicButton1.AutoScaleDimensions = new System.Drawing.SizeF( 0F, 0F );
      this.classicButton1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.classicButton1.AutoScroll = false;
      this.classicButton1.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
      this.classicButton1.AutoScrollPosition = new System.Drawing.Point( 0, 0 );
      this.classicButton1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.classicButton1.Location = new System.Drawing.Point( 20, 375 );
      this.classicButton1.Name = "classicButton1";
      this.classicButton1.Size = new System.Drawing.Size( 100, 49 );
      this.classicButton1.TabIndex = 0;
      this.classicButton1.Text = "0";
      this.classicButton1.UsesTheme = true;
      this.classicButton1.Click += new System.EventHandler( this.classicButton1_Click );
      // 
      // classicButton2
      // 
      this.classicButton2.AutoScaleDimensions = new System.Drawing.SizeF( 0F, 0F );
      this.classicButton2.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.classicButton2.AutoScroll = false;
      this.classicButton2.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
      this.classicButton2.AutoScrollPosition = new System.Drawing.Point( 0, 0 );
      this.classicButton2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.classicButton2.Location = new System.Drawing.Point( 126, 375 );
      this.classicButton2.Name = "classicButton2";
      this.classicButton2.Size = new System.Drawing.Size( 75, 49 );
      this.classicButton2.TabIndex = 0;
      this.classicButton2.Text = "1";
      this.classicButton2.UsesTheme = true;
      this.classicButton2.Click += new System.EventHandler( this.classicButton2_Click );
      // 
      // classicButton3
      // 
      this.classicButton3.AutoScaleDimensions = new System.Drawing.SizeF( 0F, 0F );
      this.classicButton3.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.classicButton3.AutoScroll = false;
      this.classicButton3.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
      this.classicButton3.AutoScrollPosition = new System.Drawing.Point( 0, 0 );
      this.classicButton3.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.classicButton3.Location = new System.Drawing.Point( 221, 375 );
      this.classicButton3.Name = "classicButton3";
      this.classicButton3.Size = new System.Drawing.Size( 87, 49 );
      this.classicButton3.TabIndex = 0;
      this.classicButton3.Text = "2";
      this.classicButton3.UsesTheme = true;
      this.classicButton3.Click += new System.EventHandler( this.classicButton3_Click );
      // 
      // classicButton4
      // 
      this.classicButton4.AutoScaleDimensions = new System.Drawing.SizeF( 0F, 0F );
      this.classicButton4.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.classicButton4.AutoScroll = false;
      this.classicButton4.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
      this.classicButton4.AutoScrollPosition = new System.Drawing.Point( 0, 0 );
      this.classicButton4.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.classicButton4.Location = new System.Drawing.Point( 479, 388 );
      this.classicButton4.Name = "classicButton4";
      this.classicButton4.Size = new System.Drawing.Size( 131, 49 );
      this.classicButton4.TabIndex = 0;
      this.classicButton4.Text = "reset";
      this.classicButton4.UsesTheme = true;
      this.classicButton4.Click += new System.EventHandler( this.classicButton4_Click );
      // 
      // buttonPanel1
      // 
      this.buttonPanel1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular );
      this.buttonPanel1.Location = new System.Drawing.Point( 20, 3 );
      this.buttonPanel1.Name = "buttonPanel1";
      this.buttonPanel1.Size = new System.Drawing.Size( 590, 353 );
      this.buttonPanel1.TabIndex = 1;
      this.buttonPanel1.Visible = false;
      // 
      // customLabel1
      // 
      this.customLabel1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular );
      this.customLabel1.Location = new System.Drawing.Point( 479, 359 );
      this.customLabel1.Name = "customLabel1";
      this.customLabel1.Size = new System.Drawing.Size( 131, 23 );
      this.customLabel1.TabIndex = 2;
      // 
      // classicButton5
      // 
      this.classicButton5.AutoScaleDimensions = new System.Drawing.SizeF( 0F, 0F );
      this.classicButton5.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.classicButton5.AutoScroll = false;
      this.classicButton5.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
      this.classicButton5.AutoScrollPosition = new System.Drawing.Point( 0, 0 );
      this.classicButton5.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.classicButton5.Location = new System.Drawing.Point( 329, 375 );
      this.classicButton5.Name = "classicButton5";
      this.classicButton5.Size = new System.Drawing.Size( 131, 49 );
      this.classicButton5.TabIndex = 0;
      this.classicButton5.Text = "3";
      this.classicButton5.UsesTheme = true;
      this.classicButton5.Click += new System.EventHandler( this.classicButton5_Click );
      // 
      // Main2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size( 638, 455 );
      this.Controls.Add( this.customLabel1 );
      this.Controls.Add( this.buttonPanel1 );
      this.Controls.Add( this.classicButton4 );
      this.Controls.Add( this.classicButton5 );
      this.Controls.Add( this.classicButton3 );
      this.Controls.Add( this.classicButton2 );
      this.Controls.Add( this.classicButton1 );
      this.Name = "Main2";
      this.Text = "Main2";
      this.ResumeLayout( false );
    }
  }
}
