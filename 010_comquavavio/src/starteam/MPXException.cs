/*
 * Turns message-broker failures into exceptions that carry an integer error code next to the text.
 * The constructors are private, so instances come only from the static throw helpers below. Each
 * helper picks a code and builds the message, mostly from the resource lookups in Res. Fixed
 * conditions use the small constants declared here. Codes that callers pass in are shifted up by
 * E_MPX_BASE, so they never collide with those constants. Messages made of two parts are joined by
 * messageFor.
 */
namespace com.quavavio.starteam
{
	using com.ms.vjsharp.lang;
	
	using System;
	
	
	using System.ComponentModel;
	
	public class MPXException:java.lang.Exception
	{
		/// <summary>
		/// Holds "" from the static constructor; messageFor puts it in place of null message parts.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static System.String EMPTY;
		/// <summary>
		/// The value getErrorCode returns: E_FAIL from InitBlock until a constructor stores the
		/// real code.
		/// </summary>
		private int m_nError;
		private const int E_FAIL = 0x0000;
		public const int E_NOT_INSTALLED = 0x0001;
		public const int E_NO_DEFAULT_PROFILE = 0x0002;
		public const int E_NO_SUCH_PROFILE = 0x0003;
		public const int E_CONNECT = 0x0004;
		public const int E_NOTCONNECTED = 0x0005;
		public const int E_NORESPONSE = 0x0006;
		public const int E_MESSAGETHREAD = 0x0007;
		public const int E_TRANSMITTER = 0x0008;
		public const int E_UNEXPECTED = 0x000A;
		public const int E_NOT_SUPPORTED = 0x000B;
		public const int E_MULTICAST_NOT_SUPPORTED = 0x000C;
		/// <summary>
		/// Offset added to codes passed in by callers, e.g. nError 5 is stored as 1005 (0x3E8 + 5),
		/// above every fixed constant here.
		/// </summary>
		public const int E_MPX_BASE = 0x3E8;
		private MPXException()
		{
			InitBlock();
		}
		
		/// <summary>
		/// InitBlock runs first and sets E_FAIL, so nError must be assigned after it or the default
		/// would win.
		/// </summary>
		private MPXException(int nError, System.String message):base(message)
		{
			{
				InitBlock();
				m_nError = nError;
			}
		}
		/// <summary>
		/// The two message parts are merged by messageFor before the base constructor sees them,
		/// because a base call cannot run statements first.
		/// </summary>
		private MPXException(int nError, System.String message1, System.String message2):base(messageFor(message1, message2))
		{
			{
				InitBlock();
				m_nError = nError;
			}
		}
		/// <summary>
		/// Joins two optional message parts, e.g. ("Broker problem", "timeout") gives "Broker
		/// problem timeout", ("", "timeout") gives "timeout", and (null, null) gives "".
		/// </summary>
		private static System.String messageFor(System.String msg1, System.String msg2)
		{
			Object tempObject0;
			if (msg1 == null)
				msg1 = EMPTY;
			if (msg2 == null)
				msg2 = EMPTY;
			tempObject0 = msg1;
			
			// A space goes in only when both parts have text, so the result never starts or ends
			// with a stray space.
			if (((System.String) tempObject0).Length != 0 && ((System.String) msg2).Length != 0)
				msg1 = new System.Text.StringBuilder().Append(msg1).Append(" ").ToString();
			return new System.Text.StringBuilder().Append(msg1).Append(msg2).ToString();
		}
		
		/// <summary>
		/// Like every helper below, this one always throws and never returns normally; the message
		/// comes from a resource string.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static void  throwNotInstalledException()
		{
			throw new com.quavavio.starteam.MPXException(E_NOT_INSTALLED, 
				com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.MPX_IS_NOT_INSTALLED));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal static void throwNotSupportedException()
		{
			throw new com.quavavio.starteam.MPXException(E_NOT_SUPPORTED, 
				com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.MPX_IS_NOT_SUPPORTED));
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static void throwMulticastNotSupportedException()
		{
			throw new com.quavavio.starteam.MPXException(E_MULTICAST_NOT_SUPPORTED, 
				com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.MPX_MULTICAST_IS_NOT_SUPPORTED));
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static void throwNoDefaultClientProfileException()
		{
			throw new com.quavavio.starteam.MPXException(E_NO_DEFAULT_PROFILE, 
				com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.DEFAULT_MPX_PROFILE_IS_MISSING));
		}
		
		/// <summary>
		/// The profile name is placed into a format resource through formatKey, so the text names
		/// the profile that could not be found.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal static void throwNoSuchProfileException(System.String strProfileName)
		{
			throw new com.quavavio.starteam.MPXException(E_NO_SUCH_PROFILE, 
				com.quavavio.starteam.Res.formatKey(com.quavavio.starteam.ResIDs.MPX_PROFILE_IS_MISSING_FMT, new System.Object[] { strProfileName }));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal static void  throwConnectException()
		{
			System.String strMsg = com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.MPX_MESSAGE_BROKER_PROBLEM);
			throw new com.quavavio.starteam.MPXException(E_CONNECT, strMsg);
		}
		
		/// <summary>
		/// Uses the same resource text as the parameterless overload as the first part, with the
		/// caller's message after a space; the code becomes nError + 1000 instead of E_CONNECT.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal static void  throwConnectException(int nError, System.String message)
		{
			System.String strMsg = com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.MPX_MESSAGE_BROKER_PROBLEM);
			throw new com.quavavio.starteam.MPXException(nError + E_MPX_BASE, strMsg, message);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static void throwNotConnectedException()
		{
			throw new com.quavavio.starteam.MPXException(E_NOTCONNECTED, com.quavavio.starteam.Res.getString(
				com.quavavio.starteam.ResIDs.MPX_MESSAGE_BROKER_NOT_CONNECTED));
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static void  throwNotRespondingException()
		{
			System.String strMsg = com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.MPX_MESSAGE_BROKER_NOT_RESPONDING);
			throw new com.quavavio.starteam.MPXException(E_NORESPONSE, strMsg);
		}
		
		/// <summary>
		/// Same pattern as the coded throwConnectException, using the not-responding resource text
		/// as the first part.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal static void  throwNotRespondingException(int nError, System.String message)
		{
			System.String strMsg = com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.MPX_MESSAGE_BROKER_NOT_RESPONDING);
			throw new com.quavavio.starteam.MPXException(nError + E_MPX_BASE, strMsg, message);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static void throwMessageThreadException()
		{
			throw new com.quavavio.starteam.MPXException(E_MESSAGETHREAD, com.quavavio.starteam.Res.getString(
				com.quavavio.starteam.ResIDs.MPX_MESSAGE_BROKER_THREAD_NOT_RESPONDING));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal static void throwEventTransmitterNotRespondingException()
		{
			throw new com.quavavio.starteam.MPXException(E_TRANSMITTER, com.quavavio.starteam.Res.getString(
				com.quavavio.starteam.ResIDs.MPX_EVENT_TRANSMITTER_NOT_RESPONDING));
		}
		
		/// <summary>
		/// Reports E_UNEXPECTED, with strContext placed into the internal-error format resource.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static void  internalError(System.String strContext)
		{
			throw new com.quavavio.starteam.MPXException(E_UNEXPECTED, 
				com.quavavio.starteam.Res.formatKey(com.quavavio.starteam.ResIDs.MPX_INTERNAL_ERROR_FMT, new System.Object[] { strContext }));
		}
		
		/// <summary>
		/// The message is used exactly as given, with no resource lookup; only the code is shifted
		/// by E_MPX_BASE.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/MPXException;")]
		internal static void  throwMPXException(int nError, System.String message)
		{
			throw new com.quavavio.starteam.MPXException(nError + E_MPX_BASE, message);
		}
		
		public override System.String getMessage()
		{
			return base.getMessage();
		}
		
		/// <summary>
		/// Returns either one of the fixed constants or a caller-supplied code plus 1000, e.g. 1004
		/// from nError 4.
		/// </summary>
		public virtual int getErrorCode()
		{
			return m_nError;
		}
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(0x8002)]
		private void  InitBlock()
		{
			m_nError = E_FAIL;
		}
		/// <summary>
		/// Sets EMPTY before any helper can reach messageFor.
		/// </summary>
		static MPXException()
		{
			EMPTY = "";
		}
	}
}
