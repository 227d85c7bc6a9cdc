using Eco.Globalization;

namespace Eco.Windows.Forms
{
	/// <summary>
	/// The WinForms tools' localized strings. A key that no resource holds resolves to the key
	/// itself.
	/// </summary>
	public sealed class FormsStringRes
	{
		private FormsStringRes()
		{
		}

		public static string sDeleteQuestion
		{
			get { return ResManager.GetString(typeof(FormsStringRes), "sDeleteQuestion"); }
		}
	}
}
