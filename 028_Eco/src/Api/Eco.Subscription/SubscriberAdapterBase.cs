using System;

namespace Eco.Subscription
{
	/// <summary>
	/// A subscriber that forwards to another object without keeping it alive: it holds the
	/// actual subscriber by a weak reference and dies with it, or when deactivated.
	/// </summary>
	public abstract class SubscriberAdapterBase : ISubscriber
	{
		private WeakReference m_ActualSubscriber;

		protected SubscriberAdapterBase(object subscriber)
		{
			if (subscriber == null)
				throw new ArgumentNullException("subscriber");
			m_ActualSubscriber = new WeakReference(subscriber);
		}

		/// <summary>Forwards a notification to the actual subscriber, which is still alive.</summary>
		protected abstract void DoReceive(object sender, EventArgs e, object actualSubscriber);

		public void Receive(object sender, EventArgs e)
		{
			WeakReference reference = m_ActualSubscriber;
			if (reference == null)
				return;
			object actualSubscriber = reference.Target;
			if (actualSubscriber == null)
			{
				m_ActualSubscriber = null;
				return;
			}
			DoReceive(sender, e, actualSubscriber);
		}

		public bool IsAlive
		{
			get
			{
				WeakReference reference = m_ActualSubscriber;
				return reference != null && reference.IsAlive;
			}
		}

		/// <summary>Ends the subscription: publishers drop this adapter at their next send.</summary>
		public void Deactivate()
		{
			m_ActualSubscriber = null;
		}
	}
}
