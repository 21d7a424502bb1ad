namespace PRIRORA.Controls
{
	/// <summary>
	/// Selection item of which only one per parent is selected, shown with the radio glyphs.
	/// </summary>
	public class RadioButton : ABS_SelectionItem
	{
		public RadioButton()
			: base()
		{
			iconUnchecked = (IconCharset)RadioButtonStyle.Unchecked;
			iconPressed = (IconCharset)RadioButtonStyle.Pressed;
			iconChecked = (IconCharset)RadioButtonStyle.Checked;
			allowMultipleSelection = false;
			IsSelected = false;
		}
	}
}
