using System;
using System.Collections;

namespace Eco.Subscription
{
	/// <summary>
	/// Keeps the subscribers added to it and sends each notification to those still alive; the
	/// others are dropped. A subscriber added twice is told once.
	/// </summary>
	public sealed class Publisher
	{
		private ArrayList m_Subscribers;

		public void AddSubscription(ISubscriber subscriber)
		{
			if (subscriber == null || !subscriber.IsAlive)
				return;
			if (m_Subscribers == null)
				m_Subscribers = new ArrayList();
			else
			{
				RemoveDead();
				if (m_Subscribers.Contains(subscriber))
					return;
			}
			m_Subscribers.Add(subscriber);
		}

		public void RemoveSubscription(ISubscriber subscriber)
		{
			if (m_Subscribers != null)
				m_Subscribers.Remove(subscriber);
		}

		public bool HasSubscribers
		{
			get
			{
				RemoveDead();
				return m_Subscribers != null && m_Subscribers.Count > 0;
			}
		}

		/// <summary>
		/// Tells every live subscriber. The list is copied first, so subscribers may add or drop
		/// subscriptions while they are told.
		/// </summary>
		public void Send(object sender, EventArgs e)
		{
			if (m_Subscribers == null || m_Subscribers.Count == 0)
				return;
			ISubscriber[] subscribers = (ISubscriber[])m_Subscribers.ToArray(typeof(ISubscriber));
			foreach (ISubscriber subscriber in subscribers)
			{
				if (subscriber.IsAlive)
					subscriber.Receive(sender, e);
			}
			RemoveDead();
		}

		private void RemoveDead()
		{
			if (m_Subscribers == null)
				return;
			for (int i = m_Subscribers.Count - 1; i >= 0; i--)
			{
				if (!((ISubscriber)m_Subscribers[i]).IsAlive)
					m_Subscribers.RemoveAt(i);
			}
		}
	}
}
