using System;

namespace Eco.Internal
{
	/// <summary>The resource strings of a unit, asked of the unit's type.</summary>
	internal static class ResourceStringExtensions
	{
		/// <summary>The text of the key; a key that no resource holds resolves to the key itself.</summary>
		public static string GetResourceString(this Type unit, string key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(unit, key);
		}
	}
}
