using Eco.ObjectRepresentation;
using Eco.Subscription;

namespace Eco.Handles
{
	/// <summary>A handle: it gives an element and tells when its static context changes.</summary>
	public interface IElementHandle : IElementProvider
	{
		void SubscribeToStaticContext(ISubscriber subscriber);
	}
}
