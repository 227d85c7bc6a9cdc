/*
 * Exception wrapper for an SDK logon failure that adds the user-name validity flag on top of
 * ServerException.
 */
namespace Elrevia.StarTeam
{
	using System;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class LogonException : ServerException
	{
		public static implicit operator com.quavavio.starteam.LogonException(LogonException arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}

		/// <summary>
		/// Hides the base class's m_impl with the SDK logon type so IsUserNameValid can call the
		/// logon-specific getter. The constructor passes the same object to the base too.
		/// </summary>
		private new com.quavavio.starteam.LogonException m_impl = null;
		public LogonException(com.quavavio.starteam.LogonException impl) : base(impl)
		{
			m_impl = impl;
		}
		public static new LogonException Wrap(com.quavavio.starteam.LogonException impl)
		{
			// A null SDK exception maps to a null wrapper.
			return ((impl == null) ? null : new LogonException(impl));
		}
		public bool IsUserNameValid
		{
			get
			{
				try
				{
					return m_impl.isUserNameValid();
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
