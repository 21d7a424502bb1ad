using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls {
	/// <summary>
	/// Selectable item whose icon shows the unchecked, checked or pressed marker.
	/// </summary>
	public class ABS_SelectionItem : CustomLabelWithIcon {
		#region VARIABLES

		private IContainer components = null;

		protected IconCharset iconUnchecked;
		protected IconCharset iconPressed;
		protected IconCharset iconChecked;

		protected IconCharset stateIcon;
		protected bool allowMultipleSelection;
		protected bool isSelected;

		#endregion

		#region CONSTRUCTORS

		public ABS_SelectionItem()
			: base() {
			InitializeComponent();

			IconFrameStyle = FrameStyle.None;

			MouseDown += OnMouseDown;
			MouseUp += OnMouseUp;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Name of the group
		/// </summary>
		public string GroupName {
			// Throws if the item has no parent.
			get { return Parent.Name; }
		}

		/// <summary>
		/// Icon to be used as MarkerIcon
		/// </summary>
		[Browsable(true), Category("Appearance"), DisplayName("MarkerIcon"),
		Description("Icon to use."), DefaultValue(IconCharset.MarkerOff)]
		public IconCharset StateIcon {
			get { return stateIcon; }
			set {
				stateIcon = value;
				IconChar = stateIcon;
				Icon.Invalidate();
			}
		}

		/// <summary>
		/// Defines if item is selected or not
		/// </summary>
		[Browsable(false)]
		public bool IsSelected {
			get { return isSelected; }
			set {
				isSelected = value;
				StateIcon = IsSelected ? iconChecked : iconUnchecked;
			}
		}

		#endregion

		#region METHODS
		protected void OnMouseDown(object sender, MouseEventArgs e) {
			// The pressed marker is shown only until MouseUp, which sets the checked or unchecked
			// marker through IsSelected.
			StateIcon = iconPressed;
		}
		protected void OnMouseUp(object sender, MouseEventArgs e) {
			// With single selection, tapping a selected item keeps it selected.
			if (allowMultipleSelection) {
				IsSelected = !IsSelected;
			}
			else {
				IsSelected = true;
				foreach (Control c in Parent.Controls) {
					// Only siblings whose runtime type is exactly RadioButton are unselected.
					if (c.GetType() == typeof(RadioButton) && !c.Equals(this) &&
						((ABS_SelectionItem)c).IsSelected) {
						((ABS_SelectionItem)c).IsSelected = false;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// this
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Transparent;
			this.Name = "SelectionItem";
			this.Size = new Size(206, 41);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
