/*
 * Holds static OCL settings and one logging entry point: BoldOCLLog writes through the shared
 * BoldOCLLogHandler only while one is assigned, so a null handler turns logging off.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    public sealed class BoldOcl {
        
        public static bool BoldOCLAllowCapitalMembers = true;
        
        public static TBoldLogHandler BoldOCLLogHandler = null;
        
        internal static int DefaultIndex = -1;
        
        internal static int LogId = 0;
        
        /// <summary>
        /// Builds the line from the timestamp, ": " and BoldUtils.Format applied to LogId and the
        /// trimmed message. Nothing is built or written while the handler is null.
        /// </summary>
        public static void BoldOCLLog([In()] string s) {
            if ((BoldOCLLogHandler != null)) {
                BoldOCLLogHandler.Log((BoldUtils.LongLoggableTimeStamp() + ": ") 
                                + BoldUtils.Format("OCL %4d - %s", new object[] {
                                    LogId,
                                    s.Trim()}));
            }
        }
    }
}
