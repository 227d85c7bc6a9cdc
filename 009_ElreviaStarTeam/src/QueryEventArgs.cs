/*
 * Carries one SDK query event to the handlers of QueryEventSource. The static constructor runs
 * SDKWrapper.Init before the first instance is used. ToString, Equals and GetHashCode forward to
 * the event, and Query wraps the event's query.
 */
using System;
using ss = com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class QueryEventArgs : EventArgs, IWrapper
	{
		static QueryEventArgs()
		{
			SDKWrapper.Init();
		}
		private ss.QueryEvent m_impl = null;

		internal QueryEventArgs( ss.QueryEvent impl )
		{
			m_impl = impl;
		}

		public Object Unwrap()
		{
			return m_impl;
		}
        public override string ToString()
        {
			return m_impl.ToString();
        }
		public override bool Equals( object obj )
		{
			// A wrapper argument is unwrapped first, so two QueryEventArgs for one event are equal.
			return m_impl.Equals( obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj );
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		
		public static implicit operator ss.QueryEvent( QueryEventArgs arg )
		{
			// Casting to object keeps the null test a plain reference comparison.
			return ((object)arg != null) ? arg.m_impl : null;
		}

		public Query Query
		{
			get
			{
				try
				{
					return  Elrevia.StarTeam.Query.Wrap(m_impl.getQuery()) ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
	}
}
