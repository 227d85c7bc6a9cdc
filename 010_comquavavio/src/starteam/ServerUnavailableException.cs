using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
	/// The server refused the command because it is not available (locked by an administrator,
	/// starting up or shutting down). Reported as a server exception class with its own error
	/// code.
	/// </summary>
	public class ServerUnavailableException : ServerException
	{
		// Error code of a server-exception report meaning "server not available". The server
		// side of the protocol uses the same value.
		internal const int ERRNUM_SERVER_UNAVAILABLE = 10003;

		[JavaFlags(8)]
		internal static ServerUnavailableException get(Server server, string className, string errorSource, int errorCode, string errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData)
		{
			if (ServerException.isServerExceptionClass(className) && errorCode == ERRNUM_SERVER_UNAVAILABLE)
			{
				return new ServerUnavailableException(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
			}
			return null;
		}

		private ServerUnavailableException(string className, string errorSource, int errorCode, string errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData) : base(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)
		{
		}
	}
}
