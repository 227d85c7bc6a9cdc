using System;

namespace Eco.Ide
{
	/// <summary>Picks the types a tool wants from a project's types (GetFilteredTypes).</summary>
	public interface ITypeFilter
	{
		bool Accept(Type type);
	}
}
