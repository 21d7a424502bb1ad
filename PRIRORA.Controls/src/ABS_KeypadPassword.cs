/*
 * Collects up to four digits from the keypad and shows one per password field. The digits are kept
 * in entered, which only SetEntered changes; it rewrites all four fields each time. ShowDialog
 * clears the entry before each showing, so earlier input never carries over. After OK, GetAnswer
 * tests the digits against the engineer password and then the user password, while ShowDial
 * returns the digits themselves. The fields and keys are built in code by CreateField and
 * CreateButton, and the constructor wires the keys to their handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls {
	/// <summary>
	/// Keypad for a four digit password: four password fields, the digit keys, clear, back, enter
	/// and cancel. The account a password opens is the answer. The subclasses only lay the keys
	/// out.
	/// </summary>
	public class ABS_KeypadPassword : ABS_Keypad, IKeypadPassword {
		#region VARIABLES
		private IContainer components = null;

		protected EditableLabel passwordField1;
		protected EditableLabel passwordField2;
		protected EditableLabel passwordField3;
		protected EditableLabel passwordField4;

		protected ClassicButton button0;
		protected ClassicButton button1;
		protected ClassicButton button2;
		protected ClassicButton button3;
		protected ClassicButton button4;
		protected ClassicButton button5;
		protected ClassicButton button6;
		protected ClassicButton button7;
		protected ClassicButton button8;
		protected ClassicButton button9;
		protected ClassicButton clearButton;
		protected ClassicButton backButton;

		/// <summary>The digits typed so far, at most one per field.</summary>
		private string entered = string.Empty;
		#endregion

		#region CONSTRUCTORS
		public ABS_KeypadPassword()
			: base() {
			InitializeComponent();
			dialog.Text = "Password";

			// Each digit key appends its own Text, so a key's label is the digit it types.
			foreach (ClassicButton digit in new ClassicButton[] { button0, button1, button2, button3, button4, button5, button6, button7, button8, button9 }) {
				digit.Click += OnClick_digitButton;
			}
			// Clear and back are created with empty text, so these icons are all they show.
			clearButton.Icon = IconCharset.Eraser;
			clearButton.Click += OnClick_clearButton;
			backButton.Icon = IconCharset.LongArrowLeft;
			backButton.Click += OnClick_backButton;
		}
		#endregion

		#region METHODS
		/// <summary>
		/// Asks for the password; Cancel, or a password of neither account, gives None.
		/// </summary>
		public AccountType ShowDialog(Password userPassword, Password engineerPassword) {
			if (ShowDialog() != System.Windows.Forms.DialogResult.OK) {
				return AccountType.None;
			}
			return GetAnswer(userPassword, engineerPassword);
		}

		/// <summary>
		/// The account the typed password opens; the engineer's is checked first.
		/// </summary>
		public AccountType GetAnswer(Password userPassword, Password engineerPassword) {
			// If the entry matches both passwords, the engineer account is returned because it is
			// tested first.
			if (engineerPassword.Matches(entered)) {
				return AccountType.Engineer;
			}
			if (userPassword.Matches(entered)) {
				return AccountType.User;
			}
			return AccountType.None;
		}

		/// <summary>
		/// Asks for a code and gives the digits typed, or an empty string on Cancel.
		/// </summary>
		public string ShowDial() {
			return ShowDialog() == System.Windows.Forms.DialogResult.OK ? entered : string.Empty;
		}

		/// <summary>
		/// Every dialog starts with empty fields.
		/// </summary>
		public new System.Windows.Forms.DialogResult ShowDialog() {
			// This method hides the base ShowDialog rather than overriding it, so a call made
			// through a base-typed reference skips the clearing.
			SetEntered(string.Empty);
			return base.ShowDialog();
		}

		private void SetEntered(string value) {
			entered = value;
			EditableLabel[] fields = { passwordField1, passwordField2, passwordField3, passwordField4 };
			for (int i = 0; i < fields.Length; i++) {
				// Field i shows the digit at position i, or is left blank. For example, entered
				// "27" puts 2 and 7 in the first two fields and clears the last two.
				fields[i].Text = i < entered.Length ? entered.Substring(i, 1) : string.Empty;
			}
		}

		protected void OnClick_digitButton(object sender, EventArgs e) {
			// Digits after the fourth are ignored, so entered never has more characters than there
			// are fields.
			if (entered.Length < 4) {
				SetEntered(entered + ((ClassicButton)sender).Text);
			}
		}

		protected void OnClick_clearButton(object sender, EventArgs e) {
			SetEntered(string.Empty);
		}

		protected void OnClick_backButton(object sender, EventArgs e) {
			// The guard makes Back on an empty entry do nothing, since Substring would otherwise
			// be given a length of -1.
			if (entered.Length > 0) {
				SetEntered(entered.Substring(0, entered.Length - 1));
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private EditableLabel CreateField(int index) {
			EditableLabel field = new EditableLabel();
			field.IsPassword = true;
			field.ReadOnly = true;
			field.IsFontSizeAdaptable = false;
			// Fields are placed 78 px apart, at x = 10, 88, 166 and 244. Each is 70 wide, which
			// leaves an 8 px gap.
			field.Location = new Point(10 + 78 * index, 13);
			field.Name = "passwordField" + (index + 1);
			field.Size = new Size(70, 50);
			field.UsesTheme = true;
			Controls.Add(field);
			return field;
		}

		private ClassicButton CreateButton(string name, string text, int x, int y) {
			ClassicButton button = new ClassicButton();
			button.Font = new Font("Tahoma", 14F, FontStyle.Bold);
			button.HierarchyUI = HierarchyUI.Primary;
			button.Location = new Point(x, y);
			button.Name = name;
			button.Size = new Size(70, 50);
			button.Text = text;
			button.UsesTheme = true;
			Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Keys sit in two rows of five on the same 78 px step as the fields. enterButton and
		/// cancelButton come from the base class and are only moved here.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			this.passwordField1 = CreateField(0);
			this.passwordField2 = CreateField(1);
			this.passwordField3 = CreateField(2);
			this.passwordField4 = CreateField(3);
			this.button1 = CreateButton("button1", "1", 10, 76);
			this.button2 = CreateButton("button2", "2", 88, 76);
			this.button3 = CreateButton("button3", "3", 166, 76);
			this.button4 = CreateButton("button4", "4", 244, 76);
			this.button5 = CreateButton("button5", "5", 322, 76);
			this.button6 = CreateButton("button6", "6", 10, 132);
			this.button7 = CreateButton("button7", "7", 88, 132);
			this.button8 = CreateButton("button8", "8", 166, 132);
			this.button9 = CreateButton("button9", "9", 244, 132);
			this.button0 = CreateButton("button0", "0", 322, 132);
			this.backButton = CreateButton("backButton", string.Empty, 88, 188);
			this.clearButton = CreateButton("clearButton", string.Empty, 244, 188);
			// 
			// enterButton
			// 
			this.enterButton.Location = new Point(400, 128);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new Point(400, 13);
			// 
			// ABS_KeypadPassword
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Name = "ABS_KeypadPassword";
			this.Size = new Size(564, 248);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
