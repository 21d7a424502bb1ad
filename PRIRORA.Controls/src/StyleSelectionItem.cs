/*
 * A rounded-button style for selection items. It can be built from defaults, a color or another
 * rounded style, and each constructor then sets the pressed and unpressed shadow heights to zero.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PRIRORA.Controls
{
	public class StyleSelectionItem : StyleRoundedButton
	{

        public StyleSelectionItem()
			:base()
		{
			this.Initialize();
		}

		public StyleSelectionItem (System.Drawing.Color color)
			:base(color)
		{
			this.Initialize();
		}
		public StyleSelectionItem (StyleRoundedButton style)
			:base(style)
		{
			this.Initialize();
		}
		private void Initialize()
		{
            this.ShadowHeightPressed = 0;
             this.ShadowHeightUnpressed= 0;
             this.ShadowHeightPressed = 0;
             this.ShadowHeightPressed = 0;
		}
	}
}
