using System;

namespace Eco.Subscription
{
	/// <summary>
	/// Sent to subscribers when an element (an object, a member, a list) has changed; Element is
	/// the element concerned.
	/// </summary>
	public class ElementChangedEventArgs : EventArgs
	{
		private object m_Element;

		public ElementChangedEventArgs(object element)
		{
			m_Element = element;
		}

		public object Element
		{
			get { return m_Element; }
		}
	}
}
