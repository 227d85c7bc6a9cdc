/*
 * Manages one database-engine session for a component tree. It starts and shuts down the BDE
 * session handle, keeps the list of TDatabase objects opened through it with reference counts, and
 * edits the engine's alias and driver configuration. Nearly every engine call sits between
 * LockSession and UnlockSession, which hold the process-wide DBTables.FCSect monitor and make this
 * session current, so calls from different sessions never interleave. Activation runs through
 * SetActive and StartSession, which also register the native login and server-call callbacks.
 * Automatic session names take a number from a shared bit set and push the derived name to sibling
 * data sets and databases.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;
using IDelphiComponent = Elrevia.Vcl.__nee4b568280f14116b953c323;
using IDelphiPersistent = Elrevia.Vcl.__n529e580687b6b2426e710764;

namespace Elrevia.Vcl
{
    public partial class TSession
    {
        /// <summary>
        /// Bit masks tested against the component state. Reading makes SetActive defer activation.
        /// Writing makes the directory getters return stored values. Destroying stops CloseDatabase
        /// from freeing a database. Designing sends Loaded errors to the application handler.
        /// </summary>
        private const int ComponentStateReading = 2;
        private const int ComponentStateWriting = 4;
        private const int ComponentStateDestroying = 8;
        private const int ComponentStateDesigning = 16;
        /// <summary>
        /// DbiInit status that InitializeBDE accepts like success, so starting an engine that is
        /// already initialised does not fail.
        /// </summary>
        private const ushort ErrMultipleInit = 10759;
        /// <summary>
        /// Property id that InitializeBDE writes on the client object, with the DBTables.GDAL
        /// value.
        /// </summary>
        private const int ClientGdalProp = -16318462;

        /// <summary>
        /// Called when a database joins this session. The lookup, close and trace-flag methods all
        /// walk this list, and OnDBNotify hears dbAdd only after the entry is added.
        /// </summary>
        internal void AddDatabase(TDatabase Value)
        {
            FDatabases.Add(Value);
            DBNotification(TDatabaseEvent.dbAdd, Value);
        }

        /// <summary>
        /// Runs each registered init procedure in list order, passing this session. StartSession
        /// calls it last, once the handle, callbacks, directories and config mode are in place.
        /// Nothing happens when the list is null.
        /// </summary>
        internal void CallBDEInitProcs()
        {
            if (DBTables.BDEInitProcs != null)
            {
                for (int I = 0; I < DBTables.BDEInitProcs.Count; I++)
                    ((TBDEInitProc)DBTables.BDEInitProcs[I])(this);
            }
        }

        /// <summary>
        /// Guard for settings that may only change while the session has no handle; it reports
        /// SSessionActive through Db.DatabaseError.
        /// </summary>
        internal void CheckInactive()
        {
            if (Active)
            {
                Db.DatabaseError(DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SSessionActive"), this);
            }

        }

        /// <summary>
        /// Stores the requested config mode with one exception: the full virtual-persistent-session
        /// combination, which StartSession sets by default, is narrowed to persistent only. An
        /// alias edited under the default mode is therefore written to the persistent
        /// configuration. Any other combination is stored unchanged.
        /// </summary>
        internal void CheckConfigMode(TConfigMode CfgMode)
        {
            if (CfgMode == (TConfigMode.cfmVirtual | TConfigMode.cfmPersistent | TConfigMode.cfmSession))
            {
                CfgMode = TConfigMode.cfmPersistent;
            }

            ConfigMode = CfgMode;
        }

        /// <summary>
        /// Leaves the engine handle open if another database in the list has the same name
        /// (compared case-insensitively) and an open handle, because the handle is then shared.
        /// Otherwise it closes the handle through DbiCloseDatabase.
        /// </summary>
        internal void CloseDatabaseHandle(TDatabase Database)
        {
            for (int I = 0; I < FDatabases.Count; I++)
            {
                TDatabase DB = (TDatabase)FDatabases[I];
                if (!object.Equals(DB, Database) && DB.Handle != IntPtr.Zero)
                {
                    if (string.Compare(DB.DatabaseName, Database.DatabaseName, true) == 0)
                        return;
                }
            }

            BDE.DbiCloseDatabase(ref Database.FHandle.FHandle);
        }

        /// <summary>
        /// Native login callback registered by RegisterCallbacks. The engine passes a TCBDBLogin
        /// record: a zero hDb asks for a database to be opened, a non-zero hDb asks for one to be
        /// closed. The record is copied in, edited and written back to CBInfo. Any exception
        /// becomes cbrABORT, so it never escapes into the native caller.
        /// </summary>
        internal CBRType DBLoginCallback(IntPtr CBInfo)
        {
            CBRType Result = CBRType.cbrYES;
            TCBDBLogin DBLogin = (TCBDBLogin)Marshal.PtrToStructure(CBInfo, typeof(TCBDBLogin));
            try
            {
                if (DBLogin.hDb == IntPtr.Zero)
                {
                    // Session-owned path. The database is opened through OpenDatabase, so it is
                    // reference counted. Only a handle not shared with other databases is handed
                    // to the engine, and bCallbackToClose set to true asks the engine to call back
                    // later, which reaches the close branch below.
                    if (!FBDEOwnsLoginCbDb)
                    {
                        var DB = OpenDatabase(DBLogin.szDbName);
                        if (!DB.HandleShared)
                        {
                            DBLogin.hDb = DB.Handle;
                            DBLogin.bCallbackToClose = (LongBool)( -1);
                            Marshal.StructureToPtr(DBLogin, CBInfo, true);
                        }
                        else
                        {
                            // A shared handle cannot be handed over, so the reference just taken
                            // is released and the login is aborted.
                            CloseDatabase(DB);
                            Result = CBRType.cbrABORT;
                        }
                    }
                    else
                    {
                        // Engine-owned path: only credentials are supplied. The user name is
                        // prefilled from the alias's USER NAME parameter. An accepted dialog
                        // writes the password back in native form, cut to 31 characters. A
                        // cancelled dialog aborts the login.
                        string UserName;
                        var Params = new TStringList();
                        try
                        {
                            GetAliasParams(DBLogin.szDbName, Params);
                            UserName = ((TStrings)Params).get_Values("USER NAME");
                        }
                        finally
                        {
                            ((TStrings)Params).Free();
                        }

                        var Password = "";
                        if (Db.LoginDialogExProc != null)
                        {
                            if (Db.LoginDialogExProc(DBLogin.szDbName, ref UserName, ref Password, true))
                            {
                                DBLogin.szPassword = DBTables.AnsiToNative(Locale, Password, 31);
                                DBLogin.bCallbackToClose = (LongBool)0;
                                Marshal.StructureToPtr(DBLogin, CBInfo, true);
                            }
                            else
                                Result = CBRType.cbrABORT;
                        }
                    }
                }
                else
                {
                    // Close request. The database is released only when the handle the engine
                    // returns is the one this session holds for that name.
                    var DB = FindDatabase(DBLogin.szDbName);
                    if (DB != null && DBLogin.hDb == DB.Handle)
                        CloseDatabase(DB);
                }
            }
            catch (Exception E)
            {
                DelphiSystem.ExceptObject = E;
                Result = CBRType.cbrABORT;
                DelphiSystem.ExceptObject = null;
            }

            return Result;
        }

        /// <summary>
        /// Calls the single OnDBNotify handler, if one is set. Param is the database for add and
        /// remove events, and the alias or driver name for configuration events.
        /// </summary>
        internal void DBNotification(TDatabaseEvent DBEvent, [In] object Param)
        {
            if (FOnDBNotify != null)
                FOnDBNotify(DBEvent, Param);
        }

        /// <summary>
        /// Path is a format string with one %s filled by Node; for example "\\DATABASES\\%s" with
        /// "SALES" gives "\\DATABASES\\SALES". The record is dropped only when positioning on it
        /// succeeds, so deleting a missing node does nothing.
        /// </summary>
        internal void DeleteConfigPath([In] string Path, [In] string Node)
        {
            var CfgPath = SysUtils.Format(Path, new object[] {Node});
            if (BDE.DbiCfgPosition(IntPtr.Zero, CfgPath) == 0)
            {
                DBTables.Check(BDE.DbiCfgDropRecord(IntPtr.Zero, CfgPath));
            }

        }

        /// <summary>
        /// When an owner is given, a shared-handle database belonging to that owner with the same
        /// name (ignoring case) is preferred. Otherwise, or when none matches, the session-wide
        /// FindDatabase result is returned, which may be null.
        /// </summary>
        internal TDatabase DoFindDatabase([In] string DatabaseName, Component AOwner)
        {
            TDatabase Result;
            if (AOwner != null)
            {
                for (int I = 0; I < FDatabases.Count; I++)
                {
                    Result = (TDatabase)FDatabases[I];
                    if (object.Equals(TComponentHelper.get_Owner(Result), AOwner) && Result.HandleShared)
                    {
                        if (string.Compare(Result.DatabaseName, DatabaseName, true) == 0)
                            return Result;
                    }
                }
            }

            Result = FindDatabase(DatabaseName);
            return Result;
        }

        /// <summary>
        /// Finds or creates the database and opens it under the session lock, then counts one more
        /// reference. Each successful call must be paired with CloseDatabase. A newly created
        /// database is temporary and takes the session's KeepConnections. On failure only a
        /// database created here is freed; one found by lookup is left alone, and the exception is
        /// rethrown.
        /// </summary>
        internal TDatabase DoOpenDatabase([In] string DatabaseName, Component AOwner)
        {
            TDatabase Result = null;
            LockSession();
            try
            {
                TDatabase DB = null;
                try
                {
                    Result = DoFindDatabase(DatabaseName, AOwner);
                    if (Result == null)
                    {
                        DB = new TDatabase(this);
                        DB.DatabaseName = DatabaseName;
                        DB.KeepConnection = FKeepConnections;
                        DB.Temporary = true;
                        Result = DB;
                    }

                    Result.Open();
                    Result.FRefCount += 1;
                }
                catch (Exception E)
                {
                    DelphiSystem.ExceptObject = E;
                    if (DB != null)
                        DB.Free();
                    throw;
                }
            }
            finally
            {
                UnlockSession();
            }

            return Result;
        }

        /// <summary>
        /// Returns the handle of the first database that has an open, shared handle and a matching
        /// name (case-insensitive), or IntPtr.Zero when none matches.
        /// </summary>
        internal IntPtr FindDatabaseHandle([In] string DatabaseName)
        {
            for (int I = 0; I < FDatabases.Count; I++)
            {
                TDatabase DB = (TDatabase)FDatabases[I];
                var Matches = ((DB.Handle != IntPtr.Zero) && (string.Compare(DB.DatabaseName, DatabaseName, true) == 0));
                if (Matches && DB.HandleShared)
                    return DB.Handle;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// A session counts as active exactly while its engine handle is non-zero;
        /// StartSession(false) zeroes it.
        /// </summary>
        internal bool GetActive()
        {
            return FHandle.FHandle != IntPtr.Zero;
        }

        /// <summary>
        /// Reads the config-mode property under the session lock and converts its low byte into the
        /// TConfigMode set. SetConfigMode writes the same property id.
        /// </summary>
        internal TConfigMode GetConfigMode()
        {
            LockSession();
            try
            {
                return (TConfigMode)(byte)DelphiSystem.ConvertSet((ulong)(byte)DBTables.GetIntProp(FHandle.FHandle, 131084), 1, 0, 1, 0);
            }
            finally
            {
                UnlockSession();
            }
        }

        internal TDatabase GetDatabase(int Index)
        {
            return (TDatabase)FDatabases[Index];
        }

        internal int GetDatabaseCount()
        {
            return FDatabases.Count;
        }

        /// <summary>
        /// Makes this session current in the engine, activating it first when there is no handle.
        /// While the component is being read from a stream, SetActive only records the request, so
        /// the returned handle can still be zero.
        /// </summary>
        internal IntPtr GetHandle()
        {
            if (FHandle.FHandle != IntPtr.Zero)
                DBTables.Check(BDE.DbiSetCurrSession(FHandle.FHandle));
            else
                SetActive(true);
            return FHandle.FHandle;
        }

        /// <summary>
        /// While active and not being written to a stream, the directory is read from the engine
        /// into a 261-character buffer under the lock. Otherwise the last value assigned is used.
        /// Either way the result is upper-cased, and a null or empty value becomes "".
        /// </summary>
        internal string GetNetFileDir()
        {
            StringBuilder Buffer;
            string szNetDir = default(string);
            ushort iLen;
            if (Active && (((int)TComponentHelper.get_ComponentState(this) & ComponentStateWriting) == 0))
            {
                LockSession();
                try
                {
                    Buffer = new StringBuilder(261);
                    DBTables.Check(BDE.DbiGetProp(FHandle.FHandle, 131074, Buffer, (ushort)Buffer.Capacity, out iLen));
                }
                finally
                {
                    UnlockSession();
                }

                DBTables.NativeToAnsi(IntPtr.Zero, Buffer.ToString(), ref szNetDir);
            }
            else
                szNetDir = FNetFileDir;
            var Result = (!string.IsNullOrEmpty(szNetDir) ? szNetDir.ToUpper() : "");
            return Result;
        }

        /// <summary>
        /// Same pattern as GetNetFileDir, reading the private directory from the current session's
        /// info. For example, a stored "c:\temp" is returned as "C:\TEMP" while the session is
        /// inactive.
        /// </summary>
        internal string GetPrivateDir()
        {
            string szPrivDir = default(string);
            SESInfo SesInfo;
            if (Active && (((int)TComponentHelper.get_ComponentState(this) & ComponentStateWriting) == 0))
            {
                LockSession();
                try
                {
                    DBTables.Check(BDE.DbiGetSesInfo(out SesInfo));
                }
                finally
                {
                    UnlockSession();
                }

                DBTables.NativeToAnsi(IntPtr.Zero, SesInfo.szPrivDir, ref szPrivDir);
            }
            else
                szPrivDir = FPrivateDir;
            return (!string.IsNullOrEmpty(szPrivDir) ? szPrivDir.ToUpper() : "");
        }

        /// <summary>
        /// Starts the engine for the default session and adopts the engine's current session as
        /// this session's handle. The hourglass cursor is shown only on the main thread and only
        /// when the cursor was at its default. It is reset only if it is still the hourglass
        /// afterwards.
        /// </summary>
        internal void InitializeBDE()
        {
            var ScreenSwitch = ((object.Equals(Thread.CurrentThread, DelphiSystem.MainThread())) && (Db.DBScreen.GetCursor() == TDBScreenCursor.dcrDefault));
            if (ScreenSwitch)
                Db.DBScreen.SetCursor(TDBScreenCursor.dcrHourGlass);
            DBIEnv Env = default(DBIEnv);
            try
            {
                Env.szLang = DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SIDAPILangID");
                var Status = BDE.DbiInit(Env);
                // Status 0 and ErrMultipleInit both leave the engine usable; any other status goes
                // through DBTables.Check.
                switch (Status)
                {
                    case 0:
                        break;
                    case ErrMultipleInit:
                        break;
                    default:
                        DBTables.Check(Status);
                        break;
                }

                DBTables.Check(BDE.DbiGetCurrSession(out FHandle.FHandle));
                IntPtr Client;
                // The client property is set only when the client object lookup returns 0.
                if (BDE.DbiGetObjFromName(DBIOBJType.objCLIENT, IntPtr.Zero, out Client) == 0)
                {
                    int Dummy = (int)DBTables.GDAL;
                    BDE.DbiSetProp(Client, ClientGdalProp, Dummy);
                }

                // Inside a library, DBTables.DLLDetachCBDelegate is registered for detach
                // notifications. StartSession(false) clears this registration before calling
                // DbiDLLExit.
                if (DelphiSystem.IsLibrary())
                    BDE.DbiRegisterCallBack(IntPtr.Zero, CBType.cbDETACHNOTIFY, 0, 0, IntPtr.Zero, DBTables.DLLDetachCBDelegate);
            }
            finally
            {
                if (ScreenSwitch && (Db.DBScreen.GetCursor() == TDBScreenCursor.dcrHourGlass))
                    Db.DBScreen.SetCursor(TDBScreenCursor.dcrDefault);
            }
        }

        /// <summary>
        /// Adds an alias under the given config mode. The driver comes from a DEFAULT DRIVER entry
        /// in List when present. Otherwise "STANDARD" (in any case) maps to PARADOX, and any other
        /// name is used as given. With RestoreMode, the previous config mode is put back even if
        /// adding fails. OnDBNotify hears dbAddAlias only after success, once the lock is released.
        /// </summary>
        internal void InternalAddAlias([In] string Name, [In] string Driver, TStrings List, TConfigMode CfgMode, bool RestoreMode)
        {
            TConfigMode SaveMode;
            var Params = DBTables.StringListToParams(List);
            var NewDriver = List.get_Values("DEFAULT DRIVER");
            if (string.IsNullOrEmpty(NewDriver))
            {
                if (SysUtils.CompareText(Driver, "STANDARD") == 0)
                    NewDriver = "PARADOX";
                else
                    NewDriver = Driver;
            }

            LockSession();
            try
            {
                SaveMode = ConfigMode;
                try
                {
                    CheckConfigMode(CfgMode);
                    DBTables.Check(BDE.DbiAddAlias(IntPtr.Zero, DBTables.StrToOem(Name), DBTables.StrToOem(NewDriver), Params, (LongBool)( -1)));
                }
                finally
                {
                    if (RestoreMode)
                        ConfigMode = SaveMode;
                }
            }
            finally
            {
                UnlockSession();
            }

            DBNotification(TDatabaseEvent.dbAddAlias, Name);
        }

        /// <summary>
        /// Unlike adding, dbDeleteAlias is announced before the configuration is touched, so
        /// listeners hear it even if deletion then fails. A missing alias node is ignored by
        /// DeleteConfigPath.
        /// </summary>
        internal void InternalDeleteAlias([In] string Name, TConfigMode CfgMode, bool RestoreMode)
        {
            DBNotification(TDatabaseEvent.dbDeleteAlias, Name);
            LockSession();
            try
            {
                var SaveMode = ConfigMode;
                try
                {
                    CheckConfigMode(CfgMode);
                    DeleteConfigPath("\\DATABASES\\%s", DBTables.StrToOem(Name));
                }
                finally
                {
                    if (RestoreMode)
                        ConfigMode = SaveMode;
                }
            }
            finally
            {
                UnlockSession();
            }
        }
        /// <summary>
        /// The session name is streamed only when it was set by hand; automatic names are rebuilt
        /// from the component name.
        /// </summary>
        internal bool SessionNameStored()
        {
            return !FAutoSessionName;
        }

        internal void LoadSMClient(bool DesignTime)
        {
        }

        /// <summary>
        /// Re-entrant lock. Only the outermost call enters the shared DBTables.FCSect monitor and
        /// makes this session current; inner calls only count. For example, AddAlias locks (count
        /// 1), reading ConfigMode inside it locks again (count 2), and that read's UnlockSession
        /// returns the count to 1 without releasing the monitor. Every call must be matched by
        /// UnlockSession on the same thread.
        /// </summary>
        internal void LockSession()
        {
            if (FLockCount == 0)
            {
                Monitor.Enter(DBTables.FCSect);
                FLockCount += 1;
                MakeCurrent();
            }
            else
                FLockCount += 1;
        }

        /// <summary>
        /// Switches the engine's current session to this one, starting the session if it has no
        /// handle yet.
        /// </summary>
        internal void MakeCurrent()
        {
            if (FHandle.FHandle != IntPtr.Zero)
                DBTables.Check(BDE.DbiSetCurrSession(FHandle.FHandle));
            else
                SetActive(true);
        }

        /// <summary>
        /// With true, registers native callbacks, but only on the main thread: the server-call
        /// callback when SQLHourGlass is set, and the login callback in every case. The delegates
        /// are kept in fields so the garbage collector does not reclaim them while native code
        /// holds pointers to them. With false, each TBDECallback is freed, newest first, and the
        /// list is cleared.
        /// </summary>
        internal void RegisterCallbacks(bool Value)
        {
            int I;
            if (Value)
            {
                if (object.Equals(Thread.CurrentThread, DelphiSystem.MainThread()))
                {
                    if (FSQLHourGlass)
                    {
                        FServerCBDelegate = ServerCallback;
                        // Four-byte client buffer whose first byte carries the current server-call
                        // subtype.
                        var ClientData = DBTables.BDEBuffers.AllocHGlobal(4);
                        Marshal.WriteByte(ClientData, (byte)FCBSCType);
                        FCallbacks.Add(new TBDECallback(this, IntPtr.Zero, CBType.cbSERVERCALL, ClientData, 4, FServerCBDelegate, false));
                    }

                    FDBLoginCBDelegate = DBLoginCallback;
                    var pCBDBLogin = DBTables.BDEBuffers.AllocHGlobal(Marshal.SizeOf(typeof(TCBDBLogin)));
                    Marshal.StructureToPtr(FCBDBLogin, pCBDBLogin, false);
                    FCallbacks.Add(new TBDECallback(this, IntPtr.Zero, CBType.cbDBLOGIN, pCBDBLogin, Marshal.SizeOf(typeof(TCBDBLogin)), FDBLoginCBDelegate, false));
                }
            }
            else
            {
                for (I = FCallbacks.Count - 1; I >= 0; I--)
                {
                    ((TBDECallback)FCallbacks[I]).Free();
                }

                FCallbacks.Clear();
            }
        }

        internal void RemoveDatabase(TDatabase Value)
        {
            FDatabases.Remove(Value);
            DBNotification(TDatabaseEvent.dbRemove, Value);
        }

        /// <summary>
        /// Server-call callback. On the main thread it stores the subtype byte. For SQL calls it
        /// starts the shared timer once (a TimerID of 0 means none is running), switches to the
        /// SQL-wait cursor and records the start tick. It always returns cbrUSEDEF, so the engine
        /// keeps its default handling.
        /// </summary>
        internal CBRType ServerCallback(IntPtr CBInfo)
        {
            var Result = CBRType.cbrUSEDEF;
            if (object.Equals(Thread.CurrentThread, DelphiSystem.MainThread()))
            {
                FCBSCType = (CBSCType)Marshal.ReadByte(CBInfo);
                if (FCBSCType == CBSCType.cbscSQL)
                {
                    if (DBTables.Timer == null)
                        DBTables.Timer = new DefaultObject();
                    if (DBTables.Timer.TimerID == 0)
                        DBTables.Timer.TimerID = (ushort)Windows.SetTimer(0, 0, DBTables.SQLDelay, DBTables.TimerCallBackDelegate);
                    if (Db.DBScreen != null)
                    {
                        if (Db.DBScreen.GetCursor() != TDBScreenCursor.dcrSQLWait)
                            Db.DBScreen.SetCursor(TDBScreenCursor.dcrSQLWait);
                    }

                    DBTables.StartTime = Windows.GetTickCount();
                }
            }

            return Result;
        }

        /// <summary>
        /// While the component is being read from a stream, the request is only remembered, and
        /// Loaded applies it afterwards. Otherwise StartSession runs only when the state actually
        /// changes, so setting Active twice to the same value does nothing.
        /// </summary>
        internal void SetActive(bool Value)
        {
            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateReading) != 0)
            {
                FStreamedActive = Value;
            }
            else if (Active != Value)
            {
                StartSession(Value);
            }
        }

        /// <summary>
        /// Turning automatic naming on requires an inactive session and no other session in the
        /// same owner. It takes the lowest free number from the shared bit set and marks it used
        /// under the FCSect lock, then derives and spreads the name. Turning it off releases the
        /// number if one is held.
        /// </summary>
        internal void SetAutoSessionName(bool Value)
        {
            if (Value != FAutoSessionName)
            {
                if (Value)
                {
                    CheckInactive();
                    ValidateAutoSession(TComponentHelper.get_Owner(this), true);
                    FSessionNumber = -1;
                    Monitor.Enter(DBTables.FCSect);
                    try
                    {
                        FSessionNumber = DBTables.Sessions.FSessionNumbers.OpenBit();
                        DBTables.Sessions.FSessionNumbers[FSessionNumber] = true;
                    }
                    finally
                    {
                        Monitor.Exit(DBTables.FCSect);
                    }

                    UpdateAutoSessionName();
                }
                else if (FSessionNumber > -1)
                {
                    Monitor.Enter(DBTables.FCSect);
                    try
                    {
                        DBTables.Sessions.FSessionNumbers[FSessionNumber] = false;
                    }
                    finally
                    {
                        Monitor.Exit(DBTables.FCSect);
                    }
                }

                FAutoSessionName = Value;
            }
        }

        /// <summary>
        /// Writes the set as one byte into the engine property, under the session lock.
        /// </summary>
        internal void SetConfigMode(TConfigMode Value)
        {
            LockSession();
            try
            {
                DBTables.Check(BDE.DbiSetProp(FHandle.FHandle, 131084, (int)(byte)Value));
            }
            finally
            {
                UnlockSession();
            }
        }

        /// <summary>
        /// Rewrites the configuration record at Path (formatted with Node) from List. The native
        /// field-description buffer is freed right after the call, and the parameter list in the
        /// outer finally.
        /// </summary>
        internal void SetConfigParams([In] string Path, [In] string Node, TStrings List)
        {
            var ParamList = new TParamList(List);
            try
            {
                IntPtr Data = WinUtils.ArrayToNativeBuf(ParamList.FieldDescs, IntPtr.Zero);
                try
                {
                    IntPtr Dummy = IntPtr.Zero;
                    DBTables.Check(BDE.DbiCfgModifyRecord(Dummy, SysUtils.Format(Path, new object[] {Node}), (ushort)ParamList.FieldCount, Data, ParamList.Buffer));
                }
                finally
                {
                    Marshal.FreeHGlobal(Data);
                }
            }
            finally
            {
                ParamList.Free();
            }
        }

        /// <summary>
        /// The value reaches the engine only while the session is active, cut to 260 native
        /// characters. It is always kept in FNetFileDir, which StartSession reapplies on the next
        /// activation.
        /// </summary>
        internal void SetNetFileDir([In] string Value)
        {
            if (Active)
            {
                LockSession();
                try
                {
                    DBTables.Check(BDE.DbiSetProp(Handle, 131074, DBTables.AnsiToNative(IntPtr.Zero, Value, 260)));
                }
                finally
                {
                    UnlockSession();
                }
            }

            FNetFileDir = Value;
        }

        /// <summary>
        /// Same as SetNetFileDir, for the private directory, which goes through DbiSetPrivateDir.
        /// </summary>
        internal void SetPrivateDir([In] string Value)
        {
            if (Active)
            {
                LockSession();
                try
                {
                    DBTables.Check(BDE.DbiSetPrivateDir(DBTables.AnsiToNative(IntPtr.Zero, Value, 260)));
                }
                finally
                {
                    UnlockSession();
                }
            }

            FPrivateDir = Value;
        }

        /// <summary>
        /// A hand-set name is refused while automatic naming is on, except during
        /// UpdateAutoSessionName's own assignment. The session must be inactive. A non-empty name
        /// used by another session is rejected; an empty name is accepted without a lookup.
        /// </summary>
        internal void SetSessionName([In] string Value)
        {
            if (FAutoSessionName && !FUpdatingAutoSessionName)
            {
                Db.DatabaseError(DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SAutoSessionActive"), this);
            }

            CheckInactive();
            if (!string.IsNullOrEmpty(Value))
            {
                var Session = DBTables.Sessions.FindSession(Value);
                if (Session != null && !object.Equals(Session, this))
                {
                    Db.DatabaseErrorFmt(DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SDuplicateSessionName"), new object[] {Value}, this);
                }
            }

            FSessionName = Value;
        }

        /// <summary>
        /// Walks every component of the owner and gives each data set and each database this
        /// session's name when theirs differs (case-insensitively). Does nothing when there is no
        /// owner.
        /// </summary>
        internal void SetSessionNames()
        {
            if (TComponentHelper.get_Owner(this) != null)
            {
                bool SetName;
                int Last = TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1;
                for (int I = 0; I <= Last; I++)
                {
                    Component Comp = TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I);
                    if (Comp is TDBDataSet)
                    {
                        SetName = string.Compare(((TDBDataSet)Comp).SessionName, SessionName, true) != 0;
                    }
                    else
                        SetName = false;

                    if (SetName)
                        ((TDBDataSet)Comp).SessionName = SessionName;
                    else if (Comp is TDatabase)
                    {
                        if (string.Compare(((TDatabase)Comp).SessionName, SessionName, true) != 0)
                            ((TDatabase)Comp).SessionName = SessionName;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the flags and pushes them to every database currently in this session.
        /// </summary>
        internal void SetTraceFlags(TTraceFlags Value)
        {
            FTraceFlags = Value;
            for (int I = FDatabases.Count - 1; I >= 0; I--)
            {
                TDatabase DB = (TDatabase)FDatabases[I];
                DB.TraceFlags = FTraceFlags;
            }
        }

        /// <summary>
        /// Converts the integer payload into the trace-flag set and applies it through
        /// SetTraceFlags.
        /// </summary>
        internal void SMClientSignal(object Sender, int Data)
        {
            SetTraceFlags((TTraceFlags)(ushort)DelphiSystem.ConvertSet((ulong)(ushort)Data, 2, 0, 2, 0));
        }

        /// <summary>
        /// Returns cbrUSEDEF, leaving the engine's default handling in place.
        /// </summary>
        internal CBRType SqlTraceCallback(IntPtr CBInfo)
        {
            var Result = CBRType.cbrUSEDEF;
            return Result;
        }

        /// <summary>
        /// Both directions run under the shared FCSect monitor. On start, OnStartup runs first and
        /// may still change settings, then a session name is required. The default session is
        /// activated before a secondary one, since only the default path calls InitializeBDE. If
        /// anything fails after the handle is obtained, the session is shut down before the
        /// exception propagates.
        /// </summary>
        internal void StartSession(bool Value)
        {
            Monitor.Enter(DBTables.FCSect);
            try
            {
                if (Value)
                {
                    if (FOnStartup != null)
                        FOnStartup(this);
                    if (string.IsNullOrEmpty(FSessionName))
                    {
                        Db.DatabaseError(DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SSessionNameMissing"), this);
                    }

                    if (!object.Equals(DBTables.DefaultSession(), this))
                        DBTables.DefaultSession().Active = true;
                    if (FHandle.FDefault)
                        InitializeBDE();
                    else
                        DBTables.Check(BDE.DbiStartSession(IntPtr.Zero, out FHandle.FHandle, IntPtr.Zero));
                    try
                    {
                        RegisterCallbacks(true);
                        // Directories set while inactive were only stored; now that a handle
                        // exists, they are pushed to the engine.
                        if (!string.IsNullOrEmpty(FNetFileDir))
                            SetNetFileDir(FNetFileDir);
                        if (!string.IsNullOrEmpty(FPrivateDir))
                            SetPrivateDir(FPrivateDir);
                        // The default config mode is all three flags; CheckConfigMode narrows this
                        // to persistent for configuration edits.
                        ConfigMode = TConfigMode.cfmVirtual | TConfigMode.cfmPersistent | TConfigMode.cfmSession;
                        CallBDEInitProcs();
                    }
                    catch (Exception E)
                    {
                        DelphiSystem.ExceptObject = E;
                        StartSession(false);
                        throw;
                    }
                }
                else
                {
                    // Shutdown makes this session current, frees temporary databases and only
                    // closes the others. Walking backwards keeps indices valid if an entry leaves
                    // the list.
                    BDE.DbiSetCurrSession(FHandle.FHandle);
                    for (int I = FDatabases.Count - 1; I >= 0; I--)
                    {
                        TDatabase DB = (TDatabase)FDatabases[I];
                        if (DB.Temporary)
                            DB.Free();
                        else
                            DB.Close();
                    }

                    RegisterCallbacks(false);
                    // The default session exits the whole engine unless FHandle.FDLLDetach is set.
                    // Inside a library, the detach callback is cleared and DbiDLLExit is called
                    // first. A secondary session closes only its own handle and makes the default
                    // session current again.
                    if (FHandle.FDefault)
                    {
                        if (!FHandle.FDLLDetach)
                        {
                            if (DelphiSystem.IsLibrary())
                            {
                                BDE.DbiRegisterCallBack(IntPtr.Zero, CBType.cbDETACHNOTIFY, 0, 0, IntPtr.Zero, null);
                                BDE.DbiDLLExit();
                            }

                            BDE.DbiExit();
                        }
                    }
                    else
                    {
                        DBTables.Check(BDE.DbiCloseSession(FHandle.FHandle));
                        BDE.DbiSetCurrSession(DBTables.DefaultSession().FHandle.FHandle);
                    }

                    // Zeroing the handle is what makes Active report false.
                    FHandle.FHandle = IntPtr.Zero;
                }
            }
            finally
            {
                Monitor.Exit(DBTables.FCSect);
            }
        }

        /// <summary>
        /// Counterpart of LockSession; the monitor is released only when the count returns to zero.
        /// </summary>
        internal void UnlockSession()
        {
            FLockCount -= 1;
            if (FLockCount == 0)
                Monitor.Exit(DBTables.FCSect);
        }

        /// <summary>
        /// The name is the component name plus the one-based number; for example, component
        /// "Session1" holding number 0 becomes "Session1_1". The flag lets SetSessionName accept
        /// this assignment while automatic naming is on, and it is cleared even on failure. The new
        /// name is then pushed to sibling components.
        /// </summary>
        internal void UpdateAutoSessionName()
        {
            FUpdatingAutoSessionName = true;
            try
            {
                SessionName = SysUtils.Format("%s_%d", new object[] {this.Name, FSessionNumber + 1});
            }
            finally
            {
                FUpdatingAutoSessionName = false;
            }

            SetSessionNames();
        }

        /// <summary>
        /// With AllSessions, any other session in the owner is an error. Without it, only another
        /// session that already uses automatic naming is. The constructor uses the lenient form and
        /// SetAutoSessionName the strict one.
        /// </summary>
        internal void ValidateAutoSession(Component AOwner, bool AllSessions)
        {
            if (AOwner != null)
            {
                int Last = TComponentHelper.get_ComponentCount(AOwner) - 1;
                for (int I = 0; I <= Last; I++)
                {
                    Component Comp = TComponentHelper.get_Components(AOwner, I);
                    if (!object.Equals(Comp, this) && Comp is TSession)
                    {
                        if (AllSessions)
                        {
                            Db.DatabaseError(DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SAutoSessionExclusive"), this);
                        }
                        else if (((TSession)Comp).AutoSessionName)
                        {
                            Db.DatabaseErrorFmt(DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SAutoSessionExists"), new object[] {TComponentHelper.get_Name(Comp)}, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after streaming: base loading first, then automatic names are pushed to siblings,
        /// then a streamed Active=true is applied. At design time an exception goes to the
        /// application handler instead of propagating; at run time it is rethrown.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
            try
            {
                if (AutoSessionName)
                    SetSessionNames();
                if (FStreamedActive)
                    SetActive(true);
            }
            catch (Exception E)
            {
                DelphiSystem.ExceptObject = E;
                if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
                {
                    DBTables.ApplicationHandleException(this);
                }
                else
                    throw;
                DelphiSystem.ExceptObject = null;
            }
        }

        /// <summary>
        /// Explicit interface members forward to the virtual methods, so overrides in descendants
        /// are honoured.
        /// </summary>
        void IDelphiComponent.Loaded()
        {
            Loaded();
        }

        /// <summary>
        /// Only parameters that already exist at the path are updated. Names in List that are
        /// absent there are ignored, and nothing is written when none match. For example, existing
        /// PATH=C:\A and ENABLE BCD=FALSE with List ENABLE BCD=TRUE, LANGDRIVER=X gives one match
        /// and writes back PATH=C:\A, ENABLE BCD=TRUE.
        /// </summary>
        protected internal void ModifyConfigParams([In] string Path, [In] string Node, TStrings List)
        {
            TStrings Params = new TStringList();
            try
            {
                GetConfigParams(Path, Node, Params);
                var Matches = 0;
                for (int J = 0; J < Params.Count; J++)
                {
                    int I = List.IndexOfName(Params.get_Names(J));
                    if (I >= 0)
                    {
                        Params[J] = List[I];
                        Matches += 1;
                    }
                }

                if (Matches > 0)
                    SetConfigParams(Path, Node, Params);
            }
            finally
            {
                Params.Free();
            }
        }

        /// <summary>
        /// With automatic naming on, a newly inserted data set gets the session name written
        /// straight into its field. A new database gets this session assigned directly. Neither
        /// goes through its property setter.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (AutoSessionName && Operation == TOperation.opInsert)
            {
                if (AComponent is TDBDataSet)
                    ((TDBDataSet)AComponent).FSessionName = SessionName;
                else if (AComponent is TDatabase)
                    ((TDatabase)AComponent).FSession = this;
            }
        }

        void IDelphiComponent.Notification(Component AComponent, TOperation Operation)
        {
            Notification(AComponent, Operation);
        }

        /// <summary>
        /// These accessors lock on this instance, like the event accessors below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TDatabaseNotifyEvent get_OnDBNotify()
        {
            var Result = FOnDBNotify;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnDBNotify(TDatabaseNotifyEvent Value)
        {
            FOnDBNotify = Value;
        }

        /// <summary>
        /// Add replaces the single stored handler rather than combining handlers, and remove clears
        /// it only when the same handler is passed. OnPassword and OnStartup behave the same way.
        /// </summary>
        [Browsable(false)]
        protected internal event TDatabaseNotifyEvent OnDBNotify
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnDBNotify(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (get_OnDBNotify() == value)
                    set_OnDBNotify(null);
            }
        }

        /// <summary>
        /// When true, DBLoginCallback leaves opening the database to the engine and only supplies
        /// credentials.
        /// </summary>
        protected internal bool BDEOwnsLoginCbDb
        {
            get
            {
                return FBDEOwnsLoginCbDb;
            }
            set
            {
                FBDEOwnsLoginCbDb = value;
            }
        }

        /// <summary>
        /// Renaming the component also rebuilds the automatic session name, because that name
        /// embeds the component name.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
            if (FAutoSessionName)
                UpdateAutoSessionName();
        }

        void IDelphiComponent.SetName(string NewName)
        {
            SetName(NewName);
        }

        /// <summary>
        /// Order matters: base component setup, then the check against another automatically named
        /// session in the owner, then the lists and defaults, then registration with the shared
        /// Sessions list. The handle wrapper starts at zero, so a new session is inactive.
        /// </summary>
        public TSession(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            ValidateAutoSession(AOwner, false);
            FDatabases = new TList();
            FCallbacks = new TList();
            FKeepConnections = true;
            FSQLHourGlass = true;
            FHandle = new TSessionFinalizer(DBTables.Sessions);
            DBTables.Sessions.AddSession(this);
            FReserved = 0;
            FHandle.FHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Deactivates if a handle is open, leaves the Sessions list, and frees the handle wrapper
        /// with its finalizer suppressed. It then disposes the base and frees both lists. Disposed_
        /// makes repeated calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FHandle.FHandle != IntPtr.Zero)
                    SetActive(false);
                DBTables.Sessions.FSessions.Remove(this);
                if (FHandle != null)
                {
                    System.GC.SuppressFinalize(FHandle);
                    FHandle.Free();
                }

                base.Dispose();
                FDatabases.Free();
                FCallbacks.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Uses the current config mode (narrowed to persistent when it is the default combination)
        /// and restores it afterwards.
        /// </summary>
        public void AddAlias([In] string Name, [In] string Driver, TStrings List)
        {
            InternalAddAlias(Name, Driver, List, ConfigMode, true);
        }

        /// <summary>
        /// Always restores the previous config mode, even when adding fails. OnDBNotify hears
        /// dbAddDriver only after success.
        /// </summary>
        public void AddDriver([In] string Name, TStrings List)
        {
            TConfigMode SaveMode;
            var Params = DBTables.StringListToParams(List);
            LockSession();
            try
            {
                SaveMode = ConfigMode;
                try
                {
                    CheckConfigMode(ConfigMode);
                    DBTables.Check(BDE.DbiAddDriver(IntPtr.Zero, DBTables.StrToOem(Name), Params, (LongBool)( -1)));
                }
                finally
                {
                    ConfigMode = SaveMode;
                }
            }
            finally
            {
                UnlockSession();
            }

            DBNotification(TDatabaseEvent.dbAddDriver, Name);
        }

        /// <summary>
        /// Builds PATH and DEFAULT DRIVER entries and adds a STANDARD alias. An empty DefaultDriver
        /// leaves an empty DEFAULT DRIVER value, so InternalAddAlias picks PARADOX.
        /// </summary>
        public void AddStandardAlias([In] string Name, [In] string Path, [In] string DefaultDriver)
        {
            var Params = new TStringList();
            try
            {
                Params.Add(SysUtils.Format("%s=%s", new object[] {"PATH", Path}));
                Params.Add(SysUtils.Format("%s=%s", new object[] {"DEFAULT DRIVER", DefaultDriver}));
                AddAlias(Name, "STANDARD", Params);
            }
            finally
            {
                ((TStrings)Params).Free();
            }
        }

        /// <summary>
        /// Each read or write goes to the engine and takes the session lock.
        /// </summary>
        [Browsable(false)]
        public TConfigMode ConfigMode
        {
            get
            {
                var Result = GetConfigMode();
                return Result;
            }
            set
            {
                SetConfigMode(value);
            }
        }

        /// <summary>
        /// Empty passwords are ignored; others are converted to native form of at most 255
        /// characters, under the session lock.
        /// </summary>
        public void AddPassword([In] string Password)
        {
            LockSession();
            try
            {
                if (!string.IsNullOrEmpty(Password))
                    DBTables.Check(BDE.DbiAddPassword(DBTables.AnsiToNative(Locale, Password, 255)));
            }
            finally
            {
                UnlockSession();
            }
        }

        public void Close()
        {
            SetActive(false);
        }

        /// <summary>
        /// Releases one reference taken by OpenDatabase. At zero, and only if the database does not
        /// keep its connection, a permanent database is closed and a temporary one is freed unless
        /// it is already being destroyed. For example, two opens give a count of 2: the first close
        /// leaves 1 and does nothing more, and the second reaches 0. Temporary databases created
        /// with KeepConnections on stay until DropConnections.
        /// </summary>
        public void CloseDatabase(TDatabase Database)
        {
            if (Database.FRefCount != 0)
                Database.FRefCount -= 1;
            if (Database.FRefCount == 0 && !Database.KeepConnection)
            {
                if (!Database.Temporary)
                    Database.Close();
                else if (((int)TComponentHelper.get_ComponentState(Database) & ComponentStateDestroying) == 0)
                    Database.Free();
            }
        }

        /// <summary>
        /// Deletes the alias under the current config mode and restores that mode afterwards.
        /// </summary>
        public void DeleteAlias([In] string Name)
        {
            InternalDeleteAlias(Name, ConfigMode, true);
        }

        /// <summary>
        /// dbDeleteDriver is announced before the driver is removed.
        /// </summary>
        public void DeleteDriver([In] string Name)
        {
            DBNotification(TDatabaseEvent.dbDeleteDriver, Name);
            LockSession();
            try
            {
                BDE.DbiDeleteDriver(IntPtr.Zero, DBTables.StrToOem(Name), (LongBool)0);
            }
            finally
            {
                UnlockSession();
            }
        }

        /// <summary>
        /// Frees temporary databases that no longer have references, newest first. Permanent
        /// databases and referenced ones stay.
        /// </summary>
        public void DropConnections()
        {
            TDatabase Result;
            for (int I = FDatabases.Count - 1; I >= 0; I--)
            {
                Result = (TDatabase)FDatabases[I];
                if (Result.Temporary && Result.FRefCount == 0)
                    Result.Free();
            }
        }

        /// <summary>
        /// Entries with an empty name are skipped unless they are temporary. Names compare
        /// case-insensitively and the first match wins; returns null when nothing matches.
        /// </summary>
        public TDatabase FindDatabase([In] string DatabaseName)
        {
            TDatabase Result;
            for (int I = 0; I < FDatabases.Count; I++)
            {
                Result = (TDatabase)FDatabases[I];
                if (!string.IsNullOrEmpty(Result.DatabaseName) || Result.Temporary)
                {
                    if (string.Compare(Result.DatabaseName, DatabaseName, true) == 0)
                        return Result;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces List's content with the alias names, with BeginUpdate and EndUpdate around the
        /// whole refill. Only opening the cursor happens under the lock. Records are read
        /// afterwards and converted from OEM characters, and the cursor is closed even if reading
        /// fails.
        /// </summary>
        public void GetAliasNames(TStrings List)
        {
            List.BeginUpdate();
            try
            {
                List.Clear();
                LockSession();
                IntPtr hDBCurs;
                try
                {
                    DBTables.Check(BDE.DbiOpenDatabaseList(out hDBCurs));
                }
                finally
                {
                    UnlockSession();
                }

                try
                {
                    StringBuilder AliasName = new StringBuilder(32);
                    DBDesc DBDesc;
                    while (BDE.DbiGetNextRecord(hDBCurs, DBILockType.dbiNOLOCK, out DBDesc, IntPtr.Zero) == 0)
                    {
                        Windows.OemToCharA(DBDesc.szName, AliasName);
                        List.Add(AliasName.ToString());
                    }
                }
                finally
                {
                    BDE.DbiCloseCursor(ref hDBCurs);
                }
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// The alias name is cut to its first 31 characters and converted to OEM before lookup.
        /// STANDARD aliases are read from the DB INFO node with the TYPE entry cleared; other
        /// aliases are read from the DB OPEN node.
        /// </summary>
        public void GetAliasParams([In] string AliasName, TStrings List)
        {
            List.BeginUpdate();
            try
            {
                List.Clear();
                StringBuilder AliasOem = new StringBuilder(32);
                Windows.CharToOemA(DelphiSystem.Copy(AliasName, 1, 31), AliasOem);
                string AliasNameOem = AliasOem.ToString();
                LockSession();
                DBDesc DBDesc;
                try
                {
                    DBTables.Check(BDE.DbiGetDatabaseDesc(AliasNameOem, out DBDesc));
                }
                finally
                {
                    UnlockSession();
                }

                if (SysUtils.CompareText(DBDesc.szDbType, "STANDARD") == 0)
                {
                    GetConfigParams("\\DATABASES\\%s\\DB INFO", AliasNameOem, List);
                    List.set_Values("TYPE", "");
                }
                else
                    GetConfigParams("\\DATABASES\\%s\\DB OPEN", AliasNameOem, List);
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the alias's driver type converted from OEM characters. An unknown alias is
        /// reported with SInvalidAliasName.
        /// </summary>
        public string GetAliasDriverName([In] string AliasName)
        {
            StringBuilder TypeValueOem;
            string Result;
            LockSession();
            DBDesc DBDesc;
            try
            {
                if (BDE.DbiGetDatabaseDesc(DBTables.StrToOem(AliasName), out DBDesc) != 0)
                {
                    Db.DatabaseErrorFmt(DelphiSystem.LoadResString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SInvalidAliasName"), new object[] {AliasName}, null);
                }
            }
            finally
            {
                UnlockSession();
            }

            TypeValueOem = new StringBuilder(32);
            Windows.OemToCharA(DBDesc.szDbType, TypeValueOem);
            Result = TypeValueOem.ToString();
            return Result;
        }

        /// <summary>
        /// Appends one Name=Value line per record under the path, without clearing List, reading
        /// the persistent configuration read-only. Path holds one %s filled with Section, for
        /// example "\\DRIVERS\\%s\\DB OPEN".
        /// </summary>
        public void GetConfigParams([In] string Path, [In] string Section, TStrings List)
        {
            LockSession();
            StringBuilder szV;
            CFGDesc CfgDesc;
            IntPtr hCursor;
            try
            {
                IntPtr dummy = IntPtr.Zero;
                var XfrmMode = DBIOpenMode.dbiREADONLY;
                var CfgMode = CFGMode.cfgPersistent;
                DBTables.Check(BDE.DbiOpenCfgInfoList(dummy, XfrmMode, CfgMode, SysUtils.Format(Path, new object[] {Section}), out hCursor));
            }
            finally
            {
                UnlockSession();
            }

            try
            {
                szV = new StringBuilder(128);
                while (BDE.DbiGetNextRecord(hCursor, DBILockType.dbiNOLOCK, out CfgDesc, IntPtr.Zero) == 0)
                {
                    Windows.OemToCharA(CfgDesc.szValue, szV);
                    List.Add(SysUtils.Format("%s=%s", new object[] {CfgDesc.szNodeName, szV.ToString()}));
                }
            }
            finally
            {
                BDE.DbiCloseCursor(ref hCursor);
            }
        }

        /// <summary>
        /// Merges the sorted alias names with the names of this session's databases that are not
        /// directory paths, then copies the result into List.
        /// </summary>
        public void GetDatabaseNames(TStrings List)
        {
            TDatabase DB;
            TStringList AliasList;
            AliasList = new TStringList();
            try
            {
                AliasList.Sorted = true;
                GetAliasNames(AliasList);
                for (int I = 0; I < FDatabases.Count; I++)
                {
                    DB = (TDatabase)FDatabases[I];
                    if (!DBTables.IsDirectory(DB.DatabaseName))
                        AliasList.Add(DB.DatabaseName);
                }

                List.Assign(AliasList);
            }
            finally
            {
                ((TStrings)AliasList).Free();
            }
        }

        /// <summary>
        /// STANDARD heads the list. Engine drivers for which IsStandardType holds are left out, so
        /// only STANDARD represents them.
        /// </summary>
        public void GetDriverNames(TStrings List)
        {
            List.BeginUpdate();
            try
            {
                List.Clear();
                List.Add("STANDARD");
                LockSession();
                StringBuilder DriverName;
                IntPtr hCursor;
                try
                {
                    DBTables.Check(BDE.DbiOpenDriverList(out hCursor));
                }
                finally
                {
                    UnlockSession();
                }

                try
                {
                    DriverName = new StringBuilder(32);
                    while (BDE.DbiGetNextRecord(hCursor, DBILockType.dbiNOLOCK, DriverName, IntPtr.Zero) == 0)
                    {
                        if (!DBTables.IsStandardType(DriverName.ToString()))
                        {
                            Windows.OemToCharA(DriverName.ToString(), DriverName);
                            List.Add(DriverName.ToString());
                        }
                    }
                }
                finally
                {
                    BDE.DbiCloseCursor(ref hCursor);
                }
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// The STANDARD pseudo-driver gets a fixed set: empty PATH, DEFAULT DRIVER=PARADOX and
        /// ENABLE BCD=FALSE. Other drivers are read from their DB OPEN node.
        /// </summary>
        public void GetDriverParams([In] string DriverName, TStrings List)
        {
            List.BeginUpdate();
            try
            {
                List.Clear();
                if (SysUtils.CompareText(DriverName, "STANDARD") == 0)
                {
                    List.Add(SysUtils.Format("%s=", new object[] {"PATH"}));
                    List.Add(SysUtils.Format("%s=%s", new object[] {"DEFAULT DRIVER", "PARADOX"}));
                    List.Add(SysUtils.Format("%s=%s", new object[] {"ENABLE BCD", "FALSE"}));
                }
                else
                    GetConfigParams("\\DRIVERS\\%s\\DB OPEN", DBTables.StrToOem(DriverName), List);
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// The database is opened through OpenDatabase, so it counts as a reference that
        /// CloseDatabase releases in finally. Each field name is converted with the database's
        /// locale.
        /// </summary>
        public void GetFieldNames([In] string DatabaseName, [In] string TableName, TStrings List)
        {
            TDatabase DB;
            IntPtr hCursor;
            FLDDesc FldDesc = default(FLDDesc);
            FldDesc.__Initialize__();
            string FieldName = default(string);
            List.BeginUpdate();
            try
            {
                List.Clear();
                DB = OpenDatabase(DatabaseName);
                try
                {
                    DBTables.Check(BDE.DbiOpenFieldList(DB.Handle, TableName, "", (LongBool)0, out hCursor));
                    try
                    {
                        while (BDE.DbiGetNextRecord(hCursor, DBILockType.dbiNOLOCK, out FldDesc, IntPtr.Zero) == 0)
                        {
                            DBTables.NativeToAnsi(DB.Locale, FldDesc.szName, ref FieldName);
                            List.Add(FieldName);
                        }
                    }
                    finally
                    {
                        BDE.DbiCloseCursor(ref hCursor);
                    }
                }
                finally
                {
                    CloseDatabase(DB);
                }
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// An OnPassword handler takes priority and starts from false, so a handler that changes
        /// nothing declines. Otherwise the global PasswordDialog is used, and with neither
        /// available the result is false.
        /// </summary>
        public bool GetPassword()
        {
            bool Result;
            if (FOnPassword != null)
            {
                Result = false;
                FOnPassword(this, ref Result);
            }
            else if (Db.PasswordDialog != null)
                Result = Db.PasswordDialog(this);
            else
                Result = false;
            return Result;
        }

        /// <summary>
        /// A null pattern is passed when Pattern is empty. With Extensions, names that have an
        /// extension are listed as name.ext; for example, "ORDERS" with "DB" gives "ORDERS.DB".
        /// SystemTables maps true to the native true value -1.
        /// </summary>
        public void GetTableNames([In] string DatabaseName, [In] string Pattern, bool Extensions, bool SystemTables, TStrings List)
        {
            TDatabase DB;
            TBLBaseDesc TableDesc;
            IntPtr hCursor;
            string szPattern = default(string);
            string SName = default(string);
            List.BeginUpdate();
            try
            {
                List.Clear();
                DB = OpenDatabase(DatabaseName);
                try
                {
                    if (!string.IsNullOrEmpty(Pattern))
                    {
                        szPattern = DBTables.AnsiToNative(DB.Locale, Pattern, 260);
                    }

                    DBTables.Check(BDE.DbiOpenTableList(DB.Handle, (LongBool)0, (LongBool)(-((SystemTables != false) ? 1 : 0)), szPattern, out hCursor));
                    try
                    {
                        while (BDE.DbiGetNextRecord(hCursor, DBILockType.dbiNOLOCK, out TableDesc, IntPtr.Zero) == 0)
                        {
                            if (Extensions && !string.IsNullOrEmpty(TableDesc.szExt))
                                DBTables.NativeToAnsi(DB.Locale, string.Concat(TableDesc.szName, ".", TableDesc.szExt), ref SName);
                            else
                                DBTables.NativeToAnsi(DB.Locale, TableDesc.szName, ref SName);
                            List.Add(SName);
                        }
                    }
                    finally
                    {
                        BDE.DbiCloseCursor(ref hCursor);
                    }
                }
                finally
                {
                    CloseDatabase(DB);
                }
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// Same open, list and close sequence as GetFieldNames, for stored procedure names.
        /// </summary>
        public void GetStoredProcNames([In] string DatabaseName, TStrings List)
        {
            List.BeginUpdate();
            TDatabase DB;
            IntPtr hCursor;
            string SPName = default(string);
            try
            {
                List.Clear();
                DB = OpenDatabase(DatabaseName);
                try
                {
                    DBTables.Check(BDE.DbiOpenSPList(DB.Handle, (LongBool)0, (LongBool)( -1), IntPtr.Zero, out hCursor));
                    try
                    {
                        SPDesc SPDesc;
                        while (BDE.DbiGetNextRecord(hCursor, DBILockType.dbiNOLOCK, out SPDesc, IntPtr.Zero) == 0)
                        {
                            DBTables.NativeToAnsi(DB.Locale, SPDesc.szName, ref SPName);
                            List.Add(SPName);
                        }
                    }
                    finally
                    {
                        BDE.DbiCloseCursor(ref hCursor);
                    }
                }
                finally
                {
                    CloseDatabase(DB);
                }
            }
            finally
            {
                List.EndUpdate();
            }
        }

        /// <summary>
        /// An empty name is never an alias. Otherwise the result is true when the config path
        /// \DATABASES\name can be positioned on.
        /// </summary>
        public bool IsAlias([In] string Name)
        {
            bool Result = false;
            LockSession();
            try
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    IntPtr Dummy = IntPtr.Zero;
                    Result = BDE.DbiCfgPosition(Dummy, SysUtils.Format("\\DATABASES\\%s", new object[] {DBTables.StrToOem(Name)})) == 0;
                }
            }
            finally
            {
                UnlockSession();
            }

            return Result;
        }

        /// <summary>
        /// The DB INFO node is always updated; the DB OPEN node is updated only for aliases whose
        /// driver is not STANDARD. The config mode is narrowed for the edit and restored
        /// afterwards, even on failure.
        /// </summary>
        public void ModifyAlias(string Name, TStrings List)
        {
            TConfigMode SaveMode;
            string DriverType, DBName, DBInfoPath, DBOpenPath;
            LockSession();
            try
            {
                SaveMode = ConfigMode;
                try
                {
                    CheckConfigMode(ConfigMode);
                    DriverType = GetAliasDriverName(Name);
                    DBName = DBTables.StrToOem(Name);
                    DBInfoPath = "\\DATABASES\\%s\\DB INFO";
                    DBOpenPath = "\\DATABASES\\%s\\DB OPEN";
                    ModifyConfigParams(DBInfoPath, DBName, List);
                    if (SysUtils.CompareText(DriverType, "STANDARD") != 0)
                    {
                        ModifyConfigParams(DBOpenPath, DBName, List);
                    }
                }
                finally
                {
                    ConfigMode = SaveMode;
                }
            }
            finally
            {
                UnlockSession();
            }
        }

        /// <summary>
        /// The INIT node is always updated. Standard table types then get TABLE CREATE, other
        /// drivers DB OPEN.
        /// </summary>
        public void ModifyDriver(string Name, TStrings List)
        {
            TConfigMode SaveMode;
            LockSession();
            try
            {
                SaveMode = ConfigMode;
                try
                {
                    CheckConfigMode(ConfigMode);
                    var DrvName = DBTables.StrToOem(Name);
                    ModifyConfigParams("\\DRIVERS\\%s\\INIT", DrvName, List);
                    if (DBTables.IsStandardType(Name))
                    {
                        ModifyConfigParams("\\DRIVERS\\%s\\TABLE CREATE", DrvName, List);
                    }
                    else
                    {
                        ModifyConfigParams("\\DRIVERS\\%s\\DB OPEN", DrvName, List);
                    }
                }
                finally
                {
                    ConfigMode = SaveMode;
                }
            }
            finally
            {
                UnlockSession();
            }
        }

        public void Open()
        {
            SetActive(true);
        }

        /// <summary>
        /// Opens without an owner preference; each call needs a matching CloseDatabase.
        /// </summary>
        public TDatabase OpenDatabase([In] string DatabaseName)
        {
            return DoOpenDatabase(DatabaseName, null);
        }

        public void RemoveAllPasswords()
        {
            LockSession();
            try
            {
                BDE.DbiDropPassword(IntPtr.Zero);
            }
            finally
            {
                UnlockSession();
            }
        }

        public void RemovePassword([In] string Password)
        {
            LockSession();
            try
            {
                if (!string.IsNullOrEmpty(Password))
                    BDE.DbiDropPassword(DBTables.AnsiToNative(Locale, Password, 255));
            }
            finally
            {
                UnlockSession();
            }
        }

        /// <summary>
        /// Persistent mode is forced only for the save, and the previous mode is restored even if
        /// saving fails. The lock is taken by each ConfigMode access, not across the whole
        /// sequence.
        /// </summary>
        public void SaveConfigFile()
        {
            TConfigMode SaveMode;
            SaveMode = ConfigMode;
            try
            {
                ConfigMode = TConfigMode.cfmPersistent;
                DBTables.Check(BDE.DbiCfgSave(IntPtr.Zero, IntPtr.Zero, (LongBool)( -1)));
            }
            finally
            {
                ConfigMode = SaveMode;
            }
        }

        [Browsable(false)]
        public int DatabaseCount
        {
            get
            {
                return GetDatabaseCount();
            }
        }

        /// <summary>
        /// Indexer exposed under the name Databases; DatabaseCount gives its bound.
        /// </summary>
        [IndexerName("Databases"), Browsable(false)]
        public TDatabase this[int Index]
        {
            get
            {
                return GetDatabase(Index);
            }
        }

        /// <summary>
        /// Reading Handle may activate the session and always makes it current.
        /// </summary>
        [Browsable(false)]
        public IntPtr Handle
        {
            get
            {
                var Result = GetHandle();
                return Result;
            }
        }

        [Browsable(false)]
        public IntPtr Locale
        {
            get
            {
                var Result = FLocale;
                return Result;
            }
        }

        [Browsable(false)]
        public TTraceFlags TraceFlags
        {
            get
            {
                return FTraceFlags;
            }
            set
            {
                SetTraceFlags(value);
            }
        }

        [DefaultValue((short)0), Browsable(true)]
        public bool Active
        {
            get
            {
                return GetActive();
            }
            set
            {
                SetActive(value);
            }
        }

        [DefaultValue((short)0), Browsable(true)]
        public bool AutoSessionName
        {
            get
            {
                return FAutoSessionName;
            }
            set
            {
                SetAutoSessionName(value);
            }
        }

        [DefaultValue((short)(-1)), Browsable(true)]
        public bool KeepConnections
        {
            get
            {
                return FKeepConnections;
            }
            set
            {
                FKeepConnections = value;
            }
        }

        [Browsable(true)]
        public string NetFileDir
        {
            get
            {
                var Result = GetNetFileDir();
                return Result;
            }
            [param: In]
            set
            {
                SetNetFileDir(value);
            }
        }

        [Browsable(true)]
        public string PrivateDir
        {
            get
            {
                var Result = GetPrivateDir();
                return Result;
            }
            [param: In]
            set
            {
                SetPrivateDir(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string SessionName
        {
            get
            {
                return FSessionName;
            }
            [param: In]
            set
            {
                SetSessionName(value);
            }
        }
        /// <summary>
        /// SessionName is persisted only while it was set by hand.
        /// </summary>
        public bool stored_SessionName()
        {
            return SessionNameStored();
        }

        [DefaultValue((short)(-1)), Browsable(true)]
        public bool SQLHourGlass
        {
            get
            {
                return FSQLHourGlass;
            }
            set
            {
                FSQLHourGlass = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPasswordEvent get_OnPassword()
        {
            var Result = FOnPassword;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPassword(TPasswordEvent Value)
        {
            FOnPassword = Value;
        }

        public event TPasswordEvent OnPassword
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnPassword(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (get_OnPassword() == value)
                    set_OnPassword(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStartup()
        {
            var Result = FOnStartup;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartup(TNotifyEvent Value)
        {
            FOnStartup = Value;
        }

        public event TNotifyEvent OnStartup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnStartup(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (get_OnStartup() == value)
                    set_OnStartup(null);
            }
        }
    }
}
