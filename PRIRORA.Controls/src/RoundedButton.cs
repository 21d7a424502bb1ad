/*
 * Draws a rounded button with a darker shadow strip under its face. A hidden CustomLabelWithIcon
 * lays out the text and icon, and DrawBackground paints them. The style field holds separate
 * pressed and unpressed values. Getters pick a value by IsPressed or IsSelected, and setters write
 * both values. ChangeColor reloads the style from the theme, and OnResize rescales the text to fit
 * the height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls {
	public class RoundedButton : ABS_CustomButton {

		#region builder
		private System.ComponentModel.IContainer components;
		private CustomLabelWithIcon customLabelWithIcon1;
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			customLabelWithIcon1 = new CustomLabelWithIcon();
			SuspendLayout();
			// 
			// label
			// 
			label.Font = new Font("Arial", 10F, FontStyle.Regular);
			// 
			// icon
			// 
			icon.Font = new Font("FontAwesome", 7.483218F, FontStyle.Regular);
			icon.ForeColor = Color.FromArgb(0, 0, 0);
			// 
			// customLabelWithIcon1
			// 
			customLabelWithIcon1.TextAlignment = TextAlignment.CenterLeft;
			customLabelWithIcon1.BackColor = Color.Transparent;
			customLabelWithIcon1.Font = new Font("Arial", 11F, FontStyle.Regular);
			customLabelWithIcon1.ForeColor = Color.FromArgb(0, 0, 0);
			customLabelWithIcon1.HierarchyUI = HierarchyUI.Primary;
			customLabelWithIcon1.IconBackColor = Color.Transparent;
			customLabelWithIcon1.IconChar = IconCharset.Default;
			customLabelWithIcon1.IconForeColor = Color.FromArgb(0, 0, 0);
			customLabelWithIcon1.IconFrameColor = Color.FromArgb(0, 0, 0);
			customLabelWithIcon1.IconFrameStyle = FrameStyle.Circle;
			customLabelWithIcon1.IsPartOfButton = false;
			customLabelWithIcon1.LabelBackColor = Color.Transparent;
			customLabelWithIcon1.LabelForeColor = Color.FromArgb(0, 0, 0);
			customLabelWithIcon1.Location = new Point(0, 0);
			customLabelWithIcon1.Name = "customLabelWithIcon1";
			customLabelWithIcon1.Size = new Size(120, 37);
			customLabelWithIcon1.TabIndex = 0;
			customLabelWithIcon1.TextDesignerOnly = "Label";
			customLabelWithIcon1.UsesTheme = true;
			customLabelWithIcon1.Visible = false;
			// 
			// RoundedButton
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(customLabelWithIcon1);
			Name = "RoundedButton";
			Size = new Size(120, 40);
			MouseDown += new MouseEventHandler(InvokeMouseDown);
			MouseUp += new MouseEventHandler(InvokeMouseUp);
			ResumeLayout(false);
		}
		#endregion

		#region constructor

		/// <summary>
		/// Replaced as a whole by ChangeColor, so values set through the properties last only until
		/// the next theme change.
		/// </summary>
		private StyleRoundedButton style = new StyleRoundedButton();
		public RoundedButton():this(string.Empty) {
		} 
		
		/// <summary>
		/// The label and icon fields are swapped for the hidden child's own parts before Initialize
		/// runs, so settings such as Alignment reach the child's layout.
		/// </summary>
		public RoundedButton(string title) {
			InitializeComponent();

			customLabelWithIcon1.Location = new Point(0, 0);
			customLabelWithIcon1.IsPartOfButton = true; //use label from customLabelWithIcon
			customLabelWithIcon1.Visible = false;
			label = customLabelWithIcon1.Label;
			icon = customLabelWithIcon1.Icon;

			Initialize(title);
		}
		#endregion

		#region properties
		public TextAlignment Alignment {
			get {
				return label.TextAlignment;
			}
			set {
				label.TextAlignment = value;
			}
		}

		/// <summary>
		/// Both values get the same setting here, so pressed and unpressed radii differ only when a
		/// theme style supplies different values.
		/// </summary>
		public int CornerRadius {
			get {
				if (!IsPressed && !IsSelected)
					return style.CornerRadiusUnpressed;
				else
					return style.CornerRadiusPressed;
			}
			set {
				style.CornerRadiusPressed = value;
				style.CornerRadiusUnpressed = value;

				if (Tools.IsInDesignMode(this))
					Invalidate();
			}
		}
		public bool HasBorder {
			get {
				if (!IsPressed && !IsSelected)
					return style.HasBorderUnpressed;
				else
					return style.HasBorderPressed;
			}
			// A change is measured against the current state's HasBorder, and ShadowHeight moves
			// by one pixel to shift the label and icon: for example, 4 becomes 3 when a border is
			// turned on.
			set {
				if (HasBorder != value) {
					//move label and icon
					ShadowHeight = value ? ShadowHeight - 1 : ShadowHeight + 1;
				}
				base.HasBorder = value;
			}
		}
		public int ShadowHeight {
			get {
				if(!IsPressed && !IsSelected)
					return style.ShadowHeightUnpressed;
				else
					return style.ShadowHeightPressed;
			}
			set {
				style.ShadowHeightPressed = value;
				style.ShadowHeightUnpressed = value;

				if (Tools.IsInDesignMode(this))
					Invalidate();
			}
		}
		public GradientSettings GradientSettings {
			get {
				if (!IsPressed && !IsSelected)
					return style.GradientSettingsUnpressed;
				else
					return style.GradientSettingsPressed;
			}
			set {
				style.GradientSettingsPressed = value;
				style.GradientSettingsUnpressed = value;

			}
		}
		#endregion

		#region methods
		protected override void InvokeMouseDown(object sender, MouseEventArgs e) {
			OnMouseDown(sender, e);
		}
		protected override void InvokeMouseUp(object sender, MouseEventArgs e) {
			OnMouseUp(sender, e);
		}
		protected override void OnResize(EventArgs e) {

            // lockResize stays set while the body runs, so a nested resize is skipped, though
            // design mode bypasses the guard.
            if (!lockResize || Tools.IsInDesignMode(this)) {
                lockResize = true;
                base.OnResize(e);
                // Text scales with the face height, using integer division: Height 40 and
                // ShadowHeight 4 give i = 36, and 36 * 12 / 40 = 10 pt.
                int i = Height - ShadowHeight;
                customLabelWithIcon1.Font = new Font(label.Font.Name, i * 12 / 40, label.Font.Style); //change text size
                customLabelWithIcon1.Size = new Size(Width, i);
                lockResize = false;
                ResetImages();
                Invalidate();
            }
		}
        
        public override void ChangeColor() {
			base.ChangeColor();

			try {
				// The theme style is copied through the copy constructor, and any exception, such
				// as a missing style or one of the wrong type, falls back to the default style.
				style = new StyleRoundedButton((StyleRoundedButton)ThemeCollection.Instance.GetStyle(this.GetType(), HierarchyUI));
			} catch {
				style = new StyleRoundedButton();
			}
			j = style;

			Invalidate();
			ResetImages();
		}

		/// <summary>
		/// Drawing works in control coordinates shifted by -location. When the corners are rounded,
		/// the parent's look is painted first. color is BackColor 20 luminosity darker, and color2
		/// is darker by another 20.
		/// </summary>
		protected override void DrawBackground(Graphics graphics, Point location) {
			if (CornerRadius != 0)
                DrawingExtended.MakeImageTransparent(graphics, location, this);

			ColorHSL color = new ColorHSL(BackColor);
			color.SubstractLuminosity(20);
			ColorHSL color2 = new ColorHSL(color);
			color2.SubstractLuminosity(20);
			if (!IsPressed) {
				//Shadow
                if (IsSelected)
                    return;
				var rectUnpressedShadow = new Rectangle(-location.X, -location.Y, Size.Width, Size.Height - ShadowHeight);
				var rectUnpressed = new Rectangle(-location.X, -location.Y + ShadowHeight, Size.Width, Size.Height - ShadowHeight);
				// The darker copy lowered by ShadowHeight shows below the face as its shadow.
				DrawRoundedRectangle(graphics, rectUnpressed, color2.ToColor());
				DrawFace(graphics, rectUnpressedShadow, color);
            }
			else {
				// Pressed, the face sinks onto its shadow.
				DrawFace(graphics, new Rectangle(-location.X, -location.Y + ShadowHeight, Size.Width, Size.Height - ShadowHeight), color);
			}

			// The label and icon of the hidden customLabelWithIcon1 are drawn where it lays them out.
			Point offset = new Point(customLabelWithIcon1.Left - location.X, customLabelWithIcon1.Top - location.Y + (IsPressed ? ShadowHeight : 0));
			// When pressed, the text moves down by ShadowHeight along with the face.
			icon.Draw(graphics, new Point(offset.X + icon.Left, offset.Y + icon.Top));
			label.Draw(graphics, new Point(offset.X + label.Left, offset.Y + label.Top));
		}

		/// <summary>
		/// The face, inside a one pixel frame of borderColor when the button has a border.
		/// </summary>
		void DrawFace(Graphics graphics, Rectangle rectangle, ColorHSL borderColor) {
			if (HasBorder) {
				DrawRoundedRectangle(graphics, rectangle, borderColor.ToColor());
				// The face shrinks by one pixel on each side, so 120x36 becomes 118x34, leaving
				// the frame visible.
				rectangle.Inflate(-1, -1);
			}
			DrawRoundedRectangle(graphics, rectangle, BackColor);
		}

		void DrawRoundedRectangle(Graphics graphics, Rectangle rectangle, Color color) {
			DrawRoundedRectangle(graphics, rectangle, color, GradientSettings.MaxColorDelta);
		}
		/// <summary>
		/// A pressed button uses one flat colour with a Dark gradient, while an unpressed one runs
		/// to 20 luminosity darker with a Light gradient. IsBackGradient decides whether a gradient
		/// is drawn at all.
		/// </summary>
		void DrawRoundedRectangle(Graphics graphics, Rectangle rectangle, Color color, int maxColorDelta) {
			ColorHSL color2 = new ColorHSL();
			if (IsPressed) {
				color2 = new ColorHSL(color);
            } else {
				color2 = new ColorHSL(color);
				color2.SubstractLuminosity(20);
			}
			DrawingExtended.DrawRoundedRectangle4(graphics, color, rectangle, CornerRadius, color2.ToColor(), IsBackGradient, IsPressed ? GradientType.Dark : GradientType.Light, maxColorDelta);
		}

		#endregion
	}
}
