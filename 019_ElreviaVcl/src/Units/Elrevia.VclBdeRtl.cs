using Elrevia.Delphi;
using Elrevia.Delphi.Imports;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Elrevia.Vcl {
	/// <summary>
	/// With LayoutKind.Auto the runtime may reorder the fields, so these records cannot be
	/// marshaled to native code. They are for managed use only.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct MessageHolder
	{
		public TStrings Messages;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct TableInfo
	{
		public CRTblDesc TableDesc;
		public string Level;
		public FLDDesc LvlFldDesc;
		public StringBuilder SQLLName;
		public IDXDesc[] IndexDescs;
		public VCHKDesc[] ValChecks;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct FilerHolder
	{
		public TFiler Filer;
	}

	/// <summary>
	/// This has the same bit values as TConfigMode and must stay equal to them.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TConfigModes))]
	[FlagsAttribute]
	public enum ConfigModeSetA : byte
	{
		cfmVirtual = 1,
		cfmPersistent = 2,
		cfmSession = 4
	}

	/// <summary>
	/// This has the same bit values as TConfigMode and must stay equal to them.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TConfigModes))]
	[FlagsAttribute]
	public enum ConfigModeSetB : byte
	{
		cfmVirtual = 1,
		cfmPersistent = 2,
		cfmSession = 4
	}

	/// <summary>
	/// This has the same bit values as TConfigMode and must stay equal to them.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TConfigModes))]
	[FlagsAttribute]
	public enum ConfigModeSetC : byte
	{
		cfmVirtual = 1,
		cfmPersistent = 2,
		cfmSession = 4
	}

	/// <summary>
	/// This has the same bit values as TConfigMode and must stay equal to them.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TConfigModes))]
	[FlagsAttribute]
	public enum ConfigModeSetD : byte
	{
		cfmVirtual = 1,
		cfmPersistent = 2,
		cfmSession = 4
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct AliasInfo
	{
		public bool Aliased;
		public TStringList AliasParams;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct StringCursor
	{
		public string CurrentStr;
		public int Current;
		public int Index;
		public string[] Values;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct QueryState
	{
		public bool Cache;
		public string SQL;
		public IntPtr Cursor;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ParamLocale
	{
		public TParam Param;
		public IntPtr DrvLocale;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct FilerWrapper
	{
		public TFiler Filer;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ParamsHolder
	{
		public TParams AParams;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct IndexDefinition
	{
		public string Src;
		public string IdxName;
		public string Flds;
		public string DescFlds;
		public TIndexOptions Opts;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct NameMapping
	{
		public int Offset;
		public string DestName;
		public string SourceName;
	}

	/// <summary>
	/// The values 0 to 2 equal those of eXILType, member for member.
	/// </summary>
	public enum TTransIsolation : byte
	{
		/// <summary>
		/// Dirty read
		/// </summary>
		tiDirtyRead = 0,
		/// <summary>
		/// Read committed
		/// </summary>
		tiReadCommitted = 1,
		/// <summary>
		/// Repeatable read
		/// </summary>
		tiRepeatableRead = 2
	}

	/// <summary>
	/// These numbers are part of the native callback contract, so they must not be renumbered.
	/// cbNBROFCBS is a count, one past the last real type, and is not a callback type itself.
	/// </summary>
	public enum CBType : uint
	{
		/// <summary>
		/// General information, not covered in any other callback type
		/// </summary>
		cbGENERAL = 0,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED1 = 1,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED2 = 2,
		/// <summary>
		/// Notification that some input is required of the user to continue processing a command
		/// </summary>
		cbINPUTREQ = 3,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED4 = 4,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED5 = 5,
		/// <summary>
		/// Notification of the status of a batch operation
		/// </summary>
		cbBATCHRESULT = 6,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED7 = 7,
		/// <summary>
		/// On completion of DbiDoRestructure
		/// </summary>
		cbRESTRUCTURE = 8,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED9 = 9,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED10 = 10,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED11 = 11,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED12 = 12,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED13 = 13,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED14 = 14,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED15 = 15,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED16 = 16,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED17 = 17,
		/// <summary>
		/// Notification of the status of a table
		/// </summary>
		cbTABLECHANGED = 18,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED19 = 19,
		/// <summary>
		/// Indication for the application to cancel a long-running operation
		/// </summary>
		cbCANCELQRY = 20,
		/// <summary>
		/// General callback to support external DB server calls
		/// </summary>
		cbSERVERCALL = 21,
		/// <summary>
		/// Reserved
		/// </summary>
		cbRESERVED22 = 22,
		/// <summary>
		/// A mechanism to update the user on the progress of a generic function
		/// </summary>
		cbGENPROGRESS = 23,
		/// <summary>
		/// Standard database logon info
		/// </summary>
		cbDBASELOGIN = 24,
		/// <summary>
		/// Requests update of delayed writes
		/// </summary>
		cbDELAYEDUPD = 25,
		/// <summary>
		/// Request recalc of "virtual" calculated fields, which are not recalculated by BDE
		/// </summary>
		cbFIELDRECALC = 26,
		/// <summary>
		/// Trace output - SQL logging, etc.
		/// </summary>
		cbTRACE = 27,
		/// <summary>
		/// Request username/password info (Used in conjunction with dbiUsrLogin)
		/// </summary>
		cbDBLOGIN = 28,
		/// <summary>
		/// Notification by the BDE that the client callback handler will be detached
		/// </summary>
		cbDETACHNOTIFY = 29,
		/// <summary>
		/// Number of callback handler types
		/// </summary>
		cbNBROFCBS = 30
	}

	/// <summary>
	/// cbrUSEDEF is 0, so a handler that leaves its result unset answers with the default.
	/// </summary>
	public enum CBRType : uint
	{
		/// <summary>
		/// (as default response from the BDE)
		/// </summary>
		cbrUSEDEF = 0,
		/// <summary>
		/// Continue execution of the current command
		/// </summary>
		cbrCONTINUE = 1,
		/// <summary>
		/// Abort execution of the current command
		/// </summary>
		cbrABORT = 2,
		/// <summary>
		/// To a cbINPUTREQ with "(Var)ReplyBuf" = SQL, specifies that the BDE should check
		/// </summary>
		cbrCHKINPUT = 3,
		/// <summary>
		/// (type of showprogress) -- TRUE - "Yes"
		/// </summary>
		cbrYES = 4,
		/// <summary>
		/// (type of showprogress) -- FALSE - "No"
		/// </summary>
		cbrNO = 5,
		/// <summary>
		/// To a specific cbINPUTREQ, may not be supported depending on the driver and command
		/// </summary>
		cbrPARTIALASSIST = 6,
		/// <summary>
		/// To a cbBatchResult, specifies that the BDE should log an error and continue
		/// </summary>
		cbrSKIP = 7,
		/// <summary>
		/// To a cbBatchResult, specifies that the BDE should retry the failed operation
		/// </summary>
		cbrRETRY = 8
	}

	/// <summary>
	/// A handler returns a CBRType that decides whether the current command continues, aborts,
	/// skips or retries.
	/// </summary>
	public delegate CBRType TBDECallbackEvent(IntPtr CBInfo);

	/// <summary>
	/// Each flag is 1 shifted left by the ordinal of the matching TConfigModes member. For example,
	/// cfmSession has ordinal 2, giving 4. Both enums must change together.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TConfigModes))]
	[FlagsAttribute]
	public enum TConfigMode : byte
	{
		/// <summary>
		/// Get or set the entire user configuration
		/// </summary>
		cfmVirtual = 1,
		/// <summary>
		/// Get or set a portion of the persistent configuration 
		/// </summary>
		cfmPersistent = 2,
		/// <summary>
		/// Get or set a portion of the current configuration of the process
		/// </summary>
		cfmSession = 4
	}

	/// <summary>
	/// These are ordinals, not bits. They are the element type named by TSetElementType on the flag
	/// sets.
	/// </summary>
	public enum TConfigModes : byte
	{
		/// <summary>
		/// Get or set the entire user configuration
		/// </summary>
		cfmVirtual = 0,
		/// <summary>
		/// Get or set a portion of the persistent configuration 
		/// </summary>
		cfmPersistent = 1,
		/// <summary>
		/// Get or set a portion of the current configuration of the process
		/// </summary>
		cfmSession = 2
	}

	public enum TTableType : byte
	{
		/// <summary>
		/// Dependent on installed database type
		/// </summary>
		ttDefault = 0,
		/// <summary>
		/// Paradox tables (.db)
		/// </summary>
		ttParadox = 1,
		/// <summary>
		/// Dbase tables (.dbf)
		/// </summary>
		ttDBase = 2,
		/// <summary>
		/// FoxPro tables (.dbf)
		/// </summary>
		ttFoxPro = 3,
		/// <summary>
		/// ASCII tables (.txt)
		/// </summary>
		ttASCII = 4
	}

	public enum TKeyIndex : byte
	{
		kiLookup = 0,
		kiRangeStart = 1,
		kiRangeEnd = 2,
		kiCurRangeStart = 3,
		kiCurRangeEnd = 4,
		kiSave = 5
	}

	public enum TLockType : byte
	{
		/// <summary>
		/// Read lock.  Allows other clients to read the table
		/// </summary>
		ltReadLock = 0,
		/// <summary>
		/// Write lock.  Locks other clients out of the table
		/// </summary>
		ltWriteLock = 1
	}

	public enum TRecNoStatus : byte
	{
		/// <summary>
		/// RecNo is stored in the database.
		/// </summary>
		rnDbase = 0,
		/// <summary>
		/// RecNo is not stored, but can be determined by scanning the table.
		/// </summary>
		rnParadox = 1,
		/// <summary>
		/// RecNo is not available.  Use the physical bookmark (PhyRecNo) instead.
		/// </summary>
		rnNotSupported = 2
	}

	/// <summary>
	/// The ordinals 0 to 4 line up with eBATMode, with batDelete sitting at the same value as
	/// batchSUBTRACT.
	/// </summary>
	public enum TBatchMode : byte
	{
		/// <summary>
		/// Specifies to append records to the end of the destination table
		/// </summary>
		batAppend = 0,
		batUpdate = 1,
		batAppendUpdate = 2,
		batDelete = 3,
		/// <summary>
		/// copies records to the destination table, overwriting existing records
		/// </summary>
		batCopy = 4
	}

	public enum TDatabaseEvent : byte
	{
		dbOpen = 0,
		dbClose = 1,
		dbAdd = 2,
		dbRemove = 3,
		dbAddAlias = 4,
		dbDeleteAlias = 5,
		dbAddDriver = 6,
		dbDeleteDriver = 7
	}

	public delegate void TDatabaseLoginEvent(TDatabase Database, TStrings LoginParams);

	public delegate void TDatabaseNotifyEvent(TDatabaseEvent DBEvent, object Param);

	public delegate void TFinalizeNotifyProc();

	public enum TFinalizeNotifyKind : byte
	{
		fnBeforeFinalizeList = 0,
		fnAfterFinalizeList = 1
	}

	public enum TParamBindMode : byte
	{
		pbByName = 0,
		pbByNumber = 1
	}

	public delegate void TPasswordEvent(object Sender, ref bool Continue);

	/// <summary>
	/// These ordinals define the bit positions in TTraceFlags, so reordering them shifts every bit.
	/// </summary>
	public enum TTraceFlag : byte
	{
		/// <summary>
		/// SQL/NI QPrepare
		/// </summary>
		tfQPrepare = 0,
		/// <summary>
		/// SQL/NI QExecute
		/// </summary>
		tfQExecute = 1,
		/// <summary>
		/// Error messages from the SQL/Native Interface client library
		/// </summary>
		tfError = 2,
		/// <summary>
		/// Statement handling (versus Query Prepare and Query Execute)
		/// </summary>
		tfStmt = 3,
		/// <summary>
		/// Connect, Disconnect, and related NET API calls
		/// </summary>
		tfConnect = 4,
		/// <summary>
		/// Transaction and call Start, Commit, and Rollback
		/// </summary>
		tfTransact = 5,
		/// <summary>
		/// BLOB Get, Put, Free, and related BLOB API calls
		/// </summary>
		tfBlob = 6,
		/// <summary>
		/// Miscellaneous information from the SQL/Native Interface client library
		/// </summary>
		tfMisc = 7,
		/// <summary>
		/// Information reported by the database vendor's client library
		/// </summary>
		tfVendor = 8,
		/// <summary>
		/// Parameter data sent to the SQL/Native Interface (input parameters)
		/// </summary>
		tfDataIn = 9,
		/// <summary>
		/// Row and output parameter data returned by the SQL/Native Interface
		/// </summary>
		tfDataOut = 10
	}

	/// <summary>
	/// Each bit is 1 shifted left by the TTraceFlag ordinal. For example, tfDataOut has ordinal 10,
	/// giving 1024. Eleven flags fit in the ushort, so adding more than five would overflow it.
	/// </summary>
	[Serializable]
	[FlagsAttribute]
	[TSetElementType(typeof(TTraceFlag))]
	public enum TTraceFlags : ushort
	{
		/// <summary>
		/// SQL/NI QPrepare
		/// </summary>
		tfQPrepare = 1,
		/// <summary>
		/// SQL/NI QExecute
		/// </summary>
		tfQExecute = 2,
		/// <summary>
		/// Error messages from the SQL/Native Interface client library
		/// </summary>
		tfError = 4,
		/// <summary>
		/// Statement handling (versus Query Prepare and Query Execute)
		/// </summary>
		tfStmt = 8,
		/// <summary>
		/// Connect, Disconnect, and related NET API calls
		/// </summary>
		tfConnect = 16,
		/// <summary>
		/// Transaction and call Start, Commit, and Rollback
		/// </summary>
		tfTransact = 32,
		/// <summary>
		/// BLOB Get, Put, Free, and related BLOB API calls
		/// </summary>
		tfBlob = 64,
		/// <summary>
		/// Miscellaneous information from the SQL/Native Interface client library
		/// </summary>
		tfMisc = 128,
		/// <summary>
		/// Information reported by the database vendor's client library
		/// </summary>
		tfVendor = 256,
		/// <summary>
		/// Parameter data sent to the SQL/Native Interface (input parameters)
		/// </summary>
		tfDataIn = 512,
		/// <summary>
		/// Row and output parameter data returned by the SQL/Native Interface
		/// </summary>
		tfDataOut = 1024
	}

	public delegate short pfGENFilter(int ulClientData, IntPtr pRecBuf, int iPhyRecNum);

	public delegate ushort pfDataSourcesCallback(int lUserVal, DsInfoReq Req, ref DataSources pDsSources);

	/// <summary>
	/// The handler receives the callback type together with the client data value.
	/// </summary>
	public delegate CBRType pfDBICallBack(CBType ecbType, int iClientData, IntPtr CbInfo);

	public enum CBSCType : uint
	{
		cbscRETURN = 0,
		cbscSQL = 1
	}
	public enum CFGMode : uint
	{
		cfgPersistent = 0,
		cfgSession = 1,
		cfgAll = 2
	}
	public enum CROpType : uint
	{
		crNOOP = 0,
		crADD = 1,
		crCOPY = 2,
		crMODIFY = 3,
		crDROP = 4,
		crREDO = 5,
		crTABLE = 6,
		crGROUP = 7,
		crFAMILY = 8,
		crDONE = 9,
		crDROPADD = 10
	}
	public enum DBIDelayedUpdCmd : uint
	{
		dbiDelayedUpdCommit = 0,
		dbiDelayedUpdCancel = 1,
		dbiDelayedUpdCancelCurrent = 2,
		dbiDelayedUpdPrepare = 3
	}
	public enum DBILockType : uint
	{
		dbiNOLOCK = 0,
		dbiWRITELOCK = 1,
		dbiREADLOCK = 2
	}
	public enum DBIOBJType : uint
	{
		objFILLER = 0,
		objSYSTEM = 1,
		objSESSION = 2,
		objDRIVER = 3,
		objDATABASE = 4,
		objCURSOR = 5,
		objSTATEMENT = 6,
		objCLIENT = 7,
		objDBSEC = 8,
		objREPOSITORY = 9
	}
	public enum DBIOpenMode : uint
	{
		dbiREADWRITE = 0,
		dbiREADONLY = 1
	}
	public enum DBIQryLang : uint
	{
		qrylangUNKNOWN = 0,
		qrylangQBE = 1,
		qrylangSQL = 2
	}
	public enum DBISearchCond : uint
	{
		keySEARCHEQ = 0,
		keySEARCHGT = 1,
		keySEARCHGEQ = 2
	}
	public enum DBIShareMode : uint
	{
		dbiOPENSHARED = 0,
		dbiOPENEXCL = 1
	}
	public enum DelayUpdErrOpType : uint
	{
		delayupdNONE = 0,
		delayupdMODIFY = 1,
		delayupdINSERT = 2,
		delayupdDELETE = 3
	}
	public enum DsInfoReq : uint
	{
		dsNumSources = 0,
		dsDefSources = 1,
		dsSource = 2,
		dsFieldSource = 3,
		dsFieldDefault = 4,
		dsFieldDomainExpr = 5,
		dsTblConstraint = 6,
		dsNumTblConstraint = 7
	}
	/// <summary>
	/// batchSUBTRACT takes the slot that TBatchMode names batDelete.
	/// </summary>
	public enum eBATMode : uint
	{
		batchAPPEND = 0,
		batchUPDATE = 1,
		batchAPPENDUPDATE = 2,
		batchSUBTRACT = 3,
		batchCOPY = 4
	}
	/// <summary>
	/// xendCOMMITKEEP sits between commit and abort. Its value of 1 is fixed by the native API.
	/// </summary>
	public enum eXEnd : uint
	{
		xendCOMMIT = 0,
		xendCOMMITKEEP = 1,
		xendABORT = 2
	}
	public enum eXILType : uint
	{
		xilDIRTYREAD = 0,
		xilREADCOMMITTED = 1,
		xilREPEATABLEREAD = 2
	}
	public enum eXState : uint
	{
		xsINACTIVE = 0,
		xsACTIVE = 1
	}
	public enum FLDRights : uint
	{
		fldrREADWRITE = 0,
		fldrREADONLY = 1,
		fldrNONE = 2,
		fldrUNKNOWN = 3
	}
	public enum FLDVchk : uint
	{
		fldvNOCHECKS = 0,
		fldvHASCHECKS = 1,
		fldvUNKNOWN = 2
	}
	public enum LIVENESS : uint
	{
		wantDEFAULT = 0,
		wantLIVE = 1,
		wantCANNED = 2,
		wantSPEED = 3
	}
	public enum LKUPType : uint
	{
		lkupNONE = 0,
		lkupPRIVATE = 1,
		lkupALLCORRESP = 2,
		lkupHELP = 3,
		lkupALLCORRESPHELP = 4
	}
	public enum RINTQual : uint
	{
		rintRESTRICT = 0,
		rintCASCADE = 1
	}
	public enum RINTType : uint
	{
		rintMASTER = 0,
		rintDEPENDENT = 1
	}
	public enum STMTParamType : uint
	{
		paramUNKNOWN = 0,
		paramIN = 1,
		paramOUT = 2,
		paramINOUT = 3,
		paramRET = 4
	}
	public enum XLTMode : uint
	{
		xltNONE = 0,
		xltRECORD = 1,
		xltFIELD = 2
	}
}
