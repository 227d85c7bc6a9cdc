using Eco.ObjectRepresentation;
using Eco.Subscription;

namespace Eco.Services
{
	/// <summary>The objects with changes not yet saved.</summary>
	public interface IDirtyListService
	{
		IObjectList AllDirtyObjects();
		bool HasDirtyObjects();
		void Subscribe(ISubscriber subscriber);
	}
}
