using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	// The ADODB unit's enumerations. Each one is indexed into the matching *Values table of the
	// unit class (Elrevia.Vcl.Units.ADODB), so the members stay in the order of those tables.

	public enum TConnectMode : byte { cmUnknown, cmRead, cmWrite, cmReadWrite, cmShareDenyRead, cmShareDenyWrite, cmShareExclusive, cmShareDenyNone }

	public enum TConnectOption : byte { coConnectUnspecified, coAsyncConnect }

	public enum TCursorLocation : byte { clUseServer, clUseClient }

	public enum TCursorType : byte { ctUnspecified, ctOpenForwardOnly, ctKeyset, ctDynamic, ctStatic }

	public enum TEventStatus : byte { esOK, esErrorsOccured, esCantDeny, esCancel, esUnwantedEvent }

	/// <summary>
	/// Ordinal n is bit 1 &lt;&lt; n in TExecuteOptions: eoExecuteNoRecords, ordinal 3, is 8. The
	/// two enums must keep the same member order.
	/// </summary>
	public enum TExecuteOption : byte { eoAsyncExecute, eoAsyncFetch, eoAsyncFetchNonBlocking, eoExecuteNoRecords }

	/// <summary>A set of TExecuteOption: bit n is the option of ordinal n.</summary>
	[Flags]
	public enum TExecuteOptions : byte { eoAsyncExecute = 1, eoAsyncFetch = 2, eoAsyncFetchNonBlocking = 4, eoExecuteNoRecords = 8 }

	public enum TIsolationLevel : byte { ilUnspecified, ilChaos, ilReadUncommitted, ilBrowse, ilCursorStability, ilReadCommitted, ilRepeatableRead, ilSerializable, ilIsolated }

	public enum TADOLockType : byte { ltUnspecified, ltReadOnly, ltPessimistic, ltOptimistic, ltBatchOptimistic }

	/// <summary>
	/// stClosed is ordinal 0 but bit 1 in TObjectStates, so an empty set (0) does not mean closed.
	/// </summary>
	public enum TObjectState : byte { stClosed, stOpen, stConnecting, stExecuting, stFetching }

	/// <summary>A set of TObjectState: bit n is the state of ordinal n.</summary>
	[Flags]
	public enum TObjectStates : byte { stClosed = 1, stOpen = 2, stConnecting = 4, stExecuting = 8, stFetching = 16 }

	public enum TSchemaInfo : byte { siCatalogs, siColumns, siForeignKeys, siIndexes, siPrimaryKeys, siProcedureParameters, siProcedures, siProviderTypes, siSchemata, siTables, siViews }

	public enum TXactAttribute : byte { xaCommitRetaining, xaAbortRetaining }

	/// <summary>A set of TXactAttribute.</summary>
	[Flags]
	public enum TXactAttributes : byte { xaCommitRetaining = 1, xaAbortRetaining = 2 }

	public enum TCommandType : byte { cmdUnknown, cmdText, cmdTable, cmdStoredProc, cmdFile, cmdTableDirect }

	public enum TParameterAttribute : byte { paSigned, paNullable, paLong }

	/// <summary>A set of TParameterAttribute.</summary>
	[Flags]
	public enum TParameterAttributes : byte { paSigned = 1, paNullable = 2, paLong = 4 }

	/// <summary>
	/// TParameter indexes ParameterDirectionValues with this enum's ordinal and casts the table's
	/// reverse lookup back to it, so the order here must match that table.
	/// </summary>
	public enum TParameterDirection : byte { pdUnknown, pdInput, pdOutput, pdInputOutput, pdReturnValue }

	/// <summary>
	/// Not byte-based: its set needs 13 bits (coIndex is 1 &lt;&lt; 12 = 4096), more than a byte
	/// holds.
	/// </summary>
	public enum TCursorOption { coHoldRecords, coMovePrevious, coAddNew, coDelete, coUpdate, coBookmark, coApproxPosition, coUpdateBatch, coResync, coNotify, coFind, coSeek, coIndex }

	/// <summary>A set of TCursorOption: bit n is the option of ordinal n.</summary>
	[Flags]
	public enum TCursorOptions
	{
		coHoldRecords = 1 << 0, coMovePrevious = 1 << 1, coAddNew = 1 << 2, coDelete = 1 << 3, coUpdate = 1 << 4, coBookmark = 1 << 5, coApproxPosition = 1 << 6,
		coUpdateBatch = 1 << 7, coResync = 1 << 8, coNotify = 1 << 9, coFind = 1 << 10, coSeek = 1 << 11, coIndex = 1 << 12
	}

	/// <summary>
	/// Fifteen members, ordinals 0 to 14, still fit the byte base.
	/// </summary>
	public enum TEventReason : byte { erAddNew, erDelete, erUpdate, erUndoUpdate, erUndoAddNew, erUndoDelete, erRequery, erResynch, erClose, erMove, erFirstChange, erMoveFirst, erMoveNext, erMovePrevious, erMoveLast }

	public enum TFilterGroup : byte { fgUnassigned, fgNone, fgPendingRecords, fgAffectedRecords, fgFetchedRecords, fgPredicate, fgConflictingRecords }

	public enum TMarshalOption : byte { moMarshalAll, moMarshalModifiedOnly }

	/// <summary>
	/// Eighteen members, so the set's top bit is 1 &lt;&lt; 17 = 131072 and both enums stay
	/// int-based.
	/// </summary>
	public enum TRecordStatus
	{
		rsOK, rsNew, rsModified, rsDeleted, rsUnmodified, rsInvalid, rsMultipleChanges, rsPendingChanges, rsCanceled, rsCantRelease,
		rsConcurrencyViolation, rsIntegrityViolation, rsMaxChangesExceeded, rsObjectOpen, rsOutOfMemory, rsPermissionDenied, rsSchemaViolation, rsDBDeleted
	}

	/// <summary>A set of TRecordStatus: bit n is the status of ordinal n.</summary>
	[Flags]
	public enum TRecordStatusSet
	{
		rsOK = 1 << 0, rsNew = 1 << 1, rsModified = 1 << 2, rsDeleted = 1 << 3, rsUnmodified = 1 << 4, rsInvalid = 1 << 5, rsMultipleChanges = 1 << 6,
		rsPendingChanges = 1 << 7, rsCanceled = 1 << 8, rsCantRelease = 1 << 9, rsConcurrencyViolation = 1 << 10, rsIntegrityViolation = 1 << 11,
		rsMaxChangesExceeded = 1 << 12, rsObjectOpen = 1 << 13, rsOutOfMemory = 1 << 14, rsPermissionDenied = 1 << 15, rsSchemaViolation = 1 << 16,
		rsDBDeleted = 1 << 17
	}

	public enum TAffectRecords : byte { arCurrent, arFiltered, arAll, arAllChapters }

	public enum TPersistFormat : byte { pfADTG, pfXML }

	public enum TSeekOption : byte { soFirstEQ, soLastEQ, soAfterEQ, soAfter, soBeforeEQ, soBefore }

	// Connection events.
	public delegate void TBeginTransCompleteEvent(TADOConnection Connection, int TransactionLevel, Error Error, ref TEventStatus EventStatus);

	/// <summary>
	/// TEventStatus is passed by ref in every event, so a handler can change the status the caller
	/// reads back, for example to esCancel.
	/// </summary>
	public delegate void TConnectErrorEvent(TADOConnection Connection, Error Error, ref TEventStatus EventStatus);

	public delegate void TDisconnectEvent(TADOConnection Connection, ref TEventStatus EventStatus);

	public delegate void TExecuteCompleteEvent(TADOConnection Connection, int RecordsAffected, Error Error, ref TEventStatus EventStatus, _Command Command, _Recordset Recordset);

	/// <summary>
	/// The ref parameters let a handler replace the connection string, user ID, password and
	/// options; the caller sees the values it leaves.
	/// </summary>
	public delegate void TWillConnectEvent(TADOConnection Connection, ref string ConnectionString, ref string UserID, ref string Password, ref TConnectOption ConnectOptions, ref TEventStatus EventStatus);

	/// <summary>
	/// Likewise a handler can change the command text, cursor type, lock type and execute options,
	/// and the caller sees the changes.
	/// </summary>
	public delegate void TWillExecuteEvent(TADOConnection Connection, ref string CommandText, ref TCursorType CursorType, ref TADOLockType LockType, ref TExecuteOptions ExecuteOptions, ref TEventStatus EventStatus, _Command Command, _Recordset Recordset);

	public delegate void TInfoMessageEvent(TADOConnection Connection, Error Error, ref TEventStatus EventStatus);

	// Recordset events, raised by TCustomADODataSet's RecordsetEventsVt sink.
	public delegate void TWillChangeFieldEvent(TCustomADODataSet DataSet, int FieldCount, object Fields, ref TEventStatus EventStatus);

	public delegate void TFieldChangeCompleteEvent(TCustomADODataSet DataSet, int FieldCount, object Fields, Error Error, ref TEventStatus EventStatus);

	public delegate void TWillChangeRecordEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, ref TEventStatus EventStatus);

	public delegate void TRecordChangeCompleteEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, Error Error, ref TEventStatus EventStatus);

	public delegate void TRecordsetReasonEvent(TCustomADODataSet DataSet, TEventReason Reason, ref TEventStatus EventStatus);

	public delegate void TRecordsetErrorEvent(TCustomADODataSet DataSet, TEventReason Reason, Error Error, ref TEventStatus EventStatus);

	/// <summary>
	/// MoreData is ref, so a handler's change to it reaches the caller.
	/// </summary>
	public delegate void TEndOfRecordsetEvent(TCustomADODataSet DataSet, ref WordBool MoreData, ref TEventStatus EventStatus);

	public delegate void TFetchProgressEvent(TCustomADODataSet DataSet, int Progress, int MaxProgress, ref TEventStatus EventStatus);

	public delegate void TRecordsetEvent(TCustomADODataSet DataSet, Error Error, ref TEventStatus EventStatus);

	public delegate void TRecordsetCreate(TCustomADODataSet DataSet, _Recordset Recordset);
}
