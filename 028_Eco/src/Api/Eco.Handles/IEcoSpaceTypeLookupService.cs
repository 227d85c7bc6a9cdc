using System;

namespace Eco.Handles
{
	/// <summary>
	/// Finds an EcoSpace class by its name, for handles that name their EcoSpace type as a string
	/// (at design time the IDE's projects know types that no loaded assembly holds yet).
	/// </summary>
	public interface IEcoSpaceTypeLookupService
	{
		/// <summary>The type of that name, or null when none is known.</summary>
		Type GetEcoSpaceType(string Name);
	}
}
