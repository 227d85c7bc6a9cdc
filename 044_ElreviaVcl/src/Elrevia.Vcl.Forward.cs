/*
 * Declares the shared types for the data-access layer. There are two single-field frame structs
 * and the connection-administration interface. There are also callback delegates for SQL parsing,
 * login and tracing, and enums for SQL command, connection, cursor, driver and metadata options.
 * Each set type comes as a pair: a flags enum of bit values and an element enum of ordinals,
 * linked by TSetElementTypeAttribute. All declarations here are types only, with no executable
 * code.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Auto layout leaves field placement to the runtime, so this struct cannot be marshalled to
  /// unmanaged code as a formatted type.
  /// </summary>
  [ StructLayout(LayoutKind.Auto) ]
  internal struct FilerFrame {
    /// <summary>
    /// The only field, so the frame carries just one filer reference.
    /// </summary>
    public TFiler Filer;
  }

  /// <summary>
  /// Same shape as FilerFrame, but it wraps a string list instead of a filer.
  /// </summary>
  [ StructLayout(LayoutKind.Auto) ]
  internal struct ParamsFrame {
    public TStrings Params;
  }
}

//===============================================================================
// Forward type declarations for unit Types
//===============================================================================

namespace Elrevia.Vcl
{
  /// <summary>
  /// Byte-backed with three values, so a flag fits in one byte.
  /// </summary>
  public enum EConnectFlag : byte
  {
    eConnect = 0x0,
    eReconnect = 0x1,
    eDisconnect = 0x2
  }

}

//===============================================================================
// Type declarations for unit Types
//===============================================================================

namespace Elrevia.Vcl
{
  /// <summary>
  /// The methods pass TStrings either as lists for the implementation to fill or as parameter sets
  /// to apply. The name arguments are marked In.
  /// </summary>
  public interface IConnectionAdmin
  {
    int GetDriverNames(TStrings List);

    int GetDriverParams([In] string DriverName, TStrings Params);

    /// <summary>
    /// LibraryName and VendorLibrary are passed by ref, so the implementation can write both names
    /// back to the caller.
    /// </summary>
    void GetDriverLibNames([In] string DriverName, ref string LibraryName, ref string VendorLibrary);

    int GetConnectionNames(TStrings List, string DriverName);

    int GetConnectionParams([In] string ConnectionName, TStrings Params);

    void GetConnectionParamValues([In] string ParamName, TStrings Values);

    void AddConnection([In] string ConnectionName, [In] string DriverName);

    void DeleteConnection([In] string ConnectionName);

    void ModifyConnection([In] string ConnectionName, TStrings Params);

    void RenameConnection([In] string OldName, [In] string NewName);

    void ModifyDriverParams([In] string DriverName, TStrings Params);
  }

  public enum TConnectionState : byte
  {
    csStateClosed = 0x0,
    csStateOpen = 0x1,
    csStateConnecting = 0x2,
    csStateExecuting = 0x3,
    csStateFetching = 0x4,
    csStateDisconnecting = 0x5
  }

  public enum TConnectionUserType : byte
  {
    eUserMonitor = 0x0,
    eUserDataSet = 0x1
  }

  /// <summary>
  /// FieldNames, BindAllFields and TableName are by ref so a handler can replace them, while SQL is
  /// passed by value and a change to it is not returned.
  /// </summary>
  public delegate void TParseInsertSqlEvent(ref TStrings FieldNames, string SQL, ref bool BindAllFields, ref string TableName);

  public delegate void TParseSqlEvent(ref TStrings FieldNames, string SQL, ref string TableName);

  /// <summary>
  /// CBInfo is a raw pointer whose layout depends on CallType; the handler's result is returned as
  /// a CBRType.
  /// </summary>
  public delegate CBRType TSQLCallbackEvent(int CallType, IntPtr CBInfo);

  /// <summary>
  /// Option enums here are uint-backed and numbered consecutively from 0, so a value also serves as
  /// an index; eCommDecimalSeparator is the last at 18.
  /// </summary>
  public enum TSQLCommandOption : uint
  {
    eCommRowsetSize = 0,
    eCommBlobSize = 1,
    eCommBlockRead = 2,
    eCommBlockWrite = 3,
    eCommParamCount = 4,
    eCommNativeHandle = 5,
    eCommCursorName = 6,
    eCommStoredProc = 7,
    eCommSQLDialect = 8,
    eCommTransactionID = 9,
    eCommPackageName = 10,
    eCommTrimChar = 11,
    eCommQualifiedName = 12,
    eCommCatalogName = 13,
    eCommSchemaName = 14,
    eCommObjectName = 15,
    eCommQuotedObjectName = 16,
    eCommPrepareSQL = 17,
    eCommDecimalSeparator = 18
  }

  public enum TSQLCommandType : byte
  {
    ctQuery = 0x0,
    ctTable = 0x1,
    ctStoredProc = 0x2
  }

  public delegate void TSQLConnectionLoginEvent(TSQLConnection Database, TStrings LoginParams);

  /// <summary>
  /// Numbered 0 through 40 with no gaps.
  /// </summary>
  public enum TSQLConnectionOption : uint
  {
    eConnAutoCommit = 0,
    eConnBlockingMode = 1,
    eConnBlobSize = 2,
    eConnRoleName = 3,
    eConnWaitOnLocks = 4,
    eConnCommitRetain = 5,
    eConnTxnIsoLevel = 6,
    eConnNativeHandle = 7,
    eConnServerVersion = 8,
    eConnCallBack = 9,
    eConnHostName = 10,
    eConnDatabaseName = 11,
    eConnCallBackInfo = 12,
    eConnObjectMode = 13,
    eConnMaxActiveComm = 14,
    eConnServerCharSet = 15,
    eConnSqlDialect = 16,
    eConnRollbackRetain = 17,
    eConnObjectQuoteChar = 18,
    eConnConnectionName = 19,
    eConnOSAuthentication = 20,
    eConnSupportsTransaction = 21,
    eConnMultipleTransaction = 22,
    eConnServerPort = 23,
    eConnOnLine = 24,
    eConnTrimChar = 25,
    eConnQualifiedName = 26,
    eConnCatalogName = 27,
    eConnSchemaName = 28,
    eConnObjectName = 29,
    eConnQuotedObjectName = 30,
    eConnCustomInfo = 31,
    eConnTimeOut = 32,
    eConnConnectionString = 33,
    eConnTDSPacketSize = 34,
    eConnClientHostName = 35,
    eConnClientAppName = 36,
    eConnCompressed = 37,
    eConnEncrypted = 38,
    eConnPrepareSQL = 39,
    eConnDecimalSeparator = 40
  }

  public enum TSQLCursorOption : uint
  {
    eCurObjectAttrName = 0,
    eCurObjectTypeName = 1,
    eCurParentFieldID = 2
  }

  public enum TSQLDriverOption : uint
  {
    eDrvBlobSize = 0,
    eDrvCallBack = 1,
    eDrvCallBackInfo = 2,
    eDrvRestrict = 3
  }

  public enum TSQLExceptionType : byte
  {
    exceptConnection = 0x0,
    exceptCommand = 0x1,
    exceptCursor = 0x2,
    exceptMetaData = 0x3,
    exceptUseLast = 0x4
  }

  public enum TSQLMetaDataOption : uint
  {
    eMetaCatalogName = 0,
    eMetaSchemaName = 1,
    eMetaDatabaseName = 2,
    eMetaDatabaseVersion = 3,
    eMetaTransactionIsoLevel = 4,
    eMetaSupportsTransaction = 5,
    eMetaMaxObjectNameLength = 6,
    eMetaMaxColumnsInTable = 7,
    eMetaMaxColumnsInSelect = 8,
    eMetaMaxRowSize = 9,
    eMetaMaxSQLLength = 10,
    eMetaObjectQuoteChar = 11,
    eMetaSQLEscapeChar = 12,
    eMetaProcSupportsCursor = 13,
    eMetaProcSupportsCursors = 14,
    eMetaSupportsTransactions = 15,
    eMetaPackageName = 16,
    eMetaDefaultSchemaName = 17
  }

  public enum TSQLObjectType : uint
  {
    eObjTypeDatabase = 0,
    eObjTypeDataType = 1,
    eObjTypeTable = 2,
    eObjTypeView = 3,
    eObjTypeSynonym = 4,
    eObjTypeProcedure = 5,
    eObjTypeUser = 6,
    eObjTypeRole = 7,
    eObjTypeUDT = 8,
    eObjTypePackage = 9
  }

  /// <summary>
  /// Each bit equals 1 shifted left by the ordinal of the same-named TSQLTraceFlag: traceBLOB has
  /// ordinal 6, so 1 &lt;&lt; 6 = 0x40. Combining traceERROR (0x4) and traceSTMT (0x8) with | gives
  /// 0xC.
  /// </summary>
  [ System.Serializable() ]
  [ System.FlagsAttribute() ]
  [ Elrevia.Delphi.TSetElementTypeAttribute(typeof(TSQLTraceFlag)) ]
  public enum TSQLTraceFlags : ushort
  {
    traceQPREPARE = 0x1,
    traceQEXECUTE = 0x2,
    traceERROR = 0x4,
    traceSTMT = 0x8,
    traceCONNECT = 0x10,
    traceTRANSACT = 0x20,
    traceBLOB = 0x40,
    traceMISC = 0x80,
    traceVENDOR = 0x100,
    traceDATAIN = 0x200,
    traceDATAOUT = 0x400
  }

  /// <summary>
  /// Element enum for TSQLTraceFlags, holding ordinals 0 through 0xa, one for each flag bit.
  /// </summary>
  public enum TSQLTraceFlag : byte
  {
    traceQPREPARE = 0x0,
    traceQEXECUTE = 0x1,
    traceERROR = 0x2,
    traceSTMT = 0x3,
    traceCONNECT = 0x4,
    traceTRANSACT = 0x5,
    traceBLOB = 0x6,
    traceMISC = 0x7,
    traceVENDOR = 0x8,
    traceDATAIN = 0x9,
    traceDATAOUT = 0xa
  }

  public enum TSTMTParamType : uint
  {
    paramUNKNOWN = 0,
    paramIN = 1,
    paramOUT = 2,
    paramINOUT = 3,
    paramRET = 4
  }

  /// <summary>
  /// stNoSchema is 0, so a default-initialized value means no schema request.
  /// </summary>
  public enum TSchemaType : byte
  {
    stNoSchema = 0x0,
    stTables = 0x1,
    stSysTables = 0x2,
    stProcedures = 0x3,
    stColumns = 0x4,
    stProcedureParams = 0x5,
    stIndexes = 0x6,
    stPackages = 0x7,
    stUserNames = 0x8
  }

  /// <summary>
  /// As with the trace flags, the bit is 1 &lt;&lt; ordinal of the matching TTableScope: tsView is
  /// ordinal 3, giving 0x8, and tsTable | tsView is 0xC.
  /// </summary>
  [ System.Serializable() ]
  [ System.FlagsAttribute() ]
  [ Elrevia.Delphi.TSetElementTypeAttribute(typeof(TTableScope)) ]
  public enum TTableScopes : byte
  {
    tsSynonym = 0x1,
    tsSysTable = 0x2,
    tsTable = 0x4,
    tsView = 0x8
  }

  public enum TTableScope : byte
  {
    tsSynonym = 0x0,
    tsSysTable = 0x1,
    tsTable = 0x2,
    tsView = 0x3
  }

  /// <summary>
  /// LogTrace is by ref so the handler can set it; TTraceLogEvent has no such flag.
  /// </summary>
  public delegate void TTraceEvent(object Sender, ref SQLTRACEDesc CBInfo, ref bool LogTrace);

  public delegate void TTraceLogEvent(object Sender, ref SQLTRACEDesc CBInfo);

  /// <summary>
  /// xilCUSTOM is 3, after the three named levels.
  /// </summary>
  public enum TTransIsolationLevel : uint
  {
    xilREADCOMMITTED = 0,
    xilREPEATABLEREAD = 1,
    xilDIRTYREAD = 2,
    xilCUSTOM = 3
  }
}
