using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public partial class TSession
    {
        protected internal bool Disposed_;
        internal TSessionFinalizer FHandle;
        internal TList FDatabases;
        internal TList FCallbacks;
        /// <summary>
        /// Text fields start empty rather than null.
        /// </summary>
        internal string FSessionName = "";
        internal int FSessionNumber;
        internal bool FAutoSessionName;
        internal bool FUpdatingAutoSessionName;
        internal bool FKeepConnections;
        internal bool FSQLHourGlass;
        internal bool FStreamedActive;
        internal bool FBDEOwnsLoginCbDb;
        internal int FLockCount;
        internal int FReserved;
        internal IntPtr FLocale;
        internal string FNetFileDir = "";
        internal string FPrivateDir = "";
        internal TTraceFlags FTraceFlags;
        internal CBSCType FCBSCType;
        internal TCBDBLogin FCBDBLogin;
        internal TBDECallbackEvent FServerCBDelegate;
        internal TBDECallbackEvent FDBLoginCBDelegate;
        internal TDatabaseNotifyEvent FOnDBNotify;
        internal TPasswordEvent FOnPassword;
        internal TNotifyEvent FOnStartup;
    }
}
