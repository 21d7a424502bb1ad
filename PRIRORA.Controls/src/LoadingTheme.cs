/*
 * A borderless white form, sized like LoadTheme.Before, that shows a loading pattern and can be
 * closed from any thread.
 */
using System.Drawing;
using System.Windows.Forms;
using PRIRORA.Controls;

namespace PRIRORA.Controls
{
	public partial class LoadingTheme : Form
	{

		public LoadingTheme()
		{
			this.InitializeComponent();
			this.BackColor = System.Drawing.Color.White;
			this.Size = LoadTheme.Before.Size;
			ClientSize = Size;

			this.loadingPattern1.Location = new System.Drawing.Point(0, 0);
		}

		#region Invoke


		public void InvokeClose()
		{
			if (this.InvokeRequired)
			{
				// Other threads re-run this method on the UI thread and wait for it.
				this.Invoke(new DgVV(this.InvokeClose));
				return;
			}

			this.Close();
		}

		#endregion


		private delegate void DgVV();



	}
}
