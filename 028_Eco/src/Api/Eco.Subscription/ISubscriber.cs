using System;

namespace Eco.Subscription
{
	/// <summary>
	/// Receives the notifications of the publishers it has been added to. A subscriber that is no
	/// longer alive is dropped by the publishers at their next send.
	/// </summary>
	public interface ISubscriber
	{
		void Receive(object sender, EventArgs e);
		bool IsAlive { get; }
	}
}
