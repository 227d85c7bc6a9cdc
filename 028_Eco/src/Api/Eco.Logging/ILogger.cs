namespace Eco.Logging
{
	/// <summary>The kind of a log line. The lgt* names are the older spelling.</summary>
	public enum LogType
	{
		Info,
		Warning,
		Error,
		Header,
		lgtInfo = Info
	}

	/// <summary>Where the framework writes its log lines.</summary>
	public interface ILogger
	{
		void Log(string s);
		void Log(string s, LogType logType);
		void LogFmt(string format, object[] args);
		void LogFmt(string format, object[] args, LogType logType);
	}

	/// <summary>Hands out the logger in use.</summary>
	public interface ILoggerAccess
	{
		ILogger DefaultLogger { get; }
	}

	/// <summary>Shows the log of a long operation (with progress) to the user.</summary>
	public interface ILogReceiver
	{
		void StartLog(string sessionName);
		void EndLog();
		void Log(string s, LogType logType);
		string LogHeader { set; }
		int Progress { set; }
		int ProgressMax { set; }
		void ProgressStep();
		void ProcessInterruption();
		void Clear();
		void Show();
		void Hide();
		void Sync();
	}
}
