/*
 * An empty class that exists only to carry a ToolboxBitmap attribute that names its own type.
 */
namespace Eco.ModelLayer.Vs {
	[System.Drawing.ToolboxBitmap(typeof(GenerateCode))]
	class GenerateCode {
		public GenerateCode () {}
	}
}
