/*
 * Hands a Java server control event to .NET event handlers as an EventArgs and exposes the event's
 * server as a wrapped Server. SDKWrapper.Init runs first in the type initializer, and only code in
 * this assembly can construct one.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// This carries one com.quavavio.starteam.ServerControlEvent for .NET event handlers. Java
	/// throwables from its members are rethrown as .NET exceptions.
	/// </summary>
	public class ServerControlEventArgs : System.EventArgs, IWrapper
	{

		static ServerControlEventArgs()
		{
			SDKWrapper.Init();
		}

		#region WRAPPER SUPPORT
		private com.quavavio.starteam.ServerControlEvent m_impl = null;

		public Object Unwrap()
		{
			return m_impl;
		} //unwrap
		
	   	public override String ToString() { return m_impl.ToString();}
		/// <summary>
		/// An IWrapper argument is unwrapped first. Two args holding one Java event, or an args and
		/// the raw event, therefore compare equal through the Java object.
		/// </summary>
		public override bool Equals( Object obj ) { return ((object)m_impl).Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj); }
		public override int GetHashCode() { return ((object)m_impl).GetHashCode(); }
		
		public static implicit operator com.quavavio.starteam.ServerControlEvent(ServerControlEventArgs arg)
		{
			return (arg!=null)?arg.m_impl:null;
		}

		internal ServerControlEventArgs(com.quavavio.starteam.ServerControlEvent impl)
		{
			m_impl = impl;
		}
		#endregion


		#region Properties
		public Server Server 
		{
			get
			{
				try { return Server.Wrap(m_impl.getServer()); }
				catch( java.lang.Throwable ex ) {throw Wrapper.Wrap(ex);}
			}
		}
		#endregion
	}
}
