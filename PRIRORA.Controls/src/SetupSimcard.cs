/*
 * Edits a GPRS configuration object in place. The constructor loads the APN, username, password,
 * monthly SMS count and start day into editable fields. It then attaches handlers that write each
 * change straight back to the object, so there is no separate save step. The three text fields
 * share one text keypad and the two numeric fields share one number keypad. Both keypads start
 * hidden and sit in the same spot.
 */
using NORROTIA.Framework.Wrapper;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace PRIRORA.Controls
{
	public class SetupSimcard : CustomForm
	{
		private ConfigurationGprs gprs;
		private IContainer components = null;
		private CustomLabel lbAPN;
		private CustomLabel lbUsername;
		private CustomLabel lbPassword;
		private CustomLabel lbSMS;
		private CustomLabel lbDate;
		private ClassicButton btClose;
		private KeypadText keypadText;
		private KeypadNumber keypadNum;
		private EditableLabel lbAPNValue;
		private EditableLabel lbPasswordValue;
		private EditableLabel lbUsernameValue;
		private LinkableLabelNumUnit lnSMS;
		private LinkableLabelNumUnit lnDate;
		public SetupSimcard(ConfigurationGprs gprs)
		{
			this.InitializeComponent();
			// The object is held by reference, and every change handler writes into it.
			this.gprs = gprs;
			this.lbAPNValue.SetKeypad(this.keypadText);
			this.lbPasswordValue.SetKeypad(this.keypadText);
			this.lbUsernameValue.SetKeypad(this.keypadText);
			this.keypadNum.UsesTheme = true;
			this.keypadText.UsesTheme = true;
			// The initial values are assigned before any TextChanged or ValueChanged handler is
			// attached, so loading the form does not write back into gprs.
			this.lbAPNValue.Text = this.gprs.Apn;
			this.lbUsernameValue.Text = this.gprs.Login.Username;
			this.lbPasswordValue.Text = this.gprs.Login.Password;
			this.lbPasswordValue.IsPassword = true;
			this.lbPasswordValue.TextChanged += new EventHandler(this.BetPassword_TextChanged);
			this.lbAPNValue.TextChanged += new EventHandler(this.BetApn_TextChanged);
			this.lbUsernameValue.TextChanged += new EventHandler(this.BetUsername_TextChanged);
			this.lnSMS.SetKeypad(this.keypadNum);
			// The int is widened to double for the control, and the handlers cast it back.
			// ConvertingFactorFromBaseToUnit is 1.0, so the base value and the unit value are the
			// same.
			this.lnSMS.ValueInBase = (double)this.gprs.SmsAllocation;
			this.lnSMS.ValueChanged += new EventHandler(this.BenSmsAllocation_TextChanged);
			this.lnDate.SetKeypad(this.keypadNum);
			this.lnDate.ValueInBase = (double)this.gprs.StartDate;
			this.lnDate.ValueChanged += new EventHandler(this.BenStartDate_TextChanged);
			this.UsesTheme = true;
		}
		private void BenStartDate_TextChanged(object sender, EventArgs e)
		{
			// The cast drops any fraction: 15.0 becomes 15. The designer sets this field to
			// Precision 0 with a range of 1 to 31.
			this.gprs.StartDate = (int)this.lnDate.ValueInBase;
		}
		private void BenSmsAllocation_TextChanged(object sender, EventArgs e)
		{
			// The designer sets this field to Precision 0 with a range of 0 to 1000.
			this.gprs.SmsAllocation = (int)this.lnSMS.ValueInBase;
		}
		private void BetUsername_TextChanged(object sender, EventArgs e)
		{
			this.gprs.Login.Username = this.lbUsernameValue.Text;
		}
		private void BetApn_TextChanged(object sender, EventArgs e)
		{
			this.gprs.Apn = this.lbAPNValue.Text;
		}
		private void BetPassword_TextChanged(object sender, EventArgs e)
		{
			this.gprs.Login.Password = this.lbPasswordValue.Text;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// keypadText and keypadNum both sit at (216,3) with size 265x337 and start hidden, so they
		/// cover the same area.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbAPN = new CustomLabel();
			this.lbUsername = new CustomLabel();
			this.lbPassword = new CustomLabel();
			this.lbSMS = new CustomLabel();
			this.lbDate = new CustomLabel();
			this.btClose = new ClassicButton();
			this.keypadText = new KeypadText();
			this.keypadNum = new KeypadNumber();
			this.lbAPNValue = new EditableLabel();
			this.lbPasswordValue = new EditableLabel();
			this.lbUsernameValue = new EditableLabel();
			this.lnSMS = new LinkableLabelNumUnit();
			this.lnDate = new LinkableLabelNumUnit();
			base.SuspendLayout();
			this.lbAPN.BackColor = Color.Transparent;
			this.lbAPN.BaseHeight = 0;
			this.lbAPN.Font = new Font("Leelawadee", 9f, FontStyle.Bold);
			this.lbAPN.ForeColor = Color.FromArgb(128, 128, 128);
			this.lbAPN.HasShadow = false;
			this.lbAPN.HierarchyUI = HierarchyUI.Primary;
			this.lbAPN.IsFlat = true;
			this.lbAPN.IsPartOfButton = false;
			this.lbAPN.Location = new Point(3, 26);
			this.lbAPN.MinSize = new Rectangle(69, 17, 30, 16);
			this.lbAPN.MultiLine = false;
			this.lbAPN.Name = "lbAPN";
			this.lbAPN.Size = new Size(101, 50);
			this.lbAPN.TabIndex = 33;
			this.lbAPN.TextAlignment = TextAlignment.CenterRight;
			this.lbAPN.TextDesignerOnly = "APN";
			this.lbAPN.UseBaseHeight = false;
			this.lbAPN.UsesTheme = true;
			this.lbUsername.BackColor = Color.Transparent;
			this.lbUsername.BaseHeight = 0;
			this.lbUsername.Font = new Font("Leelawadee", 9f, FontStyle.Bold);
			this.lbUsername.ForeColor = Color.FromArgb(128, 128, 128);
			this.lbUsername.HasShadow = false;
			this.lbUsername.HierarchyUI = HierarchyUI.Primary;
			this.lbUsername.IsFlat = true;
			this.lbUsername.IsPartOfButton = false;
			this.lbUsername.Location = new Point(3, 82);
			this.lbUsername.MinSize = new Rectangle(32, 17, 67, 16);
			this.lbUsername.MultiLine = false;
			this.lbUsername.Name = "lbUsername";
			this.lbUsername.Size = new Size(101, 50);
			this.lbUsername.TabIndex = 34;
			this.lbUsername.TextAlignment = TextAlignment.CenterRight;
			this.lbUsername.TextDesignerOnly = "Username";
			this.lbUsername.UseBaseHeight = false;
			this.lbUsername.UsesTheme = true;
			this.lbPassword.BackColor = Color.Transparent;
			this.lbPassword.BaseHeight = 0;
			this.lbPassword.Font = new Font("Leelawadee", 9f, FontStyle.Bold);
			this.lbPassword.ForeColor = Color.FromArgb(128, 128, 128);
			this.lbPassword.HasShadow = false;
			this.lbPassword.HierarchyUI = HierarchyUI.Primary;
			this.lbPassword.IsFlat = true;
			this.lbPassword.IsPartOfButton = false;
			this.lbPassword.Location = new Point(3, 138);
			this.lbPassword.MinSize = new Rectangle(35, 17, 64, 16);
			this.lbPassword.MultiLine = false;
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Size = new Size(101, 50);
			this.lbPassword.TabIndex = 35;
			this.lbPassword.TextAlignment = TextAlignment.CenterRight;
			this.lbPassword.TextDesignerOnly = "Password";
			this.lbPassword.UseBaseHeight = false;
			this.lbPassword.UsesTheme = true;
			this.lbSMS.BackColor = Color.Transparent;
			this.lbSMS.BaseHeight = 0;
			this.lbSMS.Font = new Font("Leelawadee", 9f, FontStyle.Bold);
			this.lbSMS.ForeColor = Color.FromArgb(128, 128, 128);
			this.lbSMS.HasShadow = false;
			this.lbSMS.HierarchyUI = HierarchyUI.Primary;
			this.lbSMS.IsFlat = true;
			this.lbSMS.IsPartOfButton = false;
			this.lbSMS.Location = new Point(3, 194);
			this.lbSMS.MinSize = new Rectangle(0, 17, 99, 16);
			this.lbSMS.MultiLine = false;
			this.lbSMS.Name = "lbSMS";
			this.lbSMS.Size = new Size(101, 50);
			this.lbSMS.TabIndex = 36;
			this.lbSMS.TextAlignment = TextAlignment.CenterRight;
			this.lbSMS.TextDesignerOnly = "SMS per month";
			this.lbSMS.UseBaseHeight = false;
			this.lbSMS.UsesTheme = true;
			this.lbDate.BackColor = Color.Transparent;
			this.lbDate.BaseHeight = 0;
			this.lbDate.Font = new Font("Leelawadee", 9f, FontStyle.Bold);
			this.lbDate.ForeColor = Color.FromArgb(128, 128, 128);
			this.lbDate.HasShadow = false;
			this.lbDate.HierarchyUI = HierarchyUI.Primary;
			this.lbDate.IsFlat = true;
			this.lbDate.IsPartOfButton = false;
			this.lbDate.Location = new Point(3, 250);
			this.lbDate.MinSize = new Rectangle(31, 17, 68, 16);
			this.lbDate.MultiLine = false;
			this.lbDate.Name = "lbDate";
			this.lbDate.Size = new Size(101, 50);
			this.lbDate.TabIndex = 37;
			this.lbDate.TextAlignment = TextAlignment.CenterRight;
			this.lbDate.TextDesignerOnly = "Start Date";
			this.lbDate.UseBaseHeight = false;
			this.lbDate.UsesTheme = true;
			this.btClose.CornerRadius = 3;
			this.btClose.DeltaShadowLuminosity = 20;
			this.btClose.DialogResult = DialogResult.OK;
			this.btClose.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.btClose.HierarchyUI = HierarchyUI.Primary;
			this.btClose.IsFontSizeAdaptable = false;
			this.btClose.IsPressed = false;
			this.btClose.IsSelected = false;
			this.btClose.Location = new Point(384, 287);
			this.btClose.MaxDeltaGradient = 15;
			this.btClose.Name = "btClose";
			this.btClose.RatioTextArea = 0.75f;
			this.btClose.ShadowHeigth = 2;
			this.btClose.Size = new Size(97, 53);
			this.btClose.TabIndex = 38;
			this.btClose.Text = "Close";
			this.btClose.UsesTheme = true;
			this.keypadText.BackColor = Color.White;
			this.keypadText.DataType = NORROTIA.Framework.TouchScreenControl.eKTSType.Real;
			this.keypadText.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.keypadText.HierarchyUI = HierarchyUI.Primary;
			this.keypadText.IsFlat = true;
			this.keypadText.IsNumerical = false;
			this.keypadText.IsShifted = true;
			this.keypadText.Location = new Point(216, 3);
			this.keypadText.MaxLength = 32767;
			this.keypadText.Name = "keypadText";
			this.keypadText.PreviousValue = " ";
			this.keypadText.Size = new Size(265, 337);
			this.keypadText.TabIndex = 39;
			this.keypadText.TextDesignerOnly = " ";
			this.keypadText.UsesTheme = false;
			this.keypadText.Visible = false;
			this.keypadNum.BackColor = Color.White;
			this.keypadNum.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.keypadNum.HierarchyUI = HierarchyUI.Primary;
			this.keypadNum.IsFlat = true;
			this.keypadNum.Location = new Point(216, 3);
			this.keypadNum.Maximum = 0.0;
			this.keypadNum.Minimum = 0.0;
			this.keypadNum.Name = "keypadNum";
			this.keypadNum.Precision = 2;
			this.keypadNum.Size = new Size(265, 337);
			this.keypadNum.TabIndex = 40;
			this.keypadNum.TextDesignerOnly = "";
			this.keypadNum.UsesTheme = false;
			this.keypadNum.Value = 0.0;
			this.keypadNum.Visible = false;
			this.lbAPNValue.BackColor = Color.FromArgb(128, 128, 128);
			this.lbAPNValue.CornerRadius = 3;
			this.lbAPNValue.DeltaShadowLuminosity = 20;
			this.lbAPNValue.EditFrameWidth = 2;
			this.lbAPNValue.EditMode = false;
			this.lbAPNValue.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.lbAPNValue.HierarchyUI = HierarchyUI.Primary;
			this.lbAPNValue.IsFontSizeAdaptable = false;
			this.lbAPNValue.IsPassword = false;
			this.lbAPNValue.Location = new Point(110, 26);
			this.lbAPNValue.MaxDeltaGradient = 15;
			this.lbAPNValue.MaxLength = 32767;
			this.lbAPNValue.Name = "lbAPNValue";
			this.lbAPNValue.RatioTextArea = 0.75f;
			this.lbAPNValue.ReadOnly = false;
			this.lbAPNValue.ShadowHeigth = 2;
			this.lbAPNValue.Size = new Size(100, 50);
			this.lbAPNValue.TabIndex = 41;
			this.lbAPNValue.UsesTheme = true;
			this.lbPasswordValue.BackColor = Color.FromArgb(128, 128, 128);
			this.lbPasswordValue.CornerRadius = 3;
			this.lbPasswordValue.DeltaShadowLuminosity = 20;
			this.lbPasswordValue.EditFrameWidth = 2;
			this.lbPasswordValue.EditMode = false;
			this.lbPasswordValue.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.lbPasswordValue.HierarchyUI = HierarchyUI.Primary;
			this.lbPasswordValue.IsFontSizeAdaptable = false;
			this.lbPasswordValue.IsPassword = false;
			this.lbPasswordValue.Location = new Point(110, 138);
			this.lbPasswordValue.MaxDeltaGradient = 15;
			this.lbPasswordValue.MaxLength = 32767;
			this.lbPasswordValue.Name = "lbPasswordValue";
			this.lbPasswordValue.RatioTextArea = 0.75f;
			this.lbPasswordValue.ReadOnly = false;
			this.lbPasswordValue.ShadowHeigth = 2;
			this.lbPasswordValue.Size = new Size(100, 50);
			this.lbPasswordValue.TabIndex = 42;
			this.lbPasswordValue.UsesTheme = true;
			this.lbUsernameValue.BackColor = Color.FromArgb(128, 128, 128);
			this.lbUsernameValue.CornerRadius = 3;
			this.lbUsernameValue.DeltaShadowLuminosity = 20;
			this.lbUsernameValue.EditFrameWidth = 2;
			this.lbUsernameValue.EditMode = false;
			this.lbUsernameValue.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.lbUsernameValue.HierarchyUI = HierarchyUI.Primary;
			this.lbUsernameValue.IsFontSizeAdaptable = false;
			this.lbUsernameValue.IsPassword = false;
			this.lbUsernameValue.Location = new Point(110, 82);
			this.lbUsernameValue.MaxDeltaGradient = 15;
			this.lbUsernameValue.MaxLength = 32767;
			this.lbUsernameValue.Name = "lbUsernameValue";
			this.lbUsernameValue.RatioTextArea = 0.75f;
			this.lbUsernameValue.ReadOnly = false;
			this.lbUsernameValue.ShadowHeigth = 2;
			this.lbUsernameValue.Size = new Size(100, 50);
			this.lbUsernameValue.TabIndex = 42;
			this.lbUsernameValue.UsesTheme = true;
			this.lnSMS.BackColor = Color.FromArgb(128, 128, 128);
			this.lnSMS.BorderColor = Color.Blue;
			this.lnSMS.ConvertingFactorFromBaseToUnit = 1.0;
			this.lnSMS.CornerRadius = 3;
			this.lnSMS.DeltaShadowLuminosity = 20;
			this.lnSMS.EditFrameWidth = 2;
			this.lnSMS.EditMode = false;
			this.lnSMS.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.lnSMS.HierarchyUI = HierarchyUI.Primary;
			this.lnSMS.IsFontSizeAdaptable = false;
			this.lnSMS.Location = new Point(110, 194);
			this.lnSMS.MaxDeltaGradient = 15;
			this.lnSMS.Maximum = 1000.0;
			this.lnSMS.Minimum = 0.0;
			this.lnSMS.Name = "lnSMS";
			this.lnSMS.Precision = 0;
			this.lnSMS.RatioTextArea = 0.75f;
			this.lnSMS.ReadOnly = false;
			this.lnSMS.ShadowHeigth = 2;
			this.lnSMS.Size = new Size(100, 50);
			this.lnSMS.TabIndex = 43;
			this.lnSMS.Unit = "";
			this.lnSMS.UsesTheme = true;
			this.lnSMS.ValueInBase = 50.0;
			this.lnSMS.ValueInUnit = 50.0;
			this.lnDate.BackColor = Color.FromArgb(128, 128, 128);
			this.lnDate.BorderColor = Color.Blue;
			this.lnDate.ConvertingFactorFromBaseToUnit = 1.0;
			this.lnDate.CornerRadius = 3;
			this.lnDate.DeltaShadowLuminosity = 20;
			this.lnDate.EditFrameWidth = 2;
			this.lnDate.EditMode = false;
			this.lnDate.Font = new Font("Leelawadee", 10f, FontStyle.Bold);
			this.lnDate.HierarchyUI = HierarchyUI.Primary;
			this.lnDate.IsFontSizeAdaptable = false;
			this.lnDate.Location = new Point(110, 250);
			this.lnDate.MaxDeltaGradient = 15;
			this.lnDate.Maximum = 31.0;
			this.lnDate.Minimum = 1.0;
			this.lnDate.Name = "lnDate";
			this.lnDate.Precision = 0;
			this.lnDate.RatioTextArea = 0.75f;
			this.lnDate.ReadOnly = false;
			this.lnDate.ShadowHeigth = 2;
			this.lnDate.Size = new Size(100, 50);
			this.lnDate.TabIndex = 43;
			this.lnDate.Unit = "";
			this.lnDate.UsesTheme = true;
			this.lnDate.ValueInBase = 31.0;
			this.lnDate.ValueInUnit = 31.0;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			base.ClientSize = new Size(484, 343);
			base.Controls.Add(this.lnDate);
			base.Controls.Add(this.lnSMS);
			base.Controls.Add(this.lbUsernameValue);
			base.Controls.Add(this.lbPasswordValue);
			base.Controls.Add(this.lbAPNValue);
			base.Controls.Add(this.lbDate);
			base.Controls.Add(this.lbSMS);
			base.Controls.Add(this.lbPassword);
			base.Controls.Add(this.lbUsername);
			base.Controls.Add(this.lbAPN);
			base.Controls.Add(this.keypadNum);
			base.Controls.Add(this.keypadText);
			base.Controls.Add(this.btClose);
			this.Name = "SetupSimcard";
			this.Text = "Configure SIM card";
			base.ResumeLayout(false);
		}
	}
}
