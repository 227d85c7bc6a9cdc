/*
 * Turns a server error into an ItemNotFoundException when it matches. get returns an instance only
 * for a project manager exception class whose error code is the one expected for the server's
 * revision level, and null otherwise.
 */
using java.lang;
using java.util;
namespace com.quavavio.starteam
{
	public class ItemNotFoundException : ServerException
	{
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static ItemNotFoundException get(Server server, string className, string errorSource, int errorCode, string errorMessage, bool logged, double loggedTime, int logEntry, Hashtable auxiliaryData)
		{
			if (ServerException.isProjectManagerExceptionClass(className))
			{
				bool bRecognized = false;
				int revision = server.getRevisionLevel();
				// The expected code depends on revision: 321 from 46 upward, 51 below. For
				// example, revision 45 with code 321 yields null.
				if (revision >= 46)
				{
					bRecognized = errorCode == 321;
				}
				else
				{
					bRecognized = errorCode == 51;
				}
				if (bRecognized)
				{
					return new ItemNotFoundException(server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
				}
			}
			return null;
		}

		private ItemNotFoundException(Server s, string className, string errorSource, int errorCode, string errorMessage, bool logged, double loggedTime, int logEntry, Hashtable auxiliaryData) : base(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)
		{
		}
	}
}
