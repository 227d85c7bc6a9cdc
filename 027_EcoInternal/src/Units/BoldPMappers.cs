/*
 * Defines persistence-mapper constants and two logging helpers. BoldPMLogFormatted trims its
 * pattern, formats it with the arguments and passes the result to BoldPMLog. BoldPMLog trims the
 * text again and traces it under "Eco.PMapper", conditional on the LogPMapper switch.
 */
using System;
using System.Runtime.InteropServices;
using Eco.Support;
using Eco.Logging;

namespace Eco.Internal.Units
{
	public sealed class BoldPMappers
	{
		public const byte fmNormal = 0;
		public const byte fmCompare = 2;
		public const byte fmTimestampCompare = 4;

		public const sbyte TIMESTAMPMEMBERINDEX = -2;

		internal static int IX_MemberMapper = -1;
		internal static int IX_ObjectMapper = -1;

		public static void BoldPMLog ([In] string s)
		{
			EcoSupport.TraceLogConditional (EcoLogSwitches.LogPMapper, s.Trim (), "Eco.PMapper");
		}

		public static void BoldPMLogFormatted ([In] string s, [In] params object[] Args)
		{
			BoldPMLog (string.Format (s.Trim (), Args));
		}

		public static void TouchPMappers ()
		{
		}
	}
}
