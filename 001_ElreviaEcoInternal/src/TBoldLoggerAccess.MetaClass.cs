namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    public partial class TBoldLoggerAccess
    {
        /// <summary>
        /// The class reference of TBoldLoggerAccess.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class LoggerAccessPrototype : DelphiClassRef
        {
            /// <summary>
            /// The single shared class reference; its constructor ties it to the type handle of
            /// TBoldLoggerAccess.
            /// </summary>
            public static readonly LoggerAccessPrototype Instance = new LoggerAccessPrototype();

            public LoggerAccessPrototype()
            {
                FInstanceTypeHandle = typeof(TBoldLoggerAccess).TypeHandle;
            }
        }
    }
}
