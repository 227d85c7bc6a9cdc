namespace Eco.Support
{
	/// <summary>The help keywords of the framework's design-time forms (each keyword is its own name).</summary>
	public sealed class HelpHelpers
	{
		private HelpHelpers()
		{
		}

		public const string hcCodegenAutoform = "hcCodegenAutoform";
	}
}
