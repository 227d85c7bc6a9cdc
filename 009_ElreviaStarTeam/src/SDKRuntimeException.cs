/*
 * A managed exception wrapping an SDK runtime exception held in m_impl, to which ToString, Equals
 * and GetHashCode forward. The string and Exception constructors build a new SDK exception,
 * passing any managed inner exception in through ThrowableAdapter.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Util.JSharp;

	/// <summary>
	/// StarSDKRuntimeException
	/// </summary>
	public class SDKRuntimeException : Exception, IWrapper
	{
		static SDKRuntimeException()
		{
			// Runs SDKWrapper.Init before the type is first used.
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap() => m_impl;

		public override string ToString() => m_impl.ToString();

		public override bool Equals(object obj)
		{
			return (obj is SDKRuntimeException) && m_impl.Equals((com.quavavio.starteam.SDKRuntimeException) (SDKRuntimeException) obj);
		}

		public override int GetHashCode() => m_impl.GetHashCode();

		public static implicit operator com.quavavio.starteam.SDKRuntimeException(SDKRuntimeException arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}

		private com.quavavio.starteam.SDKRuntimeException m_impl = null;

		public SDKRuntimeException(com.quavavio.starteam.SDKRuntimeException impl) => m_impl = impl;

		public static SDKRuntimeException Wrap(com.quavavio.starteam.SDKRuntimeException impl)
		{
			return (impl != null) ? new SDKRuntimeException(impl) : null;
		}

		public SDKRuntimeException(string message)
		{
			m_impl = new com.quavavio.starteam.SDKRuntimeException(message);
		}

		public SDKRuntimeException(Exception exception)
		{
			m_impl = new com.quavavio.starteam.SDKRuntimeException(new ThrowableAdapter(exception));
		}

		public SDKRuntimeException(string message, Exception exception)
		{
			m_impl = new com.quavavio.starteam.SDKRuntimeException(message, new ThrowableAdapter(exception));
		}

		public Exception Exception
		{
			get
			{
				try
				{
					// The SDK's cause comes back as a managed Exception through ThrowableAdapter.
					return new ThrowableAdapter(m_impl.getException());
				}
				catch (java.lang.Throwable exc)
				{
					// Java throwables raised by the SDK call are rethrown as managed exceptions.
					throw Wrapper.Wrap(exc);
				}
			}
		}
	}
}
