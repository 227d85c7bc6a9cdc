namespace Eco.Handles.Design
{
	/// <summary>What the design-time editors ask of the IDE about the project being designed.</summary>
	public sealed class IdeHelper
	{
		/// <summary>Set by the IDE integration when the model's code changed after the project's last build.</summary>
		internal static bool projectNeedsRebuild;

		private IdeHelper()
		{
		}

		/// <summary>Whether the project must be built before the editors can trust the compiled model.</summary>
		public static bool ProjectNeedsRebuild()
		{
			return projectNeedsRebuild;
		}
	}
}
