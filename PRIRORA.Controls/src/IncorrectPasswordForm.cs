/*
 * A fixed-size themed dialog that closes itself when its OK button is clicked.
 */
using System;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
	public partial class IncorrectPasswordForm : CustomForm
	{
		#region Initialize

		/// <summary>
		/// Initialize member variables.
		/// </summary>
		public IncorrectPasswordForm()
		{
			InitializeComponent();


			// okButton's DialogResult is left at None, so this handler is what dismisses the form.
			this.okButton.Click += OnClick_okButton;

			InvokeResize();
			//Non-resizable.
			this.UsesTheme = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
		}

		#endregion

		#region Events

		private void OnClick_okButton(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion


	}
}
