/*
 * Panel whose ChangeColor takes the font family from the current theme, keeping the font's size
 * and style. It then paints both BackColor and ForeColor with the theme's secondary background
 * colour. A NotSupportedException from building the font is shown in a message box with its stack
 * trace, and the colours are still applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public class CustomPanel : ABS_CustomControl
    {
        #region Component designer

        private System.ComponentModel.IContainer components = null;
        
        public CustomPanel()
        {
            InitializeComponent();
        }

        public override void ChangeColor()
        {
            try
            {
                Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show("LinkableLabelNumUnit.ChangeColor\r\n" + ex.StackTrace);
            }
            BackColor = ThemeCollection.Instance.CurrentTheme.BackColorSecondary.ToColor();
            ForeColor = ThemeCollection.Instance.CurrentTheme.BackColorSecondary.ToColor();
        }
        

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
		#endregion

    }
}
