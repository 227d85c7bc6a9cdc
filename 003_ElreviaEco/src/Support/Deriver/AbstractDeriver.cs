using System;
using Eco.Subscription;

namespace Eco.Support.Deriver
{
	/// <summary>
	/// Keeps a derived value and its subscriptions current. The value is derived on demand
	/// (EnsureCurrent); a notice to either subscriber marks it out of date, which drops the old
	/// subscriptions and tells the owner (DoNotifyOutOfDate) so it can re-derive when next asked.
	/// </summary>
	public abstract class AbstractDeriver
	{
		private enum DeriverState
		{
			OutOfDate,
			Deriving,
			Current
		}

		private DeriverState m_State = DeriverState.OutOfDate;
		private DeriverSubscriber m_ReevaluateSubscriber;
		private DeriverSubscriber m_ResubscribeSubscriber;

		/// <summary>Told when the derived value changes.</summary>
		protected ISubscriber ReevaluateSubscriber
		{
			get { return m_ReevaluateSubscriber; }
		}

		/// <summary>Told when what the derivation went through changes, so it must subscribe anew.</summary>
		protected ISubscriber ResubscribeSubscriber
		{
			get { return m_ResubscribeSubscriber; }
		}

		/// <summary>The value and its subscriptions are up to date.</summary>
		public bool IsCurrent
		{
			get { return m_State == DeriverState.Current; }
		}

		protected abstract void DoNotifyOutOfDate();

		protected abstract void DoDeriveAndSubscribe(bool subscribe);

		/// <summary>
		/// Drops the subscriptions of the last derivation. The owner is told only when the value was
		/// current (or being derived), so repeated marks give one notice.
		/// </summary>
		public void MarkSubscriptionOutOfDate()
		{
			DropSubscribers();
			if (m_State == DeriverState.OutOfDate)
				return;
			m_State = DeriverState.OutOfDate;
			DoNotifyOutOfDate();
		}

		/// <summary>
		/// Derives the value and subscribes to what it depends on, unless it is current already or
		/// being derived (a derivation that reads its own value gets the value as it stands).
		/// </summary>
		public void EnsureCurrent()
		{
			if (m_State != DeriverState.OutOfDate)
				return;
			m_State = DeriverState.Deriving;
			m_ReevaluateSubscriber = new DeriverSubscriber(this);
			m_ResubscribeSubscriber = new DeriverSubscriber(this);
			try
			{
				DoDeriveAndSubscribe(true);
			}
			catch
			{
				DropSubscribers();
				m_State = DeriverState.OutOfDate;
				throw;
			}
			// A notice received while deriving has marked the value out of date again; it stays so.
			if (m_State == DeriverState.Deriving)
				m_State = DeriverState.Current;
		}

		private void DropSubscribers()
		{
			if (m_ReevaluateSubscriber != null)
				m_ReevaluateSubscriber.Deactivate();
			if (m_ResubscribeSubscriber != null)
				m_ResubscribeSubscriber.Deactivate();
			m_ReevaluateSubscriber = null;
			m_ResubscribeSubscriber = null;
		}

		private sealed class DeriverSubscriber : SubscriberAdapterBase
		{
			public DeriverSubscriber(AbstractDeriver deriver) : base(deriver)
			{
			}

			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((AbstractDeriver)actualSubscriber).MarkSubscriptionOutOfDate();
			}
		}
	}
}
