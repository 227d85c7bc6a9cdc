/*
 * Wraps a com.quavavio.starteam.ProjectEvent for delivery to .NET handlers. ToString, Equals and
 * GetHashCode are forwarded to the wrapped event, and its project is exposed as a wrapped Project.
 */
namespace Elrevia.StarTeam
{
	using Elrevia.StarTeam.Util.JSharp;

	using System;

	public class ProjectEventArgs : System.EventArgs, IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init once, before the type is first used and so before any instance is
		/// created.
		/// </summary>
		static ProjectEventArgs()
		{
			SDKWrapper.Init();
		}
		public object Unwrap()
		{
			return m_impl;
		}
		public override string ToString()
		{
			return m_impl.ToString();
		}
		public override bool Equals( object obj )
		{
			// A wrapper argument is unwrapped first, so another ProjectEventArgs around the same
			// event is equal.
			return m_impl.Equals( obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj );
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		static public implicit operator com.quavavio.starteam.ProjectEvent( 
			// Wrapped Type
			ProjectEventArgs arg ) 
		{
			return (arg == null) ? null : arg.m_impl;
		}

		private com.quavavio.starteam.ProjectEvent m_impl = null;
		internal ProjectEventArgs( com.quavavio.starteam.ProjectEvent impl ) // Wrapped Type
		{ 
			m_impl = impl; 
		}
		public Project Project
		{
			get
			{
				try
				{
					// A null project from the event becomes null through Project.Wrap.
					return Elrevia.StarTeam.Project.Wrap( // Wrapper
						m_impl.getProject()
						);
				}
				catch ( java.lang.Throwable e )
				{
					throw Util.JSharp.Wrapper.Wrap( e );
				}
			}
		}
	}
}
