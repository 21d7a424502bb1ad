/*
 * A keypad control that puts itself inside its own form, which has no control box, so it can run
 * as a modal dialog. The constructor adds the control to dialog. ShowDialog sets dialogMode and
 * runs the form. The Enter and Cancel buttons lead to the virtual OnEnter and OnCancel, which
 * close the form only in dialog mode and store the result that ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls {
	public class ABS_Keypad : ABS_CustomControl, IKeypad {
		#region VARIABLES
		private IContainer components = null;

		protected ClassicButton enterButton;
		protected ClassicButton cancelButton;

		protected CustomForm dialog = new CustomForm();
		protected System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.Cancel;
		protected bool dialogMode;
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// InitializeComponent must run first, because the buttons it creates are the ones the
		/// handlers below attach to.
		/// </summary>
		public ABS_Keypad() : base() {
			InitializeComponent();
			dialog.Controls.Add(this);
			dialog.ControlBox = false;

			enterButton.Click += OnClick_enterButton;
			enterButton.HierarchyUI = HierarchyUI.Primary;
			cancelButton.Click += OnClick_cancelButton;
			cancelButton.HierarchyUI = HierarchyUI.Primary;
		}
		#endregion

		#region PROPERTIES
		public event AnswerGivenEventHandler AnswerGiven;

		public delegate void AnswerGivenEventHandler();
		#endregion

		#region METHODS
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.enterButton = new ClassicButton();
			this.cancelButton = new ClassicButton();
			this.SuspendLayout();
			// 
			// enterButton
			// 
			this.enterButton.CornerRadius = 3;
			this.enterButton.DeltaShadowLuminosity = 20;
			this.enterButton.HierarchyUI = HierarchyUI.Primary;
			this.enterButton.IsFontSizeAdaptable = false;
			this.enterButton.IsPressed = false;
			this.enterButton.IsSelected = false;
			this.enterButton.Location = new System.Drawing.Point(10, 3);
			this.enterButton.MaxDeltaGradient = 15;
			this.enterButton.Name = "enterButton";
			this.enterButton.RatioTextArea = 0.75F;
			this.enterButton.ShadowHeigth = 2;
			this.enterButton.Size = new System.Drawing.Size(154, 54);
			this.enterButton.TabIndex = 1;
			this.enterButton.Text = "Enter";
			this.enterButton.UsesTheme = true;
			// 
			// cancelButton
			// 
			this.cancelButton.CornerRadius = 3;
			this.cancelButton.DeltaShadowLuminosity = 20;
			this.cancelButton.HierarchyUI = HierarchyUI.Primary;
			this.cancelButton.IsFontSizeAdaptable = false;
			this.cancelButton.IsPressed = false;
			this.cancelButton.IsSelected = false;
			this.cancelButton.Location = new System.Drawing.Point(192, 3);
			this.cancelButton.MaxDeltaGradient = 15;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.RatioTextArea = 0.75F;
			this.cancelButton.ShadowHeigth = 2;
			this.cancelButton.Size = new System.Drawing.Size(154, 54);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UsesTheme = true;
			// 
			// ABS_Keypad
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.enterButton);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.Name = "ABS_Keypad";
			this.Size = new System.Drawing.Size(410, 87);
			this.UsesTheme = true;
			this.ResumeLayout(false);
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Keeps the hosting form's client area equal to the keypad, so resizing the keypad
			// resizes the dialog.
			dialog.ClientSize = ClientSize;
		}

		protected void OptimizeDialog() {
			// Showing and then hiding creates the form's window once without leaving it visible.
			dialog.Show();
			dialog.Hide();
		}

		public System.Windows.Forms.DialogResult ShowDialog() {
			// Reset before every run, so a form closed without pressing Enter reports Cancel.
			dialogResult = System.Windows.Forms.DialogResult.Cancel;
			dialogMode = true;
			dialog.Location = new System.Drawing.Point(0, 0);

			dialog.ShowDialog();

			dialogMode = false;

			return dialogResult;
		}

		public virtual void GetAnswer() {

		}

		protected virtual void OnEnter() {
			if (dialogMode) {
				dialog.Close();
			}
			// Subscribers run while dialogResult still holds its previous value; it becomes OK
			// only after they return.
			if (AnswerGiven != null) {
				AnswerGiven();
			}

			dialogResult = System.Windows.Forms.DialogResult.OK;
		}

		protected virtual void OnCancel() {
			if (dialogMode) {
				dialog.Close();
			}
			dialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		protected void OnClick_enterButton(object sender, EventArgs e) {
			OnEnter();
		}

		protected void OnClick_cancelButton(object sender, EventArgs e) {
			OnCancel();
		}
		#endregion
	}
}
