using Eco.Subscription;

namespace Eco.ObjectRepresentation
{
	/// <summary>
	/// Gives access to one element; the subscribable form adds a way to subscribe to it.
	/// </summary>
	public interface IElementProvider
	{
		IElement Element { get; }
	}

	public interface ISubscribableElementProvider : IElementProvider
	{
		void SubscribeToElement(ISubscriber subscriber);
	}
}
