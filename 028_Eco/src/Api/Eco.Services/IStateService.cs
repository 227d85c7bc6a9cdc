using Eco.ObjectRepresentation;

namespace Eco.Services
{
	public interface IStateService
	{
		bool IsDirty(IObject obj);
		/// <summary>
		/// Dirtiness can be asked of a whole object or of a single property.
		/// </summary>
		bool IsDirty(IProperty property);
		bool IsNew(IObject obj);
	}
}
