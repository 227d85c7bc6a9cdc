namespace Eco.Subscription
{
	/// <summary>
	/// The two subscribers of an evaluation: one told when the value changes, one told when the
	/// evaluation must be subscribed anew (the structure it went through changed).
	/// </summary>
	public sealed class SubscriberPair
	{
		private readonly ISubscriber m_ValueChangeSubscriber;
		private readonly ISubscriber m_ResubscribeSubscriber;

		public SubscriberPair(ISubscriber valueChangeSubscriber, ISubscriber resubscribeSubscriber)
		{
			m_ValueChangeSubscriber = valueChangeSubscriber;
			m_ResubscribeSubscriber = resubscribeSubscriber;
		}

		public ISubscriber ValueChangeSubscriber
		{
			get { return m_ValueChangeSubscriber; }
		}

		public ISubscriber ResubscribeSubscriber
		{
			get { return m_ResubscribeSubscriber; }
		}
	}
}
