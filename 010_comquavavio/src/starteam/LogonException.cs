using com.ms.vjsharp.cor;
using com.quavavio.starteam.names;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	public class LogonException : ServerException
	{

		/// <summary>
		/// Only these two codes from a security exception class produce a LogonException; any other
		/// code yields null.
		/// </summary>
		private const int ERRNUM_BAD_USERNAME = 10001;
		private const int ERRNUM_BAD_PASSWORD = 10002;

		[JavaFlags(8)]
		internal static LogonException get(
			Server server, 
			string className, 
			string errorSource, 
			int errorCode, 
			string errorMessage,
			bool logged, 
			double loggedTime, 
			int logEntry, 
			java.util.Hashtable auxiliaryData)
		{
			if (ServerException.isSecurityExceptionClass(className))
			{
				if (errorCode == ERRNUM_BAD_USERNAME)
					return new LogonException(
						server, 
						false, 
						className, 
						errorSource, 
						errorCode, 
						errorMessage, 
						logged, 
						loggedTime, 
						logEntry, 
						auxiliaryData);
				else
					if (errorCode == ERRNUM_BAD_PASSWORD)
						return new LogonException(
							server, 
							true, 
							className, 
							errorSource, 
							errorCode, 
							errorMessage, 
							logged, 
							loggedTime, 
							logEntry, 
							auxiliaryData);
			}
			return null;
		}

		private LogonException(
			Server s, 
			bool bIsUserNameValid, 
			string className, 
			string errorSource, 
			int errorCode, 
			string errorMessage,
			bool logged, 
			double loggedTime, 
			int logEntry, 
			java.util.Hashtable auxiliaryData)
			: base(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)
		{
			// Bad-password code 10002 sets this true, as the user name was accepted; bad-user-name
			// code 10001 sets false.
			m_bIsUserNameValid = bIsUserNameValid;
			// We just make sure that for non-localized servers, the client calculates the localized error message.  The
			// error message sent from the server will always be in English, so we want to make sure that
			// we override the message here so the client is not fooled into thinking it's actually localized.
			if (!s.getSupportedFeatures().isServerLocalized())
			{
				string msg = ExceptionUtils.getServerExceptionMessage(className, errorCode);
				if (msg != null)
					setErrorMessage(msg);
				else
					Assert.internalError("LogonException(), msg=null");
			}
		}

		public virtual bool isUserNameValid()
		{
			return m_bIsUserNameValid;
		}

		private bool m_bIsUserNameValid = false;
	}
}
