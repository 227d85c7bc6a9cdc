namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;
	using Res = com.quavavio.starteam.Res;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.win32;
	///
	/// <summary>   Represents an exception that occurred on a StarTeam server.
	/// 
	/// ServerException represents fatal
	/// errors on the StarTeam server.
	/// Class <code>ServerError</code> is a subclass of <code>ServerException</code>.
	/// For some status report codes, a <code>ServerError</code> instance is thrown.
	/// Also, those status report codes can correspond to particular applications,
	/// such as security or the project manager.
	/// 
	/// Exceptions specific to particular areas of
	/// functionality are subclassed from <code>ServerException</code>
	/// (that is, <code>LogonException</code>). If those subclasses throw exceptions,
	/// they contain a participating class that initializes the exception. Such an
	/// exception contains a class name that explains what task the exception
	/// initializer was attempting.
	/// 
	/// ServerExceptions do not map to server status report codes.
	/// For more information about status report codes, see
	/// <code>com.quavavio.starteam.Status</code>
	/// </summary>
	/// <seealso cref="com.quavavio.starteam.Status">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.StatusReportCodeException">
	/// </seealso>
	public class ServerException : java.lang.RuntimeException
	{
		///
		///	<summary>	Returns the exception that occurred as the result of an MPX server call.</summary>
		///
		public static ServerException forError(Server server, string className, string errorSource, int errorCode, string errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData)
		{
			// Each typed factory's get returns null when the report is not its kind, so the first
			// non-null wins and a plain ServerException is only the fallback when all four
			// decline.
			ServerException result = null;

			// Order matters: if two factories could claim the same report, the earlier one decides
			// the exception type.
			if ((result = LogonException.get(server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)) != null)
			{
				return result;
			}
			if ((result = ServerUnavailableException.get(server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)) != null)
			{
				return result;
			}
			if ((result = ItemNotFoundException.get(server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)) != null)
			{
				return result;
			}
			if ((result = ForeignPasswordException.get(server, className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData)) != null)
			{
				return result;
			}

			return new ServerException(className, errorSource, errorCode, errorMessage, logged, loggedTime, logEntry, auxiliaryData);
		}

		///
		/// <summary>	Determines if the class name string is a ServerException class.</summary>
		/// <remarks>	This method is primarily for use by the StarTeam server.
		/// 
		/// </remarks>
		/// <param name="classname">	The full class name to test.</param>
		/// <returns>	<code>True</code> if the specified class name is a ServerException class name.
		/// 
		/// </returns>
		[JavaFlags(12)]
		protected internal static bool isServerExceptionClass(string classname)
		{
			return isExceptionClass(classname, "CStServerException");
		}

		///
		/// <summary>	Determines if the class name string is a SecurityException class.</summary>
		/// <remarks>	This method is primarily for use by the StarTeam server.
		/// 
		/// </remarks>
		/// <param name="classname">	The full class name to test.</param>
		/// <returns>	<code>True</code> if the specified class name is a SecurityException class name.
		/// 
		/// </returns>
		[JavaFlags(12)]
		protected internal static bool isSecurityExceptionClass(string classname)
		{
			return isExceptionClass(classname, "CStSecurityException");
		}

		///
		/// <summary>	Determines if the class name string is a ProjectManagerException class.</summary>
		/// <remarks>	This method is primarily for use by the StarTeam server.
		/// 
		/// </remarks>
		/// <param name="classname">	The full class name to test.</param>
		/// <returns>	<code>True</code> if the specified class name is a ProjectManagerException class name.
		/// 
		/// </returns>
		[JavaFlags(12)]
		protected internal static bool isProjectManagerExceptionClass(string classname)
		{
			return isExceptionClass(classname, "CStProjectManagerException");
		}


		/// <summary>
		/// Matches either the exact name or the names with a leading "CSt" removed from each side,
		/// so "CStServerException" and "ServerException" match each other in either order.
		/// </summary>
		[JavaFlags(12)]
		protected internal static bool isExceptionClass(string classname, string component)
		{

			if (StringImpl.equals(classname, component))
			{
				return true;
			}

			string prefix = "CSt";

			// Only one leading prefix is removed; a name without it is compared unchanged.
			if (StringImpl.startsWith(classname, prefix))
			{
				classname = StringImpl.substring(classname, StringImpl.length(prefix));
			}

			if (StringImpl.startsWith(component, prefix))
			{
				component = StringImpl.substring(component, StringImpl.length(prefix));
			}

			if (StringImpl.equals(classname, component))
			{
				return true;
			}
			return false;
		}

		[NonSerialized(), JavaFlags(130)]
		private string m_className;
		[NonSerialized(), JavaFlags(130)]
		private string m_errorSource;
		[NonSerialized(), JavaFlags(130)]
		private int m_errorCode;
		[NonSerialized(), JavaFlags(130)]
		private string m_errorMessage;
		[NonSerialized(), JavaFlags(130)]
		private string m_englishMessage;
		[NonSerialized(), JavaFlags(130)]
		private bool m_logged;
		[NonSerialized(), JavaFlags(130)]
		private double m_loggedTime;
		[NonSerialized(), JavaFlags(130)]
		private int m_logEntry;
		[NonSerialized(), JavaFlags(130)]
		private java.util.Hashtable m_auxdata;


		/// <summary>
		/// Every exception built here carries a non-null aux table, because initFields() creates an empty
		/// one before auxiliaryData replaces it.
		/// </summary>
		internal ServerException(string className, string errorSource, int errorCode, string errorMessage, bool logged, double loggedTime, int logEntry, java.util.Hashtable auxiliaryData)
		{
			// Resets the fields first, so the -1 defaults for code and log entry apply only until
			// the assignments below overwrite them.
			this.initFields();
			m_className = className;
			m_errorSource = errorSource;
			m_errorCode = errorCode;
			m_errorMessage = errorMessage;
			m_logged = logged;
			m_loggedTime = loggedTime;
			m_logEntry = logEntry;
			// The caller's table is stored as is, not copied; a null table keeps the empty one
			// from initFields().
			if (auxiliaryData != null) m_auxdata = auxiliaryData;

			// When this key is present, its value is what users see and the raw errorMessage is
			// kept as the non-localized text.
			Object localizedMessageObject = m_auxdata.get("__LOCALIZED_MESSAGE__");

			if (localizedMessageObject != null)
			{
				// this is coming from a later version of the server that is sending back
				// a localized message.
				m_errorMessage = ObjectImpl.toString(localizedMessageObject);
				m_englishMessage = errorMessage;
			}
			else
			{
				// the server sends some messages localized but many messages not localized,
				// so we check to see if the message is in fact present in the resource
				// manager and use it if so.
				string msg = names.ExceptionUtils.getServerExceptionMessage(className, errorCode);
				// Falls back to the server's own text when no local resource message is found for
				// this class and code.
				m_errorMessage = (msg == null) ? errorMessage : msg;
				m_englishMessage = errorMessage;
			}
		}

		public virtual string getClassName()
		{
			return m_className;
		}

		public virtual string getErrorSource()
		{
			return m_errorSource;
		}

		public virtual string getErrorMessage()
		{
			return m_errorMessage;
		}

		public virtual string getNonLocalizedMessage()
		{
			return m_englishMessage;
		}

		public virtual int getErrorCode()
		{
			return m_errorCode;
		}

		public virtual bool isLogged()
		{
			return m_logged;
		}

		public virtual com.quavavio.util.OLEDate getTimeLogged()
		{
			return new com.quavavio.util.OLEDate(m_loggedTime);
		}

		public virtual int getLogEntry()
		{

			return m_logEntry;
		}

		public virtual string[] getAuxKeys()
		{
			// The array is sized from the count taken before enumerating, so the table must not
			// change while this runs.
			int size = m_auxdata.size();
			string[] result = new string[size];
			java.util.Enumeration e = m_auxdata.keys();
			int i = 0;
			while (e.hasMoreElements())
			{
				result[i++] = (string) e.nextElement();
			}
			return result;
		}

		public virtual object getAuxData(string key)
		{
			return m_auxdata.get(key);
		}

		public override string getMessage()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(getErrorMessage());
			string lineBreak = com.quavavio.util.Platform.getEOL();
			// The detail block is added only for logged errors; for an unlogged error the message
			// is the bare error text.
			if (isLogged())
			{
				sb.append(lineBreak);
				sb.append("ClassName: " + getClassName() + lineBreak);
				sb.append("ErrorSource: " + getErrorSource() + lineBreak);
				sb.append("ErrorCode: " + getErrorCode() + lineBreak);
				sb.append("Logged: " + (isLogged() ? "true" : "false") + lineBreak);
				// Always true here, since the enclosing check has already passed.
				if (isLogged())
				{
					sb.append("LogEntry: " + getLogEntry() + lineBreak);
					sb.append("TimeLogged: " + getTimeLogged().ToString() + lineBreak);
				}
				if (m_auxdata.size() != 0)
				{
					sb.append("AuxData: " + lineBreak);
					java.util.Enumeration keys = m_auxdata.keys();
					while (keys.hasMoreElements())
					{
						string key = (string) keys.nextElement();
						sb.append(key + ": ");
						sb.append(ObjectImpl.toString(getAuxData(key)));
						sb.append(lineBreak);
					}
				}
			}
			return sb.ToString();
		}
		public override string ToString()
		{
				return getMessage();
		}

		/// <summary>
		/// Replaces only the localized text; getNonLocalizedMessage still returns the original.
		/// </summary>
		public virtual void setErrorMessage(string errorMessage)
		{
			m_errorMessage = errorMessage;
		}

		/// <summary>
		///     This method is automatically called from the constructors. 
		/// </summary>
		/// <summary> Sets all non-inherited and non-static variables to their initial values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
		private void initFields()
		{
			m_className = null;
			m_errorSource = null;
			// -1 marks an unset code or log entry until the constructor assigns the real values.
			m_errorCode = -1;
			m_errorMessage = null;
			m_englishMessage = null;
			m_logged = false;
			m_loggedTime = 0;
			m_logEntry = -1;
			m_auxdata = new java.util.Hashtable();
		}
	}
}
