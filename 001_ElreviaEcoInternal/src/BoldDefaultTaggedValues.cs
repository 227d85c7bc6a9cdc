using System;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// Reading the values of the model's tags: a boolean tag is true when it says "True" (in any
	/// case) or "1"; a missing tag is false.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldDefaultTaggedValues")]
	public sealed class BoldDefaultTaggedValues
	{
		public static bool TVIsTrue(string value)
		{
			if (value == null)
				return false;
			value = value.Trim();
			return string.Compare(value, "True", StringComparison.OrdinalIgnoreCase) == 0 || value == "1";
		}

		/// <summary>The value of a tag, or the default when the tag is missing or empty.</summary>
		public static string TVValueOrDefault(string value, string defaultValue)
		{
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}
	}
}
