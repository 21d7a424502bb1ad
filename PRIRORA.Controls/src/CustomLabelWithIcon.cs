/*
 * A composite control that shows an icon beside a text label and lays both out whenever it is
 * resized. Most properties forward to the child Icon or CustomLabel. Mouse and click events on
 * either child are raised again as this control's own events. OnResize derives the padding, the
 * square icon size and the label width from the current size, and it widens the control when the
 * text would not fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls {
	public class CustomLabelWithIcon : ABS_CustomControl {
		#region VARIABLES
		private IContainer components = null;

		private CustomLabel label;
		private Icon icon;

		protected SizeF iconRatio = new SizeF();
		protected bool isPartOfButton = false;
		protected bool hasShadow = false;
		#endregion

		#region CONSTRUCTORS
		public CustomLabelWithIcon() : base() {
			// Important Notes for Graphics Designers
			// 1. Font format should be (Font, Size, Bold | Regular)
			// 2. IconRatio should be between 0 and 1 (Percentage of icon in CustomLabelWithIcon)

			InitializeComponent();
			// Both children are created by InitializeComponent, and Parent is assigned again after
			// it.
			Icon.Parent = this;
			Label.Parent = this;

			// Personalisation
			Label.TextAlignment = TextAlignment.CenterLeft;

			// Transfert event from child controls to parent controls
			Label.MouseDown += OnChildMouseDown;
			// Without this forwarding, clicks that land on a child would never reach handlers
			// attached to this control.
			Label.MouseUp += OnChildMouseUp;
			Label.Click += OnChildClick;
			Label.DoubleClick += OnChildDoubleClick;
			Icon.MouseDown += OnChildMouseDown;
			Icon.MouseUp += OnChildMouseUp;
			Icon.Click += OnChildClick;
			Icon.DoubleClick += OnChildDoubleClick;
		}
		#endregion

		#region PROPERTIES
		[Browsable(true), Category("Scale"), DisplayName("UsesTheme"),
		Description("Enable the use of Theme."), DefaultValue(false)]
		public new bool UsesTheme {
			get { return base.UsesTheme; }
			set {
				// The new modifier hides the base property, so the value reaches the children only
				// when it is set through this type.
				base.UsesTheme = value;
				Icon.UsesTheme = value;
				Label.UsesTheme = value;
			}
		}

		[Browsable(false)]
		public CustomLabel Label {
			get { return label; }
			set { label = value; }
		}

		[Browsable(true), Category("Appearance"), DisplayName("HasShadow"),
		Description("Enable the presence of a shadow."), DefaultValue(false)]
		public bool HasShadow {
			get { return hasShadow; }
			set {
				hasShadow = value;
				Label.HasShadow = value;
				Icon.HasShadow = value;
			}
		}

		[Browsable(false)]
		public Icon Icon {
			get { return icon; }
			set { icon = value; }
		}

		[Browsable(true), Category("Appearance"), DisplayName("IconRatio"),
		Description("Ratio of the icon in CustomLabelWithIcon."), DefaultValue(0.45f)]
		public float IconRatio {
			get { return icon.IconRatio; }
			set { icon.IconRatio = value; }
		}

		[Browsable(true), Category("Appearance"), DisplayName("IsPartOfButton"),
		Description("Control has to be a part of a ICustomButton object."), DefaultValue(false)]
		public bool IsPartOfButton {
			get { return isPartOfButton; }
			set {
				isPartOfButton = value;
				Label.IsPartOfButton = value;
				Icon.IsPartOfButton = value;
			}
		}

		[Browsable(true), Category("Appearance"), DisplayName("TextAlignment"),
		Description("Alignment of the text."), DefaultValue(TextAlignment.CenterLeft)]
		public TextAlignment TextAlignment {
			get { return Label.TextAlignment; }
			set { Label.TextAlignment = value; }
		}

		[Browsable(true), Category("Appearance"), DisplayName("IconAlignment"),
		Description("Alignment of the Icon."), DefaultValue(TextAlignment.CenterCenter)]
		public TextAlignment IconAlignment {
			get { return Icon.TextAlignment; }
			set { Icon.TextAlignment = value; }
		}

		[Browsable(true), Category("Appearance"), DisplayName("IconFrame"),
		Description("Frame surrounding the icon."), DefaultValue(FrameStyle.None)]
		public FrameStyle IconFrameStyle {
			get { return icon.FrameStyle; }
			set {
				icon.FrameStyle = value;
				// Relayout is needed because the icon area depends on the frame style; see the
				// icon visibility test in OnResize.
				OnResize(new EventArgs());
			}
		}

		[Browsable(true), Category("Appearance"), DisplayName("IconChar"),
		Description("Icon to use."), DefaultValue(IconCharset.None)]
		public IconCharset IconChar {
			get { return icon.IconChar; }
			set { icon.IconChar = value; }
		}

		public override string Text {
			get { return label.Text; }
			set {
				label.Text = value;
				if (Tools.IsInDesignMode(this))
					InvokeResize();
			}
		}

		/// <summary>
		/// Get or set the font used to display text on the CustomLabelWithIcon
		/// </summary>
		/// <value>An object of type Font representing the font</value>
		public override Font Font {
			// The getter returns the label's font, while the setter updates both the base font and
			// the label.
			get { return label.Font; }
			set {
				base.Font = value;
				label.Font = value;

				if (Tools.IsInDesignMode(this)) {
					label.Refresh();
				}
			}
		}

		public override Color ForeColor {
			set {
				// The getter is not overridden, so reading ForeColor still returns the base value,
				// not these child colours.
				LabelForeColor = value;
				IconForeColor = value;
				IconFrameColor = value;

				if (Tools.IsInDesignMode(this)) {
					Refresh();
				}
			}
		}

		public Color LabelForeColor {
			get { return label.ForeColor; }
			set { label.ForeColor = value; }
		}

		public Color LabelBackColor {
			get { return label.BackColor; }
			set { label.BackColor = value; }
		}

		public Color IconForeColor {
			get { return icon.ForeColor; }
			set { icon.ForeColor = value; }
		}

		public Color IconBackColor {
			get { return icon.BackColor; }
			set { icon.BackColor = value; }
		}

		public Color IconFrameColor {
			get { return icon.FrameColor; }
			set { icon.FrameColor = value; }
		}
		#endregion

		#region METHODS
		private void InitializeComponent() {
			this.label = new CustomLabel();
			this.icon = new Icon();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.BackColor = Color.Transparent;
			this.label.Font = new Font("Arial", 11F, FontStyle.Regular);
			this.label.ForeColor = Color.FromArgb(216, 192, 216);
			this.label.HasShadow = false;
			this.label.HierarchyUI = HierarchyUI.Primary;
			this.label.IsPartOfButton = false;
			this.label.Location = new Point(57, 3);
			this.label.Name = "label";
			this.label.Size = new Size(144, 47);
			this.label.TabIndex = 1;
			this.label.TextAlignment = TextAlignment.CenterCenter;
			this.label.TextDesignerOnly = "Label";
			this.label.UsesTheme = false;
			// 
			// icon
			// 
			this.icon.BackColor = Color.Transparent;
			this.icon.Font = new Font("FontAwesome", 10F, FontStyle.Regular);
			this.icon.ForeColor = Color.FromArgb(95, 58, 95);
			this.icon.FrameColor = Color.FromArgb(0, 0, 0);
			this.icon.FrameStyle = FrameStyle.Circle;
			this.icon.HasShadow = true;
			this.icon.HierarchyUI = HierarchyUI.Primary;
			this.icon.IconChar = IconCharset.Default;
			this.icon.IconRatio = 0.45F;
			this.icon.IsPartOfButton = false;
			this.icon.Location = new Point(3, 3);
			this.icon.Name = "icon";
			this.icon.Size = new Size(48, 47);
			this.icon.TabIndex = 4;
			this.icon.TextAlignment = TextAlignment.CenterCenter;
			this.icon.TextDesignerOnly = "\uF12A";
			this.icon.UsesTheme = false;
			// 
			// CustomLabelWithIcon
			//              
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.icon);
			this.Controls.Add(this.label);
			this.Name = "CustomLabelWithIcon";
			this.Size = new Size(204, 52);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Mirror methods for child controls
		protected void OnChildMouseDown(object sender, MouseEventArgs e) {
			// Raises this control's event with the child's arguments, so mouse coordinates stay
			// relative to the child that was hit.
			OnMouseDown(e);
		}
		protected void OnChildMouseUp(object sender, MouseEventArgs e) {
			OnMouseUp(e);
		}
		protected void OnChildClick(object sender, EventArgs e) {
			OnClick(e);
		}
		protected void OnChildDoubleClick(object sender, EventArgs e) {
			OnDoubleClick(e);
		}

		protected override void OnResize(EventArgs e) {
			// Setting Size further down can raise Resize again while lockResize is still true.
			lockResize = true;
			base.OnResize(e);

			// Scale the padding for icon and text.
			Padding = new Padding(Convert.ToInt32(Math.Min((float)Width / 10, (float)Height / 10)));

			Size iconSize = new Size();
			Size labelSize = new Size();
			Point iconLocation = new Point();
			Point labelLocation = new Point();
			int labelWidth = 0;
			// For the default 204×52 size, the padding is min(20.4, 5.2), which rounds to 5, so
			// height is 52 - 5 - 5 = 42.
			int height = Convert.ToInt32(Size.Height - Padding.Top - Padding.Bottom);

			// && binds tighter than ||, so the icon gets space if it has a character, or if it has
			// a frame together with a colour that is not fully transparent. Otherwise its size is
			// 0×0.
			if (Icon.IconChar != IconCharset.None || Icon.FrameStyle != FrameStyle.None
				&& (ForeColor.A != 0 || Icon.FrameColor.A != 0)) {
				iconSize.Height = height;
				iconSize.Width = height;
			}
			else {
				iconSize.Height = 0;
				iconSize.Width = 0;
			}

			// The icon starts at the left padding. If the label is transparent or empty, the icon
			// is centred instead: at 204×52 that gives (142 + 10) / 2 + 5 = 81, and the label
			// keeps size 0×0.
			iconLocation.X = Padding.Left;
			// Vertically centred: 52 / 2 - 42 / 2 = 5.
			iconLocation.Y = Convert.ToInt32(Size.Height / 2 - iconSize.Height / 2);

			// 204 - 42 - 10 - 5 - 5 = 142 for the label.
			labelWidth = Width - iconSize.Width - iconSize.Width / 4 - Padding.Left - Padding.Right;

			// Nothing to show or no printing: Print in the middle
			if (LabelForeColor.A == 0 || Label.Text == string.Empty)
				iconLocation.X = (labelWidth + iconSize.Width / 4) / 2 + Padding.Left;

			else {
				Label.MinSize = DrawingExtended.MeasureString(
					CreateGraphics(), Label.Text, Label.Font, Size);

				// Min Size to avoid troncated string
				if (labelWidth < Label.MinSize.Width) {
					labelSize.Width = Label.MinSize.Width;
					// The control grows to fit the measured text. A 160-pixel text gives 160 + 42
					// + 10 + 5 + 5 = 222 in width, and the new Size triggers a resize.
					Size = new Size(Label.MinSize.Width + iconSize.Width + iconSize.Width / 4 + Padding.Left + Padding.Right, Height);
				}
				else {
					labelSize.Width = labelWidth;
				}
				labelSize.Height = height;

				// The gap between icon and label is a quarter of the icon width: 5 + 42 + 10 = 57.
				labelLocation.X = Padding.Left + iconSize.Width + iconSize.Width / 4;
				labelLocation.Y = Convert.ToInt32(Size.Height / 2 - labelSize.Height / 2);
			}

			Icon.Location = iconLocation;
			Icon.Size = iconSize;

			Label.Location = labelLocation;
			Label.Size = labelSize;

			lockResize = false;
			Invalidate();
		}

		public void MinResize(bool widthResize, bool heightResize) {
			// The control shrinks by the label's shrink minus 5. A label going from 144 to 100
			// gives a delta of 139 - 100 = 39, so a width of 204 becomes 165.
			int deltaWidth = label.Width - 5;
			int deltaHeight = label.Height;

			label.MinResize(widthResize, heightResize);

			deltaWidth -= label.Width;
			deltaHeight -= label.Height;

			int width = widthResize ? Width - deltaWidth : Width;
			int height = heightResize ? Height - deltaHeight : Height;
			Size = new Size(width, height);
		}
		#endregion
	}
}
