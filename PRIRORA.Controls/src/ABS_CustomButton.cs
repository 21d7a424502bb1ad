using System;
using System.Drawing;
using System.Windows.Forms;
using NORROTIA.Framework.Wrapper.Helpers;

namespace PRIRORA.Controls
{
	/// <summary>
	/// Base of the touch buttons (MenuButton, RoundedButton). It holds the label and icon that the
	/// subclasses lay out, the pressed and selected states, and the background image, drawn by
	/// DrawBackground with the colours of backImagesStyle and kept until ResetImages.
	/// </summary>
	public class ABS_CustomButton : ABS_CustomControl
	{
		#region VARIABLES
		protected CustomLabel label;
		protected Icon icon;

		/// <summary>The style of the button, as the theme gives it.</summary>
		protected StyleButton j = new StyleButton();

		/// <summary>The style the background image is drawn with.</summary>
		protected StyleButton backImagesStyle = new StyleButton();

		private bool isPressed;
		private bool isSelected;
		private bool hasShadow = true;
		private bool isBackGradient = true;
		private bool hasBorder;
		private SizeF iconRatio = new SizeF(1f, 0.45f);
		private Bitmap backImage;
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Creates the label and icon. A subclass may replace them by its own before Initialize.
		/// </summary>
		public ABS_CustomButton()
		{
			label = new CustomLabel();
			icon = new Icon();
			label.IsPartOfButton = true;
			icon.IsPartOfButton = true;
		}
		#endregion

		#region PROPERTIES
		public override string Text
		{
			get { return base.Text; }
			set
			{
				label.Text = value;
				ResetImages();
				base.Text = value;
			}
		}

		/// <summary>The back colour comes from the button's style.</summary>
		public override Color BackColor
		{
			get { return backImagesStyle.BackColorUnpressed.ToColor(); }
			set
			{
				backImagesStyle.BackColorUnpressed = new ColorHSL(value);
				ResetImages();
			}
		}

		/// <summary>Pressed and selected buttons are drawn with the pressed colours.</summary>
		public bool IsPressed
		{
			get { return isPressed; }
			set
			{
				isPressed = value;
				ApplyForeColor();
				ResetImages();
			}
		}

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				isSelected = value;
				ApplyForeColor();
				ResetImages();
			}
		}

		public bool HasShadow
		{
			get { return hasShadow; }
			set
			{
				hasShadow = value;
				label.HasShadow = value;
				icon.HasShadow = value;
				ResetImages();
			}
		}

		public bool IsBackGradient
		{
			get { return isBackGradient; }
			set
			{
				isBackGradient = value;
				ResetImages();
			}
		}

		public virtual bool HasBorder
		{
			get { return hasBorder; }
			set
			{
				hasBorder = value;
				ResetImages();
			}
		}

		public IconCharset Icon
		{
			get { return icon.IconChar; }
			set
			{
				icon.IconChar = value;
				ResetImages();
			}
		}

		public FrameStyle IconFrameStyle
		{
			get { return icon.FrameStyle; }
			set
			{
				icon.FrameStyle = value;
				ResetImages();
			}
		}

		/// <summary>
		/// Share of the button the icon takes; the height share is the glyph's size in its frame.
		/// </summary>
		public SizeF IconRatio
		{
			get { return iconRatio; }
			set
			{
				iconRatio = value;
				icon.IconRatio = value.Height;
				ResetImages();
			}
		}

		public Color IconForeColor
		{
			get { return icon.ForeColor; }
			set { icon.ForeColor = value; ResetImages(); }
		}

		public Color IconFrameColor
		{
			get { return icon.FrameColor; }
			set { icon.FrameColor = value; ResetImages(); }
		}

		public Color IconBackColor
		{
			get { return icon.BackColor; }
			set { icon.BackColor = value; ResetImages(); }
		}

		public Color LabelForeColor
		{
			get { return label.ForeColor; }
			set { label.ForeColor = value; ResetImages(); }
		}

		public Color LabelBackColor
		{
			get { return label.BackColor; }
			set { label.BackColor = value; ResetImages(); }
		}
		#endregion

		#region METHODS
		/// <summary>
		/// Ends the construction of a subclass, once its label and icon are in place.
		/// </summary>
		protected void Initialize(string title)
		{
			label.IsPartOfButton = true;
			icon.IsPartOfButton = true;
			label.HasShadow = hasShadow;
			icon.HasShadow = hasShadow;
			Text = title;
		}

		/// <summary>Drops the background image, so the next paint draws it again.</summary>
		protected void ResetImages()
		{
			if (backImage != null)
			{
				backImage.Dispose();
				backImage = null;
			}
			Invalidate();
		}

		/// <summary>Label and icon take the text colour of the current state.</summary>
		private void ApplyForeColor()
		{
			Color fore = (isPressed || isSelected ? backImagesStyle.ForeColorPressed : backImagesStyle.ForeColorUnpressed).ToColor();
			label.ForeColor = fore;
			icon.ForeColor = fore;
			icon.FrameColor = fore;
		}

		public override void ChangeColor()
		{
			base.ChangeColor();
			try
			{
				j = new StyleButton((StyleButton)ThemeCollection.Instance.GetStyle(GetType(), HierarchyUI));
			}
			catch
			{
				j = new StyleButton();
			}
			backImagesStyle = j;
			ApplyForeColor();
			ResetImages();
		}

		protected virtual void InvokeMouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(sender, e);
		}

		protected virtual void InvokeMouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(sender, e);
		}

		protected void OnMouseDown(object sender, MouseEventArgs e)
		{
			IsPressed = true;
		}

		protected void OnMouseUp(object sender, MouseEventArgs e)
		{
			IsPressed = false;
		}

		/// <summary>
		/// Draws the background with its top left corner at -location.
		/// </summary>
		protected virtual void DrawBackground(Graphics graphics, Point location)
		{
			using (SolidBrush brush = new SolidBrush(BackColor))
			{
				graphics.FillRectangle(brush, -location.X, -location.Y, Width, Height);
			}
		}

		/// <summary>
		/// A button taken out of its panel still gets its pending paint under Mono; with no parent
		/// there is no background to paint from.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (this.GetFirstNonTransparentParent() != null)
			{
				base.OnPaintBackground(e);
			}
		}

		/// <summary>
		/// Draws the background image, then raises Paint for what the subclass draws on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (Width > 0 && Height > 0)
			{
				if (backImage == null || backImage.Size != Size)
				{
					backImage = new Bitmap(Width, Height);
					using (Graphics graphics = Graphics.FromImage(backImage))
					{
						DrawBackground(graphics, new Point(0, 0));
					}
				}
				e.Graphics.DrawImage(backImage, 0, 0);
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && backImage != null)
			{
				backImage.Dispose();
				backImage = null;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
