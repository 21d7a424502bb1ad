using System.Xml.Serialization;

namespace PRIRORA.Controls
{
	/// <summary>
	/// Base of every style a Theme holds. Each subclass is named by XmlInclude, so the theme file
	/// can store them all under this base type.
	/// </summary>
	[XmlInclude(typeof(StyleLabel))]
	[XmlInclude(typeof(StyleIcon))]
	[XmlInclude(typeof(StyleButton))]
	[XmlInclude(typeof(StyleMenuButton))]
	[XmlInclude(typeof(StyleRoundedButton))]
	[XmlInclude(typeof(StyleSelectionItem))]
	[XmlInclude(typeof(StyleCheckBox))]
	[XmlInclude(typeof(StyleLinkableLabel))]
	[XmlInclude(typeof(StyleLevelPattern))]
	public class StyleControl
	{
		protected bool hasShadow;

		public StyleControl()
		{
		}

		/// <summary>Copy constructor.</summary>
		public StyleControl(StyleControl style)
		{
			this.hasShadow = style.hasShadow;
		}

		/// <summary>Whether the text drawn with this style has a shadow.</summary>
		public bool HasShadow
		{
			get { return this.hasShadow; }
			set { this.hasShadow = value; }
		}
	}
}
