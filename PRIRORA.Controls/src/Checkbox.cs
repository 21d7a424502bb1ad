namespace PRIRORA.Controls
{
	/// <summary>
	/// Selection item that toggles on each tap, shown with the check box glyphs.
	/// </summary>
	public class Checkbox : ABS_SelectionItem
	{
		public Checkbox()
			: base()
		{
			iconUnchecked = (IconCharset)CheckboxStyle.Unchecked;
			iconPressed = (IconCharset)CheckboxStyle.Pressed;
			iconChecked = (IconCharset)CheckboxStyle.Checked;
			allowMultipleSelection = true;
			IsSelected = false;
		}
	}
}
