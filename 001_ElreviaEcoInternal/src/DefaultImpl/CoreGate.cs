namespace Eco.Internal.DefaultImpl
{
	using Eco.Logging;

	/// <summary>
	/// The entry points of the core that the public assemblies reach without knowing its classes.
	/// </summary>
	public sealed class CoreGate
	{
		private CoreGate()
		{
		}

		/// <summary>The core's shared logger (the BoldLogHandler unit's log handler).</summary>
		public static ILogger GetDefaultLogger()
		{
			ILoggerAccess loggerAccess = new TBoldLoggerAccess();
			return loggerAccess.DefaultLogger;
		}
	}
}
