/*
 * A .NET exception that wraps an SDK server exception and exposes its error details as properties;
 * ForeignPasswordException derives from it. Wrap does not construct directly: it hands the SDK
 * object to the generic JSharp.Wrapper.Wrap and casts the result, so the concrete wrapper type
 * comes from that mapping. ForError builds a new SDK exception through the SDK factory, adapting a
 * .NET Hashtable on the way in. The base System.Exception is created without a message, so the
 * server's text is read through ErrorMessage and NonLocalizedMessage, and ToString defers to the
 * wrapped object.
 */
using System;
using System.Collections;

using Elrevia.StarTeam.Util.JSharp;
using JSharp = Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class ServerException: System.Exception, IWrapper
	{
		static ServerException()
		{
			SDKWrapper.Init();
		}

		/// <summary>
		/// The wrapped SDK exception that every property reads; derived wrappers pass the same
		/// object in through the constructor.
		/// </summary>
		private com.quavavio.starteam.ServerException m_impl = null;

		#region JSharp.IWrapper

			object IWrapper.Unwrap()
			{
				return m_impl;
			}

			public override string ToString()
			{
				return m_impl.ToString();
			}

			public override bool Equals(object obj)
			{
				ServerException other = obj as ServerException;

				return other != null && m_impl.Equals((com.quavavio.starteam.ServerException)other);
			}

			public override int GetHashCode()
			{
				return m_impl.GetHashCode();
			}

			public static implicit operator com.quavavio.starteam.ServerException(ServerException arg)
			{
				if (arg != null)
					return arg.m_impl;
				else
					return null;

			}

		#endregion JSharp.IWrapper

		public ServerException(com.quavavio.starteam.ServerException impl)
		{
			m_impl = impl;
		}
		
		/// <summary>
		/// Returns null for null. Otherwise the result of the generic mapping is cast to
		/// ServerException, and this cast throws InvalidCastException if the mapping returns some
		/// other type.
		/// </summary>
		public static ServerException Wrap(com.quavavio.starteam.ServerException impl)
		{
			if (impl != null)
				return (ServerException)JSharp.Wrapper.Wrap(impl);
			else
				return null;
		}

		/// <summary>
		/// The key is passed through, and the SDK value is wrapped by the generic mapping, so the
		/// result is typed as object.
		/// </summary>
		public virtual object GetAuxData(string key)
		{
			try
			{
				return JSharp.Wrapper.Wrap(m_impl.getAuxData(key));
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		/// <summary>
		/// The server is unwrapped, and auxiliaryData is put inside a HashtableAdapter and cast to
		/// java.util.Hashtable, so the SDK receives an adapter rather than the .NET table itself.
		/// The new SDK exception then goes through Wrap.
		/// </summary>
		public static ServerException ForError(Server server, string className, string errorSource, int errorCode, string errorMessage, bool logged, double loggedTime, int logEntry, System.Collections.Hashtable auxiliaryData)
		{
			try
			{
				return ServerException.Wrap(com.quavavio.starteam.ServerException.forError((com.quavavio.starteam.Server)server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, (java.util.Hashtable)new Util.JSharp.HashtableAdapter(auxiliaryData)));
			}
			catch (java.lang.Throwable thr)
			{
				throw JSharp.Wrapper.Wrap(thr);
			}
		}

		public string[] AuxKeys
		{
			get
			{
				try
				{
					return m_impl.getAuxKeys();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public bool IsLogged
		{
			get
			{
				try
				{
					return m_impl.isLogged();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string ErrorSource
		{
			get
			{
				try
				{
					return m_impl.getErrorSource();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		/// <summary>
		/// The SDK's logged-time value is converted to DateTime through Util.OLEDateAdapter's
		/// explicit conversion.
		/// </summary>
		public System.DateTime TimeLogged
		{
			get
			{
				try
				{
					return (System.DateTime)new Util.OLEDateAdapter(m_impl.getTimeLogged());
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public int LogEntry
		{
			get
			{
				try
				{
					return m_impl.getLogEntry();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string ClassName
		{
			get
			{
				try
				{
					return m_impl.getClassName();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string NonLocalizedMessage
		{
			get
			{
				try
				{
					return m_impl.getNonLocalizedMessage();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public string ErrorMessage
		{
			get
			{
				try
				{
					return m_impl.getErrorMessage();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
			// Changes the message on the wrapped SDK exception; System.Exception.Message is not
			// affected.
			set
			{
				try
				{
					m_impl.setErrorMessage(value);
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}

		public int ErrorCode
		{
			get
			{
				try
				{
					return m_impl.getErrorCode();
				}
				catch (java.lang.Throwable thr)
				{
					throw JSharp.Wrapper.Wrap(thr);
				}
			}
		}
	}
}
