namespace PRIRORA.Controls
{
	[System.Diagnostics.DebuggerNonUserCode()]
	[System.Runtime.CompilerServices.CompilerGenerated()]
	public partial class CustomControl1 : System.Windows.Forms.Control
	{
		private System.ComponentModel.IContainer components;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
