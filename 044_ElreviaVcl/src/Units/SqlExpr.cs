/*
 * Helper routines for a SQL dataset layer built over a driver interface. They bind query and
 * stored-procedure parameters into unmanaged buffers for ISQLCommand_setParameter, read blob sizes
 * and driver-quoted object names, normalize BCD buffers in place, and find driver and connection
 * configuration files through the registry or the executable's folder. Parameter binding turns
 * each TFieldType ordinal into a driver code through FldTypeMap, adding a subtype from
 * FldSubTypeMap for codes 1 and 3. For stored procedures, a parallel list of SPParamDesc entries
 * supplies lengths and scales; LoadProcParamListItems builds it in the same order as the TParams,
 * and CalcUnits adds child counts and offsets for structured parameters. The static constructor
 * fills the lookup tables, runs the dependent units' static constructors, registers Finalization
 * and creates SQLResources, which Finalization later frees.
 */
namespace Elrevia.Vcl.Units {
    using System;
    using System.Runtime.InteropServices;
    
    public sealed partial class SqlExpr {
        
        /// <summary>
        /// SQL keyword fragments for building statements by concatenation; every one except SSelect
        /// has a space on each side, so pieces can be joined to identifiers and to each other
        /// without adding separators.
        /// </summary>
        public const string SSelect = "select";
        
        public const string SSelectStar = " select * ";
        
        public const string SSelectStarFrom = " select * from ";
        
        public const string SSelectSpaces = " select ";
        
        public const string SWhere = " where ";
        
        public const string SAnd = " and ";
        
        public const string SOrderBy = " order by ";
        
        /// <summary>
        /// Single-character parameter placeholder; FixParams writes the three-character literal " ?
        /// " with surrounding spaces rather than this character alone.
        /// </summary>
        public const char SParam = '?';
        
        public const byte DefaultCursor = 0;
        
        public const sbyte HourGlassCursor = (sbyte) -11;
        
        public const sbyte DefaultMaxBlobSize = (sbyte) -1;
        
        public const byte DefaultRowsetSize = 20;
        
        public const ushort TErrorMessageSize = 2048;

        /// <summary>
        /// Driver type codes indexed by the ordinal of a TFieldType. It has 38 entries, so an
        /// ordinal of 38 or more throws IndexOutOfRangeException in both parameter binders. A code
        /// of 0 makes SetQueryParams and SetProcedureParams report SNoParameterValue, and codes 1
        /// and 3 are the only ones for which the subtype table is read.
        /// </summary>
        public static readonly byte[] FldTypeMap;

        /// <summary>
        /// Subtype codes parallel to FldTypeMap, with the same 38 positions and the same ordinal
        /// index. It is read only when the main code is 1 or 3; for example ordinal 15 gives code 3
        /// with subtype 23, while ordinal 1 gives code 1 with subtype 0.
        /// </summary>
        public static readonly ushort[] FldSubTypeMap;

        /// <summary>
        /// Twenty-six field types in fixed positions, several of them repeated: ftInteger at 6 and
        /// 13, ftLargeint at 18 and 19, ftUnknown at 0, 14 and 16. Because of the repeats, the
        /// table cannot be inverted to a unique position per type.
        /// </summary>
        public static readonly Elrevia.Vcl.TFieldType[] DataTypeMap;

        /// <summary>
        /// Fifteen blob field types, with ftBlob at seven of the positions (1, 7 to 10, 13 and 14),
        /// so several indexes resolve to the same type.
        /// </summary>
        public static readonly Elrevia.Vcl.TFieldType[] BlobTypeMap;
        
        /// <summary>
        /// Created by InitializeResources from the static constructor and released by Finalization,
        /// which also sets it back to null.
        /// </summary>
        internal static Elrevia.Vcl.TSQLResources SQLResources;

        /// <summary>
        /// Twenty-seven message strings in fixed order, with SNOERROR at position 0 and SWARNING at
        /// 1; inserting or reordering entries shifts every later position. Each entry is whatever
        /// __n1ed976cf218efd4876055e6d returns for SqlConst and the key naming that message.
        /// </summary>
        internal static readonly string[] DbxError;
        
        /// <summary>
        /// Runs once before SqlExpr is first used. It fills the lookup tables, forces the dependent
        /// units' static constructors, registers Finalization and then creates SQLResources. The
        /// table fields are readonly, so this is the only place they can be assigned.
        /// </summary>
        static SqlExpr() {
            FldTypeMap = new byte[] {
                    0, 1, 5, 6, 12, 4, 7, 7, 8, 2, 10, 11, 9, 15, 6, 3, 3, 3, 3, 3, 3, 3, 17, 1, 1, 18, 20, 21, 22, 23, 3, 3, 0, 0, 0, 1, 24, 25};
            FldSubTypeMap = new ushort[] {
                    0, 0, 0, 0, 0, 0, 0, 21, 0, 0, 0, 0, 0, 0, 29, 23, 22, 26, 24, 25, 27, 28, 0, 31, 32, 0, 0, 0, 0, 0, 34, 33, 0, 0, 0, 0, 0, 0};
            DataTypeMap = new Elrevia.Vcl.TFieldType[] {
                    Elrevia.Vcl.TFieldType.ftUnknown, 
                    Elrevia.Vcl.TFieldType.ftString, 
                    Elrevia.Vcl.TFieldType.ftDate, 
                    Elrevia.Vcl.TFieldType.ftBlob, 
                    Elrevia.Vcl.TFieldType.ftBoolean, 
                    Elrevia.Vcl.TFieldType.ftSmallint, 
                    Elrevia.Vcl.TFieldType.ftInteger, 
                    Elrevia.Vcl.TFieldType.ftFloat, 
                    Elrevia.Vcl.TFieldType.ftBCD, 
                    Elrevia.Vcl.TFieldType.ftBytes, 
                    Elrevia.Vcl.TFieldType.ftTime, 
                    Elrevia.Vcl.TFieldType.ftDateTime, 
                    Elrevia.Vcl.TFieldType.ftWord, 
                    Elrevia.Vcl.TFieldType.ftInteger, 
                    Elrevia.Vcl.TFieldType.ftUnknown, 
                    Elrevia.Vcl.TFieldType.ftVarBytes, 
                    Elrevia.Vcl.TFieldType.ftUnknown, 
                    Elrevia.Vcl.TFieldType.ftCursor, 
                    Elrevia.Vcl.TFieldType.ftLargeint, 
                    Elrevia.Vcl.TFieldType.ftLargeint, 
                    Elrevia.Vcl.TFieldType.ftADT, 
                    Elrevia.Vcl.TFieldType.ftArray, 
                    Elrevia.Vcl.TFieldType.ftReference, 
                    Elrevia.Vcl.TFieldType.ftDataSet, 
                    Elrevia.Vcl.TFieldType.ftTimeStamp, 
                    Elrevia.Vcl.TFieldType.ftFMTBcd};
            BlobTypeMap = new Elrevia.Vcl.TFieldType[] {
                    Elrevia.Vcl.TFieldType.ftMemo, 
                    Elrevia.Vcl.TFieldType.ftBlob, 
                    Elrevia.Vcl.TFieldType.ftFmtMemo, 
                    Elrevia.Vcl.TFieldType.ftParadoxOle, 
                    Elrevia.Vcl.TFieldType.ftGraphic, 
                    Elrevia.Vcl.TFieldType.ftDBaseOle, 
                    Elrevia.Vcl.TFieldType.ftTypedBinary, 
                    Elrevia.Vcl.TFieldType.ftBlob, 
                    Elrevia.Vcl.TFieldType.ftBlob, 
                    Elrevia.Vcl.TFieldType.ftBlob, 
                    Elrevia.Vcl.TFieldType.ftBlob, 
                    Elrevia.Vcl.TFieldType.ftOraClob, 
                    Elrevia.Vcl.TFieldType.ftOraBlob, 
                    Elrevia.Vcl.TFieldType.ftBlob, 
                    Elrevia.Vcl.TFieldType.ftBlob};
            SqlExpr.DbxError = new string[] {
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SNOERROR"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SWARNING"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SNOMEMORY"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDFLDTYPE"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDHNDL"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SNOTSUPPORTED"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDTIME"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDXLATION"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SOUTOFRANGE"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDPARAM"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SEOF"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SSQLPARAMNOTSET"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDUSRPASS"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDPRECISION"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDLEN"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDXISOLEVEL"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDTXNID"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SDUPLICATETXNID"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SDRIVERRESTRICTED"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SLOCALTRANSACTIVE"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SMULTIPLETRANSNOTENABLED"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SCONNECTIONFAILED"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SDRIVERINITFAILED"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SOPTLOCKFAILED"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SINVALIDREF"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SNOTABLE"), 
                    Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SMISSINGPARAMINSQL")};
            // RunClassConstructor runs each listed type's static constructor now, in this order,
            // instead of on first access; a constructor that has already run is not run a second
            // time.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBCommon).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXpress).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SqlConst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Registry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBConnAdmin).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
            // Registers Finalization, the counterpart of InitializeResources on the next line, by
            // passing it to __na72c6c8fc57917a5275fac75 wrapped in a _FinalizeHandler delegate.
            Elrevia.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Elrevia.Delphi._FinalizeHandler(Finalization));
            InitializeResources();
        }
        
        /// <summary>
        /// Has the driver quote an object name in two steps on the dataset's internal connection:
        /// Name is written as the eConnQualifiedName option, then the eConnQuotedObjectName option
        /// is read back. A non-zero status from either call is passed to DS.SQLError with
        /// exceptConnection; if SQLError returns, execution continues with the next step.
        /// </summary>
        internal static string AddQuoteCharToObjectName(Elrevia.Vcl.TCustomSQLDataSet DS, string Name) {
            
            
            ushort Result;
            
            
            string ReturnValue = "";
            
            
            Result = DBXpress.ISQLConnection_SetOption(DS.GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnQualifiedName, Name);
            if ((Result != 0)) {
                DS.SQLError(Result, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
            }
            short Len;
            // The driver writes into a 256-byte unmanaged buffer that is zero-filled first. The
            // try/finally frees it even when SQLError throws during the read.
            IntPtr Buffer = Marshal.AllocHGlobal(256);
            try {
                DBCommon.InitializeBuffer(Buffer, 256, ((byte)(0)));
                Result = DBXpress.ISQLConnection_GetOption(DS.GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnQuotedObjectName, Buffer, ((short)(256)), out Len);
                if ((Result != 0)) {
                    DS.SQLError(Result, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
                }
                // Only Len bytes are decoded as ANSI text, so the result length comes from the
                // length the driver reports rather than from a terminating zero.
                ReturnValue = Marshal.PtrToStringAnsi(Buffer, ((int)(Len)));
            }
            finally {
                Marshal.FreeHGlobal(Buffer);
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// Converts the TTableScopes flag set into a bit mask, one bit per scope: tsTable 1, tsView
        /// 2, tsSysTable 4, tsSynonym 8. For example, tsTable plus tsSynonym gives 9, and an empty
        /// set gives 0.
        /// </summary>
        internal static uint GetTableScope(Elrevia.Vcl.TTableScopes Scope) {
            
            
            uint ReturnValue = 0;
            
            
            if (((Scope & Elrevia.Vcl.TTableScopes.tsTable) 
                        != 0)) {
                ReturnValue = (uint)(ReturnValue | 1);
            }
            if (((Scope & Elrevia.Vcl.TTableScopes.tsView) 
                        != 0)) {
                ReturnValue = (uint)(ReturnValue | 2);
            }
            if (((Scope & Elrevia.Vcl.TTableScopes.tsSysTable) 
                        != 0)) {
                ReturnValue = (uint)(ReturnValue | 4);
            }
            if (((Scope & Elrevia.Vcl.TTableScopes.tsSynonym) 
                        != 0)) {
                ReturnValue = (uint)(ReturnValue | 8);
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// Reads a file path from the registry value named Setting under a key opened read-only.
        /// When the key cannot be opened or the value is empty, it falls back to Default in the
        /// folder of the running executable.
        /// </summary>
        internal static string GetRegistryFile(string Setting, string Default, bool DesignMode) {
            
            
            Elrevia.Vcl.TRegistry Reg;
            
            
            string ReturnValue = "";
            
            
            Reg = new Elrevia.Vcl.TRegistry();
            try {
                Reg.RootKey = 2147483649u;
                if (Reg.OpenKeyReadOnly("\\Software\\Elrevia\\BDS\\dbExpress")) {
                    ReturnValue = Reg.ReadString(Setting);
                }
            }
            finally {
                // The registry object is freed before the fallback is worked out, whether or not
                // the key opened and whether or not the read threw.
                Reg.Free();
            }
            // Fallback example: with the executable at C:\App\Tool.exe and Default
            // "dbxdrivers.ini", ParamStr(0) yields the folder C:\App and the result is
            // C:\App\dbxdrivers.ini.
            if (string.IsNullOrEmpty(ReturnValue)) {
                string ParmStr = Elrevia.Delphi.Units.System.ParamStr(0);
                string DirectoryName = System.IO.Path.GetDirectoryName(ParmStr);
                ReturnValue = (DirectoryName + ("\\" + Default));
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// Resolves the driver configuration file from the "Driver Registry File" value, defaulting
        /// to dbxdrivers.ini beside the executable.
        /// </summary>
        public static string GetDriverRegistryFile([DefaultParameterValue(false)] bool DesignMode) {
            
            
            return SqlExpr.GetRegistryFile("Driver Registry File", "dbxdrivers.ini", DesignMode);
        }
        
        /// <summary>
        /// Resolves the connection configuration file from the "Connection Registry File" value,
        /// defaulting to dbxconnections.ini beside the executable; GetConnectionNames reads each
        /// connection's DriverName from this file.
        /// </summary>
        public static string GetConnectionRegistryFile([DefaultParameterValue(false)] bool DesignMode) {
            
            
            return SqlExpr.GetRegistryFile("Connection Registry File", "dbxconnections.ini", DesignMode);
        }
        
        /// <summary>
        /// Asks the cursor for the blob size of field FieldNo in the current row and records it in
        /// CurrentBlobSize. At Eof no driver call is made, and both the stored and the returned
        /// size are 0.
        /// </summary>
        internal static uint GetBlobSize(Elrevia.Vcl.TCustomSQLDataSet DataSet, int FieldNo) {
            
            
            ushort Result;
            
            
            Elrevia.Delphi.LongBool RsrvLen = default(Elrevia.Delphi.LongBool);
            
            
            uint ReturnValue = 0;
            
            
            if ((DataSet.Eof == false)) {
                // A MaxBlobSize of 0 returns 0 at once. Because this early return skips the final
                // assignment, CurrentBlobSize keeps its previous value in that case.
                if ((DataSet.MaxBlobSize == 0)) {
                    return ReturnValue;
                }
                Result = DBXpress.ISQLCursor_getBlobSize(DataSet.FSQLCursor, ((ushort)(FieldNo)), ref ReturnValue, ref RsrvLen);
                if ((Result != 0)) {
                    DataSet.SQLError(Result, Elrevia.Vcl.TSQLExceptionType.exceptCursor);
                }
                // When the driver sets RsrvLen, the reported size is discarded, and 0 is both
                // stored and returned.
                if ((RsrvLen != (Elrevia.Delphi.LongBool)0)) {
                    ReturnValue = 0;
                }
            }
            DataSet.CurrentBlobSize = ReturnValue;
            return ReturnValue;
        }
        
        /// <summary>
        /// Rewrites SQL so that each parameter piece located by NextPiece is replaced by " ? ".
        /// QuoteChar must not be null, and only its first character counts; an empty value or a
        /// leading space selects the single quote.
        /// </summary>
        internal static string FixParams(string SQL, int Count, string QuoteChar) {
            
            
            int ParamPos;
            
            
            char QC = '\0';
            if ((QuoteChar.Length > 0)) {
                QC = QuoteChar[0];
            }
            if (((QC == '\0') 
                        || ((QC == ' ') 
                        == true))) {
                QC = '\'';
            }
            int NextPos;
            bool LastBracket = false;
            string TempParam;
            string ReturnValue;
            string Parm = SQL;
            // NextPiece positions are treated as 1-based. Substring(ParamPos) drops the first
            // ParamPos characters, and an end position of n keeps the first n-1 characters as the
            // token. A 0 from the first kind of call ends the loop; a 0 from the second means the
            // token runs to the end of Parm.
            ParamPos = SqlExpr.NextPiece(Parm, LastBracket, QC, false);
            if ((ParamPos > 0)) {
                do {
                    Parm = (Parm?.Substring(((int)((ParamPos + 1) - 1))));
                    NextPos = SqlExpr.NextPiece(Parm, LastBracket, QC, true);
                    if ((NextPos == 0)) {
                        TempParam = (Parm?.Substring((int)((1) - 1), (int)(Parm?.Length)));
                    }
                    else {
                        TempParam = (Parm?.Substring((int)((1) - 1), (int)((NextPos - 1))));
                    }
                    // The replacement is made in SQL, the full text, while scanning continues in
                    // the shortened Parm. Only the token text, not a position, links the two
                    // strings.
                    SQL = Elrevia.Vcl.Units.SysUtils.StringReplace(SQL, TempParam, " ? ", ((Elrevia.Vcl.TReplaceFlags)(0)));
                    ParamPos = SqlExpr.NextPiece(Parm, LastBracket, QC, false);
                }
                while ((ParamPos > 0));
            }
            ReturnValue = SQL;
            return ReturnValue;
        }
        
        /// <summary>
        /// Loads IniFileName into a TMemIniFile, copies the name=value lines of Section into a
        /// string list, and returns the value stored under Setting. Both objects are freed in
        /// finally blocks, which still run after the return inside the inner try.
        /// </summary>
        internal static string GetProfileString(string Section, string Setting, string IniFileName) {
            
            
            Elrevia.Vcl.TMemIniFile IniFindIniFile;
            
            
            Elrevia.Vcl.TStrings Section_List;
            
            
            Section_List = new Elrevia.Vcl.TStringList();
            try {
                IniFindIniFile = new Elrevia.Vcl.TMemIniFile(IniFileName);
                IniFindIniFile.ReadSectionValues(Section, Section_List);
                try {
                    return Section_List.get_Values(Setting);
                }
                finally {
                    IniFindIniFile.Free();
                }
            }
            finally {
                Section_List.Free();
            }
        }
        
        /// <summary>
        /// Fills List with the names supplied by the IConnectionAdmin that
        /// DBConnAdmin.GetConnectionAdmin returns.
        /// </summary>
        public static void GetDriverNames(Elrevia.Vcl.TStrings List, [DefaultParameterValue(true)] bool DesignMode) {
            
            
            Elrevia.Vcl.IConnectionAdmin ConnAdmin = Elrevia.Vcl.Units.DBConnAdmin.GetConnectionAdmin();
            ConnAdmin.GetDriverNames(List);
        }
        
        /// <summary>
        /// Fills List with every connection name. Only when Driver is non-empty, it then removes
        /// each connection whose DriverName entry in the connection configuration file differs from
        /// Driver, ignoring case.
        /// </summary>
        public static void GetConnectionNames(Elrevia.Vcl.TStrings List, [DefaultParameterValue("")] string Driver, [DefaultParameterValue(true)] bool DesignMode) {
            
            
            int I;
            
            
            int C;
            
            
            Elrevia.Vcl.IConnectionAdmin ConnAdmin = Elrevia.Vcl.Units.DBConnAdmin.GetConnectionAdmin();
            ConnAdmin.GetConnectionNames(List, "");
            if (!string.IsNullOrEmpty(Driver)) {
                List.BeginUpdate();
                try {
                    // Walks backwards so that Delete only shifts entries already checked. Example:
                    // names A, B and C with drivers X, Y and x, filtered by "X", leave A and C.
                    // Each pass resolves the file path again and loads the whole file through
                    // GetProfileString.
                    for (I = (List.Count - 1); (0 <= I); I--) {
                        string TempStr = SqlExpr.GetProfileString(List.get_Strings(I), "DriverName", SqlExpr.GetConnectionRegistryFile(DesignMode));
                        C = string.Compare(TempStr, Driver, true);
                        if ((C != 0)) {
                            List.Delete(I);
                        }
                    }
                }
                finally {
                    // EndUpdate runs even if a read or a delete throws, so the list never stays in
                    // update mode.
                    List.EndUpdate();
                }
            }
        }
        
        /// <summary>
        /// Copies Param's value into Buffer; a zero Buffer leaves everything untouched. For
        /// ftString, ftMemo and ftFixedChar, NativeStr is first set from VarToStr of the variant
        /// Value before GetData runs.
        /// </summary>
        internal static void GetParamData(Elrevia.Vcl.TParam Param, IntPtr Buffer, [In] IntPtr DrvLocale) {
            
            
            if ((Buffer != System.IntPtr.Zero)) {
                switch (Param.DataType) {
                    case Elrevia.Vcl.TFieldType.ftString:
                    case Elrevia.Vcl.TFieldType.ftMemo:
                    case Elrevia.Vcl.TFieldType.ftFixedChar:
                        {
                            Param.NativeStr = Elrevia.Vcl.Units.Variants.VarToStr(Param.Value);
                            Param.GetData(Buffer);
                        }
                        break;
                    default: {
                        Param.GetData(Buffer);
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Counts the children of the structured parameter at Index, that is, the entries after it
        /// in ProcParams whose iParamNum equals its own. iUnits1 ends as the number of entries
        /// counted at this level, and iUnits2 as that number plus every nested descendant. ChildPos
        /// receives each child's distance from Index.
        /// </summary>
        internal static void CalcUnits([In] Elrevia.Vcl.TParams Params, [In] Elrevia.Vcl.TList ProcParams, [In] int Index, ref Elrevia.Vcl.SPParamDesc pArgDesc, ref ushort[] ChildPos) {
            
            
            // Flat example: Index 2, followed by entries 3 and 4 with the same iParamNum and entry
            // 5 with a different one, gives iUnits1 = iUnits2 = 2, ChildPos[3] = 1 and ChildPos[4]
            // = 2, and the loop stops at 5.
            int I = (Index + 1);
            pArgDesc.iUnits1 = ((short)(0));
            pArgDesc.iUnits2 = ((short)(0));
            // The loop bound is Params.Count, while the entries come from ProcParams, so both
            // lists must have equal length and matching order, as LoadProcParamListItems builds
            // them.
            while ((I < Params.Count)) {
                Elrevia.Vcl.SPParamDesc TempPDesc = ProcParams.get_Items(I) as Elrevia.Vcl.SPParamDesc;
                if ((TempPDesc.iParamNum != pArgDesc.iParamNum)) {
                    break;
                }
                else {
                    pArgDesc.iUnits1 = ((short)((pArgDesc.iUnits1 + 1)));
                    pArgDesc.iUnits2 = ((short)((pArgDesc.iUnits2 + 1)));
                    ChildPos[I] = ((ushort)((I - Index)));
                    if ((TempPDesc.iDataType == Elrevia.Vcl.TFieldType.ftADT)) {
                        SqlExpr.CalcUnits(Params, ProcParams, I, ref TempPDesc, ref ChildPos);
                        pArgDesc.iUnits2 = ((short)((pArgDesc.iUnits2 + TempPDesc.iUnits2)));
                        I = ((I + TempPDesc.iUnits2) + 1);
                    }
                    else {
                        I = (I + 1);
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies 34 bytes from Buffer into a TBcd, so Buffer must hold at least 34 readable bytes.
        /// </summary>
        internal static Elrevia.Vcl.TBcd ReadBcdFromBuffer(IntPtr Buffer) {
            
            
            byte[] BcdBytes = new byte[34];
            Marshal.Copy(Buffer, BcdBytes, 0, 34);
            return Elrevia.Vcl.TBcd.FromBytes(BcdBytes);
        }
        
        /// <summary>
        /// Binds stored-procedure parameters to Command one at a time. Params and ProcParams must
        /// be parallel lists of equal length. Each TParam supplies the value and the first type
        /// check, while its SPParamDesc supplies the length, scale and argument type, and also the
        /// type code that is actually sent. Each unmanaged buffer is freed in the finally block of
        /// its own iteration.
        /// </summary>
        internal static void SetProcedureParams([In] Elrevia.Vcl.TSQLConnection Sender, [In] IntPtr Command, [In] Elrevia.Vcl.TParams Params, Elrevia.Vcl.TList ProcParams) {
            
            
            int I;
            
            
            ushort Result;
            
            
            ushort ParamTypeCvt;
            
            
            ushort SubTypeParam;
            
            
            uint UOrd;
            
            
            int IDataSize;
            
            
            int PSize;
            
            
            int PUnits2;
            
            
            int ParamIsNull;
            
            
            IntPtr ParamData;
            
            
            IntPtr NullDrvLocale = System.IntPtr.Zero;
            
            
            Elrevia.Vcl.SPParamDesc tempSPDesc;
            
            
            Elrevia.Vcl.TBcd ITmpBcd;
            int ParamCount = ((int)(Params.Count));
            if ((ParamCount < 0)) {
                ParamCount = 0;
            }
            // ChildPos starts all zero. CalcUnits fills the entries for children of a structured
            // parameter, and those children always come after their parent, so the entries are set
            // before the children's own iterations read them.
            ushort[] ChildPos = new ushort[ParamCount];
            for (I = 0; (I <= (Params.Count - 1)); I = (I + 1)) {
                ParamData = System.IntPtr.Zero;
                try {
                    if ((Params.get_Items(I).ParamType == Elrevia.Vcl.TParamType.ptUnknown)) {
                        Params.get_Items(I).ParamType = Elrevia.Vcl.TParamType.ptInput;
                    }
                    UOrd = ((uint)(I + 1));
                    // This first code comes from the TParam's DataType and decides the subtype and
                    // the SNoParameterValue check. The code is replaced a few steps later by the
                    // one for the descriptor's iDataType, which is the code that gets bound.
                    ParamTypeCvt = SqlExpr.FldTypeMap[((int)(Params.get_Items(I).DataType))];
                    SubTypeParam = 0;
                    if (((ParamTypeCvt == 1) 
                                || (ParamTypeCvt == 3))) {
                        SubTypeParam = SqlExpr.FldSubTypeMap[((int)(Params.get_Items(I).DataType))];
                    }
                    else if ((ParamTypeCvt == 0)) {
                        Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SNoParameterValue"), (new object[] {
                                        Params.get_Items(I).Name}), ((System.ComponentModel.Component)(null)));
                    }
                    tempSPDesc = ProcParams.get_Items(I) as Elrevia.Vcl.SPParamDesc;
                    IDataSize = ((int)(tempSPDesc.iLen));
                    PUnits2 = tempSPDesc.iUnits2;
                    ParamTypeCvt = SqlExpr.FldTypeMap[((int)(tempSPDesc.iDataType))];
                    // Output parameters take their buffer size from the descriptor's iLen; all
                    // others use the value's GetDataSize.
                    if ((Params.get_Items(I).ParamType != Elrevia.Vcl.TParamType.ptOutput)) {
                        PSize = Params.get_Items(I).GetDataSize();
                    }
                    else {
                        PSize = ((int)(tempSPDesc.iLen));
                    }
                    // A null input parameter is sent with no buffer. Any other parameter gets a
                    // buffer only when PSize is positive.
                    if (((Params.get_Items(I).ParamType == Elrevia.Vcl.TParamType.ptInput) 
                                && Params.get_Items(I).IsNull)) {
                        ParamIsNull = 1;
                    }
                    else if ((PSize > 0)) {
                        ParamIsNull = 0;
                        ParamData = Marshal.AllocHGlobal(PSize);
                        if ((Params.get_Items(I).ParamType != Elrevia.Vcl.TParamType.ptOutput)) {
                            SqlExpr.GetParamData(Params.get_Items(I), ParamData, NullDrvLocale);
                        }
                        else {
                            // Output buffers are zero-filled byte by byte, so the driver receives
                            // no leftover memory contents.
                            for (int ByteIndex = 0; (ByteIndex < PSize); ByteIndex = (ByteIndex + 1)) {
                                Marshal.WriteByte(ParamData, ByteIndex, ((byte)(0)));
                            }
                        }
                        // Input parameters get Size 0 here, so for them the BCD branch below
                        // always takes precision and scale from the buffer.
                        if ((Params.get_Items(I).ParamType == Elrevia.Vcl.TParamType.ptInput)) {
                            Params.get_Items(I).Size = 0;
                        }
                        // Output parameters with any code other than 7 are bound with a data size
                        // of 0. Code 7 outputs, and all input or input-output parameters, go
                        // through the switch.
                        if (((Params.get_Items(I).ParamType == Elrevia.Vcl.TParamType.ptOutput) 
                                    && (7 != ParamTypeCvt))) {
                            IDataSize = 0;
                        }
                        else {
                            switch (ParamTypeCvt) {
                                case 1:
                                case 3:
                                case 9:
                                case 15: {
                                    IDataSize = PSize;
                                    PUnits2 = 0;
                                    // For input-output parameters whose buffer is larger than
                                    // Size, Size is raised: code 15 gives PSize minus
                                    // sizeof(short), code 1 gives PSize minus 1, and codes 3 and 9
                                    // give PSize. Example: code 1 with PSize 11 and Size 5 sets
                                    // Size to 10.
                                    if (((Params.get_Items(I).ParamType == Elrevia.Vcl.TParamType.ptInputOutput) 
                                                && (PSize > Params.get_Items(I).Size))) {
                                        if ((ParamTypeCvt == 15)) {
                                            Params.get_Items(I).Size = ((int)((PSize - sizeof(short))));
                                        }
                                        else if ((ParamTypeCvt == 1)) {
                                            Params.get_Items(I).Size = ((int)((PSize - 1)));
                                        }
                                        else {
                                            Params.get_Items(I).Size = ((int)(PSize));
                                        }
                                    }
                                }
                                break;
                                case 7: {
                                    // Code 7 sends 4 bytes only when Precision is 4, and 8 bytes
                                    // for any other precision.
                                    if ((Params.get_Items(I).Precision == 4)) {
                                        IDataSize = 4;
                                    }
                                    else {
                                        IDataSize = 8;
                                    }
                                }
                                break;
                                case 8:
                                case 25: {
                                    // Codes 8 and 25 are both sent as 8. With Size 0, the
                                    // precision goes into Size and the low six bits of
                                    // SignSpecialPlaces into PUnits2; for example, 130 & 63 gives
                                    // 2. With a non-zero Size, NumericScale is used as the scale
                                    // instead.
                                    ParamTypeCvt = 8;
                                    if ((Params.get_Items(I).Size == 0)) {
                                        ITmpBcd = SqlExpr.ReadBcdFromBuffer(ParamData);
                                        Params.get_Items(I).Size = ((int)(ITmpBcd.Precision));
                                        PUnits2 = ((int)((ITmpBcd.SignSpecialPlaces & 63)));
                                    }
                                    else {
                                        PUnits2 = ((int)(Params.get_Items(I).NumericScale));
                                    }
                                }
                                break;
                                case 20:
                                case 21: {
                                    // Codes 20 and 21 have tempSPDesc's unit counts and the
                                    // following children's ChildPos entries filled in place by
                                    // CalcUnits, and they send the whole buffer as the data size.
                                    SqlExpr.CalcUnits(Params, ProcParams, I, ref tempSPDesc, ref ChildPos);
                                    IDataSize = PSize;
                                }
                                break;
                            }
                        }
                    }
                    else {
                        // Without a buffer, codes 20 and 21 report SObjectTypenameRequired; any
                        // other parameter is bound as null.
                        if (((ParamTypeCvt >= 20) 
                                    && (ParamTypeCvt < 22))) {
                            Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SObjectTypenameRequired"), ((System.ComponentModel.Component)(null)));
                        }
                        ParamIsNull = 1;
                    }
                    // The ordinal sent is I + 1 minus ChildPos[I], so each child of a structured
                    // parameter carries its parent's ordinal plus its own offset. Example: a
                    // parent at index 2 has ordinal 3, and its child at index 4 with ChildPos 2 is
                    // sent as ordinal 3, position 2.
                    Result = DBXpress.ISQLCommand_setParameter(Command, ((ushort)(UOrd - ChildPos[I])), ChildPos[I], ((Elrevia.Vcl.TSTMTParamType)(((int)(tempSPDesc.iArgType)))), ParamTypeCvt, SubTypeParam, Params.get_Items(I).Size, PUnits2, ((uint)(IDataSize)), ParamData, ParamIsNull);
                    if ((Result != 0)) {
                        Sender.SQLError(Result, Elrevia.Vcl.TSQLExceptionType.exceptConnection, System.IntPtr.Zero);
                    }
                }
                finally {
                    if ((ParamData != System.IntPtr.Zero)) {
                        Marshal.FreeHGlobal(ParamData);
                    }
                }
            }
        }
        
        /// <summary>
        /// Frees every descriptor, then the list, and sets the caller's variable to null; a null
        /// list is ignored. The object temporary is needed because FreeAndNil takes an object by
        /// reference, and the cast afterwards carries the cleared value back to the caller's
        /// variable.
        /// </summary>
        public static void FreeProcParams(ref Elrevia.Vcl.TList ProcParams) {
            
            
            if (((object)(ProcParams)  != null)) {
                for (int Index = 0; (Index < ProcParams.Count); Index = (Index + 1)) {
                    (ProcParams.get_Items(Index) as Elrevia.Vcl.SPParamDesc).Free();
                }
                object tempObject = ProcParams;
                SysUtils.FreeAndNil(ref tempObject);
                ProcParams = tempObject as Elrevia.Vcl.TList;
            }
        }
        
        /// <summary>
        /// Appends one SPParamDesc per TParam, in the same order, copying name, parameter type,
        /// data type, precision and scale. SetProcedureParams and CalcUnits rely on this index
        /// alignment. iLen is set from Size only for non-input parameters, so input descriptors
        /// keep the length a new SPParamDesc starts with.
        /// </summary>
        public static void LoadProcParamListItems(Elrevia.Vcl.TParams Params, Elrevia.Vcl.TList ProcParams) {
            
            
            Elrevia.Vcl.SPParamDesc P;
            
            
            for (int I = 0; (I <= (Params.Count - 1)); I = (I + 1)) {
                P = new Elrevia.Vcl.SPParamDesc();
                P.szName = Params.get_Items(I).Name;
                P.iArgType = Params.get_Items(I).ParamType;
                P.iDataType = Params.get_Items(I).DataType;
                P.iUnits1 = ((short)(Params.get_Items(I).Precision));
                P.iUnits2 = ((short)(Params.get_Items(I).NumericScale));
                if ((Params.get_Items(I).ParamType != Elrevia.Vcl.TParamType.ptInput)) {
                    P.iLen = ((uint)(Params.get_Items(I).Size));
                }
                ProcParams.Add(P);
            }
        }
        
        /// <summary>
        /// Reverse of LoadProcParamListItems: appends one TParam per descriptor, setting name,
        /// parameter type and data type, and Size only for non-input entries. Precision and scale
        /// are not carried back.
        /// </summary>
        public static void LoadParamListItems(Elrevia.Vcl.TParams Params, Elrevia.Vcl.TList ProcParams) {
            
            
            Elrevia.Vcl.TParam Param;
            
            
            Elrevia.Vcl.SPParamDesc Param_Desc;
            
            
            for (int I = 0; (I <= (ProcParams.Count - 1)); I = (I + 1)) {
                Param_Desc = ProcParams.get_Items(I) as Elrevia.Vcl.SPParamDesc;
                Param = Params.Add() as Elrevia.Vcl.TParam;
                Param.Name = Param_Desc.szName;
                Param.ParamType = Param_Desc.iArgType;
                Param.DataType = Param_Desc.iDataType;
                if ((Param.ParamType != Elrevia.Vcl.TParamType.ptInput)) {
                    Param.Size = ((int)(Param_Desc.iLen));
                }
            }
        }
        
        /// <summary>
        /// Binds plain query parameters in order, each with ordinal I + 1 and child position 0.
        /// Unlike the procedure path, the null flag comes from IsNull for every parameter type, and
        /// sizes come only from the values' GetDataSize.
        /// </summary>
        internal static void SetQueryParams([In] Elrevia.Vcl.TSQLConnection Sender, [In] IntPtr Command, [In] Elrevia.Vcl.TParams Params) {
            
            
            int I;
            
            
            ushort ParamTypeCvt;
            
            
            ushort SubTypeParam;
            
            
            int IDataSize;
            
            
            int PUnits2;
            
            
            int ParamIsNull;
            
            
            uint UOrd;
            
            
            uint WIDataSize;
            
            
            IntPtr ParamData;
            
            
            ushort Result;
            
            
            Elrevia.Vcl.TBcd ITmpBcd;
            IntPtr NullDrvLocale = System.IntPtr.Zero;
            for (I = 0; (I <= (Params.Count - 1)); I = (I + 1)) {
                ParamData = System.IntPtr.Zero;
                if ((Params.get_Items(I).IsNull == true)) {
                    ParamIsNull = 1;
                }
                else {
                    ParamIsNull = 0;
                }
                try {
                    if ((Params.get_Items(I).ParamType == Elrevia.Vcl.TParamType.ptUnknown)) {
                        Params.get_Items(I).ParamType = Elrevia.Vcl.TParamType.ptInput;
                    }
                    UOrd = ((uint)(I + 1));
                    ParamTypeCvt = SqlExpr.FldTypeMap[((int)(Params.get_Items(I).DataType))];
                    SubTypeParam = ((ushort)(0));
                    IDataSize = 0;
                    PUnits2 = 0;
                    if (((ParamTypeCvt == 1) 
                                || (ParamTypeCvt == 3))) {
                        SubTypeParam = SqlExpr.FldSubTypeMap[((int)(Params.get_Items(I).DataType))];
                    }
                    else if ((ParamTypeCvt == 0)) {
                        Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SNoParameterValue"), (new object[] {
                                        Params.get_Items(I).Name}), ((System.ComponentModel.Component)(null)));
                    }
                    WIDataSize = ((uint)(Params.get_Items(I).GetDataSize()));
                    // A null parameter still gets a zero-length allocation rather than a zero
                    // pointer, and the finally block frees it like any other buffer.
                    if ((ParamIsNull == 1)) {
                        ParamData = Marshal.AllocHGlobal(0);
                    }
                    else {
                        ParamData = Marshal.AllocHGlobal(((int)(WIDataSize)));
                        SqlExpr.GetParamData(Params.get_Items(I), ParamData, NullDrvLocale);
                    }
                    // Data size by code, taking a GetDataSize of 6 as the example: code 1 sends 5
                    // (0 when the size is 0), codes 3 and 9 send 6, code 15 sends 4 after removing
                    // sizeof(short), code 7 always sends 8, and any other code sends 0. The full
                    // GetDataSize is always passed as the buffer length.
                    switch (ParamTypeCvt) {
                        case 1: {
                            if ((WIDataSize > 0)) {
                                IDataSize = (Params.get_Items(I).GetDataSize() - 1);
                            }
                            else {
                                IDataSize = 0;
                            }
                            PUnits2 = 0;
                        }
                        break;
                        case 3: {
                            IDataSize = ((int)(WIDataSize));
                        }
                        break;
                        case 9: {
                            IDataSize = Params.get_Items(I).GetDataSize();
                        }
                        break;
                        case 15: {
                            IDataSize = (Params.get_Items(I).GetDataSize() - sizeof(short));
                        }
                        break;
                        case 7: {
                            IDataSize = 8;
                        }
                        break;
                        case 8:
                        // BCD codes 8 and 25 are sent as 8. For a non-null value, precision and
                        // scale are read from the buffer, with the scale taken from the low six
                        // bits of SignSpecialPlaces; a null value sends 0 for both.
                        case 25: {
                            ParamTypeCvt = 8;
                            if ((ParamIsNull == 0)) {
                                ITmpBcd = SqlExpr.ReadBcdFromBuffer(ParamData);
                                IDataSize = ((int)(ITmpBcd.Precision));
                                PUnits2 = ((int)((ITmpBcd.SignSpecialPlaces & 63)));
                            }
                        }
                        break;
                    }
                    Result = DBXpress.ISQLCommand_setParameter(Command, ((ushort)(UOrd)), ((ushort)(0)), ((Elrevia.Vcl.TSTMTParamType)(((int)(Params.get_Items(I).ParamType)))), ParamTypeCvt, SubTypeParam, IDataSize, PUnits2, WIDataSize, ParamData, ParamIsNull);
                    if ((Result != 0)) {
                        Sender.SQLError(Result, Elrevia.Vcl.TSQLExceptionType.exceptConnection, System.IntPtr.Zero);
                    }
                }
                finally {
                    if ((ParamData != System.IntPtr.Zero)) {
                        Marshal.FreeHGlobal(ParamData);
                    }
                }
            }
        }
        
        /// <summary>
        /// Normalizes a 34-byte BCD value in place to the requested precision and scale. A zero
        /// pointer is ignored, and precision is capped at 32, so 40 becomes 32.
        /// </summary>
        internal static void NormalizeBcdData(IntPtr BcdData, ushort Precision, ushort Scale) {
            
            
            Elrevia.Vcl.TBcd BDCvt;
            if ((BcdData != System.IntPtr.Zero)) {
                if ((Precision > 32)) {
                    Precision = ((ushort)(32));
                }
                byte[] BcdBytes = new byte[34];
                Marshal.Copy(BcdData, BcdBytes, 0, 34);
                BDCvt = Elrevia.Vcl.TBcd.FromBytes(BcdBytes);
                bool Normalized = false;
                // Special case: when the stored SignSpecialPlaces is exactly 38 and the low six
                // bits of Scale are 0 or 38, the value is normalized to precision 32 with scale 6,
                // or with 134 when bit 128 of Scale is set (134 is 6 with that bit added).
                // Otherwise the capped Precision and the given Scale are used; for example,
                // Precision 40 with Scale 2 becomes Normalize(32, 2).
                if ((BDCvt.SignSpecialPlaces == 38)) {
                    ushort SpecScale = ((ushort)(Scale & 63));
                    if (((SpecScale == 0) 
                                || (SpecScale == 38))) {
                        if (((Scale & 128) != 0)) {
                            BDCvt = BDCvt.Normalize(((ushort)(32)), ((ushort)(134)));
                        }
                        else {
                            BDCvt = BDCvt.Normalize(((ushort)(32)), ((ushort)(6)));
                        }
                        Normalized = true;
                    }
                }
                if (!Normalized) {
                    BDCvt = BDCvt.Normalize(Precision, Scale);
                }
                // The normalized value overwrites the same 34 bytes it was read from.
                byte[] ResultBytes = Elrevia.Vcl.TBcd.ToBytes(BDCvt);
                Marshal.Copy(ResultBytes, 0, BcdData, 34);
            }
        }
        
        /// <summary>
        /// Runs Query on a temporary TSQLDataSet bound to Connection and returns the first field of
        /// the first row as an integer. Because ReturnValue is set only after a row is read, the
        /// finally block calls DatabaseError with SNOTSUPPORTED for an empty result, for a query
        /// that returns -1, and when opening the dataset fails.
        /// </summary>
        internal static int GetRows(string Query, Elrevia.Vcl.TSQLConnection Connection) {
            
            
            Elrevia.Vcl.TSQLDataSet Q;
            
            
            int ReturnValue = -1;
            
            
            Q = new Elrevia.Vcl.TSQLDataSet(null);
            try {
                Q.SQLConnection = Connection;
                Q.CommandText = Query;
                Q.Active = true;
                if ((Q.Eof == false)) {
                    ReturnValue = Q.Fields.get_Fields(0).AsInteger;
                }
            }
            finally {
                if ((ReturnValue == -1)) {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SNOTSUPPORTED"), ((System.ComponentModel.Component)(null)));
                }
                Q.Free();
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// Frees SQLResources and leaves the field null; the object temporary lets FreeAndNil clear
        /// it by reference before the cast writes the cleared value back.
        /// </summary>
        public static void Finalization() {
            object tempObject = SqlExpr.SQLResources;
            SysUtils.FreeAndNil(ref tempObject);
            SqlExpr.SQLResources = tempObject as Elrevia.Vcl.TSQLResources;
        }
        
        /// <summary>
        /// Creates a new TSQLResources. Calling this again without Finalization in between replaces
        /// the reference to the earlier object.
        /// </summary>
        public static void InitializeResources() {
            SqlExpr.SQLResources = new Elrevia.Vcl.TSQLResources();
        }
    }
}
