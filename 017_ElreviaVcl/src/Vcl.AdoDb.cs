/*
 * Presents an ADO recordset through the TDataSet record-buffer model. Each record buffer holds a
 * TADORecInfo header (bookmark, bookmark flag, status and record number) followed by one variant
 * slot per field. GetFieldData fills empty slots from the recordset's current row when they are
 * first read, and SetFieldData writes into slots and records which fields changed, for
 * InternalPost to copy back into the recordset. Navigation moves the ADO cursor and
 * InternalGetRecord copies position data into each buffer. Read-only clones of the recordset serve
 * FindRecord and LocateRecord, and another clone holds the row during a pessimistic edit.
 * OpenCursor builds the source, creates and opens the recordset and subscribes to its COM events,
 * which are bridged to the On* handlers; the PS* overrides expose the command, parameters, indexes
 * and transactions.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.ADODB;
using static Elrevia.Vcl.Units.ADOInt;
using static Elrevia.Vcl.Units.ADOConst;
using static Elrevia.Vcl.Units.DBConsts;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.Units.Db;
using static Elrevia.Vcl.Units.DBCommon;
using static Elrevia.Vcl.Units.Variants;
using static Elrevia.Vcl.Units.WinUtils;
using static Elrevia.Vcl.Units.ActiveX;
using static Elrevia.Vcl.Units.ComObj;
using static Elrevia.Vcl.Units.Mtx;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ADODB")]
	public partial class TCustomADODataSet : TDataSet, RecordsetEventsVt
	{
		/// <summary>
		/// The live ADO recordset. Each cached getter below reads from it while it exists and falls
		/// back to its own field otherwise. InternalClose sets it to null, and SetRecordset or
		/// Clone can install an existing recordset here before Open.
		/// </summary>
		internal _Recordset FRecordsetObject;

		/// <summary>
		/// Read-only clone used by FindRecord while the dataset is not filtered. It carries the
		/// Filter text itself and keeps its position between FindNext calls. A restarting search,
		/// DestroyLookupCursor and InternalClose drop it.
		/// </summary>
		internal _Recordset FFindCursor;

		/// <summary>
		/// Read-only clone reused by LocateRecord, and sorted by the key fields on client cursors.
		/// DestroyLookupCursor drops it when filters change or the data is requeried, so the next
		/// lookup clones again.
		/// </summary>
		internal _Recordset FLookupCursor;

		/// <summary>
		/// Clone that holds the current row while a pessimistic edit is in progress. ReleaseLock
		/// cancels its pending change and clears it after a post or a cancel.
		/// </summary>
		internal _Recordset FLockCursor;

		/// <summary>
		/// OLE DB interfaces reached through the recordset's Rowset in InitOleDBAccess. They are
		/// dropped together when that method is called with false.
		/// </summary>
		internal IRowset FRowset;

		internal IAccessor FAccessor;

		internal IRowsetFind FRowsetFind;

		/// <summary>
		/// Accessor handle created by CreateAccessor. Zero means there is nothing to release.
		/// </summary>
		internal uint FHAccessor;

		/// <summary>
		/// Bytes per row under CreateAccessor's bindings, which is the offset reached after the
		/// last column.
		/// </summary>
		internal int FOleRecBufSize;

		/// <summary>
		/// Cookie returned by the connection point's Advise. A nonzero value means this dataset is
		/// subscribed, and InternalClose must pass it to Unadvise.
		/// </summary>
		internal int FEventsID;

		/// <summary>
		/// Buffer that field reads and writes use in dsFilter state: the candidate record in
		/// GetRecord, or the temporary buffer in LocateRecord.
		/// </summary>
		internal IntPtr FFilterBuffer;

		/// <summary>
		/// Size of one record buffer. InternalOpen sets it before any buffer is allocated, and
		/// AllocRecordBuffer and GetRecordSize use it.
		/// </summary>
		internal int FRecBufSize;

		/// <summary>
		/// Kept while no recordset exists. CreateRecordset copies it into a new recordset, and
		/// GetCacheSize refreshes it from the live one. The constructor sets it to 1.
		/// </summary>
		internal int FCacheSize;

		/// <summary>
		/// Cleared when the cursor closes, together with the filter group.
		/// </summary>
		internal string FDetailFilter;

		/// <summary>
		/// Semicolon-separated key field list. Setting it clears FIndexName, and setting an index
		/// name clears it, so at most one of them is set.
		/// </summary>
		internal string FIndexFieldNames;

		/// <summary>
		/// Copied into the recordset only when the recordset is created. SetMaxRecords therefore
		/// requires an inactive dataset.
		/// </summary>
		internal int FMaxRecords;

		/// <summary>
		/// Data fields assigned since InternalEdit last cleared the list, each listed at most once.
		/// UpdateRecordsetFields writes only these columns back.
		/// </summary>
		internal TList FModifiedFields;

		internal int FParentRecNo;

		/// <summary>
		/// TField objects of the current named index or sort order, rebuilt by RefreshIndexFields.
		/// </summary>
		internal TObjectList FIndexFields;

		internal TIndexDefs FIndexDefs;

		/// <summary>
		/// Created on the first PSGetParams call, then reused and refilled on every later call.
		/// Destroy frees it.
		/// </summary>
		internal TParams FParams;

		internal string FIndexName;

		/// <summary>
		/// Opaque text streamed as the DesignerData property. Nothing in this class interprets it.
		/// </summary>
		internal string FDesignerData;

		internal TMasterDataLink FMasterDataLink;

		/// <summary>
		/// Predefined ADO filter choice. fgUnassigned means the text Filter is in effect instead.
		/// </summary>
		internal TFilterGroup FFilterGroup;

		/// <summary>
		/// Like the other cached cursor settings, it is read back from a live recordset by its
		/// getter and can only change while the dataset is inactive.
		/// </summary>
		internal TCursorLocation FCursorLocation;

		internal TCursorType FCursorType;

		internal TADOLockType FLockType;

		internal TMarshalOption FMarshalOptions;

		/// <summary>
		/// Stores cmdFile and cmdTableDirect, which are never passed to the command object. For
		/// every other type the command's own CommandType is the value used.
		/// </summary>
		internal TCommandType FRSCommandType;

		/// <summary>
		/// Parent of a nested dataset. When it is active but empty or inserting, InternalGetRecord
		/// yields no rows, and UpdateRecordSetPosition repositions it before this dataset.
		/// </summary>
		internal TCustomADODataSet FParentDataSet;

		/// <summary>
		/// Cleared to zero whenever the block read size changes.
		/// </summary>
		internal IntPtr FBlockReadInfo;

		/// <summary>
		/// Set by DefChanged or the StoreDefs property. stored_FieldDefs returns it.
		/// </summary>
		internal bool FStoreDefs;

		internal bool FEnableBCD;

		/// <summary>
		/// True when the connection was switched while the dataset was active. InternalRequery
		/// refuses to run while it is set, and InitializeSource clears it on the next open.
		/// </summary>
		internal bool FConnectionChanged;

		/// <summary>
		/// Single-handler event slots. If any of the eleven from here through FOnFetchProgress is
		/// assigned, EnableEvents subscribes to the recordset's events. FOnRecordsetCreate is
		/// called directly from CreateRecordset.
		/// </summary>
		internal TWillChangeFieldEvent FOnWillChangeField;

		internal TFieldChangeCompleteEvent FOnFieldChangeComplete;

		internal TWillChangeRecordEvent FOnWillChangeRecord;

		internal TRecordChangeCompleteEvent FOnRecordChangeComplete;

		internal TRecordsetReasonEvent FOnWillChangeRecordset;

		internal TRecordsetErrorEvent FOnRecordsetChangeComplete;

		internal TRecordsetReasonEvent FOnWillMove;

		internal TRecordsetErrorEvent FOnMoveComplete;

		internal TEndOfRecordsetEvent FOnEndOfRecordset;

		internal TRecordsetEvent FOnFetchComplete;

		internal TFetchProgressEvent FOnFetchProgress;

		internal TRecordsetCreate FOnRecordsetCreate;

		/// <summary>
		/// While a recordset exists, its value is read and cached here, so the last live value is
		/// still returned after the recordset is released. The same pattern is used by the cursor,
		/// lock, marshal and max-records getters.
		/// </summary>
		internal int GetCacheSize()
		{
			if (Recordset != null)
			{
				FCacheSize = Recordset.CacheSize;
			}
			return FCacheSize;
		}

		internal int GetCommandTimeout()
		{
			return Command.CommandTimeout;
		}

		/// <summary>
		/// cmdFile and cmdTableDirect exist only in FRSCommandType, because SetCommandType gives
		/// the command cmdUnknown for them. Any other stored value defers to the command.
		/// </summary>
		internal TCommandType GetCommandType()
		{
			TCommandType Result;
			if ((FRSCommandType == TCommandType.cmdFile) || (FRSCommandType == TCommandType.cmdTableDirect))
			{
				Result = FRSCommandType;
			}
			else
			{
				Result = Command.CommandType;
			}
			return Result;
		}

		/// <summary>
		/// Returns null once Destroy has freed the command. Otherwise it returns the command's
		/// connection component, which is null when only a connection string is in use.
		/// </summary>
		internal TADOConnection GetConnection()
		{
			TADOConnection Result;
			if (Command != null)
			{
				Result = Command.Connection;
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		internal string GetConnectionString()
		{
			return Command.ConnectionString;
		}

		/// <summary>
		/// OleEnumToOrd maps the ADO value to its ordinal through CursorLocationValues, and only
		/// the lowest byte of that ordinal is kept. For example, ordinal 2 gives the bytes 02 00 00
		/// 00, and byte 0 is the enum value 2.
		/// </summary>
		internal TCursorLocation GetCursorLocation()
		{
			if (Recordset != null)
			{
				FCursorLocation = (TCursorLocation)BitConverter.GetBytes(OleEnumToOrd(CursorLocationValues, Recordset.CursorLocation))[0];
			}
			return FCursorLocation;
		}

		/// <summary>
		/// Same table lookup and low-byte conversion as GetCursorLocation, using CursorTypeValues.
		/// </summary>
		internal TCursorType GetCursorType()
		{
			if (Recordset != null)
			{
				FCursorType = (TCursorType)BitConverter.GetBytes(OleEnumToOrd(CursorTypeValues, Recordset.CursorType))[0];
			}
			return FCursorType;
		}

		internal TExecuteOptions GetExecuteOptions()
		{
			return Command.ExecuteOptions;
		}

		/// <summary>
		/// FIndexFields is only current after RefreshIndexFields. GetIndexFieldCount calls it, but
		/// this getter does not, so an out-of-range Index fails in the list itself.
		/// </summary>
		internal TField GetIndexField(int Index)
		{
			return FIndexFields[Index] as TField;
		}

		/// <summary>
		/// The list is rebuilt before counting, so the count always reflects the current index or
		/// sort order.
		/// </summary>
		internal int GetIndexFieldCount()
		{
			RefreshIndexFields();
			return FIndexFields.Count;
		}

		/// <summary>
		/// While active and without a named index, the value is derived. If the provider supports
		/// indexes and one is set, the field list comes from that IndexDef. Otherwise it comes from
		/// Sort with commas turned into semicolons, so "Name,City DESC" becomes "Name;City DESC".
		/// Direction words are kept here, unlike in RefreshIndexFields.
		/// </summary>
		internal string GetIndexFieldNames()
		{
			if (Active && string.IsNullOrEmpty(FIndexName))
			{
				if (Supports(TCursorOptions.coIndex) && !string.IsNullOrEmpty(Recordset.Index))
				{
					IndexDefs.Update();
					FIndexFieldNames = IndexDefs.Find(Recordset.Index).Fields;
				}
				else
				{
					FIndexFieldNames = StringReplace(Sort, ",", ";", TReplaceFlags.rfReplaceAll);
				}
			}
			return FIndexFieldNames;
		}

		/// <summary>
		/// While active, an index set directly on the recordset replaces the stored name and is
		/// cached.
		/// </summary>
		internal string GetIndexName()
		{
			if (Active && ((FIndexName ?? "") != (Recordset.Index ?? "")))
			{
				FIndexName = Recordset.Index;
			}
			return FIndexName;
		}

		/// <summary>
		/// Same low-byte conversion as GetCursorLocation, through LockTypeValues.
		/// </summary>
		internal TADOLockType GetLockType()
		{
			if (Recordset != null)
			{
				FLockType = (TADOLockType)BitConverter.GetBytes(OleEnumToOrd(LockTypeValues, Recordset.LockType))[0];
			}
			return FLockType;
		}

		/// <summary>
		/// Same low-byte conversion, through MarshalOptionValues.
		/// </summary>
		internal TMarshalOption GetMarshalOptions()
		{
			if (Recordset != null)
			{
				FMarshalOptions = (TMarshalOption)BitConverter.GetBytes(OleEnumToOrd(MarshalOptionValues, Recordset.MarshalOptions))[0];
			}
			return FMarshalOptions;
		}

		internal string GetMasterFields()
		{
			return MasterDataLink.FieldNames;
		}

		internal int GetMaxRecords()
		{
			if (Recordset != null)
			{
				FMaxRecords = Recordset.MaxRecords;
			}
			return FMaxRecords;
		}

		internal bool GetParamCheck()
		{
			return Command.ParamCheck;
		}

		internal TParameters GetParameters()
		{
			return Command.Parameters;
		}

		internal bool GetPrepared()
		{
			return Command.Prepared;
		}

		/// <summary>
		/// Null while there is no recordset.
		/// </summary>
		internal Properties GetProperties()
		{
			Properties Result;
			if (Recordset != null)
			{
				Result = Recordset.Properties;
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Returns an empty set without a recordset, which makes IsCursorOpen false.
		/// </summary>
		internal TObjectStates GetRecordsetState()
		{
			TObjectStates Result;
			if (Recordset != null)
			{
				Result = GetStates(Recordset.State);
			}
			else
			{
				Result = new TObjectStates();
			}
			return Result;
		}

		/// <summary>
		/// Reads the 32-bit status value at offset 17 of the header, which InternalGetRecord filled
		/// from Recordset.Status. In dsCalcFields the calc buffer is used and otherwise the active
		/// record.
		/// </summary>
		internal TRecordStatusSet GetRecordStatus()
		{
			CheckActive();
			int RecordStatus;
			TRecordStatusSet Result = new TRecordStatusSet();
			if ((State == TDataSetState.dsCalcFields))
			{
				RecordStatus = Marshal.ReadInt32(CalcBuffer, 17);
			}
			else
			{
				RecordStatus = Marshal.ReadInt32(ActiveBuffer(), 17);
			}
			// Each TRecordStatus is tested against its ADO bit from RecordStatusValues. For a row
			// whose status has the bit for rsModified set, the result gains bit 1 << rsModified.
			// Several bits can be set at once.
			for (TRecordStatus Status = TRecordStatus.rsOK; Status <= TRecordStatus.rsDBDeleted; Status++)
			{
				if (((int)RecordStatusValues[(int)Status] & RecordStatus) != 0)
				{
					Result = ((TRecordStatusSet)((int)Result | (1 << (int)Status)));
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns an empty string without a recordset.
		/// </summary>
		internal string GetSort()
		{
			string Result;
			if (Recordset != null)
			{
				Result = Recordset.Sort;
			}
			else
			{
				Result = "";
			}
			return Result;
		}

		/// <summary>
		/// Notifications are suppressed while the component is being read from a stream. A
		/// dePropertyChange also marks IndexDefs out of date in DataEvent.
		/// </summary>
		internal void PropertyChanged()
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
			{
				DataEvent(TDataEvent.dePropertyChange, null);
			}
		}

		internal void ReadDesignerData(TReader Reader)
		{
			FDesignerData = Reader.ReadString();
		}

		/// <summary>
		/// Uses the fields of the named index when active; an index name that is not found gives an
		/// empty list. Otherwise the Sort string is stripped down to field names.
		/// </summary>
		internal void RefreshIndexFields()
		{
			TIndexDef Idx;
			string fs;
			if (Active && !string.IsNullOrEmpty(IndexName))
			{
				IndexDefs.Update();
				Idx = IndexDefs.Find(IndexName);
				if (Idx != null)
				{
					fs = Idx.Fields;
				}
				else
				{
					fs = "";
				}
			}
			else
			{
				// Worked example: the sort "[Last Name] DESC,City ASC" becomes "[Last Name]
				// DESC;City ASC", then "[Last Name];City", and after the brackets are removed
				// "Last Name;City".
				fs = StringReplace(Sort, ",", ";", TReplaceFlags.rfReplaceAll);
				fs = StringReplace(fs, " DESC", "", TReplaceFlags.rfReplaceAll);
				fs = StringReplace(fs, " ASC", "", TReplaceFlags.rfReplaceAll);
				fs = StringReplace(fs, "[", "", TReplaceFlags.rfReplaceAll);
				fs = StringReplace(fs, "]", "", TReplaceFlags.rfReplaceAll);
			}
			// Cleared first so that only the fields of the new order remain in the list.
			FIndexFields.Clear();
			GetFieldList(FIndexFields, fs);
		}

		/// <summary>
		/// Works whether or not the dataset is open. The value is applied to the live recordset at
		/// once, or kept for CreateRecordset.
		/// </summary>
		internal void SetCacheSize(int Value)
		{
			FCacheSize = Value;
			if (Recordset != null)
			{
				Recordset.CacheSize = FCacheSize;
			}
		}

		internal void SetCommandTimeout(int Value)
		{
			Command.CommandTimeout = Value;
		}

		/// <summary>
		/// The change is compared through the getter, so switching between two values that both map
		/// to cmdUnknown on the command is still detected through FRSCommandType.
		/// </summary>
		internal void SetCommandType(TCommandType Value)
		{
			if (CommandType != Value)
			{
				CheckInactive();
				FRSCommandType = Value;
				// File and table-direct sources are passed to Recordset.Open as plain text by
				// InitializeSource, so the command is left as cmdUnknown for them.
				if ((Value != TCommandType.cmdFile) && (Value != TCommandType.cmdTableDirect))
				{
					Command.CommandType = Value;
				}
				else
				{
					Command.CommandType = TCommandType.cmdUnknown;
				}
				PropertyChanged();
			}
		}

		/// <summary>
		/// The Connection component link is cleared first, which unregisters this dataset from it
		/// before the string is stored on the command.
		/// </summary>
		internal void SetConnectionString(string Value)
		{
			if ((ConnectionString ?? "") != (Value ?? ""))
			{
				CheckInactive();
				Connection = null;
				Command.ConnectionString = Value;
			}
		}

		internal void SetCursorLocation(TCursorLocation Value)
		{
			if (CursorLocation != Value)
			{
				CheckInactive();
				FCursorLocation = Value;
				PropertyChanged();
			}
		}

		internal void SetCursorType(TCursorType Value)
		{
			if (CursorType != Value)
			{
				CheckInactive();
				FCursorType = Value;
				PropertyChanged();
			}
		}

		internal void SetExecuteOptions(TExecuteOptions Value)
		{
			Command.ExecuteOptions = Value;
		}

		/// <summary>
		/// Any text filter is cleared through the base setter, which skips the master-field check
		/// and filter activation of this class's SetFilterText. The group is only applied to the
		/// recordset while Filtered is on; otherwise SetFiltered applies it later.
		/// </summary>
		internal void SetFilterGroup(TFilterGroup Value)
		{
			CheckBrowseMode();
			base.SetFilterText("");
			FFilterGroup = Value;
			if ((FFilterGroup != TFilterGroup.fgUnassigned) && Filtered)
			{
				Recordset.Filter = (int)FilterGroupValues[(int)FFilterGroup];
				First();
			}
		}

		/// <summary>
		/// Calls Assign on the existing index field rather than replacing the list entry.
		/// </summary>
		internal void SetIndexField(int Index, TField Value)
		{
			GetIndexField(Index).Assign(Value);
		}

		/// <summary>
		/// While active, a provider that supports indexes switches to an index covering the fields;
		/// otherwise the list becomes an ADO Sort string. In both cases the names are stored and
		/// any index name is cleared.
		/// </summary>
		internal void SetIndexFieldNames(string Value)
		{
			if ((IndexFieldNames ?? "") != (Value ?? ""))
			{
				if (Active)
				{
					if (Supports(TCursorOptions.coIndex))
					{
						IndexDefs.Update();
						// FindIndexForFields is expected to return an index for Value; its Name
						// becomes the recordset's index, and First moves to the start of the new
						// order.
						Recordset.Index = IndexDefs.FindIndexForFields(Value).Name;
						First();
					}
					else
					{
						Sort = StringReplace(Value, ";", ",", TReplaceFlags.rfReplaceAll);
					}
				}
				FIndexFieldNames = Value;
				FIndexName = "";
			}
		}

		/// <summary>
		/// While active, the text filter is cleared before switching indexes, and Resync rebuilds
		/// the buffers in the new order. The index fields are rebuilt even when the dataset is
		/// inactive.
		/// </summary>
		internal void SetIndexName(string Value)
		{
			if (Active)
			{
				Filter = "";
				Recordset.Index = Value;
				Resync(new TResyncMode());
			}
			FIndexName = Value;
			FIndexFieldNames = "";
			RefreshIndexFields();
		}

		/// <summary>
		/// Only stored, and inactive state is required. OpenCursor maps FLockType through
		/// LockTypeValues when it opens the recordset.
		/// </summary>
		internal void SetLockType(TADOLockType Value)
		{
			if (LockType != Value)
			{
				CheckInactive();
				FLockType = Value;
			}
		}

		/// <summary>
		/// No inactive check: a live recordset receives the new option at once.
		/// </summary>
		internal void SetMarshalOptions(TMarshalOption Value)
		{
			if (Recordset != null)
			{
				Recordset.MarshalOptions = MarshalOptionValues[(int)Value];
			}
			FMarshalOptions = Value;
		}

		/// <summary>
		/// A master-detail link without parameters works by filtering, so a master field list
		/// cannot coexist with a user Filter. SetFilterText enforces the same rule from the other
		/// side.
		/// </summary>
		internal void SetMasterFields(string Value)
		{
			if (!string.IsNullOrEmpty(Value) && !string.IsNullOrEmpty(Filter))
			{
				DatabaseError(SNoDetailFilter, this);
			}
			MasterDataLink.FieldNames = Value;
		}

		/// <summary>
		/// Applied only when the next recordset is created, so the dataset must be inactive.
		/// </summary>
		internal void SetMaxRecords(int Value)
		{
			if (MaxRecords != Value)
			{
				CheckInactive();
				FMaxRecords = Value;
			}
		}

		internal void SetParamCheck(bool Value)
		{
			Command.ParamCheck = Value;
		}

		internal void SetParameters(TParameters Value)
		{
			Command.Parameters.Assign(Value);
		}

		/// <summary>
		/// Any current recordset is closed first. An assigned recordset must already be open, which
		/// means bit 1 is set in its State; a State of 0 raises SRecordsetNotOpen. Assigning null
		/// just leaves the dataset closed.
		/// </summary>
		internal void SetRecordset(_Recordset Value)
		{
			Close();
			if (Value != null)
			{
				try
				{
					if ((Value.State & 1) == 0)
					{
						DatabaseError(SRecordsetNotOpen, this);
					}
					FRecordsetObject = Value;
					Open();
				}
				catch (Exception)
				{
					// If Open fails, the dataset is closed again before the exception is rethrown.
					Close();
					throw;
				}
			}
		}

		/// <summary>
		/// The WordBool takes -1 for true and 0 for false.
		/// </summary>
		internal void SetPrepared(bool Value)
		{
			Command.Prepared = ((WordBool)(Value ? -1 : 0));
		}

		/// <summary>
		/// UpdateCursorPos first puts the recordset on the active record. After the sort changes,
		/// Resync refills the buffers around that record in the new order.
		/// </summary>
		internal void SetSort(string Value)
		{
			CheckActive();
			UpdateCursorPos();
			InternalSetSort(Value);
			Resync(new TResyncMode());
		}

		internal void WriteDesignerData(TWriter Writer)
		{
			Writer.WriteString(FDesignerData);
		}

		/// <summary>
		/// Flag 5 is cleared in the finally block, so it is reset whether the commit or rollback
		/// succeeds or fails. PSStartTransaction sets the same flag.
		/// </summary>
		protected internal override void PSEndTransaction(bool Commit)
		{
			_Connection Conn = Command.CommandObject.get_ActiveConnection();
			if (Conn != null)
			{
				try
				{
					if (Commit)
					{
						Conn.CommitTrans();
					}
					else
					{
						Conn.RollbackTrans();
					}
				}
				finally
				{
					SetConnectionFlag(5, false);
				}
			}
		}

		protected internal override void PSExecute()
		{
			Command.Execute();
		}

		/// <summary>
		/// The previous state of flag 5 is saved here and restored at the end, so nested calls
		/// leave the flag as they found it.
		/// </summary>
		protected internal override int PSExecuteStatement(string ASQL, TParams AParams, ref object ResultSet)
		{
			TADOCommand Cmd;
			int RecordsAffected = 0;
			int I;
			bool HasConnection;
			HasConnection = SetConnectionFlag(5, true);
			try
			{
				// A temporary command shares this dataset's active connection. ParamCheck is off
				// so that assigning the SQL text does not rebuild the parameter list.
				Cmd = new TADOCommand(this);
				try
				{
					Cmd.CommandObject._set_ActiveConnection(Command.CommandObject.get_ActiveConnection());
					Cmd.ParamCheck = false;
					Cmd.CommandText = ASQL;
					try
					{
						// When the provider can describe the parameters and their count matches,
						// the type and value of each one are copied by position. Otherwise, or if
						// Refresh throws, AParams is assigned wholesale.
						if (Cmd.Parameters.Refresh() && (Cmd.Parameters.Count == AParams.Count))
						{
							for (I = 0; I <= AParams.Count - 1; I++)
							{
								if (Cmd.Parameters[I].DataType != AParams[I].DataType)
								{
									Cmd.Parameters[I].DataType = AParams[I].DataType;
								}
								Cmd.Parameters[I].Value = AParams[I].Value;
							}
						}
						else
						{
							Cmd.Parameters.Assign(AParams);
						}
					}
					catch (Exception)
					{
						Cmd.Parameters.Assign(AParams);
					}
					// A non-null ResultSet asks for rows: it is replaced by a new TADODataSet
					// without an owner, wrapping the executed recordset, and the caller must free
					// it. Without it the command runs with eoExecuteNoRecords and reports
					// RecordsAffected. When rows are requested, 0 is returned.
					if (ResultSet != null)
					{
						_Recordset ExecutedRecordset = Cmd.Execute();
						ResultSet = (new TADODataSet(null) { Recordset = ExecutedRecordset });
					}
					else
					{
						Cmd.ExecuteOptions = TExecuteOptions.eoExecuteNoRecords;
						Cmd.Execute(ref RecordsAffected, ref EmptyParam);
					}
				}
				finally
				{
					Cmd.Free();
				}
			}
			finally
			{
				SetConnectionFlag(5, HasConnection);
			}
			return RecordsAffected;
		}

		protected internal override void PSGetAttributes(TList List)
		{
			base.PSGetAttributes(List);
		}

		/// <summary>
		/// Candidates are tried in order: the named index, an index for IndexFieldNames, then the
		/// first primary and the first unique index. GetFieldList(null, ...) raises when a listed
		/// field is missing, and that discards the candidate. The result is an owner-less copy, so
		/// the caller owns it.
		/// </summary>
		protected internal override TIndexDef PSGetDefaultOrder()
		{
			TIndexDef Found = null;
			IndexDefs.Update();
			try
			{
				if (!string.IsNullOrEmpty(IndexName))
				{
					Found = IndexDefs.Find(IndexName);
				}
				else if (!string.IsNullOrEmpty(IndexFieldNames))
				{
					Found = IndexDefs.GetIndexForFields(IndexFieldNames, false);
				}
				if (Found != null)
				{
					GetFieldList(null, Found.Fields);
				}
			}
			catch (Exception)
			{
				Found = null;
			}
			if (Found == null)
			{
				Found = FindIndexByType(this, TIndexOption.ixPrimary);
			}
			if (Found == null)
			{
				Found = FindIndexByType(this, TIndexOption.ixUnique);
			}
			TIndexDef Result;
			if (Found != null)
			{
				Result = new TIndexDef(null);
				Result.Assign(Found);
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// When the base class has no key fields, the first unique index whose fields all exist in
		/// this dataset is used. With no fields at all (FieldCount 0), the first unique index is
		/// accepted as it is. The result is empty when nothing fits.
		/// </summary>
		protected internal override string PSGetKeyFields()
		{
			bool Found;
			int I;
			string Result = base.PSGetKeyFields();
			if (string.IsNullOrEmpty(Result))
			{
				Found = false;
				IndexDefs.Update();
				for (I = 0; I <= IndexDefs.Count - 1; I++)
				{
					if ((IndexDefs[I].Options & TIndexOptions.ixUnique) != 0)
					{
						Result = IndexDefs[I].Fields;
						Found = FieldCount == 0;
						if (Found == false)
						{
							int FieldPos = 1;
							// ExtractFieldName advances FieldPos past each name. For "ID;Code", ID
							// is checked, then Code, and a missing field stops the scan with Found
							// false.
							while (FieldPos <= (Result ?? "").Length)
							{
								Found = FindField(Elrevia.Vcl.Units.ADODB.ExtractFieldName(Result, ref FieldPos)) != null;
								if (Found == false)
								{
									break;
								}
							}
						}
						if (Found)
						{
							break;
						}
					}
				}
				if (Found == false)
				{
					Result = "";
				}
			}
			return Result;
		}

		/// <summary>
		/// The same TParams object is returned every time, refilled from the current Parameters on
		/// each call.
		/// </summary>
		protected internal override TParams PSGetParams()
		{
			if (FParams == null)
			{
				FParams = new TParams(this);
			}
			FParams.Assign(Parameters);
			return FParams;
		}

		/// <summary>
		/// An empty quote character: table and field names are passed without quoting.
		/// </summary>
		protected internal override string PSGetQuoteChar()
		{
			return "";
		}

		/// <summary>
		/// Text commands parse the table name from the SQL, and table commands use the text itself.
		/// Other command types, such as stored procedures and files, give an empty name.
		/// </summary>
		protected internal override string PSGetTableName()
		{
			string Result;
			switch (CommandType)
			{
				case TCommandType.cmdUnknown:
				case TCommandType.cmdText:
					Result = GetTableNameFromSQL(CommandText);
					break;
				case TCommandType.cmdTable:
				case TCommandType.cmdTableDirect:
					Result = CommandText;
					break;
				default:
					Result = "";
					break;
			}
			return Result;
		}

		/// <summary>
		/// Passes the requested option mask on to GetIndexDefs over this dataset's IndexDefs. The
		/// default mask includes every option listed.
		/// </summary>
		protected internal override TIndexDefs PSGetIndexDefs(TIndexOptions IndexTypes = TIndexOptions.ixPrimary | TIndexOptions.ixUnique | TIndexOptions.ixDescending | TIndexOptions.ixCaseInsensitive | TIndexOptions.ixExpression | TIndexOptions.ixNonMaintained)
		{
			return GetIndexDefs(IndexDefs, IndexTypes);
		}

		/// <summary>
		/// OLE errors become an EUpdateError that carries their error code and the previous error's
		/// code, or 0 when there was no previous error. Other exceptions go to the base handling.
		/// </summary>
		protected internal override EUpdateError PSGetUpdateException(Exception E, EUpdateError Prev)
		{
			int PrevHRESULT;
			EUpdateError Result;
			if ((E is EOleException))
			{
				if (Prev != null)
				{
					PrevHRESULT = Prev.ErrorCode;
				}
				else
				{
					PrevHRESULT = 0;
				}
				EOleException OleError = E as EOleException;
				Result = new EUpdateError(E.Message, "", OleError.ErrorCode, PrevHRESULT, E);
			}
			else
			{
				Result = base.PSGetUpdateException(E, Prev);
			}
			return Result;
		}

		/// <summary>
		/// Without a connection transaction, the COM+ object context is asked.
		/// InObjectContextTransaction turns any failure into false.
		/// </summary>
		protected internal override bool PSInTransaction()
		{
			bool Result;
			if (Connection != null)
			{
				Result = Connection.InTransaction;
			}
			else
			{
				Result = false;
			}
			if (Result == false)
			{
				Result = InObjectContextTransaction();
			}
			return Result;
		}

		protected internal override bool PSIsSQLBased()
		{
			return true;
		}

		protected internal override bool PSIsSQLSupported()
		{
			return true;
		}

		protected internal override void PSReset()
		{
			base.PSReset();
		}

		/// <summary>
		/// With parameters, table commands open the dataset and filter it on each parameter. Other
		/// commands take the values and close, so the next open runs with them. PSReset runs either
		/// way.
		/// </summary>
		protected internal override void PSSetParams(TParams AParams)
		{
			PSSetParamsFrame Frame;
			Frame.AParams = AParams;
			if (Frame.AParams.Count > 0)
			{
				switch (CommandType)
				{
					case TCommandType.cmdTable:
					case TCommandType.cmdTableDirect:
						SetTableParamsFilter(ref Frame, this);
						break;
					default:
						Parameters.Assign(Frame.AParams);
						Close();
						break;
				}
			}
			PSReset();
		}

		/// <summary>
		/// An empty text keeps the current command text.
		/// </summary>
		protected internal override void PSSetCommandText(string CommandText)
		{
			if (!string.IsNullOrEmpty(CommandText))
			{
				this.CommandText = CommandText;
			}
		}

		/// <summary>
		/// The flag is set before BeginTrans and reset if BeginTrans throws, so a failed start does
		/// not leave it set.
		/// </summary>
		protected internal override void PSStartTransaction()
		{
			SetConnectionFlag(5, true);
			try
			{
				Command.CommandObject.get_ActiveConnection().BeginTrans();
			}
			catch (Exception)
			{
				SetConnectionFlag(5, false);
				throw;
			}
		}

		/// <summary>
		/// Always returns false; no update kind is handled here.
		/// </summary>
		protected internal override bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta)
		{
			return false;
		}

		/// <summary>
		/// The filter is assigned to the recordset directly. If the assignment throws, the
		/// dataset's cursor position is marked stale before rethrowing, since the recordset may
		/// already have moved.
		/// </summary>
		protected internal void ActivateTextFilter(string FilterText)
		{
			try
			{
				Recordset.Filter = FilterText;
			}
			catch (Exception)
			{
				CursorPosChanged();
				throw;
			}
		}

		/// <summary>
		/// The buffer is zero-filled, and a zeroed variant slot is VT_EMPTY, which GetFieldData
		/// treats as not yet fetched.
		/// </summary>
		protected internal override IntPtr AllocRecordBuffer()
		{
			IntPtr Result = NativeBuffers.AllocHGlobal(FRecBufSize);
			InitializeBuffer(Result, FRecBufSize, 0);
			return Result;
		}

		/// <summary>
		/// During an asynchronous open, messages are pumped until the state leaves dsOpening, so
		/// callers see either an open dataset or the base class's error.
		/// </summary>
		protected internal override void CheckActive()
		{
			while (State == TDataSetState.dsOpening)
			{
				DBApplication.ProcessMessages();
			}
			base.CheckActive();
		}

		/// <summary>
		/// String and wide string are accepted as matching each other, and so are float, currency
		/// and BCD. A variant field accepts any definition. Only other combinations go to the base
		/// check.
		/// </summary>
		protected internal override void CheckFieldCompatibility(TField Field, TFieldDef FieldDef)
		{
			bool Result;
			switch (Field.DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftWideString:
					switch (FieldDef.DataType)
					{
						case TFieldType.ftString:
						case TFieldType.ftWideString:
							Result = true;
							break;
						default:
							Result = false;
							break;
					}
					break;
				case TFieldType.ftFloat:
				case TFieldType.ftCurrency:
				case TFieldType.ftBCD:
					switch (FieldDef.DataType)
					{
						case TFieldType.ftFloat:
						case TFieldType.ftCurrency:
						case TFieldType.ftBCD:
							Result = true;
							break;
						default:
							Result = false;
							break;
					}
					break;
				case TFieldType.ftVariant:
					Result = true;
					break;
				default:
					Result = false;
					break;
			}
			if (Result == false)
			{
				base.CheckFieldCompatibility(Field, FieldDef);
			}
		}

		protected internal unsafe override void ClearCalcFields(IntPtr Buffer)
		{
			TField Field;
			int I;
			if (CalcFieldsSize > 0)
			{
				// Calculated and lookup values sit in the same per-field slot array as data
				// fields, indexed by Field.Index, so the slots start sizeof(TADORecInfo) bytes into the
				// buffer, just like data slots. Only calculated and lookup slots are reset to a
				// null variant here; data slots keep what was fetched.
				long CalcFieldsPtr = Buffer.ToInt64() + sizeof(TADORecInfo);
				for (I = 0; I <= Fields.Count - 1; I++)
				{
					Field = Fields[I];
					switch (Field.FieldKind)
					{
						case TFieldKind.fkCalculated:
						case TFieldKind.fkLookup:
							Marshal.StructureToPtr(NullVariantData, new IntPtr(CalcFieldsPtr + Field.Index * sizeof(TOleVarData)), false);
							break;
					}
				}
			}
		}

		/// <summary>
		/// A layout change makes the cached field-list checksum in Reserved stale when the field
		/// list differs. GetFieldData then sees null and resynchronizes. Property changes mark
		/// IndexDefs as needing an update.
		/// </summary>
		protected internal override void DataEvent(TDataEvent Event, object Info)
		{
			switch (Event)
			{
				case TDataEvent.deLayoutChange:
					if (((Active && (Reserved != null)) && (FieldListCheckSum(this) != (int)Reserved)))
					{
						Reserved = null;
					}
					break;
				case TDataEvent.dePropertyChange:
					IndexDefs.Updated = false;
					break;
			}
			base.DataEvent(Event, Info);
		}

		protected internal void DeactivateFilters()
		{
			Recordset.Filter = "";
		}

		/// <summary>
		/// Any change to the definitions makes FieldDefs eligible for streaming through
		/// stored_FieldDefs.
		/// </summary>
		protected internal override void DefChanged(object Sender)
		{
			FStoreDefs = true;
		}

		/// <summary>
		/// DesignerData is streamed as a custom property. DesignerDataStored writes it only when it
		/// differs from the ancestor's value or, without an ancestor, when it is not empty.
		/// </summary>
		protected internal override void DefineProperties(TFiler Filer)
		{
			DefinePropertiesFrame Frame;
			Frame.Filer = Filer;
			base.DefineProperties(Frame.Filer);
			Frame.Filer.DefineProperty("DesignerData", new TReaderProc(ReadDesignerData), new TWriterProc(WriteDesignerData), DesignerDataStored(this, ref Frame));
		}

		/// <summary>
		/// Dropping both clones makes the next Locate, Lookup or Find clone the recordset again, so
		/// it picks up the current filter, sort and data.
		/// </summary>
		protected internal virtual void DestroyLookupCursor()
		{
			FLookupCursor = null;
			FFindCursor = null;
		}

		/// <summary>
		/// Subscribes only when at least one recordset event handler is assigned. A server-side
		/// table-direct cursor raises SEventsNotSupported instead. The cookie is kept in FEventsID
		/// for InternalClose.
		/// </summary>
		protected internal void EnableEvents()
		{
			if (((((((((((FOnWillChangeField != null) || (FOnFieldChangeComplete != null)) || (FOnWillChangeRecord != null)) || (FOnRecordChangeComplete != null)) || (FOnWillChangeRecordset != null)) || (FOnRecordsetChangeComplete != null)) || (FOnWillMove != null)) || (FOnMoveComplete != null)) || (FOnEndOfRecordset != null)) || (FOnFetchComplete != null)) || (FOnFetchProgress != null))
			{
				if ((CommandType == TCommandType.cmdTableDirect) && (CursorLocation == TCursorLocation.clUseServer))
				{
					DatabaseError(SEventsNotSupported, null);
				}
				ConnectionPoint().Advise(this, out FEventsID);
			}
		}

		/// <summary>
		/// Without an active filter, the search uses a read-only clone that carries the Filter
		/// text, so FindFirst and FindNext respect the filter text even while Filtered is off. With
		/// the filter active, the main recordset is moved directly.
		/// </summary>
		protected internal override bool FindRecord(bool Restart, bool GoForward)
		{
			_Recordset Cursor;
			CheckBrowseMode();
			SetFound(false);
			UpdateCursorPos();
			CursorPosChanged();
			DoBeforeScroll();
			if (Filtered == false)
			{
				if (Restart)
				{
					FFindCursor = null;
				}
				if (FFindCursor == null)
				{
					FFindCursor = Recordset.Clone(adLockReadOnly);
					FFindCursor.Filter = Filter;
				}
				else if (Restart == false)
				{
					FFindCursor.Bookmark = Recordset.Bookmark;
				}
				Cursor = FFindCursor;
			}
			else
			{
				Cursor = Recordset;
			}
			try
			{
				if (GoForward)
				{
					if (Restart)
					{
						Cursor.MoveFirst();
					}
					else
					{
						Cursor.MoveNext();
					}
				}
				else if (Restart)
				{
					Cursor.MoveLast();
				}
				else
				{
					Cursor.MovePrevious();
				}
				// After moving the clone, the main recordset takes its bookmark. Resync then
				// centers the buffers on that row.
				if (!(Cursor == Recordset))
				{
					Recordset.Bookmark = FFindCursor.Bookmark;
				}
				Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
				SetFound(true);
			}
			catch (Exception)
			{
			}
			bool Result = Found;
			if (Result)
			{
				DoAfterScroll();
			}
			return Result;
		}

		/// <summary>
		/// The bookmark variant at the start of the header is cleared, then every field slot, and
		/// then the memory is freed.
		/// </summary>
		protected internal unsafe override void FreeRecordBuffer(ref IntPtr Buffer)
		{
			VariantClear(Buffer);
			if (Fields.Count > 0)
			{
				FinalizeNativeVariants(Buffer, sizeof(TADORecInfo), Fields.Count);
			}
			NativeBuffers.FreeHGlobal(Buffer);
		}

		/// <summary>
		/// Returns false with a zero pointer when there is no usable record. That happens when
		/// browsing an empty dataset, when there are no bookmarks and the recordset is at EOF, or
		/// in a state with no record buffer.
		/// </summary>
		protected internal bool GetActiveRecBuf(ref IntPtr RecBuf)
		{
			switch (State)
			{
				case TDataSetState.dsBrowse:
				case TDataSetState.dsBlockRead:
					if ((IsEmpty() || ((BookmarkSize == 0) && (Recordset.EOF != 0))))
					{
						RecBuf = IntPtr.Zero;
					}
					else
					{
						RecBuf = ActiveBuffer();
					}
					break;
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
				case TDataSetState.dsNewValue:
					RecBuf = ActiveBuffer();
					break;
				case TDataSetState.dsCalcFields:
				case TDataSetState.dsInternalCalc:
					RecBuf = CalcBuffer;
					break;
				case TDataSetState.dsFilter:
					RecBuf = FFilterBuffer;
					break;
				default:
					RecBuf = IntPtr.Zero;
					break;
			}
			return (RecBuf != IntPtr.Zero);
		}

		/// <summary>
		/// The bookmark is the variant at the start of the buffer. Only sizeof(TOleVarData) bytes
		/// are copied.
		/// </summary>
		protected internal unsafe override void GetBookmarkData(IntPtr Buffer, ref IntPtr Data)
		{
			CopyBuffer(Buffer, Data, (uint)sizeof(TOleVarData));
		}

		/// <summary>
		/// The flag is the single byte at offset 16 of the header, which SetBookmarkFlag writes.
		/// </summary>
		protected internal override TBookmarkFlag GetBookmarkFlag(IntPtr Buffer)
		{
			return (TBookmarkFlag)Marshal.ReadByte(Buffer, 16);
		}

		/// <summary>
		/// Editing is allowed exactly when the recordset reports update support.
		/// </summary>
		protected internal override bool GetCanModify()
		{
			return Recordset.Supports(adUpdate) != 0;
		}

		protected internal string GetCommandText()
		{
			return Command.CommandText;
		}

		protected internal override TDataSource GetDataSource()
		{
			return MasterDataLink.DataSource;
		}

		/// <summary>
		/// Returns -1 for an empty dataset or while inserting. Otherwise it reads the record number
		/// that InternalGetRecord stored at offset 21 of the header.
		/// </summary>
		protected internal override int GetRecNo()
		{
			CheckActive();
			int Result;
			IntPtr ActiveRecBuf;
			if ((IsEmpty() || (State == TDataSetState.dsInsert)))
			{
				Result = -1;
			}
			else
			{
				if (State == TDataSetState.dsCalcFields)
				{
					ActiveRecBuf = CalcBuffer;
				}
				else
				{
					ActiveRecBuf = ActiveBuffer();
				}
				Result = Marshal.ReadInt32(ActiveRecBuf, 21);
				// -2 is the value InternalGetRecord stores while controls are disabled. Only then
				// is the recordset moved to the record and AbsolutePosition read.
				if (Result == -2)
				{
					InternalSetToRecord(ActiveRecBuf);
					CursorPosChanged();
					Result = (int)Recordset.AbsolutePosition;
				}
			}
			return Result;
		}

		protected internal override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
		{
			// Without bookmarks only one buffer can be filled, because records cannot be found
			// again. A view that needs more than one buffer raises SBookmarksRequired.
			if ((BookmarkSize == 0) && (BufferCount > 1))
			{
				DatabaseError(SBookmarksRequired, null);
			}
			TGetResult Result;
			// With OnFilterRecord, rows are read in dsFilter state through FFilterBuffer. A
			// rejected row is skipped by reading the next one in the same direction. For gmCurrent
			// no skipping is possible, so a rejected row returns grError.
			if (Filtered && (OnFilterRecord != null))
			{
				FFilterBuffer = Buffer;
				TDataSetState SaveState = SetTempState(TDataSetState.dsFilter);
				try
				{
					bool Accepted = true;
					do
					{
						Result = InternalGetRecord(Buffer, GetMode, DoCheck);
						if (Result == TGetResult.grOK)
						{
							OnFilterRecord.Invoke(this, ref Accepted);
							if ((Accepted == false) && (GetMode == TGetMode.gmCurrent))
							{
								Result = TGetResult.grError;
							}
						}
					}
					while((Accepted == false) && (Result == TGetResult.grOK));
				}
				catch (Exception)
				{
					ApplicationHandleException(this);
					Result = TGetResult.grError;
				}
				RestoreState(SaveState);
			}
			else
			{
				Result = InternalGetRecord(Buffer, GetMode, DoCheck);
			}
			return Result;
		}

		/// <summary>
		/// RecordCount comes straight from ADO, which reports -1 when the provider cannot count
		/// rows.
		/// </summary>
		protected internal override int GetRecordCount()
		{
			CheckActive();
			return Recordset.RecordCount;
		}

		protected internal override int GetRecordSize()
		{
			// The size passes through ushort, so a size of 70000 bytes would come back as 4464.
			ushort Result = (ushort)FRecBufSize;
			return Result;
		}

		/// <summary>
		/// Old and current values come from the ADO field's OriginalValue and UnderlyingValue.
		/// FieldNo is 1-based and the ADO collection 0-based, hence the minus one. Outside browse
		/// or edit mode, or when the dataset is empty, the result is Null.
		/// </summary>
		protected internal override object GetStateFieldValue(TDataSetState State, TField Field)
		{
			object Result;
			if ((IsEmpty() == false) && ((this.State == TDataSetState.dsBrowse) || (this.State == TDataSetState.dsEdit)))
			{
				UpdateCursorPos();
				switch (State)
				{
					case TDataSetState.dsOldValue:
						Result = Recordset.Fields[(object)(Field.FieldNo - 1)].OriginalValue;
						break;
					case TDataSetState.dsCurValue:
						Result = Recordset.Fields[(object)(Field.FieldNo - 1)].UnderlyingValue;
						break;
					default:
						Result = base.GetStateFieldValue(State, Field);
						break;
				}
			}
			else
			{
				Result = Null();
			}
			return Result;
		}

		/// <summary>
		/// Fetches the OLE DB rowset behind the recordset and builds an accessor over it. On
		/// teardown, the accessor handle is released only if one was created, and all three
		/// interfaces are dropped.
		/// </summary>
		protected internal void InitOleDBAccess(bool Initializing)
		{
			if (Initializing)
			{
				FRowset = (IRowset)((ADORecordsetConstruction)(object)Recordset).Rowset;
				FAccessor = (IAccessor)(object)FRowset;
				FRowsetFind = (IRowsetFind)(object)FRowset;
				CreateAccessor(this);
			}
			else
			{
				if (((FAccessor != null) && (FHAccessor != 0)))
				{
					FAccessor.ReleaseAccessor(FHAccessor, IntPtr.Zero);
					FHAccessor = 0;
				}
				FAccessor = null;
				FRowsetFind = null;
				FRowset = null;
			}
		}

		/// <summary>
		/// An appended record is flagged bfEOF before posting, so it is placed at the end.
		/// </summary>
		protected internal override void InternalAddRecord(IntPtr Buffer, bool Append)
		{
			if (Append)
			{
				SetBookmarkFlag(Buffer, TBookmarkFlag.bfEOF);
			}
			InternalPost();
		}

		/// <summary>
		/// Only a pessimistic lock has to be given up here.
		/// </summary>
		protected internal override void InternalCancel()
		{
			ReleaseLock();
		}

		/// <summary>
		/// Unadvise is only attempted while the recordset is still open and subscribed. Flag 1, set
		/// by InitializeSource, is cleared last.
		/// </summary>
		protected internal override void InternalClose()
		{
			BindFields(false);
			if (DefaultFields)
			{
				DestroyFields();
			}
			FIndexFields.Clear();
			DestroyLookupCursor();
			if (((RecordsetState & TObjectStates.stOpen) != 0) && (FEventsID > 0))
			{
				ConnectionPoint().Unadvise(FEventsID);
				FEventsID = 0;
			}
			FFindCursor = null;
			FRecordsetObject = null;
			FFilterGroup = TFilterGroup.fgUnassigned;
			FDetailFilter = "";
			SetConnectionFlag(1, false);
		}

		/// <summary>
		/// Deletes only the current record through the shared delete helper. DeleteRecords allows
		/// other ranges.
		/// </summary>
		protected internal override void InternalDelete()
		{
			DoRecordsetDelete(this, TAffectRecords.arCurrent);
		}

		/// <summary>
		/// The list of modified fields starts empty for each edit.
		/// </summary>
		protected internal override void InternalEdit()
		{
			FModifiedFields.Clear();
			// For pessimistic locking, a clone is placed on the same row. Writing one updatable
			// field's value back to itself puts that clone into edit mode on the row, which holds
			// the lock until ReleaseLock cancels it. Only the first updatable field is touched.
			if (FRecordsetObject.LockType == adLockPessimistic)
			{
				UpdateCursorPos();
				FLockCursor = FRecordsetObject.Clone(uint.MaxValue);
				FLockCursor.Bookmark = FRecordsetObject.Bookmark;
				int I;
				for (I = 0; I <= FLockCursor.Fields.Count - 1; I++)
				{
					if ((Recordset.Fields[(object)I].Attributes & (adFldUnknownUpdatable | adFldUpdatable)) != 0)
					{
						FLockCursor.Fields[(object)I].Value = FLockCursor.Fields[(object)I].Value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Moves to the first row and then one step before it, so the next gmNext fetch lands on
		/// the first row. This only happens when the recordset can move backwards.
		/// </summary>
		protected internal override void InternalFirst()
		{
			if (Recordset.BOF == 0)
			{
				Recordset.MoveFirst();
				if ((Recordset.Supports(adMovePrevious) != 0) && (Recordset.BOF == 0))
				{
					Recordset.MovePrevious();
				}
			}
		}

		/// <summary>
		/// For a nested child with an empty or inserting parent, or a detail with an empty or
		/// inserting master, no rows are fetched and EOF is returned.
		/// </summary>
		protected internal unsafe TGetResult InternalGetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
		{
			TGetResult Result;
			TADORecInfo FVarBookmark = default(TADORecInfo);
			if (((FParentDataSet != null) && FParentDataSet.Active && (FParentDataSet.IsEmpty() || (FParentDataSet.State == TDataSetState.dsInsert))) || (MasterDataLink.Active && (DataSource.DataSet.IsEmpty() || (DataSource.DataSet.State == TDataSetState.dsInsert))))
			{
				Result = TGetResult.grEOF;
			}
			else
			{
				try
				{
					Result = TGetResult.grOK;
					switch (GetMode)
					{
						case TGetMode.gmNext:
							// When the dataset is inactive and has no bookmarks, as on the first
							// fetch of a forward-only cursor, the current row is read without
							// advancing.
							if (((State != TDataSetState.dsInactive) || (BookmarkSize > 0)))
							{
								if (Recordset.EOF == 0)
								{
									Recordset.MoveNext();
								}
							}
							if (Recordset.EOF != 0)
							{
								Result = TGetResult.grEOF;
							}
							// Without bookmarks a single buffer is reused, so its field slots are
							// finalized before the next row is read into it.
							if (BookmarkSize == 0)
							{
								FinalizeNativeVariants(ActiveBuffer(), sizeof(TADORecInfo), Fields.Count);
							}
							break;
						case TGetMode.gmPrior:
							if (Recordset.BOF == 0)
							{
								Recordset.MovePrevious();
							}
							if (Recordset.BOF != 0)
							{
								Result = TGetResult.grBOF;
							}
							break;
						case TGetMode.gmCurrent:
							if (Recordset.BOF != 0)
							{
								Result = TGetResult.grBOF;
							}
							if (Recordset.EOF != 0)
							{
								Result = TGetResult.grEOF;
							}
							break;
					}
					if (Result == TGetResult.grOK)
					{
						// The header gets the ADO status in every case. The bookmark and record
						// number are stored only for rows that can be found again: bookmarks
						// enabled and the row not deleted.
						FVarBookmark.RecordStatus = Recordset.Status;
						if (((BookmarkSize > 0) && ((FVarBookmark.RecordStatus & adRecDeleted) == 0)))
						{
							FVarBookmark.BookmarkFlag = TBookmarkFlag.bfCurrent;
							FVarBookmark.Bookmark = Recordset.Bookmark;
							if (ControlsDisabled())
							{
								// With controls disabled, AbsolutePosition is not read; -2 tells
								// GetRecNo to read it later.
								FVarBookmark.RecordNumber = -2;
							}
							else
							{
								FVarBookmark.RecordNumber = (int)Recordset.AbsolutePosition;
							}
						}
						else
						{
							FVarBookmark.BookmarkFlag = bfNA;
						}
						Marshal.StructureToPtr(FVarBookmark, Buffer, false);
						// The field slots are finalized so values from the previous row are not
						// reused. GetFieldData then fills them on demand.
						FinalizeNativeVariants(Buffer, sizeof(TADORecInfo), Fields.Count);
						GetCalcFields(Buffer);
					}
				}
				catch (Exception)
				{
					// With DoCheck the exception propagates; otherwise it becomes grError.
					if (DoCheck)
					{
						throw;
					}
					Result = TGetResult.grError;
				}
			}
			return Result;
		}

		/// <summary>
		/// A zero pointer assigns an empty default variant as the bookmark.
		/// </summary>
		protected internal override void InternalGotoBookmark(IntPtr Bookmark)
		{
			TOleVarData Data = default(TOleVarData);
			if (Bookmark != IntPtr.Zero)
			{
				Data = (TOleVarData)Marshal.PtrToStructure(Bookmark, typeof(TOleVarData));
			}
			Recordset.Bookmark = Data;
		}

		protected internal override void InternalHandleException()
		{
			ApplicationHandleException(this);
		}

		/// <summary>
		/// Whether the provider exposes an auto-increment property is checked once on the first
		/// column. The result is carried in Frame to every AddFieldDef call.
		/// </summary>
		protected internal override void InternalInitFieldDefs()
		{
			FieldDefs.Clear();
			InternalInitFieldDefsFrame Frame = default(InternalInitFieldDefsFrame);
			int I;
			int Count = Recordset.Fields.Count;
			if (Count > 0)
			{
				Frame.HasAutoIncProp = PropertyExists(Recordset.Fields[(object)0].Properties, InternalInitFieldDefsConsts.SIsAutoInc);
			}
			for (I = 0; I <= Count - 1; I++)
			{
				AddFieldDef(ref Frame, this, Recordset.Fields[(object)I], FieldDefs);
			}
		}

		/// <summary>
		/// Slots are set to a null variant rather than left empty. GetFieldData only fetches from
		/// the recordset for VT_EMPTY slots, so a new record reads as nulls.
		/// </summary>
		protected internal unsafe override void InternalInitRecord(IntPtr Buffer)
		{
			int I;
			int FldPtr = Buffer.ToInt32() + sizeof(TADORecInfo);
			for (I = 0; I <= Fields.Count - 1; I++)
			{
				Marshal.StructureToPtr(NullVariantData, new IntPtr(FldPtr + I * sizeof(TOleVarData)), false);
			}
		}

		/// <summary>
		/// Intentionally empty: the ADO row is only created at post time, through AddNew in
		/// InternalPost.
		/// </summary>
		protected internal override void InternalInsert()
		{
		}

		/// <summary>
		/// Moves to the last row and then one step past it, so the next gmPrior fetch lands on the
		/// last row.
		/// </summary>
		protected internal override void InternalLast()
		{
			if (Recordset.EOF == 0)
			{
				Recordset.MoveLast();
				if (Recordset.EOF == 0)
				{
					Recordset.MoveNext();
				}
			}
		}

		protected internal unsafe override void InternalOpen()
		{
			// A forward-only cursor makes the dataset unidirectional. Bookmarks are enabled only
			// when the recordset supports them, and a BookmarkSize of 0 switches GetRecord and
			// InternalGetRecord into single-buffer mode.
			SetUniDirectional(CursorType == TCursorType.ctOpenForwardOnly);
			if (Recordset.Supports(adBookmark) != 0)
			{
				BookmarkSize = sizeof(TOleVarData);
			}
			else
			{
				BookmarkSize = 0;
			}
			FieldDefs.Updated = false;
			FieldDefs.Update();
			if (DefaultFields)
			{
				CreateFields();
			}
			// A checksum of the field list is stored in Reserved; DataEvent and GetFieldData
			// compare against it to detect layout changes.
			Reserved = FieldListCheckSum(this);
			BindFields(true);
			// Record buffer layout: a fixed header of sizeof(TADORecInfo) bytes, then one variant slot per
			// field in Fields order. With 3 fields and a 16-byte variant, the buffer is sizeof(TADORecInfo)
			// + 48 bytes. AllocRecordBuffer, GetFieldData, SetFieldData and InternalInitRecord all
			// rely on this layout.
			FRecBufSize = sizeof(TADORecInfo) + (Fields.Count * sizeof(TOleVarData));
			PrepareCursor();
		}

		/// <summary>
		/// An edited row receives the modified fields directly. An inserted row is first created
		/// with AddNew.
		/// </summary>
		protected internal override void InternalPost()
		{
			base.InternalPost();
			UpdateCursorPos();
			try
			{
				if (State == TDataSetState.dsEdit)
				{
					UpdateRecordsetFields(this);
				}
				else
				{
					Recordset.AddNew(EmptyParam, EmptyParam);
					try
					{
						UpdateRecordsetFields(this);
					}
					catch (Exception)
					{
						// If filling the new row fails and the recordset is left at both BOF and
						// EOF while it still has rows, and the dataset was at its end, it is moved
						// back to the last row before rethrowing.
						if ((((Recordset.EOF != 0) && (Recordset.BOF != 0)) && (Recordset.RecordCount > 0)) && Eof)
						{
							Recordset.MoveLast();
						}
						throw;
					}
				}
			}
			catch (Exception E)
			{
				// Every failure is rethrown as a DatabaseError carrying only the message text.
				// RestoreCursorAfterPost runs only when the post succeeded.
				DatabaseError(E.Message, null);
			}
			RestoreCursorAfterPost(this);
		}

		/// <summary>
		/// Providers that support Resync refresh all values in place. Others run a full requery.
		/// </summary>
		protected internal override void InternalRefresh()
		{
			if (Recordset.Supports(adResync) != 0)
			{
				Recordset.Resync(adAffectAll, adResyncAllValues);
			}
			else
			{
				InternalRequery(new TExecuteOptions());
			}
		}

		/// <summary>
		/// A requery is refused after the connection was switched while the dataset was open.
		/// </summary>
		protected internal void InternalRequery(TExecuteOptions Options = default(TExecuteOptions))
		{
			if (FConnectionChanged)
			{
				DatabaseError(SCantRequery, null);
			}
			try
			{
				Recordset.Requery(ExecuteOptionsToOrd(Options));
			}
			catch (Exception)
			{
				// If the failed requery leaves the recordset closed (State 0), the dataset closes
				// too, so it does not appear open over a dead recordset.
				if (Recordset.State == 0)
				{
					Close();
				}
				throw;
			}
			// The clones predate the requery and are dropped.
			DestroyLookupCursor();
		}

		protected internal void InternalSetSort(string Value)
		{
			Recordset.Sort = Value;
			RefreshIndexFields();
		}

		/// <summary>
		/// Reads the header's 32-bit value at offset 16 and keeps its low byte as the flag. Only
		/// current and inserted records have a bookmark to go to.
		/// </summary>
		protected internal override void InternalSetToRecord(IntPtr Buffer)
		{
			TBookmarkFlag BookmarkFlag = (TBookmarkFlag)(byte)Marshal.ReadInt32(Buffer, 16);
			if ((BookmarkFlag == TBookmarkFlag.bfCurrent) || (BookmarkFlag == TBookmarkFlag.bfInserted))
			{
				InternalGotoBookmark(Buffer);
			}
		}

		/// <summary>
		/// The cursor counts as open exactly when the recordset reports the stOpen state.
		/// </summary>
		protected internal override bool IsCursorOpen()
		{
			return ((RecordsetState & TObjectStates.stOpen) != 0);
		}

		/// <summary>
		/// Errors while finishing loading are reported through the application handler instead of
		/// propagating.
		/// </summary>
		protected internal override void Loaded()
		{
			try
			{
				base.Loaded();
			}
			catch (Exception)
			{
				ApplicationHandleException(this);
			}
		}

		/// <summary>
		/// loPartialKey is the only option used: it makes the last key field match by prefix. Case
		/// options are not passed to the criteria.
		/// </summary>
		protected internal unsafe bool LocateRecord(string KeyFields, object KeyValues, TLocateOptions Options, bool SyncCursor)
		{
			CheckBrowseMode();
			UpdateCursorPos();
			CursorPosChanged();
			int I;
			bool OnlyDataFields;
			TObjectList FieldList;
			TField Field;
			bool Result;
			byte[] FieldValues;
			IntPtr TempBuffer = this.TempBuffer();
			int KeyCount;
			OnlyDataFields = ((Options & TLocateOptions.loPartialKey) != 0);
			FieldList = new TObjectList();
			string SortStr = "";
			string FilterStr = "";
			string Filter;
			try
			{
				try
				{
					GetFieldList(FieldList, KeyFields);
					if (FLookupCursor == null)
					{
						FLookupCursor = Recordset.Clone(adLockReadOnly);
					}
					// On client cursors, the lookup clone is sorted by the key fields. A name
					// containing a space is bracketed, so "Last Name;City" gives the sort "[Last
					// Name],City". The trailing comma is cut off, and the sort is only reassigned
					// when it differs.
					if (CursorLocation == TCursorLocation.clUseClient)
					{
						for (I = 0; I <= FieldList.Count - 1; I++)
						{
							Field = FieldList[I] as TField;
							if (Pos(" ", Field.FieldName) > 0)
							{
								SortStr = Format("%s[%s],", new object[] { SortStr, Field.FieldName });
							}
							else
							{
								SortStr = Format("%s%s,", new object[] { SortStr, Field.FieldName });
							}
						}
						SortStr = SortStr.Substring(0, SortStr.Length - 1);
						if ((FLookupCursor.Sort ?? "") != SortStr)
						{
							FLookupCursor.Sort = SortStr;
						}
					}
					FLookupCursor.Filter = "";
					FFilterBuffer = TempBuffer;
					// While the criteria are built, field access goes to the temporary buffer in
					// dsFilter state. The finally block always returns to dsBrowse, whatever the
					// prior state was.
					SetTempState(TDataSetState.dsFilter);
					try
					{
						InitRecord(TempBuffer);
						KeyCount = FieldList.Count;
						// One key uses ADO Find with a single criterion. Several keys are combined
						// with " AND " into the clone's Filter, because Find accepts only one
						// criterion.
						if (KeyCount == 1)
						{
							FLookupCursor.Find(GetFilterStr(FieldByName(KeyFields), KeyValues, OnlyDataFields), 0, adSearchForward, EmptyParam);
						}
						else
						{
							for (I = 0; I <= KeyCount - 1; I++)
							{
								Field = FieldList[I] as TField;
								bool IsPartial;
								if (OnlyDataFields)
								{
									IsPartial = (I == KeyCount - 1);
								}
								else
								{
									IsPartial = false;
								}
								Filter = GetFilterStr(Field, OleVariantHelper.get_Items(KeyValues, new int[] { I }), IsPartial);
								if (FilterStr != "")
								{
									FilterStr = FilterStr + (" AND " + Filter);
								}
								else
								{
									FilterStr = Filter;
								}
							}
							FLookupCursor.Filter = FilterStr;
						}
					}
					finally
					{
						RestoreState(TDataSetState.dsBrowse);
					}
				}
				finally
				{
					FieldList.Free();
				}
				// The lookup succeeds when the clone is not at EOF.
				Result = (FLookupCursor.EOF == 0);
				if (Result)
				{
					// With SyncCursor, the main recordset moves to the found row; landing on BOF
					// or EOF counts as not found. Without it, as in Lookup, the data field values
					// are copied into the temporary buffer slots and the main cursor is not moved.
					if (SyncCursor)
					{
						Recordset.Bookmark = FLookupCursor.Bookmark;
						if ((Recordset.EOF != 0) || (Recordset.BOF != 0))
						{
							Result = false;
							CursorPosChanged();
						}
					}
					else
					{
						for (I = 0; I <= Fields.Count - 1; I++)
						{
							Field = Fields[I];
							if (Field.FieldKind == TFieldKind.fkData)
							{
								FieldValues = StructureToBytes(FLookupCursor.Fields[(object)(Field.FieldNo - 1)].Value);
								IntPtr Target = (IntPtr)(TempBuffer.ToInt32() + sizeof(TADORecInfo) + Field.Index * sizeof(TOleVarData));
								int Length;
								if (FieldValues == null)
								{
									Length = 0;
								}
								else
								{
									Length = FieldValues.Length;
								}
								Marshal.Copy(FieldValues, 0, Target, Length);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure, including a bad key field name, makes the lookup return false.
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Without parameters the detail link is a filter, and First runs only when SetDetailFilter
		/// reports a change. With parameters, the values are copied from the master and the query
		/// reruns.
		/// </summary>
		protected internal virtual void MasterChanged(object Sender)
		{
			if (Active)
			{
				if (Parameters.Count == 0)
				{
					CheckBrowseMode();
					if (SetDetailFilter())
					{
						First();
					}
				}
				else
				{
					RefreshParams();
				}
			}
		}

		/// <summary>
		/// A filter-based link is removed when the master is disabled. A parameter-based detail
		/// keeps its rows.
		/// </summary>
		protected internal virtual void MasterDisabled(object Sender)
		{
			if (Parameters.Count == 0)
			{
				CheckBrowseMode();
				DeactivateFilters();
			}
		}

		/// <summary>
		/// A recordset already installed through SetRecordset or Clone is used as is, and only
		/// events are subscribed. Otherwise the source is built, the recordset is created and then
		/// opened.
		/// </summary>
		protected internal override void OpenCursor(bool InfoQuery)
		{
			OpenCursorFrame Frame = default(OpenCursorFrame);
			if (Recordset == null)
			{
				InitializeSource(ref Frame, this);
				CreateRecordset(ref Frame, this);
				// The command type value and the execute options are added together into Open's
				// single options argument.
				Recordset.Open(Frame.Source, Frame.ActiveConnection, CursorTypeValues[(int)FCursorType], LockTypeValues[(int)FLockType], (int)CommandTypeValues[(int)CommandType] + ExecuteOptionsToOrd(ExecuteOptions));
				// Closed result sets, such as those from statements that return no rows, are
				// skipped with NextRecordset. Running out of recordsets aborts silently, and a
				// failure to advance raises SNoResultSet.
				while (Recordset.State == 0)
				{
					try
					{
						object RecordsAffected;
						FRecordsetObject = Recordset.NextRecordset(out RecordsAffected);
						if (Recordset == null)
						{
							Abort();
						}
					}
					catch (Exception)
					{
						DatabaseError(SNoResultSet, this);
					}
				}
			}
			else
			{
				EnableEvents();
			}
			// An asynchronous execution that is still running leaves the dataset in dsOpening.
			// CheckActive waits on that state.
			if (((ExecuteOptions & TExecuteOptions.eoAsyncExecute) != 0) && ((Recordset.State & adStateExecuting) != 0))
			{
				SetState(TDataSetState.dsOpening);
			}
			base.OpenCursor(false);
		}

		protected internal override void OpenCursorComplete()
		{
			base.OpenCursorComplete();
		}

		/// <summary>
		/// The order matters: sort first, then the detail filter for a master link without
		/// parameters, then the text filter. Finally the cursor moves before the first row, when it
		/// can move backwards.
		/// </summary>
		protected internal virtual void PrepareCursor()
		{
			if (!string.IsNullOrEmpty(FIndexFieldNames))
			{
				InternalSetSort(StringReplace(FIndexFieldNames, ";", ",", TReplaceFlags.rfReplaceAll));
			}
			if ((MasterDataLink.Active && (Parameters.Count == 0)))
			{
				SetDetailFilter();
			}
			if ((Filtered && !string.IsNullOrEmpty(Filter)))
			{
				ActivateTextFilter(Filter);
			}
			if (Recordset.Supports(adBookmark | adMovePrevious) != 0)
			{
				InternalFirst();
			}
		}

		/// <summary>
		/// Controls are disabled so the requery repaints once. Nothing happens while the master is
		/// in SetKey state or inactive.
		/// </summary>
		protected internal void RefreshParams()
		{
			DisableControls();
			try
			{
				if (MasterDataLink.DataSource != null)
				{
					TDataSet DataSource = MasterDataLink.DataSource.DataSet;
					if (((DataSource != null) && (DataSource.Active && (DataSource.State != TDataSetState.dsSetKey))))
					{
						SetParamsFromCursor();
						Requery(new TExecuteOptions());
					}
				}
			}
			finally
			{
				EnableControls();
			}
		}

		/// <summary>
		/// CancelUpdate discards the self-assignment made in InternalEdit, which frees the row held
		/// by the clone.
		/// </summary>
		protected internal void ReleaseLock()
		{
			if (FLockCursor != null)
			{
				FLockCursor.CancelUpdate();
				FLockCursor = null;
			}
		}

		protected internal override void SetBlockReadSize(int Value)
		{
			base.SetBlockReadSize(Value);
			FBlockReadInfo = IntPtr.Zero;
		}

		protected internal override void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value)
		{
			Marshal.WriteByte(Buffer, 16, (byte)Value);
		}

		/// <summary>
		/// A zero Data pointer marks the buffer bfNA instead of copying, so the record is treated
		/// as having no bookmark.
		/// </summary>
		protected internal unsafe override void SetBookmarkData(IntPtr Buffer, IntPtr Data)
		{
			if (Data != IntPtr.Zero)
			{
				CopyBuffer(Data, Buffer, (uint)sizeof(TOleVarData));
			}
			else
			{
				Marshal.WriteByte(Buffer, 16, (byte)bfNA);
			}
		}

		/// <summary>
		/// The command text can only change while the dataset is inactive, and each change raises a
		/// property-change notification.
		/// </summary>
		protected internal void SetCommandText(string Value)
		{
			if ((CommandText ?? "") != (Value ?? ""))
			{
				CheckInactive();
				Command.CommandText = Value;
				PropertyChanged();
			}
		}

		/// <summary>
		/// Only at design time must the dataset be inactive. At run time an open dataset has its
		/// recordset moved to the new connection object, or detached when Value is null.
		/// FConnectionChanged then blocks requeries until the next open.
		/// </summary>
		protected internal virtual void SetConnection(TADOConnection Value)
		{
			if (!object.Equals(Connection, Value))
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
				{
					CheckInactive();
				}
				FConnectionChanged = Active;
				if ((Active && (Value == null)))
				{
					Recordset.set_ActiveConnection(null);
				}
				// The old connection is unregistered before the command is repointed and the new
				// one registered, so this dataset is registered with at most one connection.
				if (Connection != null)
				{
					Connection.UnRegisterClient(this);
				}
				if (Command != null)
				{
					Command.Connection = Value;
				}
				if (Value != null)
				{
					Value.RegisterClient(this, null);
					if ((Active && (Value.ConnectionObject != null)))
					{
						Recordset.set_ActiveConnection(Value.ConnectionObject);
					}
				}
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				{
					DataEvent(TDataEvent.dePropertyChange, null);
				}
			}
		}

		/// <summary>
		/// Delegates to the command. PSExecuteStatement keeps the returned value and passes it back
		/// when done.
		/// </summary>
		protected internal virtual bool SetConnectionFlag(int Flag, bool Value)
		{
			return Command.SetConnectionFlag(Flag, Value);
		}

		/// <summary>
		/// A data source that already links back to this dataset is rejected, so no circular
		/// master-detail chain can form.
		/// </summary>
		protected internal virtual void SetDataSource(TDataSource Value)
		{
			if (IsLinkedTo(Value))
			{
				DatabaseError(SCircularDataLink, this);
			}
			MasterDataLink.DataSource = Value;
		}

		protected internal override void SetFieldData(TField Field, IntPtr Buffer)
		{
			SetFieldData(Field, Buffer, true);
		}

		/// <summary>
		/// Writes are rejected in any state that is not editing, such as browse or old-value.
		/// </summary>
		protected internal unsafe override void SetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
		{
			TOleVarData TempData = default(TOleVarData);
			IntPtr ActiveRecBuf = IntPtr.Zero;
			SetFieldDataFrame FieldInfo = default(SetFieldDataFrame);
			FieldInfo.NativeFormat = NativeFormat;
			FieldInfo.Buffer = Buffer;
			FieldInfo.Field = Field;
			IntPtr DataPtr;
			switch (State)
			{
				case TDataSetState.dsInactive:
				case TDataSetState.dsBrowse:
				case TDataSetState.dsOldValue:
				case TDataSetState.dsCurValue:
				case TDataSetState.dsBlockRead:
				case TDataSetState.dsOpening:
					DatabaseError(SNotEditing, this);
					break;
			}
			GetActiveRecBuf(ref ActiveRecBuf);
			// Data fields (FieldNo > 0) are validated and recorded once in FModifiedFields. A
			// read-only field is still writable in SetKey and Filter states. Calculated fields
			// skip both steps.
			if (FieldInfo.Field.FieldNo > 0)
			{
				if (FieldInfo.Field.ReadOnly)
				{
					switch (State)
					{
						case TDataSetState.dsSetKey:
						case TDataSetState.dsFilter:
							break;
						default:
							DatabaseErrorFmt(SFieldReadOnly, new object[] { FieldInfo.Field.DisplayName }, null);
							break;
					}
				}
				FieldInfo.Field.Validate(FieldInfo.Buffer);
				if (FModifiedFields.IndexOf(FieldInfo.Field) == -1)
				{
					FModifiedFields.Add(FieldInfo.Field);
				}
			}
			// A zero buffer stores a null variant, which is how a field is set to null.
			if (FieldInfo.Buffer == IntPtr.Zero)
			{
				TempData = NullVariantData;
			}
			else
			{
				BufferToVarData(this, ref FieldInfo, ref TempData);
			}
			DataPtr = new IntPtr(ActiveRecBuf.ToInt64() + sizeof(TADORecInfo) + (FieldInfo.Field.Index * sizeof(TOleVarData)));
			Marshal.StructureToPtr(TempData, DataPtr, false);
			// Calc, filter, new-value and internal-calc writes do not raise deFieldChange, since
			// they do not come from an edit.
			switch (State)
			{
				case TDataSetState.dsCalcFields:
				case TDataSetState.dsFilter:
				case TDataSetState.dsNewValue:
				case TDataSetState.dsInternalCalc:
					break;
				default:
					DataEvent(TDataEvent.deFieldChange, FieldInfo.Field);
					break;
			}
		}

		/// <summary>
		/// While active, a predefined filter group takes precedence over the text filter when
		/// filtering is turned on. The lookup clones are dropped, and the cursor returns to the
		/// first row.
		/// </summary>
		protected internal override void SetFiltered(bool Value)
		{
			if (Filtered != Value)
			{
				if (Active)
				{
					CheckBrowseMode();
					DestroyLookupCursor();
					if (Value)
					{
						if (FFilterGroup != TFilterGroup.fgUnassigned)
						{
							Recordset.Filter = (int)FilterGroupValues[(int)FFilterGroup];
						}
						else
						{
							ActivateTextFilter(Filter);
						}
					}
					else
					{
						DeactivateFilters();
					}
					base.SetFiltered(Value);
					First();
				}
				else
				{
					base.SetFiltered(Value);
				}
			}
		}

		/// <summary>
		/// Only an empty option set is accepted. Any option raises, because no filter options are
		/// supported.
		/// </summary>
		protected internal override void SetFilterOptions(TFilterOptions Value)
		{
			if (Value != 0)
			{
				DatabaseError(SNoFilterOptions, null);
			}
		}

		/// <summary>
		/// The master-field check applies only to parameterless detail links, which need the Filter
		/// for themselves. An active filtered dataset applies the new text at once and returns to
		/// the first row. The filter group is cleared in all cases.
		/// </summary>
		protected internal override void SetFilterText(string Value)
		{
			if ((Filter ?? "") != (Value ?? ""))
			{
				if (((Parameters.Count == 0) && (!string.IsNullOrEmpty(Value) && !string.IsNullOrEmpty(MasterFields))))
				{
					DatabaseError(SNoDetailFilter, this);
				}
				if ((Active && Filtered))
				{
					CheckBrowseMode();
					if (!string.IsNullOrEmpty(Value))
					{
						ActivateTextFilter(Value);
					}
					else
					{
						DeactivateFilters();
					}
					DestroyLookupCursor();
					First();
				}
				base.SetFilterText(Value);
				FFilterGroup = TFilterGroup.fgUnassigned;
			}
		}

		/// <summary>
		/// Each master link field fills the parameter with the same name, so parameter names must
		/// match the master's field names.
		/// </summary>
		protected internal void SetParamsFromCursor()
		{
			if (MasterDataLink.DataSource != null)
			{
				int I;
				for (I = 0; I <= MasterDataLink.Fields.Count - 1; I++)
				{
					TField Field = MasterDataLink.Fields[I] as TField;
					this.Parameters.ParamByName(Field.FieldName).Assign(MasterDataLink.Fields[I] as TField);
				}
			}
		}

		/// <summary>
		/// AbsolutePosition is set to Value directly, then Resync centers the buffers on it,
		/// between the scroll events.
		/// </summary>
		protected internal override void SetRecNo(int Value)
		{
			if (RecNo != Value)
			{
				DoBeforeScroll();
				Recordset.AbsolutePosition = (uint)Value;
				Resync(TResyncMode.rmCenter);
				DoAfterScroll();
			}
		}

		/// <summary>
		/// Indexes are only discovered for table commands. The ADO index schema is queried with the
		/// table name as the fifth restriction. IndexDefs is cleared first, and any exception
		/// leaves whatever had been built by then.
		/// </summary>
		protected internal override void UpdateIndexDefs()
		{
			try
			{
				FieldDefs.Update();
				IndexDefs.Clear();
				TIndexDef IndexDef;
				_Recordset Indexes;
				TOleVarData Position;
				switch (CommandType)
				{
					case TCommandType.cmdTable:
					case TCommandType.cmdTableDirect:
						if (!string.IsNullOrEmpty(CommandText))
						{
							SetConnectionFlag(3, true);
							try
							{
								_Connection Conn = Command.ActiveConnection;
								Indexes = Conn.OpenSchema(adSchemaIndexes, (object)VarArrayOf(new object[] { Unassigned(), Unassigned(), Unassigned(), Unassigned(), CommandText }), EmptyParam);
								while (Indexes.EOF == 0)
								{
									// A row with ordinal position 1 starts a new index; later
									// ordinals append their column. Rows for index IX with A at
									// position 1 and B at position 2 produce Fields "A;B".
									Position = Indexes.Fields[(object)"ORDINAL_POSITION"].Value;
									if (Position.ulVal > 1)
									{
										IndexDef = IndexDefs.Find(OleVarToStr(Indexes.Fields[(object)"INDEX_NAME"].Value));
										IndexDef.Fields = Format("%s;%s", new object[] { IndexDef.Fields, Indexes.Fields[(object)"COLUMN_NAME"].Value });
									}
									else
									{
										IndexDef = IndexDefs.AddIndexDef();
										IndexDef.Name = OleVarToStr(Indexes.Fields[(object)"INDEX_NAME"].Value);
										IndexDef.Fields = OleVarToStr(Indexes.Fields[(object)"COLUMN_NAME"].Value);
										if (OleVarToBool(Indexes.Fields[(object)"PRIMARY_KEY"].Value))
										{
											IndexDef.Options |= TIndexOptions.ixPrimary;
										}
										if (OleVarToBool(Indexes.Fields[(object)"UNIQUE"].Value))
										{
											IndexDef.Options |= TIndexOptions.ixUnique;
										}
										if (OleVarToBool(Indexes.Fields[(object)"AUTO_UPDATE"].Value) == false)
										{
											IndexDef.Options |= TIndexOptions.ixNonMaintained;
										}
									}
									Indexes.MoveNext();
								}
							}
							finally
							{
								SetConnectionFlag(3, false);
							}
						}
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The recordset is only moved when it is at BOF or EOF or on a different row than the
		/// buffer's bookmark. A nested parent is repositioned on its own active record first.
		/// Calc-field evaluation and bookmarkless mode never reposition.
		/// </summary>
		protected internal void UpdateRecordSetPosition(IntPtr Buffer)
		{
			if (((State != TDataSetState.dsCalcFields) && (BookmarkSize > 0)))
			{
				if (((Recordset.BOF != 0) || (Recordset.EOF != 0)) || (CompareOleVariantData(Recordset.Bookmark, Buffer) == false))
				{
					if ((FParentDataSet != null) && FParentDataSet.Active)
					{
						FParentDataSet.UpdateRecordSetPosition(FParentDataSet.ActiveBuffer());
					}
					InternalSetToRecord(Buffer);
					CursorPosChanged();
				}
			}
		}

		protected internal TMasterDataLink MasterDataLink
		{
			get
			{
				return FMasterDataLink;
			}
		}

		protected internal TADOCommand Command
		{
			get
			{
				return FCommand;
			}
		}

		protected internal string CommandText
		{
			get
			{
				return GetCommandText();
			}
			set
			{
				SetCommandText(value);
			}
		}

		protected internal int CommandTimeout
		{
			get
			{
				return GetCommandTimeout();
			}
			set
			{
				SetCommandTimeout(value);
			}
		}

		protected internal TCommandType CommandType
		{
			get
			{
				return GetCommandType();
			}
			set
			{
				SetCommandType(value);
			}
		}

		protected internal TDataSource DataSource
		{
			get
			{
				return GetDataSource();
			}
			set
			{
				SetDataSource(value);
			}
		}

		protected internal new TFieldDefs FieldDefs
		{
			get
			{
				return base.FieldDefs;
			}
			set
			{
				base.FieldDefs = value;
			}
		}

		/// <summary>
		/// Returns FStoreDefs, which DefChanged sets.
		/// </summary>
		protected internal bool stored_FieldDefs()
		{
			return FStoreDefs;
		}

		protected internal TIndexDefs IndexDefs
		{
			get
			{
				return FIndexDefs;
			}
			set
			{
				FIndexDefs = value;
			}
		}

		protected internal string IndexFieldNames
		{
			get
			{
				return GetIndexFieldNames();
			}
			set
			{
				SetIndexFieldNames(value);
			}
		}

		protected internal string MasterFields
		{
			get
			{
				return GetMasterFields();
			}
			set
			{
				SetMasterFields(value);
			}
		}

		protected internal bool ParamCheck
		{
			get
			{
				return GetParamCheck();
			}
			set
			{
				SetParamCheck(value);
			}
		}

		protected internal TParameters Parameters
		{
			get
			{
				return GetParameters();
			}
			set
			{
				SetParameters(value);
			}
		}

		protected internal bool Prepared
		{
			get
			{
				return GetPrepared();
			}
			set
			{
				SetPrepared(value);
			}
		}

		protected internal bool StoreDefs
		{
			get
			{
				return FStoreDefs;
			}
			set
			{
				FStoreDefs = value;
			}
		}

		/// <summary>
		/// Finds the recordset's connection point for the event interface id given here. Advise and
		/// Unadvise in EnableEvents and InternalClose run through it.
		/// </summary>
		protected internal IConnectionPoint ConnectionPoint()
		{
			IConnectionPoint Result;
			System.Guid IID_RecordsetEvents = new System.Guid("{00000266-0000-0010-8000-00AA006D2EA4}");
			IConnectionPointContainer CPC = (IConnectionPointContainer)(object)Recordset;
			CPC.FindConnectionPoint(IID_RecordsetEvents, out Result);
			return Result;
		}

		/// <summary>
		/// The ADO status is converted to TEventStatus by ordinal, passed to the handler by
		/// reference and converted back, so the handler can change it. With no handler,
		/// adStatusUnwantedEvent tells ADO to stop sending this event.
		/// </summary>
		protected internal void WillChangeField(int cFields, object Fields, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnWillChangeField() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnWillChangeField().Invoke(this, cFields, Fields, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		/// <summary>
		/// The COM sink methods only forward to the protected handlers, which can be overridden.
		/// </summary>
		void RecordsetEventsVt.WillChangeField(int cFields, object Fields, ref uint adStatus, _Recordset pRecordset)
		{
			WillChangeField(cFields, Fields, ref adStatus, pRecordset);
		}

		protected internal void FieldChangeComplete(int cFields, object Fields, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnFieldChangeComplete() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnFieldChangeComplete().Invoke(this, cFields, Fields, pError, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.FieldChangeComplete(int cFields, object Fields, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			FieldChangeComplete(cFields, Fields, pError, ref adStatus, pRecordset);
		}

		protected internal void WillChangeRecord(uint adReason, int cRecords, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnWillChangeRecord() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnWillChangeRecord().Invoke(this, (TEventReason)BitConverter.GetBytes(OleEnumToOrd(EventReasonValues, adReason))[0], cRecords, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.WillChangeRecord(uint adReason, int cRecords, ref uint adStatus, _Recordset pRecordset)
		{
			WillChangeRecord(adReason, cRecords, ref adStatus, pRecordset);
		}

		protected internal void RecordChangeComplete(uint adReason, int cRecords, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnRecordChangeComplete() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnRecordChangeComplete().Invoke(this, (TEventReason)BitConverter.GetBytes(OleEnumToOrd(EventReasonValues, adReason))[0], cRecords, pError, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.RecordChangeComplete(uint adReason, int cRecords, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			RecordChangeComplete(adReason, cRecords, pError, ref adStatus, pRecordset);
		}

		protected internal void WillChangeRecordset(uint adReason, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnWillChangeRecordset() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnWillChangeRecordset().Invoke(this, (TEventReason)BitConverter.GetBytes(OleEnumToOrd(EventReasonValues, adReason))[0], ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.WillChangeRecordset(uint adReason, ref uint adStatus, _Recordset pRecordset)
		{
			WillChangeRecordset(adReason, ref adStatus, pRecordset);
		}

		protected internal void RecordsetChangeComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnRecordsetChangeComplete() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnRecordsetChangeComplete().Invoke(this, (TEventReason)BitConverter.GetBytes(OleEnumToOrd(EventReasonValues, adReason))[0], pError, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.RecordsetChangeComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			RecordsetChangeComplete(adReason, pError, ref adStatus, pRecordset);
		}

		protected internal void WillMove(uint adReason, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnWillMove() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnWillMove().Invoke(this, (TEventReason)BitConverter.GetBytes(OleEnumToOrd(EventReasonValues, adReason))[0], ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.WillMove(uint adReason, ref uint adStatus, _Recordset pRecordset)
		{
			WillMove(adReason, ref adStatus, pRecordset);
		}

		protected internal void MoveComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnMoveComplete() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnMoveComplete().Invoke(this, (TEventReason)BitConverter.GetBytes(OleEnumToOrd(EventReasonValues, adReason))[0], pError, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.MoveComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			MoveComplete(adReason, pError, ref adStatus, pRecordset);
		}

		/// <summary>
		/// fMoreData is passed by reference, so the handler can report that more rows were added.
		/// </summary>
		protected internal void EndOfRecordset(ref WordBool fMoreData, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnEndOfRecordset() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnEndOfRecordset().Invoke(this, ref fMoreData, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.EndOfRecordset(ref WordBool fMoreData, ref uint adStatus, _Recordset pRecordset)
		{
			EndOfRecordset(ref fMoreData, ref adStatus, pRecordset);
		}

		/// <summary>
		/// When only OnFetchComplete is assigned, the status is left unchanged rather than marked
		/// unwanted, so ADO keeps sending fetch notifications.
		/// </summary>
		protected internal void FetchProgress(int Progress, int MaxProgress, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnFetchProgress() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnFetchProgress().Invoke(this, Progress, MaxProgress, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else if (get_OnFetchComplete() == null)
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.FetchProgress(int Progress, int MaxProgress, ref uint adStatus, _Recordset pRecordset)
		{
			FetchProgress(Progress, MaxProgress, ref adStatus, pRecordset);
		}

		protected internal void FetchComplete(Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			if (get_OnFetchComplete() != null)
			{
				TEventStatus EventStatus = (TEventStatus)BitConverter.GetBytes(OleEnumToOrd(EventStatusValues, adStatus))[0];
				get_OnFetchComplete().Invoke(this, pError, ref EventStatus);
				adStatus = EventStatusValues[(int)EventStatus];
			}
			else
			{
				adStatus = adStatusUnwantedEvent;
			}
		}

		void RecordsetEventsVt.FetchComplete(Error pError, ref uint adStatus, _Recordset pRecordset)
		{
			FetchComplete(pError, ref adStatus, pRecordset);
		}

		/// <summary>
		/// Defaults: a client-side keyset cursor with optimistic locking, a cache size of 1 and
		/// text commands. The dataset owns its command, index definitions and master link.
		/// </summary>
		public TCustomADODataSet(Component AOwner) : base(AOwner)
		{
			FCommand = new TADOCommand(this);
			FCommand.ComponentRef = this;
			FIndexDefs = new TIndexDefs(this);
			FModifiedFields = new TList();
			FIndexFields = new TObjectList();
			FCursorType = TCursorType.ctKeyset;
			FLockType = TADOLockType.ltOptimistic;
			FCursorLocation = TCursorLocation.clUseClient;
			FCacheSize = 1;
			CommandType = TCommandType.cmdText;
			NestedDataSetClass = TADODataSet.ClassRef.Value;
			FMasterDataLink = new TMasterDataLink(this);
			// Master changes and master disabling go to MasterChanged and MasterDisabled, which
			// refilter or requery.
			MasterDataLink.OnMasterChange = MasterChanged;
			MasterDataLink.OnMasterDisable = MasterDisabled;
			EnableBCD = true;
		}

		/// <summary>
		/// Disposed_ makes a second Destroy a no-op. Close and SetConnection(null) run before the
		/// owned objects are freed, because both still use the command.
		/// </summary>
		public override void Destroy()
		{
			if (Disposed_ == false)
			{
				Destroying();
				Close();
				SetConnection(null);
				object CommandRef = FCommand;
				FreeAndNil(ref CommandRef);
				FCommand = CommandRef as TADOCommand;
				object ModifiedFieldsRef = FModifiedFields;
				FreeAndNil(ref ModifiedFieldsRef);
				FModifiedFields = ModifiedFieldsRef as TList;
				object IndexDefsRef = FIndexDefs;
				FreeAndNil(ref IndexDefsRef);
				FIndexDefs = IndexDefsRef as TIndexDefs;
				object IndexFieldsRef = FIndexFields;
				FreeAndNil(ref IndexFieldsRef);
				FIndexFields = IndexFieldsRef as TObjectList;
				object MasterDataLinkRef = FMasterDataLink;
				FreeAndNil(ref MasterDataLinkRef);
				FMasterDataLink = MasterDataLinkRef as TMasterDataLink;
				object ParamsRef = FParams;
				FreeAndNil(ref ParamsRef);
				FParams = ParamsRef as TParams;
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Validating the bookmark moves the recordset onto it, so the cursor position is marked
		/// stale. A null variant or any failure returns false.
		/// </summary>
		public override bool BookmarkValid(IntPtr Bookmark)
		{
			bool Result = false;
			if (Bookmark != IntPtr.Zero)
			{
				try
				{
					TOleVarData Data = (TOleVarData)Marshal.PtrToStructure(Bookmark, typeof(TOleVarData));
					if (Data.VT != VT_NULL)
					{
						Recordset.Bookmark = Data;
						CursorPosChanged();
						Result = true;
					}
				}
				catch (Exception)
				{
				}
			}
			return Result;
		}

		/// <summary>
		/// Any pending dataset edit is cancelled first. If the batch cancel leaves the recordset at
		/// both BOF and EOF while rows remain, it moves to the first row before the buffers are
		/// resynchronized.
		/// </summary>
		public void CancelBatch(TAffectRecords AffectRecords = TAffectRecords.arAll)
		{
			Cancel();
			UpdateCursorPos();
			Recordset.CancelBatch(AffectRecordsValues[(int)AffectRecords]);
			if (((Recordset.EOF != 0) && (Recordset.BOF != 0)) && (Recordset.RecordCount > 0))
			{
				Recordset.MoveFirst();
			}
			else
			{
				UpdateCursorPos();
			}
			Resync(new TResyncMode());
		}

		public void CancelUpdates()
		{
			CancelBatch(TAffectRecords.arAll);
		}

		/// <summary>
		/// The new recordset is a clone of Source's, so both see the same data; the lock type is
		/// mapped through LockTypeValues. If the open fails, the clone is dropped and the exception
		/// rethrown.
		/// </summary>
		public void Clone(TCustomADODataSet Source, TADOLockType LockType = TADOLockType.ltUnspecified)
		{
			Close();
			FRecordsetObject = Source.Recordset.Clone(LockTypeValues[(int)LockType]);
			try
			{
				Open();
			}
			catch (Exception)
			{
				FRecordsetObject = null;
				throw;
			}
		}

		/// <summary>
		/// A table indexed by which of the two pointers is zero gives the initial result; only the
		/// value 2 leads to a real comparison.
		/// </summary>
		public override int CompareBookmarks(IntPtr Bookmark1, IntPtr Bookmark2)
		{
			int Result = CompareBookmarksConsts.RetCodes[Bookmark1 == IntPtr.Zero ? 1 : 0, Bookmark2 == IntPtr.Zero ? 1 : 0];
			if (Result == 2)
			{
				try
				{
					long Value1;
					long Value2;
					TOleVarData Data1 = (TOleVarData)Marshal.PtrToStructure(Bookmark1, typeof(TOleVarData));
					TOleVarData Data2 = (TOleVarData)Marshal.PtrToStructure(Bookmark2, typeof(TOleVarData));
					// One is subtracted from the recordset's comparison code. Any value above 1
					// after that falls back to comparing the two bookmarks as 64-bit integers,
					// giving 1 or -1. Any failure gives 0.
					Result = (int)Recordset.CompareBookmarks(Data1, Data2) - 1;
					if (Result > 1)
					{
						Value1 = Convert.ToInt64(Marshal.GetObjectForNativeVariant(Bookmark1));
						Value2 = Convert.ToInt64(Marshal.GetObjectForNativeVariant(Bookmark2));
						if (Value1 > Value2)
						{
							Result = 1;
						}
						else
						{
							Result = -1;
						}
					}
				}
				catch (Exception)
				{
					Result = 0;
				}
			}
			return Result;
		}

		public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
		{
			return new TADOBlobStream((TBlobField)Field, Mode);
		}

		/// <summary>
		/// The cursor is synchronized to the active record before deleting, so the affected range
		/// is counted from the row the user sees.
		/// </summary>
		public void DeleteRecords(TAffectRecords AffectRecords = TAffectRecords.arAll)
		{
			CheckActive();
			UpdateCursorPos();
			CursorPosChanged();
			DoRecordsetDelete(this, AffectRecords);
			Resync(new TResyncMode());
		}

		[Browsable(false)]
		public bool EnableBCD
		{
			get
			{
				return FEnableBCD;
			}
			set
			{
				FEnableBCD = value;
			}
		}

		/// <summary>
		/// The bookmarks are packed into a variant array with bounds 0 to Count-1, and that array
		/// becomes the ADO filter. Any text filter and filter group are cleared first. If applying
		/// the filter fails, Filtered is turned off before rethrowing.
		/// </summary>
		public void FilterOnBookmarks(params object[] Bookmarks)
		{
			CheckBrowseMode();
			int I;
			object v;
			int Count = Bookmarks == null ? 0 : Bookmarks.Length;
			v = VarArrayCreate(new int[] { 0, Count - 1 }, varVariant);
			for (I = 0; I <= Count - 1; I++)
			{
				OleVariantHelper.set_Items(v, new int[] { I }, Bookmarks[I]);
			}
			base.SetFilterText("");
			FFilterGroup = TFilterGroup.fgUnassigned;
			DestroyLookupCursor();
			try
			{
				Recordset.Filter = v;
				First();
				base.SetFiltered(true);
			}
			catch (Exception)
			{
				base.SetFiltered(false);
				throw;
			}
		}

		public override int GetBlobFieldData(int FieldNo, ref byte[] Buffer)
		{
			return base.GetBlobFieldData(FieldNo, ref Buffer);
		}

		/// <summary>
		/// With parameters, each parameter that names a master field adds that field, and the
		/// detail field of the same name if this dataset has one. Without parameters, the detail
		/// fields come from the named index, an index for IndexFieldNames, or the first primary
		/// index, in that order.
		/// </summary>
		public override void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
		{
			TIndexDef Index;
			int I;
			MasterFields.Clear();
			DetailFields.Clear();
			if ((DataSource != null) && ((DataSource.DataSet != null)))
			{
				if (Parameters.Count > 0)
				{
					for (I = 0; I <= Parameters.Count - 1; I++)
					{
						if (AddParamField(Parameters[I].Name, DataSource.DataSet, MasterFields))
						{
							AddParamField(Parameters[I].Name, this, DetailFields);
						}
					}
				}
				else if (!string.IsNullOrEmpty(this.MasterFields))
				{
					Index = null;
					DataSource.DataSet.GetFieldList(MasterFields, this.MasterFields);
					UpdateIndexDefs();
					if (!string.IsNullOrEmpty(IndexName))
					{
						Index = IndexDefs.Find(IndexName);
					}
					else if (!string.IsNullOrEmpty(IndexFieldNames))
					{
						Index = IndexDefs.GetIndexForFields(IndexFieldNames, false);
					}
					else
					{
						for (I = 0; I <= IndexDefs.Count - 1; I++)
						{
							if ((IndexDefs[I].Options & TIndexOptions.ixPrimary) != 0)
							{
								Index = IndexDefs[I];
								break;
							}
						}
					}
					if (Index != null)
					{
						GetFieldList(DetailFields, Index.Fields);
					}
				}
			}
		}

		public override bool GetFieldData(TField Field, IntPtr Buffer)
		{
			return GetFieldData(Field, Buffer, true);
		}

		/// <summary>
		/// A null Reserved means the field layout changed since the last read, so the checksum is
		/// recomputed and the buffers resynchronized before any slot is read.
		/// </summary>
		public unsafe override bool GetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
		{
			GetFieldDataFrame Frame = default(GetFieldDataFrame);
			Frame.NativeFormat = NativeFormat;
			Frame.Buffer = Buffer;
			Frame.Field = Field;
			if (Reserved == null)
			{
				ResetFieldListCheckSum(this);
			}
			bool Result;
			IntPtr RecBuf = default(IntPtr);
			Result = GetActiveRecBuf(ref RecBuf);
			if (Result)
			{
				Frame.DataPtr = new IntPtr(RecBuf.ToInt64() + sizeof(TADORecInfo) + (Frame.Field.Index * sizeof(TOleVarData)));
				Frame.LData = (TOleVarData)Marshal.PtrToStructure(Frame.DataPtr, typeof(TOleVarData));
				// An empty slot of a data field has not been fetched. The recordset is moved to
				// the buffer's row and the value read, while a deleted row reads as null. An empty
				// value from the provider is also stored as null, so the slot is not fetched
				// again.
				if (((Marshal.ReadInt16(Frame.DataPtr) == VT_EMPTY) && (Frame.Field.FieldNo > 0)))
				{
					if ((Marshal.ReadInt32(RecBuf, 17) & adRecDeleted) == 0)
					{
						UpdateRecordSetPosition(RecBuf);
						Frame.LData = Recordset.Fields[(object)(Frame.Field.FieldNo - 1)].Value;
					}
					else
					{
						Frame.LData = NullVariantData;
					}
					if (Frame.LData.VT == VT_EMPTY)
					{
						Frame.LData = NullVariantData;
					}
					Marshal.StructureToPtr(Frame.LData, Frame.DataPtr, false);
				}
				else
				{
					Frame.LData = (TOleVarData)Marshal.PtrToStructure(Frame.DataPtr, typeof(TOleVarData));
				}
				// Returns false for null values. A zero Buffer makes this a pure null test without
				// copying.
				Result = (Frame.LData.VT != VT_NULL);
				if ((Result && (Frame.Buffer != IntPtr.Zero)))
				{
					CopyFieldValue(this, ref Frame);
				}
			}
			return Result;
		}

		public override bool GetFieldData(int FieldNo, IntPtr Buffer)
		{
			return GetFieldData(FieldByNumber(FieldNo), Buffer);
		}

		/// <summary>
		/// Record numbers are only treated as reliable for client cursors that support approximate
		/// positioning, and only while no filter is active.
		/// </summary>
		public override bool IsSequenced()
		{
			return ((Recordset != null) && ((Recordset.Supports(adApproxPosition) != 0) && ((CursorLocation != TCursorLocation.clUseServer) && (Filtered == false))));
		}

		/// <summary>
		/// File sources are opened as cmdFile with batch optimistic locking, which InitializeSource
		/// passes to Recordset.Open as text.
		/// </summary>
		public void LoadFromFile(string FileName)
		{
			Close();
			CommandType = TCommandType.cmdFile;
			LockType = TADOLockType.ltBatchOptimistic;
			CommandText = FileName;
			Open();
		}

		public override bool Locate(string KeyFields, object KeyValues, TLocateOptions Options)
		{
			// LocateRecord does not call DoBeforeScroll, so BeforeScroll runs once here per Locate.
			DoBeforeScroll();
			bool Result = LocateRecord(KeyFields, KeyValues, Options, true);
			if (Result)
			{
				Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
				DoAfterScroll();
			}
			return Result;
		}

		/// <summary>
		/// Finds the row without moving the dataset. Calculated fields are computed in the
		/// temporary buffer that LocateRecord filled, and the result fields are read from it in
		/// dsCalcFields state. Returns Null when no row matches.
		/// </summary>
		public override object Lookup(string KeyFields, object KeyValues, string ResultFields)
		{
			object Result = Null();
			if (LocateRecord(KeyFields, KeyValues, new TLocateOptions(), false))
			{
				SetTempState(TDataSetState.dsCalcFields);
				try
				{
					CalculateFields(TempBuffer());
					Result = this[ResultFields];
				}
				finally
				{
					RestoreState(TDataSetState.dsBrowse);
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns the next recordset and its affected-row count. This dataset is not switched to
		/// it.
		/// </summary>
		public _Recordset NextRecordset(ref int RecordsAffected)
		{
			_Recordset Result;
			CheckBrowseMode();
			object v;
			Result = Recordset.NextRecordset(out v);
			RecordsAffected = Convert.ToInt32(v);
			return Result;
		}

		/// <summary>
		/// The dataset must be in browse mode. After the requery the dataset returns to the first
		/// row.
		/// </summary>
		public void Requery(TExecuteOptions Options = default(TExecuteOptions))
		{
			CheckBrowseMode();
			InternalRequery(Options);
			First();
		}

		/// <summary>
		/// An existing file is deleted before saving. A ".xml" extension in any case, such as
		/// "Data.XML", forces XML whatever Format was passed.
		/// </summary>
		public void SaveToFile(string FileName = "", TPersistFormat Format = TPersistFormat.pfADTG)
		{
			string LowerCase;
			CheckBrowseMode();
			if (File.Exists(FileName))
			{
				DeleteFile(FileName);
			}
			string Extension = Path.GetExtension(FileName);
			if (!string.IsNullOrEmpty(Extension))
			{
				LowerCase = Extension.ToLower();
			}
			else
			{
				LowerCase = "";
			}
			if (LowerCase == ".xml")
			{
				Format = TPersistFormat.pfXML;
			}
			Recordset.Save(FileName, (byte)Format);
			CursorPosChanged();
		}

		/// <summary>
		/// BeforeScroll runs before the mode check. A failed or missed seek returns false and marks
		/// the position stale instead of resyncing.
		/// </summary>
		public bool Seek(object KeyValues, TSeekOption SeekOption = TSeekOption.soFirstEQ)
		{
			bool Result;
			DoBeforeScroll();
			CheckBrowseMode();
			try
			{
				Recordset.Seek(KeyValues, SeekOptionValues[(int)SeekOption]);
				Result = (Recordset.EOF == 0);
			}
			catch (Exception)
			{
				Result = false;
			}
			if (Result)
			{
				Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
				DoAfterScroll();
			}
			else
			{
				CursorPosChanged();
			}
			return Result;
		}

		/// <summary>
		/// The ADO option value for each requested cursor option is added into one mask. The
		/// recordset must support the whole mask for the result to be true.
		/// </summary>
		public bool Supports(TCursorOptions CursorOptions)
		{
			CheckActive();
			TCursorOption CO;
			uint adIndex = 0;
			for (CO = TCursorOption.coHoldRecords; CO <= TCursorOption.coIndex; CO++)
			{
				if (((int)CursorOptions & (1 << (int)CO)) != 0)
				{
					adIndex += CursorOptionValues[(int)CO];
				}
			}
			return Recordset.Supports(adIndex) != 0;
		}

		/// <summary>
		/// After the batch update, the dataset's cursor position is reread and the buffers
		/// resynchronized.
		/// </summary>
		public void UpdateBatch(TAffectRecords AffectRecords = TAffectRecords.arAll)
		{
			CheckBrowseMode();
			Recordset.UpdateBatch(AffectRecordsValues[(int)AffectRecords]);
			UpdateCursorPos();
			Resync(new TResyncMode());
		}

		/// <summary>
		/// Deleted takes precedence over new, and new over modified, when several status bits are
		/// set.
		/// </summary>
		public override TUpdateStatus UpdateStatus()
		{
			TUpdateStatus Result;
			TRecordStatusSet RecordStatus = GetRecordStatus();
			if ((RecordStatus & TRecordStatusSet.rsDeleted) != 0)
			{
				Result = TUpdateStatus.usDeleted;
			}
			else if ((RecordStatus & TRecordStatusSet.rsNew) != 0)
			{
				Result = TUpdateStatus.usInserted;
			}
			else if ((RecordStatus & TRecordStatusSet.rsModified) != 0)
			{
				Result = TUpdateStatus.usModified;
			}
			else
			{
				Result = TUpdateStatus.usUnmodified;
			}
			return Result;
		}

		[Browsable(false)]
		public string DesignerData
		{
			get
			{
				return FDesignerData;
			}
			set
			{
				FDesignerData = value;
			}
		}

		[Browsable(false)]
		public string IndexName
		{
			get
			{
				return GetIndexName();
			}
			set
			{
				SetIndexName(value);
			}
		}

		[Browsable(false)]
		public int IndexFieldCount
		{
			get
			{
				return GetIndexFieldCount();
			}
		}

		/// <summary>
		/// The indexer is published under the name IndexFields.
		/// </summary>
		[IndexerName("IndexFields")]
		[Browsable(false)]
		public TField this[int Index]
		{
			get
			{
				return GetIndexField(Index);
			}
			set
			{
				SetIndexField(Index, value);
			}
		}

		[Browsable(false)]
		public TFilterGroup FilterGroup
		{
			get
			{
				return GetFilterGroup();
			}
			set
			{
				SetFilterGroup(value);
			}
		}

		[Browsable(false)]
		public Properties Properties
		{
			get
			{
				return GetProperties();
			}
		}

		/// <summary>
		/// Assigning a recordset closes the dataset and reopens it on the new one.
		/// </summary>
		[Browsable(false)]
		public _Recordset Recordset
		{
			get
			{
				return FRecordsetObject;
			}
			set
			{
				SetRecordset(value);
			}
		}

		[Browsable(false)]
		public TObjectStates RecordsetState
		{
			get
			{
				return GetRecordsetState();
			}
		}

		[Browsable(false)]
		public TRecordStatusSet RecordStatus
		{
			get
			{
				return GetRecordStatus();
			}
		}

		[Browsable(false)]
		public string Sort
		{
			get
			{
				return GetSort();
			}
			set
			{
				SetSort(value);
			}
		}

		[DefaultValue(((short)0))]
		[Browsable(true)]
		public new bool Active { get { return base.Active; } set { base.Active = value; } }

		[Browsable(true)]
		[DefaultValue(((short)(-1)))]
		public new bool AutoCalcFields { get { return base.AutoCalcFields; } set { base.AutoCalcFields = value; } }

		[Browsable(true)]
		[DefaultValue(1)]
		public int CacheSize
		{
			get
			{
				return GetCacheSize();
			}
			set
			{
				SetCacheSize(value);
			}
		}

		[Browsable(true)]
		public TADOConnection Connection
		{
			get
			{
				return GetConnection();
			}
			set
			{
				SetConnection(value);
			}
		}

		[Browsable(true)]
		public string ConnectionString
		{
			get
			{
				return GetConnectionString();
			}
			set
			{
				SetConnectionString(value);
			}
		}

		[DefaultValue(((short)0x0001))]
		[Browsable(true)]
		public TCursorLocation CursorLocation
		{
			get
			{
				return GetCursorLocation();
			}
			set
			{
				SetCursorLocation(value);
			}
		}

		[DefaultValue(((short)0x0002))]
		[Browsable(true)]
		public TCursorType CursorType
		{
			get
			{
				return GetCursorType();
			}
			set
			{
				SetCursorType(value);
			}
		}

		[DefaultValue(((short)0))]
		[Browsable(true)]
		public TExecuteOptions ExecuteOptions
		{
			get
			{
				return GetExecuteOptions();
			}
			set
			{
				SetExecuteOptions(value);
			}
		}

		[Browsable(true)]
		public new string Filter { get { return base.Filter; } set { base.Filter = value; } }

		[DefaultValue(((short)0))]
		[Browsable(true)]
		public new bool Filtered { get { return base.Filtered; } set { base.Filtered = value; } }

		[Browsable(true)]
		[DefaultValue(((short)0x0003))]
		public TADOLockType LockType
		{
			get
			{
				return GetLockType();
			}
			set
			{
				SetLockType(value);
			}
		}

		[DefaultValue(((short)0))]
		[Browsable(true)]
		public TMarshalOption MarshalOptions
		{
			get
			{
				return GetMarshalOptions();
			}
			set
			{
				SetMarshalOptions(value);
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public int MaxRecords
		{
			get
			{
				return GetMaxRecords();
			}
			set
			{
				SetMaxRecords(value);
			}
		}

		/// <summary>
		/// These accessors only republish the base events; Synchronized locks on this instance for
		/// each get and set.
		/// </summary>
		public new TDataSetNotifyEvent BeforeOpen { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeOpen; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeOpen = value; } }

		public new TDataSetNotifyEvent AfterOpen { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterOpen; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterOpen = value; } }

		public new TDataSetNotifyEvent BeforeClose { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeClose; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeClose = value; } }

		public new TDataSetNotifyEvent AfterClose { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterClose; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterClose = value; } }

		public new TDataSetNotifyEvent BeforeInsert { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeInsert; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeInsert = value; } }

		public new TDataSetNotifyEvent AfterInsert { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterInsert; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterInsert = value; } }

		public new TDataSetNotifyEvent BeforeEdit { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeEdit; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeEdit = value; } }

		public new TDataSetNotifyEvent AfterEdit { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterEdit; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterEdit = value; } }

		public new TDataSetNotifyEvent BeforePost { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforePost; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforePost = value; } }

		public new TDataSetNotifyEvent AfterPost { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterPost; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterPost = value; } }

		public new TDataSetNotifyEvent BeforeCancel { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeCancel; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeCancel = value; } }

		public new TDataSetNotifyEvent AfterCancel { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterCancel; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterCancel = value; } }

		public new TDataSetNotifyEvent BeforeDelete { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeDelete; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeDelete = value; } }

		public new TDataSetNotifyEvent AfterDelete { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterDelete; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterDelete = value; } }

		public new TDataSetNotifyEvent BeforeScroll { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeScroll; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeScroll = value; } }

		public new TDataSetNotifyEvent AfterScroll { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterScroll; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterScroll = value; } }

		public new TDataSetNotifyEvent BeforeRefresh { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.BeforeRefresh; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.BeforeRefresh = value; } }

		public new TDataSetNotifyEvent AfterRefresh { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.AfterRefresh; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.AfterRefresh = value; } }

		public new TDataSetNotifyEvent OnCalcFields { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.OnCalcFields; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.OnCalcFields = value; } }

		public new TDataSetErrorEvent OnDeleteError { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.OnDeleteError; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.OnDeleteError = value; } }

		public new TDataSetErrorEvent OnEditError { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.OnEditError; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.OnEditError = value; } }

		public new TFilterRecordEvent OnFilterRecord { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.OnFilterRecord; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.OnFilterRecord = value; } }

		public new TDataSetNotifyEvent OnNewRecord { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.OnNewRecord; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.OnNewRecord = value; } }

		public new TDataSetErrorEvent OnPostError { [MethodImpl(MethodImplOptions.Synchronized)] get { return base.OnPostError; } [MethodImpl(MethodImplOptions.Synchronized)] set { base.OnPostError = value; } }

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TWillChangeFieldEvent get_OnWillChangeField()
		{
			return FOnWillChangeField;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnWillChangeField(TWillChangeFieldEvent Value)
		{
			FOnWillChangeField = Value;
		}

		/// <summary>
		/// Add replaces any existing handler instead of combining them, and remove clears the
		/// handler only when the same delegate is passed. The other events below follow the same
		/// pattern.
		/// </summary>
		public event TWillChangeFieldEvent OnWillChangeField
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnWillChangeField(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnWillChangeField() == (object)value)
				{
					set_OnWillChangeField(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFieldChangeCompleteEvent get_OnFieldChangeComplete()
		{
			return FOnFieldChangeComplete;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFieldChangeComplete(TFieldChangeCompleteEvent Value)
		{
			FOnFieldChangeComplete = Value;
		}

		public event TFieldChangeCompleteEvent OnFieldChangeComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnFieldChangeComplete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFieldChangeComplete() == (object)value)
				{
					set_OnFieldChangeComplete(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TWillChangeRecordEvent get_OnWillChangeRecord()
		{
			return FOnWillChangeRecord;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnWillChangeRecord(TWillChangeRecordEvent Value)
		{
			FOnWillChangeRecord = Value;
		}

		public event TWillChangeRecordEvent OnWillChangeRecord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnWillChangeRecord(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnWillChangeRecord() == (object)value)
				{
					set_OnWillChangeRecord(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRecordChangeCompleteEvent get_OnRecordChangeComplete()
		{
			return FOnRecordChangeComplete;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRecordChangeComplete(TRecordChangeCompleteEvent Value)
		{
			FOnRecordChangeComplete = Value;
		}

		public event TRecordChangeCompleteEvent OnRecordChangeComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRecordChangeComplete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnRecordChangeComplete() == (object)value)
				{
					set_OnRecordChangeComplete(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRecordsetReasonEvent get_OnWillChangeRecordset()
		{
			return FOnWillChangeRecordset;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnWillChangeRecordset(TRecordsetReasonEvent Value)
		{
			FOnWillChangeRecordset = Value;
		}

		public event TRecordsetReasonEvent OnWillChangeRecordset
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnWillChangeRecordset(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnWillChangeRecordset() == (object)value)
				{
					set_OnWillChangeRecordset(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRecordsetErrorEvent get_OnRecordsetChangeComplete()
		{
			return FOnRecordsetChangeComplete;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRecordsetChangeComplete(TRecordsetErrorEvent Value)
		{
			FOnRecordsetChangeComplete = Value;
		}

		public event TRecordsetErrorEvent OnRecordsetChangeComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRecordsetChangeComplete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnRecordsetChangeComplete() == (object)value)
				{
					set_OnRecordsetChangeComplete(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRecordsetReasonEvent get_OnWillMove()
		{
			return FOnWillMove;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnWillMove(TRecordsetReasonEvent Value)
		{
			FOnWillMove = Value;
		}

		public event TRecordsetReasonEvent OnWillMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnWillMove(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnWillMove() == (object)value)
				{
					set_OnWillMove(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRecordsetErrorEvent get_OnMoveComplete()
		{
			return FOnMoveComplete;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMoveComplete(TRecordsetErrorEvent Value)
		{
			FOnMoveComplete = Value;
		}

		public event TRecordsetErrorEvent OnMoveComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMoveComplete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnMoveComplete() == (object)value)
				{
					set_OnMoveComplete(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndOfRecordsetEvent get_OnEndOfRecordset()
		{
			return FOnEndOfRecordset;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndOfRecordset(TEndOfRecordsetEvent Value)
		{
			FOnEndOfRecordset = Value;
		}

		public event TEndOfRecordsetEvent OnEndOfRecordset
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnEndOfRecordset(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnEndOfRecordset() == (object)value)
				{
					set_OnEndOfRecordset(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRecordsetEvent get_OnFetchComplete()
		{
			return FOnFetchComplete;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFetchComplete(TRecordsetEvent Value)
		{
			FOnFetchComplete = Value;
		}

		public event TRecordsetEvent OnFetchComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnFetchComplete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFetchComplete() == (object)value)
				{
					set_OnFetchComplete(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFetchProgressEvent get_OnFetchProgress()
		{
			return FOnFetchProgress;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFetchProgress(TFetchProgressEvent Value)
		{
			FOnFetchProgress = Value;
		}

		public event TFetchProgressEvent OnFetchProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnFetchProgress(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFetchProgress() == (object)value)
				{
					set_OnFetchProgress(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRecordsetCreate get_OnRecordsetCreate()
		{
			return FOnRecordsetCreate;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRecordsetCreate(TRecordsetCreate Value)
		{
			FOnRecordsetCreate = Value;
		}

		public event TRecordsetCreate OnRecordsetCreate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRecordsetCreate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnRecordsetCreate() == (object)value)
				{
					set_OnRecordsetCreate(null);
				}
			}
		}

		/// <summary>
		/// Asynchronous execute or fetch options require a TADOConnection component. Ordinary
		/// commands open through the command object, which is initialized with the master fields.
		/// File and table-direct sources are opened as text, over the connection object or
		/// connection string.
		/// </summary>
		private static void InitializeSource(ref OpenCursorFrame Frame, [In] TCustomADODataSet Self)
		{
			if ((Self.Connection == null) && ((Self.ExecuteOptions & (TExecuteOptions.eoAsyncExecute | TExecuteOptions.eoAsyncFetch | TExecuteOptions.eoAsyncFetchNonBlocking)) != 0))
			{
				DatabaseError(SConnectionRequired, null);
			}
			Self.FConnectionChanged = false;
			Frame.ActiveConnection = EmptyParam;
			TCommandType CommandType = Self.CommandType;
			if ((CommandType != TCommandType.cmdFile) && (CommandType != TCommandType.cmdTableDirect))
			{
				Self.SetConnectionFlag(1, true);
				Self.Command.Initialize(true);
				InitializeMasterFields(Self);
				Frame.Source = Self.Command.CommandObject;
			}
			else
			{
				if (Self.Connection != null)
				{
					Self.Connection.Open();
					Frame.ActiveConnection = Self.Connection.ConnectionObject;
				}
				else if (!string.IsNullOrEmpty(Self.ConnectionString))
				{
					Frame.ActiveConnection = Self.ConnectionString;
				}
				Self.Command.CheckCommandText();
				Frame.Source = Self.CommandText;
			}
		}

		/// <summary>
		/// Creates the recordset COM object from the class id given here, then applies the cached
		/// location, cache size, max records and index before it is opened.
		/// </summary>
		private static void CreateRecordset(ref OpenCursorFrame Frame, [In] TCustomADODataSet Self)
		{
			Self.FRecordsetObject = (_Recordset)CreateADOObject(new System.Guid("{00000535-0000-0010-8000-00AA006D2EA4}"));
			Self.Recordset.CursorLocation = CursorLocationValues[(int)Self.FCursorLocation];
			Self.Recordset.CacheSize = Self.FCacheSize;
			Self.Recordset.MaxRecords = Self.FMaxRecords;
			if (!string.IsNullOrEmpty(Self.FIndexName))
			{
				Self.Recordset.Index = Self.FIndexName;
				Self.RefreshIndexFields();
			}
			Self.EnableEvents();
			// Before OnRecordsetCreate runs, the recordset is attached to a connection: the one in
			// Frame if it is a dispatch object, otherwise the command's active connection if there
			// is one.
			if (Self.FOnRecordsetCreate != null)
			{
				if (VarType(Frame.ActiveConnection) == varDispatch)
				{
					Self.Recordset.set_ActiveConnection(Frame.ActiveConnection);
				}
				else if (Self.Command.CommandObject.get_ActiveConnection() != null)
				{
					Self.Recordset.set_ActiveConnection(Self.Command.CommandObject.get_ActiveConnection());
				}
				Self.FOnRecordsetCreate.Invoke(Self, Self.FRecordsetObject);
			}
		}

		/// <summary>
		/// Each column gets a status word at Offset, its length four bytes later and its value at
		/// Offset + 8. Wide strings double the column size to bytes, except uint.MaxValue, which
		/// would overflow when shifted.
		/// </summary>
		private static void InitializeBinding(ref DBBINDING Binding, [In] DBCOLUMNINFO ColInfo, ref uint Offset)
		{
			Binding = default(DBBINDING);
			Binding.dwPart = DBPART_VALUE | DBPART_LENGTH | DBPART_STATUS;
			Binding.iOrdinal = ColInfo.iOrdinal;
			Binding.wType = ColInfo.wType;
			Binding.obStatus = Offset;
			Binding.obLength = Offset + 4;
			Binding.obValue = Offset + 8;
			if (Binding.wType == DBTYPE_WSTR && ColInfo.ulColumnSize != uint.MaxValue)
			{
				Binding.cbMaxLen = ColInfo.ulColumnSize << 1;
			}
			else
			{
				Binding.cbMaxLen = ColInfo.ulColumnSize;
			}
			// Advances by the 8-byte header plus the value, rounded up to a multiple of 8. A
			// 20-byte value gives (20 + 15) & ~7 = 32, that is 8 + 20 = 28 rounded to 32.
			Offset = Offset + ((Binding.cbMaxLen + 15) & ~7u);
		}

		/// <summary>
		/// Asks the rowset for its column info, binds each column in turn through InitializeBinding
		/// and creates a row accessor over all of them. The final offset is the row buffer size.
		/// The provider's column array and string buffer are freed in the finally block, even when
		/// creation fails.
		/// </summary>
		private static void CreateAccessor([In] TCustomADODataSet Self)
		{
			uint I;
			uint Count;
			uint Offset;
			IntPtr StringsBuffer;
			IntPtr ColumnInfoPtr;
			DBCOLUMNINFO[] ColumnInfo = new DBCOLUMNINFO[4097];
			Count = 0;
			StringsBuffer = IntPtr.Zero;
			IColumnsInfo ColumnsInfo = (IColumnsInfo)(object)Self.FRowset;
			OleCheck(ColumnsInfo.GetColumnInfo(ref Count, out ColumnInfoPtr, out StringsBuffer));
			try
			{
				Offset = 0;
				// The column info is copied into a fixed array of 4097 entries; bindings are then
				// built only for the first Count.
				Array.Copy(NativeBufToArray(ColumnInfoPtr, ColumnInfo) as DBCOLUMNINFO[], ColumnInfo, 4097);
				DBBINDING[] Bindings = new DBBINDING[(int)Count];
				for (I = 0; I < Count; I++)
				{
					InitializeBinding(ref Bindings[I], ColumnInfo[I], ref Offset);
				}
				OleCheck(Self.FAccessor.CreateAccessor(DBACCESSOR_ROWDATA, Count, Bindings, Offset, ref Self.FHAccessor, IntPtr.Zero));
				Self.FOleRecBufSize = (int)Offset;
			}
			finally
			{
				GlobalMalloc.Free(StringsBuffer);
				GlobalMalloc.Free(ColumnInfoPtr);
			}
		}

		/// <summary>
		/// With an ancestor, the data is stored only when it differs from the ancestor's. Without
		/// one, it is stored only when it is not empty.
		/// </summary>
		private static bool DesignerDataStored([In] TCustomADODataSet Self, [In] ref DefinePropertiesFrame Frame)
		{
			bool Result;
			if (Frame.Filer.Ancestor != null)
			{
				Result = (((Frame.Filer.Ancestor as TCustomADODataSet).DesignerData ?? "") != (Self.DesignerData ?? ""));
			}
			else
			{
				Result = !string.IsNullOrEmpty(Self.DesignerData);
			}
			return Result;
		}

		/// <summary>
		/// Converts the slot's variant into the buffer format of the field type. Strings are copied
		/// with a terminating zero, as narrow or wide characters. A byte variant is widened for
		/// small integer and word fields.
		/// </summary>
		private static void CopyFieldValue([In] TCustomADODataSet Self, [In] ref GetFieldDataFrame Frame)
		{
			object V;
			byte[] pData;
			IntPtr TempData;
			decimal Currency;
			switch (Frame.Field.DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftGuid:
					pData = BytesOf(Marshal.PtrToStringBSTR(Frame.LData.bStrVal) + "\0");
					Marshal.Copy(pData, 0, Frame.Buffer, pData == null ? 0 : pData.Length);
					break;
				case TFieldType.ftWideString:
					pData = WideBytesOf(Marshal.PtrToStringBSTR(Frame.LData.bStrVal) + "\0");
					Marshal.Copy(pData, 0, Frame.Buffer, pData == null ? 0 : pData.Length);
					break;
				case TFieldType.ftSmallint:
					if (Frame.LData.VT == VT_UI1)
					{
						Marshal.WriteInt16(Frame.Buffer, (short)Frame.LData.bVal);
					}
					else
					{
						Marshal.WriteInt16(Frame.Buffer, Frame.LData.iVal);
					}
					break;
				case TFieldType.ftWord:
					if (Frame.LData.VT == VT_UI1)
					{
						Marshal.WriteInt16(Frame.Buffer, (short)Frame.LData.bVal);
					}
					else
					{
						Marshal.WriteInt16(Frame.Buffer, (short)Frame.LData.uiVal);
					}
					break;
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc:
					Marshal.WriteInt32(Frame.Buffer, Frame.LData.lVal);
					break;
				case TFieldType.ftFloat:
				case TFieldType.ftCurrency:
					if (Frame.LData.VT == VT_R8)
					{
						Marshal.WriteInt64(Frame.Buffer, Frame.LData.dblVal);
					}
					else
					{
						Marshal.WriteInt64(Frame.Buffer, BitConverter.DoubleToInt64Bits((double)Frame.LData.fltVal));
					}
					break;
				// A BCD field is read as OLE currency, scaled by 10,000, so 12.34 becomes 123400.
				// In native format it then goes through DataConvert via a temporary 8-byte buffer
				// that is always freed.
				case TFieldType.ftBCD:
					if (Frame.LData.VT == VT_CY)
					{
						if (Frame.NativeFormat)
						{
							TempData = Marshal.AllocHGlobal(8);
							try
							{
								Marshal.WriteInt64(TempData, Frame.LData.cyVal);
								Self.DataConvert(Frame.Field, TempData, Frame.Buffer, true);
							}
							finally
							{
								Marshal.FreeHGlobal(TempData);
							}
						}
						else
						{
							Marshal.WriteInt64(Frame.Buffer, Frame.LData.cyVal);
						}
					}
					else
					{
						V = Marshal.GetObjectForNativeVariant(Frame.DataPtr);
						if (V is decimal)
						{
							Currency = (decimal)V;
						}
						else
						{
							Currency = Convert.ToDecimal(V);
						}
						if (Frame.NativeFormat)
						{
							TempData = Marshal.AllocHGlobal(8);
							try
							{
								Marshal.WriteInt64(TempData, decimal.ToOACurrency(Currency));
								Self.DataConvert(Frame.Field, TempData, Frame.Buffer, true);
							}
							finally
							{
								Marshal.FreeHGlobal(TempData);
							}
						}
						else
						{
							Marshal.WriteInt64(Frame.Buffer, decimal.ToOACurrency(Currency));
						}
					}
					break;
				case TFieldType.ftBoolean:
					Marshal.WriteInt16(Frame.Buffer, (short)(ushort)(int)Frame.LData.vBool);
					break;
				case TFieldType.ftDate:
				case TFieldType.ftTime:
				case TFieldType.ftDateTime:
					if (Frame.NativeFormat)
					{
						TempData = Marshal.AllocHGlobal(8);
						try
						{
							Marshal.WriteInt64(TempData, Frame.LData.vDate);
							Self.DataConvert(Frame.Field, TempData, Frame.Buffer, true);
						}
						finally
						{
							Marshal.FreeHGlobal(TempData);
						}
					}
					else
					{
						Marshal.WriteInt64(Frame.Buffer, Frame.LData.vDate);
					}
					break;
				// In native format, byte arrays are converted from the locked safe array data and
				// unlocked afterwards. Otherwise the bytes are copied straight into the buffer.
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
					if (Frame.NativeFormat)
					{
						SafeArrayCheck(SafeArrayAccessData(Frame.LData.pArray, out TempData));
						try
						{
							Self.DataConvert(Frame.Field, TempData, Frame.Buffer, true);
						}
						finally
						{
							SafeArrayCheck(SafeArrayUnaccessData(Frame.LData.pArray));
						}
					}
					else
					{
						pData = Marshal.GetObjectForNativeVariant(Frame.DataPtr) as byte[];
						Marshal.Copy(pData, 0, Frame.Buffer, pData == null ? 0 : pData.Length);
					}
					break;
				case TFieldType.ftLargeint:
					Marshal.WriteInt64(Frame.Buffer, Frame.LData.int64Val);
					break;
				// Blob, memo and variant types receive the whole variant struct rather than
				// converted data.
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
				case TFieldType.ftGraphic:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftParadoxOle:
				case TFieldType.ftDBaseOle:
				case TFieldType.ftTypedBinary:
				case TFieldType.ftVariant:
					Marshal.StructureToPtr(Frame.LData, Frame.Buffer, false);
					break;
				// Any other field type raises SUsupportedFieldType with the type name and field.
				default:
					DatabaseErrorFmt(SUsupportedFieldType, new object[] { FieldTypeNames[(int)Frame.Field.DataType], Frame.Field.DisplayName }, null);
					break;
			}
		}

		/// <summary>
		/// Stores the new checksum, then refills every buffer from the recordset, so slots filled
		/// under the old layout are replaced.
		/// </summary>
		private static void ResetFieldListCheckSum([In] TCustomADODataSet Self)
		{
			Self.Reserved = FieldListCheckSum(Self);
			Self.UpdateCursorPos();
			Self.Resync(new TResyncMode());
		}

		/// <summary>
		/// Each modified field's slot is read from the active buffer. It is written to the
		/// recordset only if it was actually set, meaning not VT_EMPTY, and the column is
		/// updatable.
		/// </summary>
		private static unsafe void UpdateRecordsetFields([In] TCustomADODataSet Self)
		{
			IntPtr Data;
			try
			{
				for (int I = 0; I <= Self.FModifiedFields.Count - 1; I++)
				{
					TField Field = Self.FModifiedFields[I] as TField;
					IntPtr Buffer = Self.ActiveBuffer();
					Data = new IntPtr(Buffer.ToInt32() + sizeof(TADORecInfo) + (Field.Index * sizeof(TOleVarData)));
					TOleVarData OleVarData = (TOleVarData)Marshal.PtrToStructure(Data, typeof(TOleVarData));
					if ((OleVarData.VT != VT_EMPTY) && ((Self.Recordset.Fields[(object)(Field.FieldNo - 1)].Attributes & (adFldUnknownUpdatable | adFldUpdatable)) != 0))
					{
						Self.Recordset.Fields[(object)(Field.FieldNo - 1)].Value = OleVarData;
					}
				}
				// Update is called only while the recordset is in an edit mode. The lock clone is
				// released afterwards.
				if (Self.Recordset.EditMode != adEditNone)
				{
					Self.Recordset.Update(EmptyParam, EmptyParam);
				}
				Self.ReleaseLock();
			}
			catch (Exception)
			{
				Self.CursorPosChanged();
				Self.Recordset.CancelUpdate();
				throw;
			}
		}

		/// <summary>
		/// Reassigning the current bookmark resettles the cursor after the post. If it ends at BOF
		/// or EOF, it steps back when possible and the dataset rereads its position. Errors only
		/// mark the position stale.
		/// </summary>
		private static void RestoreCursorAfterPost([In] TCustomADODataSet Self)
		{
			if (Self.BookmarkSize > 0)
			{
				try
				{
					Self.Recordset.Bookmark = Self.Recordset.Bookmark;
					if ((Self.Recordset.EOF != 0 || Self.Recordset.BOF != 0))
					{
						if ((Self.Recordset.BOF == 0) && (Self.Recordset.Supports(adMovePrevious) != 0))
						{
							Self.Recordset.MovePrevious();
						}
						Self.CursorPosChanged();
						Self.UpdateCursorPos();
					}
				}
				catch (Exception)
				{
					Self.CursorPosChanged();
				}
			}
		}

		/// <summary>
		/// Returns the first index that has the requested option bit, 1 &lt;&lt; IdxType, and whose
		/// fields all exist in the dataset. Indexes with missing fields are skipped.
		/// </summary>
		private static TIndexDef FindIndexByType([In] TCustomADODataSet Self, TIndexOption IdxType)
		{
			int I;
			TIndexDef Result = null;
			for (I = 0; I <= Self.IndexDefs.Count - 1; I++)
			{
				if (((int)Self.IndexDefs[I].Options & (1 << (int)IdxType)) != 0)
				{
					try
					{
						Result = Self.IndexDefs[I];
						Self.GetFieldList(null, Result.Fields);
					}
					catch (Exception)
					{
						Result = null;
						continue;
					}
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Any failure to reach the object context counts as not being in a transaction.
		/// </summary>
		private static bool InObjectContextTransaction()
		{
			bool Result = false;
			try
			{
				IObjectContext ObjectContext = GetObjectContext();
				if (ObjectContext != null)
				{
					Result = (int)ObjectContext.IsInTransaction() != 0;
				}
			}
			catch (Exception)
			{
			}
			return Result;
		}

		/// <summary>
		/// Opens the dataset, then builds one criterion per parameter against the field of the same
		/// name, joined with " AND ". The result becomes the text filter, and the dataset moves to
		/// the first row.
		/// </summary>
		private static void SetTableParamsFilter([In] ref PSSetParamsFrame Frame, [In] TCustomADODataSet Self)
		{
			Self.Open();
			int I;
			string s = "";
			for (I = 0; I <= Frame.AParams.Count - 1; I++)
			{
				string Condition = GetFilterStr(Self.FieldByName(Frame.AParams[I].Name), Frame.AParams[I].Value, false);
				if (s != "")
				{
					s = s + (" AND " + Condition);
				}
				else
				{
					s = Condition;
				}
			}
			Self.ActivateTextFilter(s);
			Self.First();
		}

		/// <summary>
		/// Adds the named field to List if DataSet has it, and reports whether it did.
		/// </summary>
		private static bool AddParamField([In] string FieldName, TDataSet DataSet, TList List)
		{
			TField Field = DataSet.FindField(FieldName);
			if (Field != null)
			{
				List.Add(Field);
			}
			return (Field != null);
		}
	}
}
