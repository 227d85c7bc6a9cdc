using System.ComponentModel;

namespace Eco.Persistence
{
	/// <summary>
	/// A component that the designer hooks up to another component of the form on its own (a
	/// persistence mapper to the connection beside it).
	/// </summary>
	public interface IAutoHookable
	{
		/// <summary>Whether component is one this one would hook up to now.</summary>
		bool CanHookup(Component component);

		void AutoHookup(Component component);

		bool IsHookedUpTo(Component component);
	}
}
