/*
 * Empty type carrying a ToolboxBitmap attribute; an instance is passed to the update-code menu
 * item.
 */
using System.Drawing;

namespace Eco.ModelLayer.Bds
{
	[ToolboxBitmap(typeof(GenerateCode))]
	class GenerateCode
	{
		public GenerateCode() { }
	}
}
