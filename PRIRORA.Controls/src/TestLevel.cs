/*
 * A test form that moves a LevelPattern's value toward a target chosen in a NumericUpDown. The
 * constructor sets a maximum of 6000, starts both at 3000 and starts the timer. The up-down writes
 * the target into expectedValue, and each timer tick closes part of the remaining gap.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace PRIRORA.Controls
{
  public class TestLevel : Form
  {
    private IContainer components;

    private LevelPattern levelPattern1;
    private NumericUpDown numericUpDown1;
    private int expectedValue = 3000;
    private Timer timer1;

    public TestLevel()
    {
      InitializeComponent();
      this.levelPattern1.Max = 6000;
      this.numericUpDown1.Maximum = new decimal( 6000 );
      this.numericUpDown1.Value = new decimal( 3000 );
      this.levelPattern1.CurrentValue = 3000;
      // The timer starts only after both controls hold 3000, so the first tick finds no gap.
      this.timer1.Enabled = true;
    }

    private void numericUpDown1_ValueChanged( object sender, EventArgs e )
    {
      this.expectedValue = Convert.ToInt32( this.numericUpDown1.Value );
    }

    private void timer1_Tick( object sender, EventArgs e )
    {
      // Each tick moves a twentieth of the gap. From 3000 toward 5000 the first step is 100,
      // giving 3100.
      this.levelPattern1.CurrentValue = this.levelPattern1.CurrentValue + ( this.expectedValue - this.levelPattern1.CurrentValue ) / 20;
      // A gap strictly between -25 and 25 jumps straight to the target, so the approach ends
      // instead of taking ever smaller steps.
      if ( -25 < this.expectedValue - this.levelPattern1.CurrentValue && this.expectedValue - this.levelPattern1.CurrentValue < 25 )
      {
        this.levelPattern1.CurrentValue = this.expectedValue;
      }
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    ///   Erforderliche Methode für die Designerunterstützung.
    ///   Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
      this.timer1 = new System.Windows.Forms.Timer();
      this.levelPattern1 = new PRIRORA.Controls.LevelPattern();
      this.SuspendLayout();
      // 
      // numericUpDown1
      // 
      this.numericUpDown1.Increment = new decimal( new int[] {
            5,
            0,
            0,
            0} );
      this.numericUpDown1.Location = new System.Drawing.Point( 356, 122 );
      this.numericUpDown1.Name = "numericUpDown1";
      this.numericUpDown1.Size = new System.Drawing.Size( 214, 24 );
      this.numericUpDown1.TabIndex = 1;
      this.numericUpDown1.ValueChanged += new System.EventHandler( this.numericUpDown1_ValueChanged );

      this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
      // 
      // levelPattern1
      // 
      this.levelPattern1.BackColor = System.Drawing.Color.Thistle;
      this.levelPattern1.Location = new System.Drawing.Point( 80, 48 );
      this.levelPattern1.Name = "levelPattern1";
      this.levelPattern1.Size = new System.Drawing.Size( 132, 271 );
      this.levelPattern1.TabIndex = 0;
      this.levelPattern1.Text = "levelPattern1";
      // 
      // TestLevel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size( 638, 455 );
      this.Controls.Add( this.numericUpDown1 );
      this.Controls.Add( this.levelPattern1 );
      this.Name = "TestLevel";
      this.Text = "TExtLevel";
      this.ResumeLayout( false );
    }

    #endregion
  }
}
