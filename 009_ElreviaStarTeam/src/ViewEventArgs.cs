using System;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// Provides data for view events.
	/// </summary>
	public class ViewEventArgs : EventArgs, IWrapper
	{
		static ViewEventArgs() {
			// Do not remove!  This ensures that our wrapper for 
			// the impl layer is properly & fully initialized.
			SDKWrapper.Init();
		}

		/// <summary>
		/// Retrieve the implementation object wrapped by this instance.
		/// </summary>
		/// <returns>The implementation object being wrapped.</returns>
		public Object Unwrap()
		{
			return m_impl;
		}

		public override string ToString()
		{
			return m_impl.ToString();
		}

		/// <summary>
		/// As with the other wrappers, a wrapper argument is unwrapped before it is
		/// compared with the impl.
		/// </summary>
		public override bool Equals( Object obj )
		{
			if( obj is IWrapper ) {
				obj = ((IWrapper)obj).Unwrap();
			}
			return m_impl.Equals(obj);
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.ViewEvent(ViewEventArgs arg)
		{
			if( arg != null ) {
				return arg.m_impl;
			} else {
				return null;
			}
		}

		private com.quavavio.starteam.ViewEvent m_impl = null;

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="impl"></param>
		internal ViewEventArgs( com.quavavio.starteam.ViewEvent impl )
		{
			m_impl = impl;
		}

		/// <summary>
		/// Retrieve the view associated with this event.
		/// </summary>
		public View View
		{
			get
			{
				try {
					// Returns null when the event carries no view, since Wrap maps null to null.
					return Elrevia.StarTeam.View.Wrap( m_impl.getView() );
				} catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
