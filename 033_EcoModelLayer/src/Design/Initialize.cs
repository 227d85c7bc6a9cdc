namespace Eco.ModelLayer.Design
{
	/// <summary>
	/// The registration entry of the model layer's design-time package, called by the IDE
	/// package's loader. The package's tools register themselves through their own entries
	/// (BDSInstaller, ModelEditorTool, PrototypeTool); this one has nothing left to register.
	/// </summary>
	public sealed class Initialize
	{
		private Initialize() { }

		public static void IDERegister()
		{
		}
	}
}
