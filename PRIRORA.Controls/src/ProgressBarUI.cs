using System;
using System.Windows.Forms;




using PRIRORA.Controls;

namespace PRIRORA.Controls
{
	/// <summary>A window to show the progress of a running process.</summary>
	public partial class ProgressBarUI: CustomForm
	{
		/// <summary>Delegat for calling functions from outside the GUI.</summary>
		/// <param name="i">New value to be set.</param>
		public delegate void DgIV(int i);
		/// <summary>Delegat for calling functions from outside the GUI.</summary>
		/// <param name="s">String to be shown.</param>
		public delegate void DgSV(String s);
		/// <summary>Delegat for calling functions from outside the GUI.</summary>
		public delegate void DgVV();

		/// <summary>A common window to show the progress of a running process.</summary>
		public ProgressBarUI(): base()
		{
			#pragma warning disable 642
			this.InitializeComponent();
			this.UsesTheme = true;
			// The height depends on the platform and is set after InitializeComponent, so it
			// overrides the designer's client size.
			this.Height = NORROTIA.Framework.Toolbox.IsWindowsCe() ? 90 : 115;
			// Centred on the primary screen's working area, using the height chosen on the line
			// before.
			this.Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2, Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2);
			#pragma warning restore 642
		}

		/// <summary>Sets the maximum value of the progress bar.</summary>
		/// <param name="max">Maximum value to be set.</param>
		public void FcSetMaximum(int max)
		{
			// Called from another thread, the call is marshalled to the UI thread and blocks until
			// it ends; Invoke throws if the window handle does not exist yet.
			if ( this.InvokeRequired )	{
				DgIV d = new DgIV(FcSetMaximum);
				this.Invoke( d, new object[] { max } );
				return;
			}
			// Zero or a negative maximum falls back to 100.
			this.progressBar1.Maximum = max > 0 ? max : 100;
		}

		/// <summary>Increases the value by one.</summary>
		public void FcProgress()
		{
			FcProgress( 1 );
		}

		/// <summary>Increases the current value of the progress bar by i.</summary>
		/// <param name="i">Increasing value.</param>
		public void FcProgress( int i )
		{
			// Reads progressBar1.Value on the calling thread before marshalling.
			FcSetValue( this.progressBar1.Value + i );
		}

		/// <summary>Sets the value to i.</summary>
		/// <param name="i">Value to show.</param>
		public void FcSetValue( int i )
		{
			if ( this.InvokeRequired )	{
				DgIV d = new DgIV(FcSetValue);
				this.Invoke( d, new object[] { i } );
				return;
			}

			// Values above the maximum are clamped, but nothing stops negatives; ProgressBar
			// throws below its Minimum.
			if ( i >= this.progressBar1.Maximum ) {
				i = this.progressBar1.Maximum;
			}
			this.progressBar1.Value = i;
			// The label shows a count such as "3/10", not a percentage.
			this.label1.Text = i + "/" + this.progressBar1.Maximum;
		}
	}
}
