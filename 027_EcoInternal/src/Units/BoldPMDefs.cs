using System;
using Eco.Logging;
using Eco.Support;

namespace Eco.Internal.Units
{
	/// <summary>The names of the framework's own tables and columns, and the log of schema work.</summary>
	public sealed class BoldPMDefs
	{
		private BoldPMDefs()
		{
		}

		/// <summary>The table that lists the tables the framework made (&lt;Prefix&gt; is the configuration's SystemTablePrefix).</summary>
		public const string TABLETABLE_NAME = "<Prefix>_TABLES";
		public const string TABLENAMECOLUMN_NAME = "TABLENAME";

		/// <summary>The table that holds the last time stamp given.</summary>
		public const string TIMESTAMPTABLE_NAME = "<Prefix>_TIMESTAMP";
		public const string TIMESTAMPCOLUMN_NAME = "ECO_TIMESTAMP";

		/// <summary>The table of the last time stamp and the time it was given (clock log).</summary>
		public const string LASTCLOCKTABLE_NAME = "<Prefix>_LASTCLOCK";
		public const string LASTTIMESTAMPCOLUMN_NAME = "LASTTIMESTAMP";
		public const string LASTCLOCKCOLUMN_NAME = "LASTCLOCK";

		/// <summary>The log of which time stamp was given at which time.</summary>
		public const string CLOCKLOGTABLE_NAME = "<Prefix>_CLOCKLOG";
		public const string THISTIMESTAMPCOLUMN_NAME = "THISTIMESTAMP";
		public const string THISCLOCKCOLUMN_NAME = "THISCLOCK";

		/// <summary>The columns of a versioned row: the time stamps its version starts and stops at.</summary>
		public const string TIMESTAMPSTARTCOLUMNNAME = "ECO_TIMESTAMPSTART";
		public const string TIMESTAMPSTOPCOLUMNNAME = "ECO_TIMESTAMPSTOP";

		/// <summary>Logs a step of the schema work (when the persistence mapper log is on).</summary>
		public static void SqlMetaLog(string message)
		{
			EcoSupport.TraceLogConditional(EcoLogSwitches.LogPMapper, message == null ? "" : message.Trim(), "Eco.SqlMeta");
		}
	}
}
