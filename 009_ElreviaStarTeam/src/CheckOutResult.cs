/*
 * Wraps a check-out result as a FileResult and adds read-only lock details. Each is forwarded to
 * the inner object, and any Java Throwable is rethrown as the exception from Wrapper.Wrap.
 */
using System;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;

namespace Elrevia.StarTeam
{
	public class CheckOutResult : FileResult
	{		
		public static implicit operator com.quavavio.starteam.CheckOutResult(CheckOutResult arg)
		{
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		
		com.quavavio.starteam.CheckOutResult m_impl = null;
		
		public CheckOutResult(com.quavavio.starteam.CheckOutResult impl) : base(impl)
		{
			m_impl = impl;
		}
		
		public static CheckOutResult Wrap(com.quavavio.starteam.CheckOutResult impl)
		{
			if (impl != null)
				return new CheckOutResult(impl);
			else
				return null;
		}

		/// <summary>
		/// Returned as the raw int code from the inner result; this wrapper does not interpret it.
		/// </summary>
		public int MyLockState
		{
			get
			{
				try
				{
					return m_impl.getMyLockState();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Also a raw int from the inner result, with no lookup done here.
		/// </summary>
		public int ExclusiveLockerID
		{
			get
			{
				try
				{
					return m_impl.getExclusiveLockerID();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
