namespace Eco.Internal
{
	using System;
	using System.Diagnostics;
	using Eco.Logging;

	/// <summary>
	/// The core's logger (BoldLogHandler.BoldLog, the default logger of LogEngine). Lines go to
	/// the trace listeners, under the category of their log type; a header line is set off by a
	/// separator. LogFmt takes Delphi formats (%s, %d, ...), as the core's messages are written;
	/// a format that does not match its arguments logs the format and the arguments as they are
	/// rather than failing the caller.
	/// </summary>
	public partial class TBoldLogHandler
	{
		public partial class LogHandlerFactory
		{
			internal static LogHandlerFactory Instance;
		}

		private readonly object m_Lock = new object();

		public void Log(string s)
		{
			Log(s, LogType.Info);
		}

		public void Log(string s, LogType logType)
		{
			lock (m_Lock)
			{
				if (logType == LogType.Header)
					Trace.WriteLine(EcoTraceCategories.Separator, logType.ToString());
				Trace.WriteLine(s, logType.ToString());
			}
		}

		public void LogFmt(string format, object[] args)
		{
			LogFmt(format, args, LogType.Info);
		}

		public void LogFmt(string format, object[] args, LogType logType)
		{
			string line;
			if (args == null || args.Length == 0)
				line = format;
			else
			{
				try
				{
					line = Eco.Internal.Units.BoldUtils.Format(format, args);
				}
				catch (Exception)
				{
					line = format + " " + string.Join(", ", Array.ConvertAll(args, delegate(object arg) { return arg == null ? "" : arg.ToString(); }));
				}
			}
			Log(line, logType);
		}
	}
}
