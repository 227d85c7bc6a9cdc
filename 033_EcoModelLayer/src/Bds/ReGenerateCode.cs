using System.Drawing;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// Passed as the image object for the regenerate menu item, and the ToolboxBitmap attribute
	/// supplies its icon.
	/// </summary>
	[ToolboxBitmap(typeof(ReGenerateCode))]
	class ReGenerateCode
	{
		public ReGenerateCode() { }
	}
}
