using System.Diagnostics;

namespace Eco.Logging
{
	/// <summary>Fixed texts of the framework's trace output.</summary>
	public static class EcoTraceCategories
	{
		/// <summary>A line that separates the parts of a log.</summary>
		public static readonly string Separator = new string('-', 60);
	}

	/// <summary>
	/// The switches that turn the framework's trace output on, one per area; set in the
	/// application's configuration under the area's name.
	/// </summary>
	public static class EcoLogSwitches
	{
		public static readonly BooleanSwitch LogPMapper = new BooleanSwitch("Eco.PMapper", "Trace the persistence mappers");
		public static readonly BooleanSwitch LogValidation = new BooleanSwitch("Eco.Validation", "Trace the database validation");
	}
}
