namespace PRIRORA.Controls
{
	/// <summary>
	/// A password of an account, checked against what the user types on a password keypad.
	/// </summary>
	public class Password
	{
		private string text;

		public Password(string text)
		{
			this.text = text;
		}

		/// <summary>True when <paramref name="entered"/> is this password.</summary>
		public bool Matches(string entered)
		{
			return this.text == entered;
		}
	}
}
