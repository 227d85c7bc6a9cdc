/*
 * Implements a dataset over a native BDE cursor handle. It opens and closes the cursor, builds
 * field definitions from native field descriptors, and moves through records. It reads and writes
 * field values in unmanaged record buffers and manages filters, key ranges, block reads and cached
 * (delayed) updates. Each record buffer is laid out by InitBufferPointers as the native record,
 * then calculated-field bytes, then a blob cache of GCHandle pointers, then a record-info block,
 * then the bookmark; many members read or write at these offsets. Key buffers share a small header
 * (modified byte, exclusive byte, 32-bit field count at offset 2) followed by a native record
 * image, and the dsSetKey state routes field writes into the current one. InternalOpen builds its
 * layers in a fixed order, and InternalClose and SetCachedUpdates unwind them in reverse.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.DBTables")]
	public partial class TBDEDataSet : global::Elrevia.Vcl.TDataSet
	{
		/// <summary>
		/// Native cursor handle; zero means no cursor is open. The delayed-update, constraint-layer
		/// and index-switch calls take it by reference and may replace it.
		/// </summary>
		internal nint FHandle;
		internal nint FStmtHandle;
		/// <summary>
		/// Record properties filled by the last GetRecord fetch; its physical or sequence number
		/// becomes the buffer's record number.
		/// </summary>
		internal global::Elrevia.Vcl.RECProps FRecProps;
		internal nint FLocale;
		/// <summary>
		/// Handles of the registered expression filter (priority 0) and OnFilterRecord function
		/// filter (priority 1); zero means none is registered.
		/// </summary>
		internal nint FExprFilter;
		internal nint FFuncFilter;
		/// <summary>
		/// Holds the delegate handed to the native function filter, so it stays referenced for as
		/// long as this dataset is.
		/// </summary>
		internal global::Elrevia.Vcl.pfGENFilter FFuncFilterDelegate;
		/// <summary>
		/// Record buffer being tested by RecordFilter or filled by LocateRecord; GetActiveRecBuf
		/// returns it in dsFilter state.
		/// </summary>
		internal nint FFilterBuffer;
		/// <summary>
		/// 1-based field numbers of the current index's key fields, in key order, filled by
		/// GetIndexInfo; only the first FIndexFieldCount entries count.
		/// </summary>
		internal ushort[] FIndexFieldMap;
		/// <summary>
		/// True when the current index is an expression index, in which case GetIndexInfo leaves
		/// the field map and count untouched.
		/// </summary>
		internal bool FExpIndex;
		internal bool FCaseInsIndex;
		internal bool FCachedUpdates;
		/// <summary>
		/// Keeps the cached-update callback delegate referenced while the native layer can call it.
		/// </summary>
		internal global::Elrevia.Vcl.TBDECallbackEvent FCachedUpdateCBDelegate;
		/// <summary>
		/// While set, dsOldValue and dsNewValue read from the cached-update callback buffers
		/// instead of the active or refetched record.
		/// </summary>
		internal bool FInUpdateCallback;
		internal bool FCanModify;
		internal bool FCacheBlobs;
		internal ushort FKeySize;
		/// <summary>
		/// Old and new record buffers used by the cached-update callback and by GetOldRecord;
		/// allocated by AllocCachedUpdateBuffers.
		/// </summary>
		internal global::Elrevia.Vcl.DELAYUPDCbDesc FUpdateCBBuf;
		internal global::Elrevia.Vcl.TBDECallback FUpdateCallback;
		/// <summary>
		/// Key buffers indexed by TKeyIndex. As used here, slots 1 and 2 hold the pending range
		/// start and end, slots 3 and 4 the range last applied, and slot 5 a saved copy for
		/// cancelling dsSetKey.
		/// </summary>
		internal nint[] FKeyBuffers;
		/// <summary>
		/// Key buffer currently edited in dsSetKey; it always points at one of the FKeyBuffers
		/// slots.
		/// </summary>
		internal nint FKeyBuffer;
		/// <summary>
		/// Chooses how GetRecord numbers records: rnDbase uses physical numbers, rnParadox sequence
		/// numbers, anything else stores -1.
		/// </summary>
		internal global::Elrevia.Vcl.TRecNoStatus FRecNoStatus;
		internal int FIndexFieldCount;
		/// <summary>
		/// Nesting depth of DisableConstraints calls; constraints are switched back on only when it
		/// returns to zero.
		/// </summary>
		internal int FConstDisableCount;
		/// <summary>
		/// Native record size from the cursor properties; the offsets below are computed from it.
		/// </summary>
		internal ushort FRecordSize;
		/// <summary>
		/// Offsets inside each record buffer, set by InitBufferPointers; FRecBufSize is the total
		/// size every record buffer is allocated with.
		/// </summary>
		internal ushort FBookmarkOfs;
		internal ushort FRecInfoOfs;
		internal ushort FBlobCacheOfs;
		internal ushort FRecBufSize;
		/// <summary>
		/// True when InternalOpen started a constraint layer on the cursor, which must be ended
		/// before the handle changes.
		/// </summary>
		internal bool FConstraintLayer;
		internal global::Elrevia.Vcl.pfDataSourcesCallback FConstraintCBDelegate;
		/// <summary>
		/// Block-read state: FBlockBufSize is the capacity in records, FBlockBufCount the records
		/// in the last block, FBlockBufOfs the current record within it, FBlockReadCount the
		/// running total.
		/// </summary>
		internal int FBlockBufSize;
		internal int FBlockBufOfs;
		internal int FBlockBufCount;
		internal int FBlockReadCount;
		/// <summary>
		/// Sum of the parent's bookmark bytes seen by the last SyncWithParentPosition; 0 forces a
		/// restart at the first record.
		/// </summary>
		internal int FLastParentPos;
		internal nint FBlockReadBuf;
		/// <summary>
		/// Parent dataset used by SyncWithParentPosition; cleared by CloseCursor.
		/// </summary>
		internal global::Elrevia.Vcl.TBDEDataSet FParentDataSet;
		internal global::Elrevia.Vcl.TUpdateErrorEvent FOnUpdateError;
		internal global::Elrevia.Vcl.TUpdateRecordEvent FOnUpdateRecord;
		/// <summary>
		/// Releases every blob cached in Buffer, one GCHandle pointer per blob field, and zeroes
		/// each slot so later reads refetch from the cursor. Does nothing when blob caching is off.
		/// Called whenever a buffer is about to hold another record or be freed.
		/// </summary>
		internal unsafe void ClearBlobCache(nint Buffer)
		{
			if (this.FCacheBlobs)
			{
				int i = 0;
				int j = this.BlobFieldCount - 1;
				int slot = i;
				if (j >= slot)
				{
					j++;
					do
					{
						// Slots are pointer-sized; with 8-byte pointers slot 2 sits at
						// FBlobCacheOfs + 16.
						int offset = slot * sizeof(nint);
						nint handlePtr = global::System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer, (int)this.FBlobCacheOfs + offset);
						if (handlePtr != (nint)global::System.IntPtr.Zero)
						{
							// The slot holds a GCHandle converted to a pointer, so it is converted
							// back before it can be freed.
							global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)handlePtr;
							if (gCHandle.IsAllocated)
							{
								gCHandle.Free();
							}
							// The slot is zeroed even when the handle was already released, so
							// later checks see it as empty.
							global::System.Runtime.InteropServices.Marshal.WriteIntPtr(Buffer, (int)this.FBlobCacheOfs + offset, global::System.IntPtr.Zero);
						}
						slot++;
					}
					while (slot != j);
				}
			}
		}
		/// <summary>
		/// Zeroes every blob slot of a freshly allocated buffer so ClearBlobCache and the blob
		/// getters see empty slots rather than whatever the allocation held.
		/// </summary>
		internal unsafe void InitBlobCache(nint Buffer)
		{
			if (this.FCacheBlobs)
			{
				int i = 0;
				int j = this.BlobFieldCount - 1;
				int slot = i;
				if (j >= slot)
				{
					j++;
					do
					{
						global::System.Runtime.InteropServices.Marshal.WriteIntPtr(Buffer, (int)this.FBlobCacheOfs + slot * sizeof(nint), global::System.IntPtr.Zero);
						slot++;
					}
					while (slot != j);
				}
			}
		}
		/// <summary>
		/// Picks the buffer that field reads and writes act on for the current state, stores it in
		/// RecBuf and returns whether it is non-zero. dsBrowse on an empty dataset and states not
		/// listed give zero and false.
		/// </summary>
		internal bool GetActiveRecBuf(ref nint RecBuf)
		{
			switch (this.State)
			{
			case global::Elrevia.Vcl.TDataSetState.dsBlockRead:
				// In block-read mode the record is the FBlockBufOfs-th fixed-size record of the
				// block: offset 3 with a 200-byte record starts 600 bytes in.
				RecBuf = (global::System.IntPtr)((int)(global::System.IntPtr)this.FBlockReadBuf + this.FBlockBufOfs * (int)this.FRecordSize);
				break;
			case global::Elrevia.Vcl.TDataSetState.dsBrowse:
				if (this.IsEmpty())
				{
					RecBuf = global::System.IntPtr.Zero;
				}
				else
				{
					RecBuf = this.ActiveBuffer();
				}
				break;
			case global::Elrevia.Vcl.TDataSetState.dsEdit:
			case global::Elrevia.Vcl.TDataSetState.dsInsert:
				RecBuf = this.ActiveBuffer();
				break;
			case global::Elrevia.Vcl.TDataSetState.dsSetKey:
				// The key's record image follows the TKeyBuffer header.
				RecBuf = (global::System.IntPtr)((int)(global::System.IntPtr)this.FKeyBuffer + global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)));
				break;
			case global::Elrevia.Vcl.TDataSetState.dsCalcFields:
				RecBuf = this.CalcBuffer;
				break;
			case global::Elrevia.Vcl.TDataSetState.dsFilter:
				RecBuf = this.FFilterBuffer;
				break;
			case global::Elrevia.Vcl.TDataSetState.dsNewValue:
				// During the cached-update callback the new and old values come from the buffers
				// the callback fills.
				if (this.FInUpdateCallback)
				{
					RecBuf = this.FUpdateCBBuf.pNewRecBuf;
				}
				else
				{
					RecBuf = this.ActiveBuffer();
				}
				break;
			case global::Elrevia.Vcl.TDataSetState.dsOldValue:
				if (this.FInUpdateCallback)
				{
					RecBuf = this.FUpdateCBBuf.pOldRecBuf;
				}
				else
				{
					// Outside the callback, old values are fetched from the cursor into the
					// callback's old-record buffer by GetOldRecord.
					RecBuf = this.GetOldRecord();
				}
				break;
			default:
				RecBuf = global::System.IntPtr.Zero;
				break;
			}
			return RecBuf != (nint)global::System.IntPtr.Zero;
		}
		/// <summary>
		/// Returns the byte array cached for Field in Buffer, or null when the slot is empty or its
		/// handle is no longer allocated. Field.Offset is used as the blob slot index.
		/// </summary>
		internal unsafe byte[] GetBlobData(global::Elrevia.Vcl.TField Field, nint Buffer)
		{
			byte[] blob = null;
			nint handlePtr = global::System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer, (int)this.FBlobCacheOfs + Field.Offset * sizeof(nint));
			if (handlePtr != (nint)global::System.IntPtr.Zero)
			{
				global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)handlePtr;
				if (gCHandle.IsAllocated)
				{
					blob = (gCHandle.Target as byte[]);
				}
			}
			return blob;
		}
		/// <summary>
		/// Size in bytes of the cached blob, 0 when nothing is cached; a default GCHandle reports
		/// not allocated, so an empty slot falls through to 0.
		/// </summary>
		internal unsafe int GetBlobDataSize(global::Elrevia.Vcl.TField Field, nint Buffer)
		{
			int result = 0;
			nint handlePtr = global::System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer, (int)this.FBlobCacheOfs + Field.Offset * sizeof(nint));
			global::System.Runtime.InteropServices.GCHandle gCHandle = default(global::System.Runtime.InteropServices.GCHandle);
			if (handlePtr != (nint)global::System.IntPtr.Zero)
			{
				gCHandle = (global::System.Runtime.InteropServices.GCHandle)handlePtr;
			}
			if (gCHandle.IsAllocated)
			{
				byte[] blob = gCHandle.Target as byte[];
				result = ((blob != null) ? blob.Length : 0);
			}
			return result;
		}
		/// <summary>
		/// Reads the cursor's current record into the callback's old-record buffer and returns that
		/// buffer, or zero when the boolean property cannot be set. The property is switched on
		/// only for the read and always switched off in finally. The cursor is synced to the active
		/// record first so the read targets it.
		/// </summary>
		internal nint GetOldRecord()
		{
			this.UpdateCursorPos();
			nint fUpdateCBBuf_pOldRecBuf;
			if (global::Elrevia.Vcl.Units.DBTables.SetBoolProp(this.Handle, 84213764, true))
			{
				try
				{
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiGetRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, this.FUpdateCBBuf.pOldRecBuf, global::System.IntPtr.Zero));
					fUpdateCBBuf_pOldRecBuf = this.FUpdateCBBuf.pOldRecBuf;
				}
				finally
				{
					global::Elrevia.Vcl.Units.DBTables.SetBoolProp(this.Handle, 84213764, false);
				}
			}
			else
			{
				fUpdateCBBuf_pOldRecBuf = global::System.IntPtr.Zero;
			}
			return fUpdateCBBuf_pOldRecBuf;
		}
		/// <summary>
		/// Computes where the parts after the native record start: calc fields, blob cache, record
		/// info and bookmark. With GetProps it first reloads the bookmark and record sizes from the
		/// cursor, as needed after an index switch or cached-updates toggle. Example: record 100,
		/// calc 20, two blob fields and 8-byte pointers give FBlobCacheOfs 120 and FRecInfoOfs 136;
		/// the bookmark follows TRecInfo and FRecBufSize adds BookmarkSize.
		/// </summary>
		internal unsafe void InitBufferPointers(bool GetProps)
		{
			global::Elrevia.Vcl.CURProps cURProps = default(global::Elrevia.Vcl.CURProps);
			cURProps.__Initialize__();
			if (GetProps)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiGetCursorProps(this.FHandle, out cURProps));
				this.BookmarkSize = (int)cURProps.iBookMarkSize;
				this.FRecordSize = cURProps.iRecBufSize;
			}
			this.FBlobCacheOfs = (ushort)(this.FRecordSize + this.CalcFieldsSize);
			this.FRecInfoOfs = (ushort)(this.FBlobCacheOfs + this.BlobFieldCount * sizeof(nint));
			this.FBookmarkOfs = (ushort)(this.FRecInfoOfs + global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TRecInfo)));
			this.FRecBufSize = (ushort)(this.FBookmarkOfs + this.BookmarkSize);
		}
		/// <summary>
		/// True when Field's blob slot holds any handle pointer; unlike the getters it does not
		/// check that the handle is still allocated.
		/// </summary>
		internal unsafe bool IsBlobDataCached(global::Elrevia.Vcl.TField Field, nint Buffer)
		{
			nint handlePtr = global::System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer, (int)this.FBlobCacheOfs + Field.Offset * sizeof(nint));
			return handlePtr != (nint)global::System.IntPtr.Zero;
		}
		/// <summary>
		/// Native function filter callback: puts the candidate record behind the dsFilter state so
		/// field reads see it, asks OnFilterRecord and returns 1 to keep the record or 0 to skip
		/// it. ulClientData and RecNo are not used.
		/// </summary>
		internal short RecordFilter(int ulClientData, nint RecBuf, int RecNo)
		{
			global::Elrevia.Vcl.TDataSetState tempState = this.SetTempState(global::Elrevia.Vcl.TDataSetState.dsFilter);
			this.FFilterBuffer = RecBuf;
			bool accept = false;
			try
			{
				// Accept starts true, so a handler that leaves it alone keeps the record.
				accept = true;
				this.OnFilterRecord(this, ref accept);
			}
			catch (global::System.Exception)
			{
				// Exceptions go to the application handler so they do not propagate out of the
				// callback; accept keeps whatever value it had when the exception occurred.
				global::Elrevia.Vcl.Units.DBTables.ApplicationHandleException(this);
			}
			// The previous state is restored on both the normal and the exception path, since the
			// catch does not rethrow.
			this.RestoreState(tempState);
			return (short)(accept ? 1 : 0);
		}
		/// <summary>
		/// Replaces the cached blob for Field, but only when Buffer is the active buffer; other
		/// buffers are left untouched. The old handle is freed and a normal GCHandle for Value is
		/// stored, which keeps Value alive until ClearBlobCache or the next SetBlobData frees it.
		/// </summary>
		internal unsafe void SetBlobData(global::Elrevia.Vcl.TField Field, global::System.IntPtr Buffer, byte[] Value)
		{
			if (Buffer == this.ActiveBuffer())
			{
				nint handlePtr = global::System.Runtime.InteropServices.Marshal.ReadIntPtr(Buffer, (int)this.FBlobCacheOfs + Field.Offset * sizeof(nint));
				if (handlePtr != (nint)global::System.IntPtr.Zero)
				{
					global::System.Runtime.InteropServices.GCHandle gCHandle = (global::System.Runtime.InteropServices.GCHandle)handlePtr;
					if (gCHandle.IsAllocated)
					{
						gCHandle.Free();
					}
				}
				global::System.Runtime.InteropServices.Marshal.WriteIntPtr(Buffer, (int)this.FBlobCacheOfs + Field.Offset * sizeof(nint), (nint)global::System.Runtime.InteropServices.GCHandle.Alloc(Value));
			}
		}
		/// <summary>
		/// True when there are table-level constraints or any field reports constraints;
		/// InternalOpen uses it to decide whether to start a constraint layer.
		/// </summary>
		internal bool HasConstraints()
		{
			bool hasConstraints = true;
			if (this.Constraints.Count <= 0)
			{
				int i = 0;
				int j = this.FieldCount - 1;
				int fieldIndex = i;
				if (j >= fieldIndex)
				{
					j++;
					do
					{
						if (this.Fields.get_Fields(fieldIndex).HasConstraints)
						{
							// One field with constraints is enough, so the scan stops at the first
							// one.
							return hasConstraints;
						}
						fieldIndex++;
					}
					while (fieldIndex != j);
				}
				hasConstraints = false;
			}
			return hasConstraints;
		}
		protected internal override bool PSIsSQLSupported()
		{
			return true;
		}
		/// <summary>
		/// After the base reset, forces the cursor to reread its data when a handle exists.
		/// </summary>
		protected internal override void PSReset()
		{
			base.PSReset();
			if (this.Handle != (nint)global::System.IntPtr.Zero)
			{
				global::Elrevia.Vcl.Units.BDE.DbiForceReread(this.Handle);
			}
		}
		/// <summary>
		/// Lets OnUpdateRecord apply a provider delta record. The action starts as uaFail, so the
		/// result is true only when the handler sets uaApplied.
		/// </summary>
		protected internal override bool PSUpdateRecord(global::Elrevia.Vcl.TUpdateKind UpdateKind, global::Elrevia.Vcl.TDataSet Delta)
		{
			bool result = false;
			if (this.get_OnUpdateRecord() != null)
			{
				global::Elrevia.Vcl.TUpdateAction updateAction = global::Elrevia.Vcl.TUpdateAction.uaFail;
				if (this.FOnUpdateRecord != null)
				{
					this.FOnUpdateRecord(Delta, UpdateKind, ref updateAction);
					result = (updateAction == global::Elrevia.Vcl.TUpdateAction.uaApplied);
				}
			}
			return result;
		}
		/// <summary>
		/// Activates each registered filter. If activation returns nonzero, the filter is dropped,
		/// rebuilt from the current Filter text or RecordFilter, and activated again through Check.
		/// Expression filters use priority 0 and function filters priority 1.
		/// </summary>
		protected internal void ActivateFilters()
		{
			if (this.FExprFilter != (nint)global::System.IntPtr.Zero && global::Elrevia.Vcl.Units.BDE.DbiActivateFilter(this.FHandle, this.FExprFilter) != 0)
			{
				global::Elrevia.Vcl.Units.BDE.DbiDropFilter(this.FHandle, this.FExprFilter);
				this.FExprFilter = this.CreateExprFilter(this.Filter, this.FilterOptions, 0);
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiActivateFilter(this.FHandle, this.FExprFilter));
			}
			if (this.FFuncFilter != (nint)global::System.IntPtr.Zero && global::Elrevia.Vcl.Units.BDE.DbiActivateFilter(this.FHandle, this.FFuncFilter) != 0)
			{
				global::Elrevia.Vcl.Units.BDE.DbiDropFilter(this.FHandle, this.FFuncFilter);
				// A fresh delegate is stored before re-registering, so the field always references
				// the one the cursor now calls.
				this.FFuncFilterDelegate = new global::Elrevia.Vcl.pfGENFilter(this.RecordFilter);
				this.FFuncFilter = this.CreateFuncFilter(this.FFuncFilterDelegate, 1);
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiActivateFilter(this.FHandle, this.FFuncFilter));
			}
		}
		/// <summary>
		/// Turns FieldDescs[DescNo] into a new field def in FieldDefs, advancing DescNo past each
		/// descriptor consumed and FieldID past each field number used. ADT and array descriptors
		/// recurse to consume their child descriptors, so one call can consume several entries.
		/// Names are made unique, the native type is mapped to a field type, and size, precision
		/// and attributes come from the descriptor.
		/// </summary>
		protected internal void AddFieldDesc(global::Elrevia.Vcl.FLDDesc[] FieldDescs, ref int DescNo, ref int FieldID, global::Elrevia.Vcl.TBits RequiredFields, global::Elrevia.Vcl.TFieldDefs FieldDefs)
		{
			global::Elrevia.Vcl.FLDDesc fLDDesc = default(global::Elrevia.Vcl.FLDDesc);
			fLDDesc.__Initialize__();
			fLDDesc = FieldDescs[DescNo];
			fLDDesc.EnsureName();
			DescNo++;
			string fieldName = null;
			// The native name is converted with the dataset's locale before uniqueness is checked.
			global::Elrevia.Vcl.Units.DBTables.NativeToAnsi(this.Locale, fLDDesc.szName, ref fieldName);
			int suffix = 0;
			string uniqueName = fieldName;
			// Duplicate names get a numeric suffix: if FieldDefs already holds ID and ID_1, the
			// new def is named ID_2.
			while (FieldDefs.IndexOf(uniqueName) >= 0)
			{
				suffix++;
				uniqueName = global::Elrevia.Vcl.Units.SysUtils.Format("%s_%d", new object[]
				{
					fieldName,
					suffix
				});
			}
			global::Elrevia.Vcl.TFieldType fieldType;
			// Native types outside the mapping table become ftUnknown.
			if (fLDDesc.iFldType < global::Elrevia.Vcl.Units.BDE.MAXLOGFLDTYPES)
			{
				fieldType = global::Elrevia.Vcl.Units.DBTables.DataTypeMap[(int)fLDDesc.iFldType];
			}
			else
			{
				fieldType = global::Elrevia.Vcl.TFieldType.ftUnknown;
			}
			ushort size = 0;
			int precision = 0;
			bool required;
			// RequiredFields is indexed by field number; numbers beyond its size count as not
			// required.
			if (RequiredFields.Size > FieldID)
			{
				required = RequiredFields.get_Bits(FieldID);
			}
			else
			{
				required = false;
			}
			switch (fLDDesc.iFldType)
			{
			case global::Elrevia.Vcl.Units.BDE.fldZSTRING:
			case global::Elrevia.Vcl.Units.BDE.fldBYTES:
			case global::Elrevia.Vcl.Units.BDE.fldVARBYTES:
			case global::Elrevia.Vcl.Units.BDE.fldADT:
			case global::Elrevia.Vcl.Units.BDE.fldARRAY:
			case global::Elrevia.Vcl.Units.BDE.fldREF:
				// Length-based types with zero length cannot be sized, so they are marked unknown.
				if (fLDDesc.iUnits1 == 0)
				{
					fieldType = global::Elrevia.Vcl.TFieldType.ftUnknown;
				}
				else
				{
					size = (ushort)fLDDesc.iUnits1;
				}
				break;
			case global::Elrevia.Vcl.Units.BDE.fldINT16:
			case global::Elrevia.Vcl.Units.BDE.fldUINT16:
				// 16-bit types must report a length of 2, otherwise the field is unknown.
				if (fLDDesc.iLen != 2)
				{
					fieldType = global::Elrevia.Vcl.TFieldType.ftUnknown;
				}
				break;
			case global::Elrevia.Vcl.Units.BDE.fldINT32:
				if (fLDDesc.iSubType == global::Elrevia.Vcl.Units.BDE.fldstAUTOINC)
				{
					fieldType = global::Elrevia.Vcl.TFieldType.ftAutoInc;
					// Auto-increment values come from the table, so the field is not required even
					// when a validity check says so.
					required = false;
				}
				break;
			case global::Elrevia.Vcl.Units.BDE.fldFLOAT:
				if (fLDDesc.iSubType == global::Elrevia.Vcl.Units.BDE.fldstMONEY)
				{
					fieldType = global::Elrevia.Vcl.TFieldType.ftCurrency;
				}
				break;
			case global::Elrevia.Vcl.Units.BDE.fldBCD:
				// For BCD the size is the scale and the precision the digit count: iUnits1 18 and
				// iUnits2 -4 give precision 18 and size 4.
				size = (ushort)global::System.Math.Abs((int)fLDDesc.iUnits2);
				precision = fLDDesc.iUnits1;
				break;
			case global::Elrevia.Vcl.Units.BDE.fldBLOB:
				size = (ushort)fLDDesc.iUnits1;
				// Only subtypes from memo to BFILE are remapped, by their distance from the memo
				// subtype; other blobs keep the type from DataTypeMap.
				if (fLDDesc.iSubType >= global::Elrevia.Vcl.Units.BDE.fldstMEMO && fLDDesc.iSubType <= global::Elrevia.Vcl.Units.BDE.fldstBFILE)
				{
					fieldType = global::Elrevia.Vcl.Units.DBTables.BlobTypeMap[fLDDesc.iSubType - global::Elrevia.Vcl.Units.BDE.fldstMEMO];
				}
				break;
			}
			global::Elrevia.Vcl.TFieldDef tFieldDef = FieldDefs.AddFieldDef();
			tFieldDef.FieldNo = FieldID;
			FieldID++;
			tFieldDef.Name = uniqueName;
			tFieldDef.DataType = fieldType;
			tFieldDef.Size = (int)size;
			tFieldDef.Precision = precision;
			if (required)
			{
				// This assignment replaces the attributes, so it has to come before the read-only
				// and fixed flags are added.
				tFieldDef.Attributes = global::Elrevia.Vcl.TFieldAttributes.faRequired;
			}
			if (fLDDesc.efldrRights == global::Elrevia.Vcl.FLDRights.fldrREADONLY)
			{
				tFieldDef.Attributes = tFieldDef.Attributes | global::Elrevia.Vcl.TFieldAttributes.faReadonly;
			}
			if (fLDDesc.iSubType == global::Elrevia.Vcl.Units.BDE.fldstFIXED)
			{
				tFieldDef.Attributes = tFieldDef.Attributes | global::Elrevia.Vcl.TFieldAttributes.faFixed;
			}
			tFieldDef.InternalCalcField = ((int)fLDDesc.bCalcField != 0);
			switch (fieldType)
			{
			case global::Elrevia.Vcl.TFieldType.ftADT:
			{
				if (fLDDesc.iSubType == global::Elrevia.Vcl.Units.BDE.fldstADTNestedTable)
				{
					tFieldDef.Attributes = tFieldDef.Attributes | global::Elrevia.Vcl.TFieldAttributes.faUnNamed;
				}
				// An ADT's iUnits1 is its child count; each child, with its own children, is read
				// from the following descriptors into ChildDefs.
				for (int i = 0; i < fLDDesc.iUnits1; i++)
				{
					this.AddFieldDesc(FieldDescs, ref DescNo, ref FieldID, RequiredFields, tFieldDef.ChildDefs);
				}
				break;
			}
			case global::Elrevia.Vcl.TFieldType.ftArray:
			{
				// An array is followed by one element descriptor. It is renamed with [0] and
				// parsed into ChildDefs with a copy of the field number, then iUnits2 numbers are
				// reserved for all elements. Example: an array at number 5 with iUnits2 3 parses
				// its element as 6 and leaves FieldID at 9.
				int arrayFieldID = FieldID;
				FieldDescs[DescNo].szName = string.Concat(fLDDesc.szName, "[0]");
				this.AddFieldDesc(FieldDescs, ref DescNo, ref arrayFieldID, RequiredFields, tFieldDef.ChildDefs);
				FieldID += fLDDesc.iUnits2;
				break;
			}
			}
		}
		/// <summary>
		/// With Allocate, gets old and new record buffers of FRecBufSize for the cached-update
		/// callback and records the native record size; otherwise frees whichever buffers are set.
		/// FRecBufSize must already be computed by InitBufferPointers.
		/// </summary>
		protected internal void AllocCachedUpdateBuffers(bool Allocate)
		{
			if (Allocate)
			{
				this.FUpdateCBBuf.pNewRecBuf = global::Elrevia.Vcl.Units.DBTables.BDEBuffers.AllocHGlobal((int)this.FRecBufSize);
				this.FUpdateCBBuf.pOldRecBuf = global::Elrevia.Vcl.Units.DBTables.BDEBuffers.AllocHGlobal((int)this.FRecBufSize);
				this.FUpdateCBBuf.iRecBufSize = this.FRecordSize;
				return;
			}
			if (this.FUpdateCBBuf.pNewRecBuf != (nint)global::System.IntPtr.Zero)
			{
				global::Elrevia.Vcl.Units.DBTables.BDEBuffers.FreeHGlobal(this.FUpdateCBBuf.pNewRecBuf);
			}
			if (this.FUpdateCBBuf.pOldRecBuf != (nint)global::System.IntPtr.Zero)
			{
				global::Elrevia.Vcl.Units.DBTables.BDEBuffers.FreeHGlobal(this.FUpdateCBBuf.pOldRecBuf);
			}
		}
		/// <summary>
		/// Allocates and initializes one key buffer per TKeyIndex value from kiLookup to kiSave,
		/// each a TKeyBuffer header followed by FRecordSize bytes. If any allocation or
		/// initialization throws, all key buffers are freed and the exception rethrown.
		/// </summary>
		protected internal void AllocKeyBuffers()
		{
			try
			{
				global::Elrevia.Vcl.TKeyIndex tKeyIndex = global::Elrevia.Vcl.TKeyIndex.kiLookup;
				do
				{
					ref nint keyBuffer = ref this.FKeyBuffers[(int)tKeyIndex];
					keyBuffer = this.InitKeyBuffer(global::Elrevia.Vcl.Units.DBTables.BDEBuffers.AllocHGlobal(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize));
					tKeyIndex++;
				}
				while (tKeyIndex <= global::Elrevia.Vcl.TKeyIndex.kiSave);
			}
			catch (global::System.Exception)
			{
				this.FreeKeyBuffers();
				throw;
			}
		}
		/// <summary>
		/// Every record buffer has the full FRecBufSize layout, and its blob slots are zeroed
		/// before first use.
		/// </summary>
		protected internal override nint AllocRecordBuffer()
		{
			nint intPtr = global::Elrevia.Vcl.Units.DBTables.BDEBuffers.AllocHGlobal((int)this.FRecBufSize);
			this.InitBlobCache(intPtr);
			return intPtr;
		}
		/// <summary>
		/// Old and new field values and the update record set are only available with cached
		/// updates on.
		/// </summary>
		protected internal void CheckCachedUpdateMode()
		{
			if (!this.CachedUpdates)
			{
				global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Vcl.Units.BDEConst.SNoCachedUpdates, this);
			}
		}
		protected internal void CheckSetKeyMode()
		{
			if (this.State != global::Elrevia.Vcl.TDataSetState.dsSetKey)
			{
				global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Vcl.Units.DBConsts.SNotEditing, this);
			}
		}
		/// <summary>
		/// Zeroes the calculated-field area, which starts right after the native record at
		/// RecordSize and is CalcFieldsSize bytes long; this also clears each calc field's has-data
		/// byte.
		/// </summary>
		protected internal override void ClearCalcFields(nint Buffer)
		{
			int i = 0;
			int j = this.CalcFieldsSize - 1;
			int offset = i;
			if (j >= offset)
			{
				j++;
				do
				{
					global::System.Runtime.InteropServices.Marshal.WriteByte(Buffer, offset + this.RecordSize, 0);
					offset++;
				}
				while (offset != j);
			}
		}
		/// <summary>
		/// Closes through the base class first, then returns to the default session's locale,
		/// destroys the native cursor and drops the parent link.
		/// </summary>
		protected internal override void CloseCursor()
		{
			base.CloseCursor();
			this.SetLocale(global::Elrevia.Vcl.Units.DBTables.DefaultSession().Locale);
			if (this.FHandle != (nint)global::System.IntPtr.Zero)
			{
				this.DestroyHandle();
				this.FHandle = global::System.IntPtr.Zero;
			}
			this.FParentDataSet = null;
		}
		/// <summary>
		/// Frees the native blob opened for Field in the active record.
		/// </summary>
		protected internal override void CloseBlob(global::Elrevia.Vcl.TField Field)
		{
			global::Elrevia.Vcl.Units.BDE.DbiFreeBlob(this.Handle, this.ActiveBuffer(), (ushort)Field.FieldNo);
		}
		/// <summary>
		/// Parses Expr into native filter data and registers it on the cursor without activating
		/// it, returning the filter handle; the parser is freed whether or not registration
		/// succeeds.
		/// </summary>
		protected internal nint CreateExprFilter([global::System.Runtime.InteropServices.In] string Expr, global::Elrevia.Vcl.TFilterOptions Options, int Priority)
		{
			global::Elrevia.Vcl.TExprParser tExprParser = new global::Elrevia.Vcl.TExprParser(this, Expr, Options, default(global::Elrevia.Vcl.TParserOptions), "", null, global::Elrevia.Vcl.Units.DBTables.FldTypeMap);
			nint expiry;
			try
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiAddFilter(this.FHandle, 0, (ushort)Priority, false, tExprParser.FilterData, null, out expiry));
			}
			finally
			{
				tExprParser.Free();
			}
			return expiry;
		}
		/// <summary>
		/// Registers FilterFunc as an inactive native function filter; callers keep the delegate
		/// referenced through FFuncFilterDelegate.
		/// </summary>
		protected internal nint CreateFuncFilter(global::Elrevia.Vcl.pfGENFilter FilterFunc, int Priority)
		{
			nint expiry;
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiAddFilter(this.FHandle, 0, (ushort)Priority, false, null, FilterFunc, out expiry));
			return expiry;
		}
		/// <summary>
		/// The base version opens no cursor, so OpenCursor reports that there is no result set.
		/// </summary>
		protected internal virtual nint CreateHandle()
		{
			return global::System.IntPtr.Zero;
		}
		/// <summary>
		/// Builds an inactive filter that matches Fields against Values, used by LocateRecord when
		/// no key search is possible. One field compares with Values as a whole; several fields
		/// compare each with Values[i] and are chained with AND, so fields A, B give (A = v0) AND
		/// (B = v1). loPartialKey marks only the last comparison as partial.
		/// </summary>
		protected internal nint CreateLookupFilter(global::Elrevia.Vcl.TList Fields, [global::System.Runtime.InteropServices.In][global::Elrevia.Vcl.Variant] object Values, global::Elrevia.Vcl.TLocateOptions Options, int Priority)
		{
			global::Elrevia.Vcl.TFilterOptions filterOptions;
			if ((Options & global::Elrevia.Vcl.TLocateOptions.loCaseInsensitive) != 0)
			{
				// foNoPartialCompare is set in both branches, and loCaseInsensitive only adds
				// case-insensitive matching.
				filterOptions = global::Elrevia.Vcl.TFilterOptions.foCaseInsensitive | global::Elrevia.Vcl.TFilterOptions.foNoPartialCompare;
			}
			else
			{
				filterOptions = global::Elrevia.Vcl.TFilterOptions.foNoPartialCompare;
			}
			global::Elrevia.Vcl.TFilterExpr tFilterExpr = new global::Elrevia.Vcl.TFilterExpr(this, filterOptions, default(global::Elrevia.Vcl.TParserOptions), "", null, global::Elrevia.Vcl.Units.DBTables.FldTypeMap);
			global::Elrevia.Vcl.TExprNode compareNode = null;
			global::Elrevia.Vcl.TExprNode tExprNode = null;
			nint expiry;
			try
			{
				if (Fields.Count == 1)
				{
					compareNode = tFilterExpr.NewCompareNode(Fields.get_Items(0) as global::Elrevia.Vcl.TField, global::Elrevia.Vcl.TCANOperator.coEQ, Values);
					tExprNode = compareNode;
				}
				else
				{
					for (int i = 0; i < Fields.Count; i++)
					{
						compareNode = tFilterExpr.NewCompareNode(Fields.get_Items(i) as global::Elrevia.Vcl.TField, global::Elrevia.Vcl.TCANOperator.coEQ, VariantHelper.get_Items(Values, new int[] { i }));
						if (i == 0)
						{
							tExprNode = compareNode;
						}
						else
						{
							tExprNode = tFilterExpr.NewNode(global::Elrevia.Vcl.TExprNodeKind.enOperator, global::Elrevia.Vcl.TCANOperator.coAND, global::Elrevia.Vcl.Units.Variants.Unassigned(), tExprNode, compareNode);
						}
					}
				}
				if ((Options & global::Elrevia.Vcl.TLocateOptions.loPartialKey) != 0)
				{
					compareNode.FPartial = true;
				}
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiAddFilter(this.FHandle, 0, (ushort)Priority, false, tFilterExpr.GetFilterData(tExprNode), null, out expiry));
			}
			finally
			{
				tFilterExpr.Free();
			}
			return expiry;
		}
		/// <summary>
		/// On a parent scroll the nested dataset repositions itself before the base class handles
		/// the event.
		/// </summary>
		protected internal override void DataEvent(global::Elrevia.Vcl.TDataEvent Event, object Info)
		{
			if (Event == global::Elrevia.Vcl.TDataEvent.deParentScroll)
			{
				global::Elrevia.Vcl.TBDEDataSet.SyncWithParentPosition(this);
			}
			base.DataEvent(Event, Info);
		}
		/// <summary>
		/// Deactivates without dropping, so ActivateFilters can switch the same filters on again.
		/// </summary>
		protected internal void DeactivateFilters()
		{
			if (this.FFuncFilter != (nint)global::System.IntPtr.Zero)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiDeactivateFilter(this.FHandle, this.FFuncFilter));
			}
			if (this.FExprFilter != (nint)global::System.IntPtr.Zero)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiDeactivateFilter(this.FHandle, this.FExprFilter));
			}
		}
		/// <summary>
		/// Releases any record lock and closes the cursor through FHandle by reference.
		/// </summary>
		protected internal virtual void DestroyHandle()
		{
			global::Elrevia.Vcl.Units.BDE.DbiRelRecordLock(this.FHandle, false);
			global::Elrevia.Vcl.Units.BDE.DbiCloseCursor(ref this.FHandle);
		}
		/// <summary>
		/// Hook for descendants that keep a secondary lookup cursor; called whenever the range,
		/// filters or index change.
		/// </summary>
		protected internal virtual void DestroyLookupCursor()
		{
		}
		/// <summary>
		/// Searches forward or backward for a record that passes the filters, even when Filtered is
		/// off, by activating them only around the native move. Restart first jumps to the start or
		/// end. A zero status means a record was reached; it is then centered in the buffers and
		/// Found is set, and AfterScroll fires only in that case.
		/// </summary>
		protected internal override bool FindRecord(bool Restart, bool GoForward)
		{
			this.CheckBrowseMode();
			this.DoBeforeScroll();
			this.SetFound(false);
			this.UpdateCursorPos();
			this.CursorPosChanged();
			// Filters switched on here are switched off again in finally, so Filtered stays as it
			// was.
			if (!this.Filtered)
			{
				this.ActivateFilters();
			}
			ushort dbiResult;
			try
			{
				if (GoForward)
				{
					if (Restart)
					{
						global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetToBegin(this.FHandle));
					}
					dbiResult = global::Elrevia.Vcl.Units.BDE.DbiGetNextRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, global::System.IntPtr.Zero, global::System.IntPtr.Zero);
				}
				else
				{
					if (Restart)
					{
						global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetToEnd(this.FHandle));
					}
					dbiResult = global::Elrevia.Vcl.Units.BDE.DbiGetPriorRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, global::System.IntPtr.Zero, global::System.IntPtr.Zero);
				}
			}
			finally
			{
				if (!this.Filtered)
				{
					this.DeactivateFilters();
				}
			}
			if (dbiResult == 0)
			{
				this.Resync(global::Elrevia.Vcl.TResyncMode.rmExact | global::Elrevia.Vcl.TResyncMode.rmCenter);
				this.SetFound(true);
			}
			bool found = this.Found;
			if (found)
			{
				this.DoAfterScroll();
			}
			return found;
		}
		/// <summary>
		/// True when cached updates are on and either OnUpdateRecord or an update object can write
		/// the changes; GetCanModify then allows editing even when the cursor itself cannot.
		/// </summary>
		protected internal bool ForceUpdateCallback()
		{
			bool result;
			if (!this.FCachedUpdates || (this.FOnUpdateRecord == null && this.FUpdateObject == null))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Frees each key buffer from kiLookup to kiSave; the slots keep their old values until
		/// AllocKeyBuffers fills them again.
		/// </summary>
		protected internal void FreeKeyBuffers()
		{
			global::Elrevia.Vcl.TKeyIndex tKeyIndex = global::Elrevia.Vcl.TKeyIndex.kiLookup;
			do
			{
				global::Elrevia.Vcl.Units.DBTables.BDEBuffers.FreeHGlobal(this.FKeyBuffers[(int)tKeyIndex]);
				tKeyIndex++;
			}
			while (tKeyIndex <= global::Elrevia.Vcl.TKeyIndex.kiSave);
		}
		/// <summary>
		/// Cached blobs are released before the memory holding their handles is freed.
		/// </summary>
		protected internal override void FreeRecordBuffer(ref nint Buffer)
		{
			this.ClearBlobCache(Buffer);
			global::Elrevia.Vcl.Units.DBTables.BDEBuffers.FreeHGlobal(Buffer);
		}
		/// <summary>
		/// Copies the BookmarkSize bytes stored at FBookmarkOfs into Data.
		/// </summary>
		protected internal override void GetBookmarkData(global::System.IntPtr Buffer, ref nint Data)
		{
			global::Elrevia.Vcl.Units.DBCommon.CopyBuffer((global::System.IntPtr)(Buffer.ToInt32() + (int)this.FBookmarkOfs), Data, (uint)this.BookmarkSize);
		}
		/// <summary>
		/// The bookmark flag is the byte at offset 5 of the record-info block.
		/// </summary>
		protected internal override global::Elrevia.Vcl.TBookmarkFlag GetBookmarkFlag(global::System.IntPtr Buffer)
		{
			return (global::Elrevia.Vcl.TBookmarkFlag)global::System.Runtime.InteropServices.Marshal.ReadByte(Buffer, (int)this.FRecInfoOfs + 5);
		}
		/// <summary>
		/// Modifiable when the cursor allows writes or ForceUpdateCallback finds a cached-update
		/// writer.
		/// </summary>
		protected internal override bool GetCanModify()
		{
			bool result;
			if (!this.FCanModify && !this.ForceUpdateCallback())
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// For physical fields, asks the cursor for the field's full attribute name in a 1025-byte
		/// native buffer and converts it from the dataset's locale; the buffer is freed in finally.
		/// Calculated fields, with numbers of 0 or below, use the base name.
		/// </summary>
		protected internal override string GetFieldFullName(global::Elrevia.Vcl.TField Field)
		{
			string result = null;
			if (Field.FieldNo > 0)
			{
				global::Elrevia.Vcl.ObjAttrDesc objAttrDesc = default(global::Elrevia.Vcl.ObjAttrDesc);
				objAttrDesc.iFldNum = (ushort)Field.FieldNo;
				objAttrDesc.pszAttributeName = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(1025);
				try
				{
					ushort length;
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiGetProp(this.Handle, 327696, out objAttrDesc, 1025, out length));
					string attributeName = global::System.Runtime.InteropServices.Marshal.PtrToStringAnsi(objAttrDesc.pszAttributeName);
					global::Elrevia.Vcl.Units.DBTables.NativeToAnsi(this.Locale, attributeName, ref result);
				}
				finally
				{
					global::System.Runtime.InteropServices.Marshal.FreeHGlobal(objAttrDesc.pszAttributeName);
				}
				return result;
			}
			result = base.GetFieldFullName(Field);
			return result;
		}
		protected internal nint GetHandle()
		{
			return this.FHandle;
		}
		/// <summary>
		/// Returns the TField for the Index-th key field of the current index. An Index outside
		/// 0..FIndexFieldCount-1 and a key field without a TField are each reported through
		/// DatabaseError.
		/// </summary>
		protected internal global::Elrevia.Vcl.TField GetIndexField(int Index)
		{
			if (Index < 0 || Index >= this.FIndexFieldCount)
			{
				global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Vcl.Units.DBConsts.SFieldIndexError, this);
			}
			// FIndexFieldMap holds 1-based field numbers, so the error message reads FieldDefs at
			// fieldNo - 1.
			int fieldNo = this.FIndexFieldMap[Index];
			global::Elrevia.Vcl.TField tField = this.FieldByNumber(fieldNo);
			if (tField == null)
			{
				global::Elrevia.Vcl.Units.Db.DatabaseErrorFmt(global::Elrevia.Vcl.Units.DBConsts.SIndexFieldMissing, new object[]
				{
					this.FieldDefs.get_Items(fieldNo - 1).Name
				}, this);
			}
			return tField;
		}
		protected internal int GetIndexFieldCount()
		{
			return this.FIndexFieldCount;
		}
		/// <summary>
		/// In dsSetKey with an expression index, which has no field map, every field counts as an
		/// index field. Otherwise a physical field counts when its number is among the first
		/// FIndexFieldCount map entries, and calculated fields never do.
		/// </summary>
		protected internal override bool GetIsIndexField(global::Elrevia.Vcl.TField Field)
		{
			bool result;
			if (this.State == global::Elrevia.Vcl.TDataSetState.dsSetKey && this.FIndexFieldCount == 0 && this.FExpIndex)
			{
				result = true;
			}
			else
			{
				result = false;
				if (Field.FieldNo > 0)
				{
					int i = 0;
					int stop = this.FIndexFieldCount - 1;
					int index = i;
					if (stop >= index)
					{
						stop++;
						do
						{
							if ((int)this.FIndexFieldMap[index] == Field.FieldNo)
							{
								result = true;
								break;
							}
							index++;
						}
						while (index != stop);
					}
				}
			}
			return result;
		}
		protected internal nint GetKeyBuffer(global::Elrevia.Vcl.TKeyIndex KeyIndex)
		{
			return this.FKeyBuffers[(int)KeyIndex];
		}
		/// <summary>
		/// Byte 1 of the key buffer header is the exclusive flag.
		/// </summary>
		protected internal bool GetKeyExclusive()
		{
			this.CheckSetKeyMode();
			return global::System.Runtime.InteropServices.Marshal.ReadByte(this.FKeyBuffer, 1) != 0;
		}
		/// <summary>
		/// The key field count is the 32-bit value at offset 2 of the key buffer header.
		/// </summary>
		protected internal int GetKeyFieldCount()
		{
			this.CheckSetKeyMode();
			return global::System.Runtime.InteropServices.Marshal.ReadInt32(this.FKeyBuffer, 2);
		}
		/// <summary>
		/// The base version has no lookup cursor, so LocateRecord falls back to a filter scan.
		/// </summary>
		protected internal virtual nint GetLookupCursor([global::System.Runtime.InteropServices.In] string KeyFields, bool CaseInsensitive)
		{
			return global::System.IntPtr.Zero;
		}
		/// <summary>
		/// Fetches the current, next or prior record into Buffer and fills its trailer. Any other
		/// mode skips the fetch and is treated as success on the buffer's existing contents.
		/// Beginning and end of data become grBOF and grEOF; other statuses give grError and go to
		/// Check only when DoCheck is set.
		/// </summary>
		protected internal override global::Elrevia.Vcl.TGetResult GetRecord(nint Buffer, global::Elrevia.Vcl.TGetMode GetMode, bool DoCheck)
		{
			ushort status;
			switch (GetMode)
			{
			case global::Elrevia.Vcl.TGetMode.gmCurrent:
				status = global::Elrevia.Vcl.Units.BDE.DbiGetRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, Buffer, out this.FRecProps);
				break;
			case global::Elrevia.Vcl.TGetMode.gmNext:
				status = global::Elrevia.Vcl.Units.BDE.DbiGetNextRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, Buffer, out this.FRecProps);
				break;
			case global::Elrevia.Vcl.TGetMode.gmPrior:
				status = global::Elrevia.Vcl.Units.BDE.DbiGetPriorRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, Buffer, out this.FRecProps);
				break;
			default:
				status = global::Elrevia.Vcl.Units.BDE.DBIERR_NONE;
				break;
			}
			global::Elrevia.Vcl.TGetResult result;
			switch (status)
			{
			case global::Elrevia.Vcl.Units.BDE.DBIERR_NONE:
			{
				int recNo;
				// rnDbase stores physical record numbers and rnParadox sequence numbers; other
				// cursors store -1, which GetRecNo then returns.
				if (this.FRecNoStatus == global::Elrevia.Vcl.TRecNoStatus.rnDbase)
				{
					recNo = this.FRecProps.iPhyRecNum;
				}
				else if (this.FRecNoStatus == global::Elrevia.Vcl.TRecNoStatus.rnParadox)
				{
					recNo = this.FRecProps.iSeqNum;
				}
				else
				{
					recNo = -1;
				}
				// Record-info block: record number at +0, update status at +4, bookmark flag at
				// +5.
				global::System.Runtime.InteropServices.Marshal.WriteInt32(Buffer, (int)this.FRecInfoOfs, recNo);
				global::System.Runtime.InteropServices.Marshal.WriteByte(Buffer, (int)this.FRecInfoOfs + 4, (byte)this.FRecProps.iRecStatus);
				global::System.Runtime.InteropServices.Marshal.WriteByte(Buffer, (int)this.FRecInfoOfs + 5, 0);
				// The buffer now holds another record, so blobs cached for the old one are
				// released before calc fields are computed.
				this.ClearBlobCache(Buffer);
				this.GetCalcFields(Buffer);
				// The bookmark is taken while the cursor still sits on the fetched record.
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiGetBookMark(this.FHandle, (global::System.IntPtr)((int)(global::System.IntPtr)Buffer + (int)this.FBookmarkOfs)));
				result = global::Elrevia.Vcl.TGetResult.grOK;
				break;
			}
			case global::Elrevia.Vcl.Units.BDE.DBIERR_BOF:
				result = global::Elrevia.Vcl.TGetResult.grBOF;
				break;
			case global::Elrevia.Vcl.Units.BDE.DBIERR_EOF:
				result = global::Elrevia.Vcl.TGetResult.grEOF;
				break;
			default:
				result = global::Elrevia.Vcl.TGetResult.grError;
				if (DoCheck)
				{
					global::Elrevia.Vcl.Units.DBTables.Check(status);
				}
				break;
			}
			return result;
		}
		/// <summary>
		/// Tries the exact count first, then the cursor's plain record count; returns -1 only when
		/// both calls fail.
		/// </summary>
		protected internal override int GetRecordCount()
		{
			this.CheckActive();
			int result = 0;
			if (global::Elrevia.Vcl.Units.BDE.DbiGetExactRecordCount(this.FHandle, ref result) != 0 && global::Elrevia.Vcl.Units.BDE.DbiGetRecordCount(this.FHandle, ref result) != 0)
			{
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// Returns the number GetRecord stored, read from the calc buffer while fields are being
		/// calculated, else from the active buffer.
		/// </summary>
		protected internal override int GetRecNo()
		{
			this.CheckActive();
			return global::System.Runtime.InteropServices.Marshal.ReadInt32((this.State == global::Elrevia.Vcl.TDataSetState.dsCalcFields) ? this.CalcBuffer : this.ActiveBuffer(), (int)this.FRecInfoOfs);
		}
		protected internal override int GetRecordSize()
		{
			return this.FRecordSize;
		}
		/// <summary>
		/// Old and new values are only available with cached updates on.
		/// </summary>
		[return: global::Elrevia.Vcl.Variant]
		protected internal override object GetStateFieldValue(global::Elrevia.Vcl.TDataSetState State, global::Elrevia.Vcl.TField Field)
		{
			this.CheckCachedUpdateMode();
			return base.GetStateFieldValue(State, Field);
		}
		/// <summary>
		/// Sets ObjectType on each object field from the cursor's type name, leaving it unchanged
		/// when the lookup fails or returns nothing, and recurses into ADT and array children. For
		/// a sparse array whose first child is an ADT, it descends into that child's fields instead
		/// of the array's.
		/// </summary>
		protected internal void GetObjectTypeNames(global::Elrevia.Vcl.TFields Fields)
		{
			for (int i = 0; i < Fields.Count; i++)
			{
				if (Fields.get_Fields(i) is global::Elrevia.Vcl.TObjectField)
				{
					global::Elrevia.Vcl.TObjectField tObjectField = Fields.get_Fields(i) as global::Elrevia.Vcl.TObjectField;
					global::Elrevia.Vcl.ObjTypeDesc objTypeDesc = default(global::Elrevia.Vcl.ObjTypeDesc);
					objTypeDesc.iFldNum = (ushort)tObjectField.FieldNo;
					ushort length;
					if (global::Elrevia.Vcl.Units.BDE.DbiGetProp(this.Handle, 327697, out objTypeDesc, (ushort)global::System.Runtime.InteropServices.Marshal.SizeOf(((object)objTypeDesc).GetType()), out length) == 0 && length > 0)
					{
						tObjectField.ObjectType = objTypeDesc.szTypeName;
					}
					global::Elrevia.Vcl.TFieldType dataType = tObjectField.DataType;
					if (dataType == global::Elrevia.Vcl.TFieldType.ftADT || dataType == global::Elrevia.Vcl.TFieldType.ftArray)
					{
						if (dataType == global::Elrevia.Vcl.TFieldType.ftArray && this.SparseArrays && tObjectField.Fields.get_Fields(0).DataType == global::Elrevia.Vcl.TFieldType.ftADT)
						{
							this.GetObjectTypeNames((tObjectField.Fields.get_Fields(0) as global::Elrevia.Vcl.TObjectField).Fields);
						}
						else
						{
							this.GetObjectTypeNames(tObjectField.Fields);
						}
					}
				}
			}
		}
		/// <summary>
		/// True when the integer cursor property read here is above zero.
		/// </summary>
		protected internal bool GetUpdatesPending()
		{
			return global::Elrevia.Vcl.Units.DBTables.GetIntProp(this.FHandle, 84213765) > 0;
		}
		/// <summary>
		/// While inactive, returns an empty set without checking the cached-updates mode.
		/// </summary>
		protected internal global::Elrevia.Vcl.TUpdateRecordTypes GetUpdateRecordSet()
		{
			global::Elrevia.Vcl.TUpdateRecordTypes result;
			if (this.Active)
			{
				this.CheckCachedUpdateMode();
				result = (global::Elrevia.Vcl.TUpdateRecordTypes)(byte)global::Elrevia.Vcl.Units.DBTables.GetIntProp(this.FHandle, 84213763);
			}
			else
			{
				result = default(global::Elrevia.Vcl.TUpdateRecordTypes);
			}
			return result;
		}
		/// <summary>
		/// Zeroes the header and record image, including the modified, exclusive and field-count
		/// values, then lets the cursor initialize the record part. Returns Buffer so callers can
		/// assign and initialize in one step.
		/// </summary>
		protected internal nint InitKeyBuffer(nint Buffer)
		{
			global::Elrevia.Vcl.Units.DBCommon.InitializeBuffer(Buffer, global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize, 0);
			global::Elrevia.Vcl.Units.BDE.DbiInitRecord(this.FHandle, (global::System.IntPtr)((int)(global::System.IntPtr)Buffer + global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer))));
			return Buffer;
		}
		/// <summary>
		/// After base initialization, drops cached blobs and marks the buffer with record number -1
		/// and fixed update-status and bookmark-flag bytes.
		/// </summary>
		protected internal override void InitRecord(nint Buffer)
		{
			base.InitRecord(Buffer);
			this.ClearBlobCache(Buffer);
			global::System.Runtime.InteropServices.Marshal.WriteInt32(Buffer, (int)this.FRecInfoOfs, -1);
			global::System.Runtime.InteropServices.Marshal.WriteByte(Buffer, (int)(this.FRecInfoOfs + 4), 2);
			global::System.Runtime.InteropServices.Marshal.WriteByte(Buffer, (int)(this.FRecInfoOfs + 5), 3);
		}
		protected internal override void InternalAddRecord(nint Buffer, bool Append)
		{
			if (Append)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiAppendRecord(this.FHandle, Buffer));
				return;
			}
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiInsertRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, Buffer));
		}
		/// <summary>
		/// Only an edit holds the write lock taken by InternalEdit, so only then is it released.
		/// </summary>
		protected internal override void InternalCancel()
		{
			if (this.State == global::Elrevia.Vcl.TDataSetState.dsEdit)
			{
				global::Elrevia.Vcl.Units.BDE.DbiRelRecordLock(this.FHandle, false);
			}
		}
		/// <summary>
		/// Resets what InternalOpen built. Filter handles are cleared and key buffers freed. With
		/// cached updates, the callback and its buffers are released, then the constraint layer and
		/// the delayed-update layer are ended, the reverse of the order InternalOpen started them
		/// in. Bindings, default fields and index info are reset so a later open starts clean.
		/// </summary>
		protected internal override void InternalClose()
		{
			this.FFuncFilter = global::System.IntPtr.Zero;
			this.FExprFilter = global::System.IntPtr.Zero;
			this.FreeKeyBuffers();
			if (this.CachedUpdates)
			{
				this.SetupCallBack(false);
				this.AllocCachedUpdateBuffers(false);
				if (this.FConstraintLayer)
				{
					global::Elrevia.Vcl.Units.BDE.DbiEndConstraintLayer(ref this.FHandle);
				}
				if (this.FHandle != (nint)global::System.IntPtr.Zero)
				{
					global::Elrevia.Vcl.Units.BDE.DbiEndDelayedUpdates(ref this.FHandle);
				}
			}
			this.BindFields(false);
			if (this.DefaultFields)
			{
				this.DestroyFields();
			}
			this.FIndexFieldCount = 0;
			this.FKeySize = 0;
			this.FExpIndex = false;
			this.FCaseInsIndex = false;
			this.FCanModify = false;
		}
		/// <summary>
		/// A status in error category 34 is ignored; any other nonzero status goes to Check.
		/// </summary>
		protected internal override void InternalDelete()
		{
			ushort status = global::Elrevia.Vcl.Units.BDE.DbiDeleteRecord(this.FHandle, null);
			if (status != 0 && global::Elrevia.Vcl.Units.BDE.ErrCat(status) != 34)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(status);
			}
		}
		/// <summary>
		/// Re-reads the record with a write lock into the active buffer, which replaces its
		/// contents and so invalidates any cached blobs.
		/// </summary>
		protected internal override void InternalEdit()
		{
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiGetRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiWRITELOCK, this.ActiveBuffer(), global::System.IntPtr.Zero));
			this.ClearBlobCache(this.ActiveBuffer());
		}
		protected internal override void InternalFirst()
		{
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetToBegin(this.FHandle));
		}
		protected internal override void InternalGotoBookmark([global::System.Runtime.InteropServices.In] global::System.IntPtr Bookmark)
		{
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetToBookMark(this.FHandle, Bookmark));
		}
		protected internal override void InternalHandleException()
		{
			global::Elrevia.Vcl.Units.DBTables.ApplicationHandleException(this);
		}
		/// <summary>
		/// Rebuilds FieldDefs from the cursor's native field descriptors. Hidden fields are
		/// included when FieldDefs.HiddenFields is set and the cursor accepts the property; their
		/// count is the rise in the field count, and they are flagged faHiddenCol. Required flags
		/// come from validity checks that demand a value but give no default.
		/// </summary>
		protected internal override void InternalInitFieldDefs()
		{
			global::Elrevia.Vcl.VCHKDesc vCHKDesc = default(global::Elrevia.Vcl.VCHKDesc);
			vCHKDesc.__Initialize__();
			global::Elrevia.Vcl.CURProps cURProps = default(global::Elrevia.Vcl.CURProps);
			cURProps.__Initialize__();
			global::Elrevia.Vcl.Units.BDE.DbiGetCursorProps(this.FHandle, out cURProps);
			int fieldCount = (int)cURProps.iFields;
			int hiddenCount = 0;
			if (this.FieldDefs.HiddenFields && global::Elrevia.Vcl.Units.DBTables.SetBoolProp(this.Handle, 67436548, true))
			{
				global::Elrevia.Vcl.Units.BDE.DbiGetCursorProps(this.FHandle, out cURProps);
				hiddenCount = (int)cURProps.iFields - fieldCount;
				fieldCount = (int)cURProps.iFields;
			}
			global::Elrevia.Vcl.TBits tBits = new global::Elrevia.Vcl.TBits();
			try
			{
				// The bit set is indexed by field number, so it holds one more bit than the
				// highest number: 10 fields give 11 bits.
				int intProp = global::Elrevia.Vcl.Units.DBTables.GetIntProp(this.Handle, 327695);
				if (intProp > 0)
				{
					tBits.Size = intProp + 1;
				}
				else
				{
					tBits.Size = fieldCount + 1;
				}
				for (int i = 1; i <= (int)cURProps.iValChecks; i++)
				{
					global::Elrevia.Vcl.Units.BDE.DbiGetVchkDesc(this.FHandle, (ushort)i, out vCHKDesc);
					if ((int)vCHKDesc.bRequired != 0 && (int)vCHKDesc.bHasDefVal == 0)
					{
						tBits.set_Bits((int)vCHKDesc.iFldNum, true);
					}
				}
				global::Elrevia.Vcl.FLDDesc[] fieldDescs = new global::Elrevia.Vcl.FLDDesc[fieldCount];
				for (int i = 0; i < fieldCount; i++)
				{
					fieldDescs[i].__Initialize__();
				}
				int descSize = global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.FLDDesc));
				// All descriptors are read into one native block of fieldCount entries, which is
				// converted to the managed array and then freed.
				nint descBuffer = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(fieldCount * descSize);
				try
				{
					global::Elrevia.Vcl.Units.BDE.DbiGetFieldDescs(this.FHandle, descBuffer);
					fieldDescs = (global::Elrevia.Vcl.Units.WinUtils.NativeBufToArray(descBuffer, fieldDescs) as global::Elrevia.Vcl.FLDDesc[]);
				}
				finally
				{
					global::System.Runtime.InteropServices.Marshal.FreeHGlobal(descBuffer);
				}
				int fieldNoOfs = this.FieldNoOfs;
				// FieldNoOfs is the first field number and descriptors are 0-based, so parsing
				// starts at FieldNoOfs - 1; AddFieldDesc moves descNo past nested descriptors too.
				int descNo = fieldNoOfs - 1;
				this.FieldDefs.Clear();
				while (descNo < fieldCount)
				{
					this.AddFieldDesc(fieldDescs, ref descNo, ref fieldNoOfs, tBits, this.FieldDefs);
				}
				if (this.FieldDefs.HiddenFields)
				{
					// The hidden-field property is switched off again once the descriptors are
					// read.
					global::Elrevia.Vcl.Units.DBTables.SetBoolProp(this.Handle, 67436548, false);
					if (hiddenCount > 0)
					{
						// Hidden fields come last: with 10 visible and 12 in total, items 10 and
						// 11 are flagged.
						for (int i = fieldCount - hiddenCount; i < fieldCount; i++)
						{
							this.FieldDefs.get_Items(i).Attributes = this.FieldDefs.get_Items(i).Attributes | global::Elrevia.Vcl.TFieldAttributes.faHiddenCol;
						}
					}
				}
			}
			finally
			{
				tBits.Free();
			}
		}
		protected internal override void InternalInitRecord(nint Buffer)
		{
			global::Elrevia.Vcl.Units.BDE.DbiInitRecord(this.FHandle, Buffer);
		}
		/// <summary>
		/// Sets a boolean cursor property before the insert and marks the cursor position as out of
		/// step with the buffers.
		/// </summary>
		protected internal override void InternalInsert()
		{
			global::Elrevia.Vcl.Units.DBTables.SetBoolProp(this.Handle, 327700, true);
			this.CursorPosChanged();
		}
		protected internal override void InternalLast()
		{
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetToEnd(this.FHandle));
		}
		/// <summary>
		/// Prepares an opened cursor for use, in an order that matters. Delayed updates may replace
		/// FHandle, so cursor properties are read afterwards. The constraint layer needs CanModify
		/// from those properties. Fields must exist before InitBufferPointers sizes the buffers,
		/// and cached-update and key buffers need those sizes. Filters are registered last and
		/// activated only when Filtered.
		/// </summary>
		protected internal override void InternalOpen()
		{
			global::Elrevia.Vcl.CURProps cURProps = default(global::Elrevia.Vcl.CURProps);
			cURProps.__Initialize__();
			if (this.CachedUpdates)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiBeginDelayedUpdates(ref this.FHandle));
			}
			global::Elrevia.Vcl.Units.BDE.DbiGetCursorProps(this.FHandle, out cURProps);
			this.FRecordSize = cURProps.iRecBufSize;
			this.BookmarkSize = (int)cURProps.iBookMarkSize;
			// Only a read-write cursor on a table that is not temporary is modifiable.
			this.FCanModify = (cURProps.eOpenMode == global::Elrevia.Vcl.DBIOpenMode.dbiREADWRITE && (int)cURProps.bTempTable == 0);
			this.FConstraintLayer = (this.HasConstraints() && this.CanModify);
			// The delegate is kept in a field so it stays reachable while the native layer can
			// call it.
			this.FConstraintCBDelegate = new global::Elrevia.Vcl.pfDataSourcesCallback(this.ConstraintCallBack);
			if (this.FConstraintLayer)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiBeginConstraintLayer(global::System.IntPtr.Zero, ref this.FHandle, this.FConstraintCBDelegate, 0));
			}
			// The cursor's sequence-number kind decides how GetRecord numbers records.
			this.FRecNoStatus = (global::Elrevia.Vcl.TRecNoStatus)(byte)cURProps.iSeqNums;
			this.FieldDefs.Updated = false;
			this.FieldDefs.Update();
			this.GetIndexInfo();
			if (this.DefaultFields)
			{
				this.CreateFields();
			}
			this.BindFields(true);
			if (this.ObjectView)
			{
				this.GetObjectTypeNames(this.Fields);
			}
			// Sizes were read above, so the offsets are computed without another property call.
			this.InitBufferPointers(false);
			if (this.CachedUpdates)
			{
				this.AllocCachedUpdateBuffers(true);
				this.SetupCallBack(this.UpdateCallbackRequired());
			}
			this.AllocKeyBuffers();
			global::Elrevia.Vcl.Units.BDE.DbiSetToBegin(this.FHandle);
			this.PrepareCursor();
			if (global::Elrevia.Vcl.TBDEDataSet.StringsDiffer(this.Filter, ""))
			{
				this.FExprFilter = this.CreateExprFilter(this.Filter, this.FilterOptions, 0);
			}
			if (this.OnFilterRecord != null)
			{
				this.FFuncFilterDelegate = new global::Elrevia.Vcl.pfGENFilter(this.RecordFilter);
				this.FFuncFilter = this.CreateFuncFilter(this.FFuncFilterDelegate, 1);
			}
			if (this.Filtered)
			{
				this.ActivateFilters();
			}
		}
		/// <summary>
		/// In dsEdit the current record is modified from the active buffer; in any other state the
		/// active buffer is inserted.
		/// </summary>
		protected internal override void InternalPost()
		{
			base.InternalPost();
			if (this.State == global::Elrevia.Vcl.TDataSetState.dsEdit)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiModifyRecord(this.FHandle, this.ActiveBuffer(), true));
				return;
			}
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiInsertRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, this.ActiveBuffer()));
		}
		/// <summary>
		/// Nested reference datasets reread only the active record; others make the whole cursor
		/// reread.
		/// </summary>
		protected internal override void InternalRefresh()
		{
			if (this.DataSetField != null && this.DataSetField.DataType == global::Elrevia.Vcl.TFieldType.ftReference)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiForceRecordReread(this.FHandle, this.ActiveBuffer()));
				return;
			}
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiForceReread(this.FHandle));
		}
		/// <summary>
		/// Positions the cursor on Buffer's record through the bookmark stored in its trailer.
		/// </summary>
		protected internal override void InternalSetToRecord(nint Buffer)
		{
			this.InternalGotoBookmark((global::System.IntPtr)((int)(global::System.IntPtr)Buffer + (int)this.FBookmarkOfs));
		}
		protected internal override bool IsCursorOpen()
		{
			return this.Handle != (nint)global::System.IntPtr.Zero;
		}
		/// <summary>
		/// Looks for the first record whose KeyFields equal KeyValues and leaves it in the temp
		/// buffer. Without cached updates it does a key search on the main cursor when the fields
		/// lead the current index, otherwise on the lookup cursor. If neither is available, a
		/// temporary filter scans the main cursor from the start. Returns true when the final
		/// native status is zero.
		/// </summary>
		protected internal bool LocateRecord([global::System.Runtime.InteropServices.In] string KeyFields, [global::System.Runtime.InteropServices.In][global::Elrevia.Vcl.Variant] object KeyValues, global::Elrevia.Vcl.TLocateOptions Options, bool SyncCursor)
		{
			this.CheckBrowseMode();
			this.CursorPosChanged();
			ushort status = 0;
			nint recBuf = this.TempBuffer();
			TObjectList tObjectList = new TObjectList();
			try
			{
				this.GetFieldList(tObjectList, KeyFields);
				bool caseInsensitive = (Options & global::Elrevia.Vcl.TLocateOptions.loCaseInsensitive) != 0;
				nint intPtr;
				if (this.CachedUpdates)
				{
					intPtr = global::System.IntPtr.Zero;
				}
				else if (this.MapsToIndex(tObjectList, caseInsensitive))
				{
					intPtr = this.FHandle;
				}
				else
				{
					intPtr = this.GetLookupCursor(KeyFields, caseInsensitive);
				}
				if (intPtr != (nint)global::System.IntPtr.Zero)
				{
					// dsFilter makes GetActiveRecBuf return recBuf, so assigning Value to the key
					// fields below writes the search key into recBuf.
					this.SetTempState(global::Elrevia.Vcl.TDataSetState.dsFilter);
					this.FFilterBuffer = recBuf;
					try
					{
						global::Elrevia.Vcl.Units.BDE.DbiInitRecord(intPtr, recBuf);
						int i = tObjectList.Count;
						if (i == 1)
						{
							// A single key field accepts either a plain value or the first element
							// of an array.
							if (global::Elrevia.Vcl.Units.Variants.VarIsArray(KeyValues))
							{
								(tObjectList.First() as TField).Value = VariantHelper.get_Items(KeyValues, new int[] { 0 });
							}
							else
							{
								(tObjectList.First() as TField).Value = KeyValues;
							}
						}
						else
						{
							for (int j = 0; j < i; j++)
							{
								(tObjectList.get_Items(j) as TField).Value = VariantHelper.get_Items(KeyValues, new int[] { j });
							}
						}
						ushort iLastFld = 0;
						// A partial match on a trailing string field searches the other fields
						// fully and that field by its leading characters: key values (10, "Sm")
						// give one full field and 2 characters.
						if ((Options & global::Elrevia.Vcl.TLocateOptions.loPartialKey) != 0 && (tObjectList.Last() as TField).DataType == global::Elrevia.Vcl.TFieldType.ftString)
						{
							i--;
							string asString = (tObjectList.Last() as TField).AsString;
							iLastFld = (ushort)((asString != null) ? asString.Length : 0);
						}
						status = global::Elrevia.Vcl.Units.BDE.DbiGetRecordForKey(intPtr, false, (ushort)i, iLastFld, recBuf, recBuf);
					}
					finally
					{
						// Browse is restored directly, since CheckBrowseMode ran at the start.
						this.RestoreState(global::Elrevia.Vcl.TDataSetState.dsBrowse);
					}
					// With SyncCursor, a match found on the lookup cursor moves the main cursor to
					// the same record.
					if (status == 0 && SyncCursor && intPtr != this.FHandle)
					{
						status = global::Elrevia.Vcl.Units.BDE.DbiSetToCursor(this.FHandle, intPtr);
					}
				}
				else
				{
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetToBegin(this.FHandle));
					// Priority 2 ranks after the expression and function filters; the lookup
					// filter is dropped right after one forward read.
					nint expr = this.CreateLookupFilter(tObjectList, KeyValues, Options, 2);
					global::Elrevia.Vcl.Units.BDE.DbiActivateFilter(this.FHandle, expr);
					status = global::Elrevia.Vcl.Units.BDE.DbiGetNextRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, recBuf, global::System.IntPtr.Zero);
					global::Elrevia.Vcl.Units.BDE.DbiDropFilter(this.FHandle, expr);
				}
			}
			finally
			{
				tObjectList.Free();
			}
			return status == 0;
		}
		/// <summary>
		/// True when Fields are, in order, the leading fields of the current index and the case
		/// sensitivity fits, a mismatch mattering only when some field is a string type. Example:
		/// with an index on (Last, First), [Last] and [Last, First] map to it but [First] does not.
		/// </summary>
		protected internal bool MapsToIndex(global::Elrevia.Vcl.TList Fields, bool CaseInsensitive)
		{
			bool result = false;
			bool hasString = false;
			for (int i = 0; i < Fields.Count; i++)
			{
				TFieldType fieldType = (Fields.get_Items(i) as TField).DataType;
				// The scan stops at the first string-type field, since one is enough to make case
				// sensitivity matter.
				hasString = fieldType == TFieldType.ftString || fieldType == TFieldType.ftFixedChar || fieldType == TFieldType.ftWideString;
				if (hasString)
				{
					break;
				}
			}
			if (!(CaseInsensitive != this.FCaseInsIndex && hasString) && Fields.Count <= this.FIndexFieldCount)
			{
				for (int i = 0; i < Fields.Count; i++)
				{
					if ((Fields.get_Items(i) as TField).FieldNo != (int)this.FIndexFieldMap[i])
					{
						return false;
					}
				}
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Creates the cursor through CreateHandle when none exists; if there is still none,
		/// FreeTimer(true) is called and ENoResultSet thrown before base opening. The locale
		/// follows the cursor's language driver when it can be read.
		/// </summary>
		protected internal override void OpenCursor(bool InfoQuery)
		{
			if (this.FHandle == (nint)global::System.IntPtr.Zero)
			{
				this.FHandle = this.CreateHandle();
			}
			if (this.FHandle == (nint)global::System.IntPtr.Zero)
			{
				global::Elrevia.Vcl.Units.DBTables.FreeTimer(true);
				throw new global::Elrevia.Vcl.ENoResultSet(global::Elrevia.Vcl.Units.BDEConst.SHandleError);
			}
			nint locale;
			if (global::Elrevia.Vcl.Units.BDE.DbiGetLdObj(this.FHandle, out locale) == 0)
			{
				this.SetLocale(locale);
			}
			base.OpenCursor(InfoQuery);
		}
		/// <summary>
		/// Leaves dsSetKey. Commit stores whether the key was modified in header byte 0; cancel
		/// restores the whole key buffer from the copy SetKeyBuffer saved in slot 5.
		/// </summary>
		protected internal void PostKeyBuffer(bool Commit)
		{
			this.DataEvent(global::Elrevia.Vcl.TDataEvent.deCheckBrowseMode, null);
			if (Commit)
			{
				global::System.Runtime.InteropServices.Marshal.WriteByte(this.FKeyBuffer, (byte)(this.Modified ? 1 : 0));
			}
			else
			{
				global::Elrevia.Vcl.Units.DBCommon.CopyBuffer(this.FKeyBuffers[5], this.FKeyBuffer, (uint)(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize));
			}
			this.SetState(global::Elrevia.Vcl.TDataSetState.dsBrowse);
			this.DataEvent(global::Elrevia.Vcl.TDataEvent.deDataSetChange, 0);
		}
		protected internal virtual void PrepareCursor()
		{
		}
		protected internal ushort ProcessUpdates(global::Elrevia.Vcl.DBIDelayedUpdCmd UpdCmd)
		{
			this.CheckCachedUpdateMode();
			this.UpdateCursorPos();
			return global::Elrevia.Vcl.Units.BDE.DbiApplyDelayedUpdates(this.Handle, UpdCmd);
		}
		/// <summary>
		/// When either applied range buffer (slots 3 and 4) is marked in header byte 0, clears the
		/// cursor range and both buffers and returns true; otherwise no range is set and it returns
		/// false.
		/// </summary>
		protected internal bool ResetCursorRange()
		{
			bool result = false;
			if (global::System.Runtime.InteropServices.Marshal.ReadByte(this.FKeyBuffers[3]) != 0 || global::System.Runtime.InteropServices.Marshal.ReadByte(this.FKeyBuffers[4]) != 0)
			{
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiResetRange(this.FHandle));
				this.InitKeyBuffer(this.FKeyBuffers[3]);
				this.InitKeyBuffer(this.FKeyBuffers[4]);
				this.DestroyLookupCursor();
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Advances one record in block-read mode, reading a new block when the current one is used
		/// up. A block shorter than the capacity means the data ran out, so Last is called; a read
		/// that returns no records with status 8706 does the same.
		/// </summary>
		protected internal override void BlockReadNext()
		{
			if (this.FBlockBufOfs >= this.FBlockBufCount - 1)
			{
				if (this.FBlockBufCount < this.FBlockBufSize)
				{
					this.Last();
				}
				else
				{
					ushort status = global::Elrevia.Vcl.Units.BDE.DbiReadBlock(this.FHandle, ref this.FBlockBufCount, this.FBlockReadBuf);
					// Status 8706 is accepted alongside 0; any other goes to Check.
					switch (status)
					{
					case 0:
					case 8706:
						break;
					default:
						global::Elrevia.Vcl.Units.DBTables.Check(status);
						break;
					}
					if (this.FBlockBufCount == 0 && status == 8706)
					{
						this.Last();
					}
					// The running total grows by each block read, and reading resumes at the
					// block's first record.
					this.FBlockReadCount += this.FBlockBufCount;
					this.FBlockBufOfs = 0;
				}
			}
			else
			{
				this.FBlockBufOfs++;
			}
			// Calculated fields for the new record are computed into the temp buffer.
			if (this.CalcFieldsSize > 0)
			{
				this.GetCalcFields(this.TempBuffer());
			}
			this.DataEvent(global::Elrevia.Vcl.TDataEvent.deDataSetScroll, -1);
		}
		protected internal override void SetBookmarkData(global::System.IntPtr Buffer, [global::System.Runtime.InteropServices.In] nint Data)
		{
			global::Elrevia.Vcl.Units.DBCommon.CopyBuffer(Data, (global::System.IntPtr)(Buffer.ToInt32() + (int)this.FBookmarkOfs), (uint)this.BookmarkSize);
		}
		protected internal override void SetBookmarkFlag(nint Buffer, global::Elrevia.Vcl.TBookmarkFlag Value)
		{
			global::System.Runtime.InteropServices.Marshal.WriteByte(Buffer, (int)this.FRecInfoOfs + 5, (byte)Value);
		}
		/// <summary>
		/// While inactive or designing, only the flag changes. On an open dataset a change ends the
		/// constraint layer, begins or ends delayed updates, restarts the constraint layer, and
		/// rebuilds all buffers from fresh cursor properties. It then sets up the callback buffers
		/// and resyncs.
		/// </summary>
		protected internal void SetCachedUpdates(bool Value)
		{
			if (this.State == global::Elrevia.Vcl.TDataSetState.dsInactive || (global::Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & global::Elrevia.Vcl.TComponentState.csDesigning) != 0)
			{
				this.FCachedUpdates = Value;
				return;
			}
			if (this.FCachedUpdates != Value)
			{
				this.CheckBrowseMode();
				this.UpdateCursorPos();
				if (this.FConstraintLayer)
				{
					global::Elrevia.Vcl.Units.BDE.DbiEndConstraintLayer(ref this.FHandle);
				}
				if (this.FCachedUpdates)
				{
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiEndDelayedUpdates(ref this.FHandle));
				}
				else
				{
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiBeginDelayedUpdates(ref this.FHandle));
				}
				if (this.FConstraintLayer)
				{
					this.FConstraintCBDelegate = new global::Elrevia.Vcl.pfDataSourcesCallback(this.ConstraintCallBack);
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiBeginConstraintLayer(global::System.IntPtr.Zero, ref this.FHandle, this.FConstraintCBDelegate, 0));
				}
				// The flag is set before the callback is reconsidered, so UpdateCallbackRequired
				// sees the new mode.
				this.FCachedUpdates = Value;
				global::Elrevia.Vcl.TBDEDataSet.RebuildBuffersForCachedUpdates(this);
				this.AllocCachedUpdateBuffers(Value);
				this.SetupCallBack(this.UpdateCallbackRequired());
				this.Resync(default(global::Elrevia.Vcl.TResyncMode));
			}
		}
		/// <summary>
		/// Applies the pending range in key buffers 1 and 2 when it differs from the applied copy
		/// in 3 and 4, then copies it over and returns true. Each end marked in header byte 0 is
		/// turned into a native key. If both conversions succeed the extracted keys are passed,
		/// otherwise the record images, and keysExtracted tells the cursor which. Each end's count
		/// comes from offset 2 and the negated exclusive byte is passed with it.
		/// </summary>
		protected internal bool SetCursorRange()
		{
			bool result = false;
			if (!global::Elrevia.Vcl.Units.Db.BuffersEqual(this.FKeyBuffers[1], this.FKeyBuffers[3], global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize) || !global::Elrevia.Vcl.Units.Db.BuffersEqual(this.FKeyBuffers[2], this.FKeyBuffers[4], global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize))
			{
				// One native block holds both extracted keys: the start at 0 and the end at
				// KeySize.
				global::System.IntPtr keys = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(this.KeySize * 2);
				try
				{
					bool startExtracted = true;
					bool endExtracted = true;
					global::System.IntPtr startBuf = this.FKeyBuffers[1];
					global::System.IntPtr startKey;
					if (global::System.Runtime.InteropServices.Marshal.ReadByte(startBuf) != 0)
					{
						startKey = (global::System.IntPtr)(startBuf.ToInt32() + global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)));
						startExtracted = (global::Elrevia.Vcl.Units.BDE.DbiExtractKey(this.Handle, startKey, keys) == 0);
					}
					else
					{
						startKey = global::System.IntPtr.Zero;
					}
					global::System.IntPtr endBuf = this.FKeyBuffers[2];
					global::System.IntPtr endKey;
					if (global::System.Runtime.InteropServices.Marshal.ReadByte(endBuf) != 0)
					{
						endKey = (global::System.IntPtr)(endBuf.ToInt32() + global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)));
						endExtracted = (global::Elrevia.Vcl.Units.BDE.DbiExtractKey(this.Handle, endKey, (global::System.IntPtr)((int)keys + this.KeySize)) == 0);
					}
					else
					{
						endKey = global::System.IntPtr.Zero;
					}
					bool keysExtracted = startExtracted & endExtracted;
					if (keysExtracted)
					{
						if (startKey != global::System.IntPtr.Zero)
						{
							startKey = keys;
						}
						if (endKey != global::System.IntPtr.Zero)
						{
							endKey = (global::System.IntPtr)((int)keys + this.KeySize);
						}
					}
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetRange(this.FHandle, keysExtracted, (ushort)global::System.Runtime.InteropServices.Marshal.ReadInt32(startBuf, 2), 0, startKey, global::System.Runtime.InteropServices.Marshal.ReadByte(startBuf, 1) == 0, (ushort)global::System.Runtime.InteropServices.Marshal.ReadInt32(endBuf, 2), 0, endKey, global::System.Runtime.InteropServices.Marshal.ReadByte(endBuf, 1) == 0));
					global::Elrevia.Vcl.Units.DBCommon.CopyBuffer(this.FKeyBuffers[1], this.FKeyBuffers[3], (uint)(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize));
					global::Elrevia.Vcl.Units.DBCommon.CopyBuffer(this.FKeyBuffers[2], this.FKeyBuffers[4], (uint)(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize));
					this.DestroyLookupCursor();
					result = true;
				}
				finally
				{
					global::System.Runtime.InteropServices.Marshal.FreeHGlobal(keys);
				}
			}
			return result;
		}
		/// <summary>
		/// Positive values set up a block buffer, but only when not at the end and
		/// IsBlockReadAllowed agrees; otherwise nothing is stored. Zero or negative values leave
		/// block mode and free the buffer.
		/// </summary>
		protected internal override void SetBlockReadSize(int Value)
		{
			if (Value != this.BlockReadSize)
			{
				if (Value > 0)
				{
					if (!this.Eof && global::Elrevia.Vcl.TBDEDataSet.IsBlockReadAllowed(this))
					{
						global::Elrevia.Vcl.TBDEDataSet.FreeBlockReadBuffer(this);
						this.UpdateCursorPos();
						global::Elrevia.Vcl.Units.BDE.DbiSetProp(this.FHandle, 327700, 0);
						int cb;
						if (Value == int.MaxValue)
						{
							// int.MaxValue asks for as many records as fit in 64 KB: with a
							// 200-byte record, 65536 / 200 = 327 records.
							cb = 65536;
						}
						else
						{
							cb = Value * (int)this.FRecordSize;
						}
						this.FBlockReadBuf = global::Elrevia.Vcl.Units.DBTables.BDEBuffers.AllocHGlobal(cb);
						this.FBlockBufSize = cb / (int)this.FRecordSize;
						// Offset and count at capacity make the BlockReadNext call below fetch the
						// first block at once.
						this.FBlockBufOfs = this.FBlockBufSize;
						this.FBlockBufCount = this.FBlockBufSize;
						this.FBlockReadCount = 0;
						base.SetBlockReadSize(Value);
						this.BlockReadNext();
						return;
					}
				}
				else
				{
					base.SetBlockReadSize(Value);
					global::Elrevia.Vcl.TBDEDataSet.FreeBlockReadBuffer(this);
				}
			}
		}
		/// <summary>
		/// Writes Buffer as Field's new value into the buffer chosen by GetActiveRecBuf. Physical
		/// fields are validated, checked against constraints and written through the cursor.
		/// Calculated fields go into the area after the native record. A field-change event follows
		/// in most states.
		/// </summary>
		protected internal override void SetFieldData(global::Elrevia.Vcl.TField Field, nint Buffer)
		{
			nint intPtr = default(nint);
			global::Elrevia.Vcl.TDataSetState state = this.State;
			// Only editing-type states accept writes; dsInternalCalc is allowed although it sorts
			// after dsOldValue.
			if (state < global::Elrevia.Vcl.TDataSetState.dsEdit || (state >= global::Elrevia.Vcl.TDataSetState.dsOldValue && state != global::Elrevia.Vcl.TDataSetState.dsInternalCalc))
			{
				global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Vcl.Units.DBConsts.SNotEditing, this);
			}
			// In dsSetKey only physical fields may be set, and with a field index only its key
			// fields.
			if (this.State == global::Elrevia.Vcl.TDataSetState.dsSetKey && (Field.FieldNo < 0 || (this.FIndexFieldCount > 0 && !Field.IsIndexField)))
			{
				global::Elrevia.Vcl.Units.Db.DatabaseErrorFmt(global::Elrevia.Vcl.Units.DBConsts.SNotIndexField, new object[]
				{
					Field.DisplayName
				}, null);
			}
			this.GetActiveRecBuf(ref intPtr);
			if (Field.FieldNo > 0)
			{
				if (this.State == global::Elrevia.Vcl.TDataSetState.dsCalcFields)
				{
					global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Vcl.Units.DBConsts.SNotEditing, this);
				}
				if (Field.ReadOnly && this.State != global::Elrevia.Vcl.TDataSetState.dsSetKey && this.State != global::Elrevia.Vcl.TDataSetState.dsFilter)
				{
					global::Elrevia.Vcl.Units.Db.DatabaseErrorFmt(global::Elrevia.Vcl.Units.DBConsts.SFieldReadOnly, new object[]
					{
						Field.DisplayName
					}, null);
				}
				Field.Validate(Buffer);
				// Internal calc fields are validated but not written to the native record.
				if (Field.FieldKind != global::Elrevia.Vcl.TFieldKind.fkInternalCalc)
				{
					// With a constraint layer, the value is verified by the cursor first in states
					// from dsEdit up to dsSetKey.
					if (this.FConstraintLayer && Field.HasConstraints)
					{
						global::Elrevia.Vcl.TDataSetState state2 = this.State;
						if (state2 >= global::Elrevia.Vcl.TDataSetState.dsEdit && state2 < global::Elrevia.Vcl.TDataSetState.dsSetKey)
						{
							global::Elrevia.Delphi.LongBool pbViolation;
							global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiVerifyField(this.FHandle, (ushort)Field.FieldNo, Buffer, out pbViolation));
						}
					}
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiPutField(this.FHandle, (ushort)Field.FieldNo, intPtr, Buffer));
				}
			}
			else
			{
				// A calculated field lives at RecordSize + Offset as one has-data byte then
				// DataSize bytes; the bytes are copied only when Buffer is non-zero.
				intPtr = (global::System.IntPtr)((long)intPtr + (int)this.FRecordSize + Field.Offset);
				global::System.Runtime.InteropServices.Marshal.WriteByte(intPtr, (byte)((Buffer != (nint)global::System.IntPtr.Zero) ? 1 : 0));
				if (Buffer != (nint)global::System.IntPtr.Zero)
				{
					global::Elrevia.Vcl.Units.DBCommon.CopyBuffer(Buffer, (global::System.IntPtr)((long)intPtr + 1), (uint)Field.DataSize);
				}
			}
			// Field-change events are not raised from dsCalcFields up to, but not including,
			// dsOldValue.
			global::Elrevia.Vcl.TDataSetState state3 = this.State;
			if (state3 < global::Elrevia.Vcl.TDataSetState.dsCalcFields || state3 >= global::Elrevia.Vcl.TDataSetState.dsOldValue)
			{
				this.DataEvent(global::Elrevia.Vcl.TDataEvent.deFieldChange, Field);
			}
		}
		/// <summary>
		/// On an open dataset, rebuilds the expression filter when text or options change, empty
		/// text meaning no filter, then stores both in the base class. An open filtered dataset
		/// moves to its first record afterwards, changed or not.
		/// </summary>
		protected internal void SetFilterData([global::System.Runtime.InteropServices.In] string Text, global::Elrevia.Vcl.TFilterOptions Options)
		{
			if (this.Active)
			{
				this.CheckBrowseMode();
				if (global::Elrevia.Vcl.TBDEDataSet.StringsDiffer(this.Filter, Text) || this.FilterOptions != Options)
				{
					nint filterHandle;
					if (global::Elrevia.Vcl.TBDEDataSet.StringsDiffer(Text, ""))
					{
						filterHandle = this.CreateExprFilter(Text, Options, 0);
					}
					else
					{
						filterHandle = global::System.IntPtr.Zero;
					}
					this.SetFilterHandle(ref this.FExprFilter, filterHandle);
				}
			}
			base.SetFilterText(Text);
			base.SetFilterOptions(Options);
			if (this.Active && this.Filtered)
			{
				this.First();
			}
		}
		/// <summary>
		/// Swaps the filter handle in Filter for Value. With filtering on, the cursor is rewound,
		/// the old filter dropped and the new one activated. With filtering off, the new one is
		/// only stored for ActivateFilters to switch on later.
		/// </summary>
		protected internal void SetFilterHandle(ref nint Filter, nint Value)
		{
			if (this.Filtered)
			{
				this.CursorPosChanged();
				this.DestroyLookupCursor();
				global::Elrevia.Vcl.Units.BDE.DbiSetToBegin(this.FHandle);
				if (Filter != (nint)global::System.IntPtr.Zero)
				{
					global::Elrevia.Vcl.Units.BDE.DbiDropFilter(this.FHandle, Filter);
				}
				Filter = Value;
				if (Filter != (nint)global::System.IntPtr.Zero)
				{
					global::Elrevia.Vcl.Units.BDE.DbiActivateFilter(this.FHandle, Filter);
					return;
				}
			}
			else
			{
				if (Filter != (nint)global::System.IntPtr.Zero)
				{
					global::Elrevia.Vcl.Units.BDE.DbiDropFilter(this.FHandle, Filter);
				}
				Filter = Value;
			}
		}
		/// <summary>
		/// On an open dataset, switches the registered filters on or off from the start of the
		/// cursor and always moves to the first record, even when Value is unchanged.
		/// </summary>
		protected internal override void SetFiltered(bool Value)
		{
			if (this.Active)
			{
				this.CheckBrowseMode();
				if (this.Filtered != Value)
				{
					this.DestroyLookupCursor();
					global::Elrevia.Vcl.Units.BDE.DbiSetToBegin(this.FHandle);
					if (Value)
					{
						this.ActivateFilters();
					}
					else
					{
						this.DeactivateFilters();
					}
					base.SetFiltered(Value);
				}
				this.First();
				return;
			}
			base.SetFiltered(Value);
		}
		protected internal override void SetFilterOptions(global::Elrevia.Vcl.TFilterOptions Value)
		{
			this.SetFilterData(this.Filter, Value);
		}
		protected internal override void SetFilterText([global::System.Runtime.InteropServices.In] string Value)
		{
			this.SetFilterData(Value, this.FilterOptions);
		}
		protected internal void SetIndexField(int Index, global::Elrevia.Vcl.TField Value)
		{
			this.GetIndexField(Index).Assign(Value);
		}
		/// <summary>
		/// Enters dsSetKey on key buffer KeyIndex. A copy goes to slot 5 so cancel can restore it,
		/// Clear empties the buffer, and Modified starts from header byte 0.
		/// </summary>
		protected internal void SetKeyBuffer(global::Elrevia.Vcl.TKeyIndex KeyIndex, bool Clear)
		{
			this.CheckBrowseMode();
			this.FKeyBuffer = this.FKeyBuffers[(int)KeyIndex];
			global::Elrevia.Vcl.Units.DBCommon.CopyBuffer(this.FKeyBuffer, this.FKeyBuffers[5], (uint)(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize));
			if (Clear)
			{
				this.InitKeyBuffer(this.FKeyBuffer);
			}
			this.SetState(global::Elrevia.Vcl.TDataSetState.dsSetKey);
			this.SetModified(global::System.Runtime.InteropServices.Marshal.ReadByte(this.FKeyBuffer) != 0);
			this.DataEvent(global::Elrevia.Vcl.TDataEvent.deDataSetChange, 0);
		}
		protected internal void SetKeyExclusive(bool Value)
		{
			this.CheckSetKeyMode();
			global::System.Runtime.InteropServices.Marshal.WriteByte(this.FKeyBuffer, 1, (byte)(Value ? 1 : 0));
		}
		protected internal void SetKeyFieldCount(int Value)
		{
			this.CheckSetKeyMode();
			global::System.Runtime.InteropServices.Marshal.WriteInt32(this.FKeyBuffer, 2, Value);
		}
		/// <summary>
		/// Fills key buffer KeyIndex from Values in index-field order without changing the visible
		/// state, then records the value count and whether anything changed in the header.
		/// Expression indexes and indexes without fields are reported through DatabaseError first.
		/// </summary>
		protected internal void SetKeyFields(global::Elrevia.Vcl.TKeyIndex KeyIndex, [global::System.Runtime.InteropServices.In] params object[] Values)
		{
			if (this.ExpIndex)
			{
				global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Vcl.Units.BDEConst.SCompositeIndexError, this);
			}
			if (this.FIndexFieldCount == 0)
			{
				global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Vcl.Units.DBConsts.SNoFieldIndexes, this);
			}
			global::Elrevia.Vcl.TDataSetState tempState = this.SetTempState(global::Elrevia.Vcl.TDataSetState.dsSetKey);
			try
			{
				this.FKeyBuffer = this.InitKeyBuffer(this.FKeyBuffers[(int)KeyIndex]);
				int valueCount = (Values != null) ? Values.Length : 0;
				for (int i = 0; i < valueCount; i++)
				{
					this.GetIndexField(i).AssignValue(Values[i]);
				}
				global::System.Runtime.InteropServices.Marshal.WriteInt32(this.FKeyBuffer, 2, valueCount);
				global::System.Runtime.InteropServices.Marshal.WriteByte(this.FKeyBuffer, (byte)(this.Modified ? 1 : 0));
			}
			finally
			{
				this.RestoreState(tempState);
			}
		}
		/// <summary>
		/// Builds a range matching the master values. Start buffer 1 is marked modified and each
		/// index field takes the matching master field's value, with the count at offset 2. The
		/// result is copied to end buffer 2 so start and end are equal. The range is applied only
		/// when SetCursorRange later finds it differs from the applied copy.
		/// </summary>
		protected internal void SetLinkRanges(global::Elrevia.Vcl.TList MasterFields)
		{
			global::Elrevia.Vcl.TDataSetState tempState = this.SetTempState(global::Elrevia.Vcl.TDataSetState.dsSetKey);
			try
			{
				this.FKeyBuffer = this.InitKeyBuffer(this.FKeyBuffers[1]);
				// Writes 1 into header byte 0, the modified flag.
				global::System.Runtime.InteropServices.Marshal.WriteByte(this.FKeyBuffer, 1);
				for (int i = 0; i < MasterFields.Count; i++)
				{
					this.GetIndexField(i).Assign(MasterFields.get_Items(i) as global::Elrevia.Vcl.TField);
				}
				global::System.Runtime.InteropServices.Marshal.WriteInt32(this.FKeyBuffer, 2, MasterFields.Count);
			}
			finally
			{
				this.RestoreState(tempState);
			}
			global::Elrevia.Vcl.Units.DBCommon.CopyBuffer(this.FKeyBuffers[1], this.FKeyBuffers[2], (uint)(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.TKeyBuffer)) + this.FRecordSize));
		}
		protected internal void SetLocale(nint Value)
		{
			this.FLocale = Value;
		}
		protected internal override void SetStateFieldValue(global::Elrevia.Vcl.TDataSetState State, global::Elrevia.Vcl.TField Field, [global::System.Runtime.InteropServices.In][global::Elrevia.Vcl.Variant] object Value)
		{
			this.CheckCachedUpdateMode();
			base.SetStateFieldValue(State, Field, Value);
		}
		/// <summary>
		/// On an open dataset, a function filter is created when a handler is first assigned and
		/// dropped when it is cleared. Swapping one handler for another keeps the filter, since
		/// RecordFilter calls whatever OnFilterRecord holds. The handler is stored before First so
		/// the refetch uses it.
		/// </summary>
		protected internal override void SetOnFilterRecord([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TFilterRecordEvent Value)
		{
			if (this.Active)
			{
				this.CheckBrowseMode();
				if (this.OnFilterRecord != null != (Value != null))
				{
					nint filterHandle;
					if (Value != null)
					{
						this.FFuncFilterDelegate = new global::Elrevia.Vcl.pfGENFilter(this.RecordFilter);
						filterHandle = this.CreateFuncFilter(this.FFuncFilterDelegate, 1);
					}
					else
					{
						filterHandle = global::System.IntPtr.Zero;
					}
					this.SetFilterHandle(ref this.FFuncFilter, filterHandle);
				}
				base.SetOnFilterRecord(Value);
				if (this.Filtered)
				{
					this.First();
					return;
				}
			}
			else
			{
				base.SetOnFilterRecord(Value);
			}
		}
		/// <summary>
		/// Changing the handler also decides again whether the cached-update callback is needed.
		/// </summary>
		protected internal void SetOnUpdateError(global::Elrevia.Vcl.TUpdateErrorEvent UpdateEvent)
		{
			this.FOnUpdateError = UpdateEvent;
			if (this.Active)
			{
				this.SetupCallBack(this.UpdateCallbackRequired());
			}
		}
		/// <summary>
		/// Only cursors with sequence numbers support this; for others, or when Value is already
		/// current, nothing happens. A failed move neither resyncs nor fires AfterScroll.
		/// </summary>
		protected internal override void SetRecNo(int Value)
		{
			this.CheckBrowseMode();
			if (this.FRecNoStatus == global::Elrevia.Vcl.TRecNoStatus.rnParadox && Value != this.RecNo)
			{
				this.DoBeforeScroll();
				if (global::Elrevia.Vcl.Units.BDE.DbiSetToSeqNo(this.Handle, Value) == 0)
				{
					this.Resync(global::Elrevia.Vcl.TResyncMode.rmCenter);
					this.DoAfterScroll();
				}
			}
		}
		/// <summary>
		/// Registers the cached-update callback once, outside design mode, with a native copy of
		/// FUpdateCBBuf; false unregisters and frees it.
		/// </summary>
		protected internal void SetupCallBack(bool Value)
		{
			if (Value)
			{
				if ((global::Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & global::Elrevia.Vcl.TComponentState.csDesigning) == 0 && this.FUpdateCallback == null)
				{
					this.FCachedUpdateCBDelegate = new global::Elrevia.Vcl.TBDECallbackEvent(this.CachedUpdateCallBack);
					nint intPtr = global::Elrevia.Vcl.Units.DBTables.BDEBuffers.AllocHGlobal(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.DELAYUPDCbDesc)));
					global::System.Runtime.InteropServices.Marshal.StructureToPtr(this.FUpdateCBBuf, intPtr, false);
					this.FUpdateCallback = new global::Elrevia.Vcl.TBDECallback(this, this.Handle, global::Elrevia.Vcl.CBType.cbDELAYEDUPD, intPtr, global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::Elrevia.Vcl.DELAYUPDCbDesc)), this.FCachedUpdateCBDelegate, true);
					return;
				}
			}
			else
			{
				if (this.FUpdateCallback != null)
				{
					this.FUpdateCallback.Free();
					this.FUpdateCallback = null;
				}
			}
		}
		/// <summary>
		/// Chooses which kinds of cached records the cursor shows and resyncs the buffers; requires
		/// cached updates and browse mode.
		/// </summary>
		protected internal void SetUpdateRecordSet(global::Elrevia.Vcl.TUpdateRecordTypes RecordTypes)
		{
			this.CheckCachedUpdateMode();
			this.CheckBrowseMode();
			this.UpdateCursorPos();
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetProp(this.Handle, 84213763, (int)RecordTypes));
			this.Resync(default(global::Elrevia.Vcl.TResyncMode));
		}
		/// <summary>
		/// Keeps the link between this dataset and its update object two-way. The old object is
		/// detached if it pointed here, and the new object is taken from any other TBDEDataSet
		/// before it points at this one.
		/// </summary>
		protected internal void SetUpdateObject(global::Elrevia.Vcl.TDataSetUpdateObject Value)
		{
			if (!object.Equals(Value, this.FUpdateObject))
			{
				if (this.FUpdateObject != null && object.Equals(this.FUpdateObject.DataSet, this))
				{
					this.FUpdateObject.DataSet = null;
				}
				this.FUpdateObject = Value;
				if (this.FUpdateObject != null)
				{
					if (this.FUpdateObject.DataSet != null && this.FUpdateObject.DataSet is global::Elrevia.Vcl.TBDEDataSet && !object.Equals(this.FUpdateObject.DataSet, this))
					{
						(this.FUpdateObject.DataSet as global::Elrevia.Vcl.TBDEDataSet).UpdateObject = null;
					}
					this.FUpdateObject.DataSet = this;
				}
			}
		}
		/// <summary>
		/// Makes IndexName/TagName the active index. Any range is cleared and the cursor synced
		/// first. Afterwards index info is reset and buffers are rebuilt, since key and bookmark
		/// sizes come from the new cursor properties.
		/// </summary>
		protected internal void SwitchToIndex([global::System.Runtime.InteropServices.In] string IndexName, [global::System.Runtime.InteropServices.In] string TagName)
		{
			this.ResetCursorRange();
			this.UpdateCursorPos();
			ushort status = global::Elrevia.Vcl.Units.BDE.DbiSwitchToIndex(ref this.FHandle, IndexName, TagName, 0, true);
			// Status 8709 from the first attempt triggers a second try with the last argument
			// false.
			if (status == 8709)
			{
				status = global::Elrevia.Vcl.Units.BDE.DbiSwitchToIndex(ref this.FHandle, IndexName, TagName, 0, false);
			}
			global::Elrevia.Vcl.Units.DBTables.Check(status);
			this.FKeySize = 0;
			this.FExpIndex = false;
			this.FCaseInsIndex = false;
			this.FIndexFieldCount = 0;
			// Buffers are released before the offsets are recomputed, then reallocated with one
			// extra; on failure the dataset is closed and the exception rethrown.
			this.SetBufListSize(0);
			this.InitBufferPointers(true);
			try
			{
				this.SetBufListSize(this.BufferCount + 1);
			}
			catch (global::System.Exception)
			{
				this.SetState(global::Elrevia.Vcl.TDataSetState.dsInactive);
				this.CloseCursor();
				throw;
			}
			this.GetIndexInfo();
		}
		/// <summary>
		/// The callback is needed with cached updates and at least one of OnUpdateError,
		/// OnUpdateRecord or an update object.
		/// </summary>
		protected internal bool UpdateCallbackRequired()
		{
			bool result;
			if (!this.FCachedUpdates || (this.FOnUpdateError == null && this.FOnUpdateRecord == null && this.FUpdateObject == null))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		protected internal nint StmtHandle
		{
			get
			{
				return this.FStmtHandle;
			}
			set
			{
				this.FStmtHandle = value;
			}
		}
		/// <summary>
		/// The index map has 16 slots, matching the 16 entries GetIndexInfo copies, and the key
		/// buffer array has six slots indexed by TKeyIndex. Blob caching starts on and the locale
		/// starts as the default session's.
		/// </summary>
		public TBDEDataSet(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.FIndexFieldMap = new ushort[16];
			this.FKeyBuffers = new nint[6];
			nint locale = global::Elrevia.Vcl.Units.DBTables.DefaultSession().Locale;
			this.SetLocale(locale);
			this.FCacheBlobs = true;
			this.NestedDataSetClass = global::Elrevia.Vcl.TNestedTable.NestedTableFactory.Instance;
		}
		/// <summary>
		/// Runs only once: base destruction first, then the block-read buffer is freed and the
		/// update object link cleared.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				base.Destroy();
				if (this.FBlockReadBuf != (nint)global::System.IntPtr.Zero)
				{
					global::Elrevia.Vcl.Units.DBTables.BDEBuffers.FreeHGlobal(this.FBlockReadBuf);
					this.FBlockReadBuf = global::System.IntPtr.Zero;
				}
				this.SetUpdateObject(null);
				this.Disposed_ = true;
			}
		}
		/// <summary>
		/// Posts any pending edit, then asks the cursor to prepare the cached updates. Status 13062
		/// ends silently through Abort; any other nonzero status goes to DbiError. Committing is
		/// left to CommitUpdates.
		/// </summary>
		public void ApplyUpdates()
		{
			if (this.State != global::Elrevia.Vcl.TDataSetState.dsBrowse)
			{
				this.Post();
			}
			ushort status = this.ProcessUpdates(global::Elrevia.Vcl.DBIDelayedUpdCmd.dbiDelayedUpdPrepare);
			if (status != 0)
			{
				if (status == 13062)
				{
					global::Elrevia.Vcl.Units.SysUtils.Abort();
					return;
				}
				global::Elrevia.Vcl.Units.DBTables.DbiError(status);
			}
		}
		/// <summary>
		/// A bookmark is valid when the cursor can move to it and read the record there. The move
		/// shifts the cursor, so CursorPosChanged is called first to force a resync later.
		/// </summary>
		public override bool BookmarkValid([global::System.Runtime.InteropServices.In] nint Bookmark)
		{
			bool result = this.Handle != (nint)global::System.IntPtr.Zero;
			if (result)
			{
				this.CursorPosChanged();
				if (global::Elrevia.Vcl.Units.BDE.DbiSetToBookMark(this.FHandle, Bookmark) != 0 || global::Elrevia.Vcl.Units.BDE.DbiGetRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, global::System.IntPtr.Zero, global::System.IntPtr.Zero) != 0)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// If the base cancel leaves the dataset in dsSetKey, the key edit is abandoned and the
		/// saved key buffer restored.
		/// </summary>
		public override void Cancel()
		{
			base.Cancel();
			if (this.State == global::Elrevia.Vcl.TDataSetState.dsSetKey)
			{
				this.PostKeyBuffer(false);
			}
		}
		/// <summary>
		/// Discards all cached changes after cancelling the current edit; the status of the native
		/// call is not checked.
		/// </summary>
		public void CancelUpdates()
		{
			this.Cancel();
			this.ProcessUpdates(global::Elrevia.Vcl.DBIDelayedUpdCmd.dbiDelayedUpdCancel);
			if (this.Active)
			{
				this.Resync(default(global::Elrevia.Vcl.TResyncMode));
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool CacheBlobs
		{
			get
			{
				return this.FCacheBlobs;
			}
			set
			{
				this.FCacheBlobs = value;
			}
		}
		/// <summary>
		/// RetCodes is indexed by whether each bookmark is zero; an entry of 2 means the cursor has
		/// to compare them. With no cursor open, or if the cursor leaves it at 2, the bookmarks
		/// count as equal.
		/// </summary>
		public override int CompareBookmarks([global::System.Runtime.InteropServices.In] nint Bookmark1, [global::System.Runtime.InteropServices.In] nint Bookmark2)
		{
			int comparison = global::Elrevia.Vcl.Units.DBTables.RetCodes[(Bookmark1 == (nint)global::System.IntPtr.Zero) ? 1 : 0, (Bookmark2 == (nint)global::System.IntPtr.Zero) ? 1 : 0];
			if (comparison == 2)
			{
				if (this.Handle != (nint)global::System.IntPtr.Zero)
				{
					global::Elrevia.Vcl.Units.BDE.DbiCompareBookMarks(this.Handle, Bookmark1, Bookmark2, ref comparison);
				}
				if (comparison == 2)
				{
					comparison = 0;
				}
			}
			return comparison;
		}
		/// <summary>
		/// Confirms the prepared cached updates in the cursor through Check, then resyncs.
		/// </summary>
		public void CommitUpdates()
		{
			global::Elrevia.Vcl.Units.DBTables.Check(this.ProcessUpdates(global::Elrevia.Vcl.DBIDelayedUpdCmd.dbiDelayedUpdCommit));
			this.Resync(default(global::Elrevia.Vcl.TResyncMode));
		}
		/// <summary>
		/// Answers the constraint layer's requests from field and table constraint properties.
		/// Returns 0 when it supplied the information and 10756 otherwise. Exceptions are
		/// swallowed, so they also end with 10756.
		/// </summary>
		public ushort ConstraintCallBack(int lUserVal, global::Elrevia.Vcl.DsInfoReq Req, ref global::Elrevia.Vcl.DataSources ADataSources)
		{
			ushort result = 10756;
			try
			{
				switch (Req)
				{
				case global::Elrevia.Vcl.DsInfoReq.dsFieldSource:
					if (global::Elrevia.Vcl.Units.DBTables.GetFieldSource(this, ref ADataSources))
					{
						result = 0;
					}
					break;
				case global::Elrevia.Vcl.DsInfoReq.dsFieldDomainExpr:
					if (global::Elrevia.Vcl.TBDEDataSet.FillFieldDomainConstraint(ref ADataSources, this))
					{
						result = 0;
					}
					break;
				case global::Elrevia.Vcl.DsInfoReq.dsFieldDefault:
					if (global::Elrevia.Vcl.TBDEDataSet.FillFieldDefaultExpression(ref ADataSources, this))
					{
						result = 0;
					}
					break;
				case global::Elrevia.Vcl.DsInfoReq.dsNumTblConstraint:
					ADataSources.iNumElem = (ushort)this.Constraints.Count;
					result = 0;
					break;
				case global::Elrevia.Vcl.DsInfoReq.dsTblConstraint:
					global::Elrevia.Vcl.TBDEDataSet.FillTableConstraint(ref ADataSources, this);
					result = 0;
					break;
				}
			}
			catch (global::System.Exception)
			{
			}
			return result;
		}
		public bool ConstraintsDisabled()
		{
			return this.FConstDisableCount > 0;
		}
		public override global::Elrevia.Vcl.TStream CreateBlobStream(global::Elrevia.Vcl.TField Field, global::Elrevia.Vcl.TBlobStreamMode Mode)
		{
			return new global::Elrevia.Vcl.TBlobStream((global::Elrevia.Vcl.TBlobField)((object)Field), Mode);
		}
		/// <summary>
		/// Calls nest: two disables and one enable leave constraints off; the cursor property
		/// changes only on the first disable and the matching last enable.
		/// </summary>
		public void DisableConstraints()
		{
			if (this.FConstDisableCount == 0)
			{
				global::Elrevia.Vcl.Units.DBTables.SetBoolProp(this.Handle, 67436699, false);
			}
			this.FConstDisableCount++;
		}
		public void EnableConstraints()
		{
			if (this.FConstDisableCount != 0)
			{
				this.FConstDisableCount--;
				if (this.FConstDisableCount == 0)
				{
					global::Elrevia.Vcl.Units.DBTables.SetBoolProp(this.Handle, 67436699, true);
				}
			}
		}
		/// <summary>
		/// Runs the cursor to the end and steps back onto the last record; the buffers are only
		/// marked out of step, not resynced.
		/// </summary>
		public void FetchAll()
		{
			if (!this.Eof)
			{
				this.CheckBrowseMode();
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSetToEnd(this.Handle));
				global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiGetPriorRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, global::System.IntPtr.Zero, global::System.IntPtr.Zero));
				this.CursorPosChanged();
			}
		}
		public void FlushBuffers()
		{
			this.CheckBrowseMode();
			global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiSaveChanges(this.Handle));
		}
		/// <summary>
		/// Copies the cursor's current record into Buffer only when the dataset is not empty and
		/// the active buffer's flag is bfCurrent; otherwise returns false.
		/// </summary>
		public override bool GetCurrentRecord(nint Buffer)
		{
			bool result;
			if (!this.IsEmpty() && this.GetBookmarkFlag(this.ActiveBuffer()) == global::Elrevia.Vcl.TBookmarkFlag.bfCurrent)
			{
				this.UpdateCursorPos();
				result = global::Elrevia.Vcl.Units.BDE.DbiGetRecord(this.FHandle, global::Elrevia.Vcl.DBILockType.dbiNOLOCK, Buffer, global::System.IntPtr.Zero) == 0;
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Reads FieldNo's blob into Buffer, growing it if needed, and returns the number of bytes
		/// read. Block-read mode uses the current block record and ignores native errors. Otherwise
		/// the active buffer is used, and without one the result is 0.
		/// </summary>
		public override int GetBlobFieldData(int FieldNo, ref byte[] Buffer)
		{
			nint recBuf = default(nint);
			int size = 0;
			bool checkErrors = this.BlockReadSize == 0;
			if (this.BlockReadSize > 0)
			{
				recBuf = (global::System.IntPtr)((int)(global::System.IntPtr)this.FBlockReadBuf + this.FBlockBufOfs * (int)this.FRecordSize);
			}
			else if (!this.GetActiveRecBuf(ref recBuf))
			{
				return size;
			}
			ushort status = global::Elrevia.Vcl.Units.BDE.DbiOpenBlob(this.FHandle, recBuf, (ushort)FieldNo, global::Elrevia.Vcl.DBIOpenMode.dbiREADONLY);
			if (status == 0)
			{
				try
				{
					status = global::Elrevia.Vcl.Units.BDE.DbiGetBlobSize(this.FHandle, recBuf, (ushort)FieldNo, out size);
					if (status == 0 && size != 0)
					{
						int bufferLength = (Buffer != null) ? Buffer.Length : 0;
						if (bufferLength <= size)
						{
							// The buffer grows when it is not larger than the blob, with a quarter
							// extra: a 1000-byte blob and no buffer give 1250 bytes, and any old
							// contents are kept.
							byte[] newBuffer = new byte[size + size / 4];
							if (bufferLength > 0)
							{
								global::System.Array.Copy(Buffer, newBuffer, bufferLength);
							}
							Buffer = newBuffer;
						}
						status = global::Elrevia.Vcl.Units.BDE.DbiGetBlob(this.FHandle, recBuf, (ushort)FieldNo, 0, size, Buffer, out size);
					}
				}
				finally
				{
					// Any failure gives 0, and once opened the blob is freed in every case; errors
					// reach Check only outside block-read mode.
					if (status != 0)
					{
						size = 0;
					}
					global::Elrevia.Vcl.Units.BDE.DbiFreeBlob(this.FHandle, recBuf, (ushort)FieldNo);
					if (checkErrors)
					{
						global::Elrevia.Vcl.Units.DBTables.Check(status);
					}
				}
			}
			return size;
		}
		/// <summary>
		/// Physical fields go through the native field read. Calculated fields are read from the
		/// has-data byte and the bytes after the native record, using the temp buffer in block-read
		/// mode.
		/// </summary>
		public override bool GetFieldData(global::Elrevia.Vcl.TField Field, nint Buffer)
		{
			nint intPtr = default(nint);
			bool hasData = false;
			if (Field.FieldNo > 0)
			{
				hasData = this.GetFieldData(Field.FieldNo, Buffer);
			}
			else
			{
				if (this.State == global::Elrevia.Vcl.TDataSetState.dsBlockRead)
				{
					intPtr = this.TempBuffer();
					hasData = true;
				}
				else
				{
					hasData = this.GetActiveRecBuf(ref intPtr);
				}
				if (hasData)
				{
					global::Elrevia.Vcl.TDataSetState state = this.State;
					// Calculated data is read only in browse through the states before dsSetKey,
					// in dsCalcFields and in dsBlockRead; other states keep the result
					// GetActiveRecBuf gave.
					if (state >= global::Elrevia.Vcl.TDataSetState.dsBrowse && (state < global::Elrevia.Vcl.TDataSetState.dsSetKey || state == global::Elrevia.Vcl.TDataSetState.dsCalcFields || state == global::Elrevia.Vcl.TDataSetState.dsBlockRead))
					{
						intPtr = (global::System.IntPtr)((long)intPtr + (int)this.FRecordSize + Field.Offset);
						hasData = (global::System.Runtime.InteropServices.Marshal.ReadByte(intPtr) != 0);
						if (hasData && Buffer != (nint)global::System.IntPtr.Zero)
						{
							global::Elrevia.Vcl.Units.DBCommon.CopyBuffer((global::System.IntPtr)((long)intPtr + 1), Buffer, (uint)Field.DataSize);
						}
					}
				}
			}
			return hasData;
		}
		/// <summary>
		/// Returns true when the field is not null, copying its value into Buffer. In block-read
		/// mode the current block record is used and a native error just returns false; otherwise
		/// errors go to Check and no active buffer returns false.
		/// </summary>
		public override bool GetFieldData(int FieldNo, global::System.IntPtr Buffer)
		{
			bool result;
			global::Elrevia.Delphi.LongBool longBool;
			nint intPtr = default(nint);
			if (this.BlockReadSize > 0)
			{
				ushort status = global::Elrevia.Vcl.Units.BDE.DbiGetField(this.FHandle, (ushort)FieldNo, (global::System.IntPtr)((int)(global::System.IntPtr)this.FBlockReadBuf + this.FBlockBufOfs * (int)this.FRecordSize), Buffer, out longBool);
				result = status == 0 && !longBool;
			}
			else
			{
				result = this.GetActiveRecBuf(ref intPtr);
				if (result)
				{
					global::Elrevia.Vcl.Units.DBTables.Check(global::Elrevia.Vcl.Units.BDE.DbiGetField(this.FHandle, (ushort)FieldNo, intPtr, Buffer, out longBool));
					result = !longBool;
				}
			}
			return result;
		}
		/// <summary>
		/// Reads the active index's description. For a field index it copies the key field count
		/// and 16 field numbers into FIndexFieldMap, while an expression index leaves them as they
		/// were. A failed read changes nothing.
		/// </summary>
		public void GetIndexInfo()
		{
			global::Elrevia.Vcl.IDXDesc iDXDesc = default(global::Elrevia.Vcl.IDXDesc);
			iDXDesc.__Initialize__();
			if (global::Elrevia.Vcl.Units.BDE.DbiGetIndexDesc(this.FHandle, 0, out iDXDesc) == 0)
			{
				this.FExpIndex = ((int)iDXDesc.bExpIdx != 0);
				this.FCaseInsIndex = ((int)iDXDesc.bCaseInsensitive != 0);
				if (!this.ExpIndex)
				{
					this.FIndexFieldCount = (int)iDXDesc.iFldsInKey;
					global::System.Array.Copy(iDXDesc.aiKeyFld, this.FIndexFieldMap, 16);
				}
				this.FKeySize = iDXDesc.iKeyLen;
			}
		}
		/// <summary>
		/// Moves to the found record, syncing the main cursor, and centers it in the buffers;
		/// BeforeScroll always fires, AfterScroll only on success.
		/// </summary>
		public override bool Locate([global::System.Runtime.InteropServices.In] string KeyFields, [global::System.Runtime.InteropServices.In][global::Elrevia.Vcl.Variant] object KeyValues, global::Elrevia.Vcl.TLocateOptions Options)
		{
			this.DoBeforeScroll();
			bool result = this.LocateRecord(KeyFields, KeyValues, Options, true);
			if (result)
			{
				this.Resync(global::Elrevia.Vcl.TResyncMode.rmExact | global::Elrevia.Vcl.TResyncMode.rmCenter);
				this.DoAfterScroll();
			}
			return result;
		}
		/// <summary>
		/// Finds the record without moving the main cursor, then computes calc fields on the temp
		/// buffer in dsCalcFields so ResultFields read the found record; returns Null when nothing
		/// matches.
		/// </summary>
		[return: global::Elrevia.Vcl.Variant]
		public override object Lookup([global::System.Runtime.InteropServices.In] string KeyFields, [global::System.Runtime.InteropServices.In][global::Elrevia.Vcl.Variant] object KeyValues, [global::System.Runtime.InteropServices.In] string ResultFields)
		{
			object result = global::Elrevia.Vcl.Units.Variants.Null();
			if (this.LocateRecord(KeyFields, KeyValues, default(global::Elrevia.Vcl.TLocateOptions), false))
			{
				this.SetTempState(global::Elrevia.Vcl.TDataSetState.dsCalcFields);
				try
				{
					this.CalculateFields(this.TempBuffer());
					result = this.get_FieldValues(ResultFields);
				}
				finally
				{
					this.RestoreState(global::Elrevia.Vcl.TDataSetState.dsBrowse);
				}
			}
			return result;
		}
		/// <summary>
		/// Record numbers allow positioning only with sequence numbers and no active filter.
		/// </summary>
		public override bool IsSequenced()
		{
			return this.FRecNoStatus == global::Elrevia.Vcl.TRecNoStatus.rnParadox && !this.Filtered;
		}
		/// <summary>
		/// In dsSetKey the key buffer is committed after the base post.
		/// </summary>
		public override void Post()
		{
			base.Post();
			if (this.State == global::Elrevia.Vcl.TDataSetState.dsSetKey)
			{
				this.PostKeyBuffer(true);
			}
		}
		/// <summary>
		/// Cancels an edit or insert in progress, then discards the cached change to the current
		/// record. Status 12289 is tolerated and others go to Check; the buffers are resynced
		/// afterwards.
		/// </summary>
		public void RevertRecord()
		{
			TDataSetState state = this.State;
			if (state >= global::Elrevia.Vcl.TDataSetState.dsEdit && state < global::Elrevia.Vcl.TDataSetState.dsCalcFields)
			{
				this.Cancel();
			}
			ushort status = this.ProcessUpdates(global::Elrevia.Vcl.DBIDelayedUpdCmd.dbiDelayedUpdCancelCurrent);
			switch (status)
			{
			case 0:
			case 12289:
				break;
			default:
				global::Elrevia.Vcl.Units.DBTables.Check(status);
				break;
			}
			this.Resync(default(global::Elrevia.Vcl.TResyncMode));
		}
		/// <summary>
		/// With cached updates the status is the byte at offset 4 of the record-info block, which
		/// GetRecord copies from the record properties; otherwise every record is unmodified.
		/// </summary>
		public override global::Elrevia.Vcl.TUpdateStatus UpdateStatus()
		{
			global::Elrevia.Vcl.TUpdateStatus result;
			if (this.CachedUpdates)
			{
				nint intPtr;
				if (this.State == global::Elrevia.Vcl.TDataSetState.dsCalcFields)
				{
					intPtr = this.CalcBuffer;
				}
				else
				{
					intPtr = this.ActiveBuffer();
				}
				result = (global::Elrevia.Vcl.TUpdateStatus)global::System.Runtime.InteropServices.Marshal.ReadByte(intPtr, (int)(this.FRecInfoOfs + 4));
			}
			else
			{
				result = global::Elrevia.Vcl.TUpdateStatus.usUnmodified;
			}
			return result;
		}
		/// <summary>
		/// Converts Src between the ANSI and native character sets of the dataset's locale and
		/// returns Src's byte count from BytesOf. When the result differs from Src, a null
		/// character is appended to Dest.
		/// </summary>
		public override int Translate([global::System.Runtime.InteropServices.In] string Src, ref string Dest, bool ToOem)
		{
			byte[] srcBytes = global::Elrevia.Delphi.Units.System.BytesOf(Src);
			int result = (srcBytes != null) ? srcBytes.Length : 0;
			if (ToOem)
			{
				global::Elrevia.Vcl.Units.DBTables.AnsiToNativeBuf(this.Locale, Src, ref Dest, result);
			}
			else
			{
				global::Elrevia.Vcl.Units.DBTables.NativeToAnsiBuf(this.Locale, Src, ref Dest, result);
			}
			if (global::Elrevia.Vcl.TBDEDataSet.StringsDiffer(Src, Dest))
			{
				Dest = string.Concat(Dest, "\0");
			}
			return result;
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool ExpIndex
		{
			get
			{
				return this.FExpIndex;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		public nint Handle
		{
			get
			{
				return this.FHandle;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		public ushort KeySize
		{
			get
			{
				return this.FKeySize;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		public nint Locale
		{
			get
			{
				return this.FLocale;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		public global::Elrevia.Vcl.TDataSetUpdateObject UpdateObject
		{
			get
			{
				return this.FUpdateObject;
			}
			set
			{
				this.SetUpdateObject(value);
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool UpdatesPending
		{
			get
			{
				return this.GetUpdatesPending();
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		public global::Elrevia.Vcl.TUpdateRecordTypes UpdateRecordTypes
		{
			get
			{
				return this.GetUpdateRecordSet();
			}
			set
			{
				this.SetUpdateRecordSet(value);
			}
		}
		[global::System.ComponentModel.DefaultValue((short)0), global::System.ComponentModel.Browsable(true)]
		public new bool Active
		{
			get
			{
				return base.Active;
			}
			set
			{
				base.Active = value;
			}
		}
		[global::System.ComponentModel.DefaultValue((short)(-1)), global::System.ComponentModel.Browsable(true)]
		public new bool AutoCalcFields
		{
			get
			{
				return base.AutoCalcFields;
			}
			set
			{
				base.AutoCalcFields = value;
			}
		}
		/// <summary>
		/// Setting goes through SetCachedUpdates, which rebuilds the cursor layers when the dataset
		/// is open.
		/// </summary>
		[global::System.ComponentModel.DefaultValue((short)0), global::System.ComponentModel.Browsable(true)]
		public bool CachedUpdates
		{
			get
			{
				return this.FCachedUpdates;
			}
			set
			{
				this.SetCachedUpdates(value);
			}
		}
		[global::System.ComponentModel.DefaultValue((short)0), global::System.ComponentModel.Browsable(true)]
		public new bool ObjectView
		{
			get
			{
				return base.ObjectView;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				base.ObjectView = value;
			}
		}
		/// <summary>
		/// Pass-through accessors for the base events, each synchronized on this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeOpen()
		{
			return base.BeforeOpen;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeOpen(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeOpen = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterOpen()
		{
			return base.AfterOpen;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterOpen(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterOpen = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeClose()
		{
			return base.BeforeClose;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeClose(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeClose = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterClose()
		{
			return base.AfterClose;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterClose(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterClose = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeInsert()
		{
			return base.BeforeInsert;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeInsert(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeInsert = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterInsert()
		{
			return base.AfterInsert;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterInsert(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterInsert = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeEdit()
		{
			return base.BeforeEdit;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeEdit(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeEdit = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterEdit()
		{
			return base.AfterEdit;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterEdit(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterEdit = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforePost()
		{
			return base.BeforePost;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforePost(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforePost = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterPost()
		{
			return base.AfterPost;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterPost(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterPost = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeCancel()
		{
			return base.BeforeCancel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeCancel(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeCancel = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterCancel()
		{
			return base.AfterCancel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterCancel(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterCancel = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeDelete()
		{
			return base.BeforeDelete;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeDelete(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeDelete = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterDelete()
		{
			return base.AfterDelete;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterDelete(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterDelete = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeScroll()
		{
			return base.BeforeScroll;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeScroll(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeScroll = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterScroll()
		{
			return base.AfterScroll;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterScroll(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterScroll = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_BeforeRefresh()
		{
			return base.BeforeRefresh;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeRefresh(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.BeforeRefresh = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_AfterRefresh()
		{
			return base.AfterRefresh;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterRefresh(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.AfterRefresh = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_OnCalcFields()
		{
			return base.OnCalcFields;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCalcFields(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.OnCalcFields = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetErrorEvent get_OnDeleteError()
		{
			return base.OnDeleteError;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDeleteError(global::Elrevia.Vcl.TDataSetErrorEvent Value)
		{
			base.OnDeleteError = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetErrorEvent get_OnEditError()
		{
			return base.OnEditError;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEditError(global::Elrevia.Vcl.TDataSetErrorEvent Value)
		{
			base.OnEditError = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetNotifyEvent get_OnNewRecord()
		{
			return base.OnNewRecord;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnNewRecord(global::Elrevia.Vcl.TDataSetNotifyEvent Value)
		{
			base.OnNewRecord = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new global::Elrevia.Vcl.TDataSetErrorEvent get_OnPostError()
		{
			return base.OnPostError;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnPostError(global::Elrevia.Vcl.TDataSetErrorEvent Value)
		{
			base.OnPostError = Value;
		}
		/// <summary>
		/// Setting OnUpdateError through this accessor also decides again whether the cached-update
		/// callback is needed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TUpdateErrorEvent get_OnUpdateError()
		{
			return this.FOnUpdateError;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdateError(global::Elrevia.Vcl.TUpdateErrorEvent UpdateEvent)
		{
			this.SetOnUpdateError(UpdateEvent);
		}
		/// <summary>
		/// Add replaces any current handler instead of combining; remove clears it only when given
		/// the same delegate.
		/// </summary>
		public event global::Elrevia.Vcl.TUpdateErrorEvent OnUpdateError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnUpdateError(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnUpdateError() == value)
				{
					this.set_OnUpdateError(null);
				}
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::Elrevia.Vcl.TUpdateRecordEvent get_OnUpdateRecord()
		{
			return this.FOnUpdateRecord;
		}
		/// <summary>
		/// Unlike OnUpdateError, changing this handler does not register or remove the callback on
		/// an open dataset.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdateRecord(global::Elrevia.Vcl.TUpdateRecordEvent Value)
		{
			this.FOnUpdateRecord = Value;
		}
		/// <summary>
		/// Add replaces any current handler; remove clears it only when given the same delegate.
		/// </summary>
		public event global::Elrevia.Vcl.TUpdateRecordEvent OnUpdateRecord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnUpdateRecord(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnUpdateRecord() == value)
				{
					this.set_OnUpdateRecord(null);
				}
			}
		}
		/// <summary>
		/// Forces the DBTables type initializer to run before this class's members are used.
		/// </summary>
		static TBDEDataSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.DBTables).TypeHandle);
		}
		/// <summary>
		/// Ordinal comparison that treats null as empty, so null and "" count as equal.
		/// </summary>
		private static bool StringsDiffer(string Left, string Right)
		{
			return string.CompareOrdinal(Left ?? "", Right ?? "") != 0;
		}
		/// <summary>
		/// Block reads need at most one record buffer, no parent dataset field, and no reference or
		/// nested-dataset fields.
		/// </summary>
		private static bool IsBlockReadAllowed([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TBDEDataSet Self)
		{
			bool allowed = Self.BufferCount <= 1 && Self.DataSetField == null;
			if (allowed)
			{
				for (int i = 0; i < Self.FieldCount; i++)
				{
					TFieldType dataType = Self.Fields.get_Fields(i).DataType;
					if (dataType == TFieldType.ftReference || dataType == TFieldType.ftDataSet)
					{
						return false;
					}
				}
			}
			return allowed;
		}
		private static void FreeBlockReadBuffer([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TBDEDataSet Self)
		{
			if (Self.FBlockReadBuf != (nint)global::System.IntPtr.Zero)
			{
				global::Elrevia.Vcl.Units.DBTables.BDEBuffers.FreeHGlobal(Self.FBlockReadBuf);
				Self.FBlockReadBuf = global::System.IntPtr.Zero;
			}
		}
		/// <summary>
		/// Fills a field-level constraint request for the field named in it, answering only when
		/// the field is required or has an imported or custom constraint. The single error message
		/// serves both constraint kinds.
		/// </summary>
		private static bool FillFieldDomainConstraint([global::System.Runtime.InteropServices.In] ref global::Elrevia.Vcl.DataSources ADataSources, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TBDEDataSet Self)
		{
			bool result = false;
			TField tField = Self.FindField(ADataSources.szSourceFldName);
			if (tField != null)
			{
				if (tField.Required || global::Elrevia.Vcl.TBDEDataSet.StringsDiffer(tField.ImportedConstraint, "") || global::Elrevia.Vcl.TBDEDataSet.StringsDiffer(tField.CustomConstraint, ""))
				{
					ADataSources.szSQLExprImport = tField.ImportedConstraint;
					ADataSources.szSQLExprCustom = tField.CustomConstraint;
					ADataSources.szErrStrCustom = tField.ConstraintErrorMessage;
					ADataSources.szErrStrImport = tField.ConstraintErrorMessage;
					ADataSources.bRequired = tField.Required;
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// iNumElem is a 1-based constraint number, so element 1 reads Constraints[0].
		/// </summary>
		private static void FillTableConstraint([global::System.Runtime.InteropServices.In] ref global::Elrevia.Vcl.DataSources ADataSources, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TBDEDataSet Self)
		{
			TCheckConstraint tCheckConstraint = Self.Constraints.get_Items(ADataSources.iNumElem - 1);
			ADataSources.szSQLExprImport = tCheckConstraint.ImportedConstraint;
			ADataSources.szSQLExprCustom = tCheckConstraint.CustomConstraint;
			ADataSources.szErrStrCustom = tCheckConstraint.ErrorMessage;
			ADataSources.szErrStrImport = tCheckConstraint.ErrorMessage;
		}
		/// <summary>
		/// Supplies the field's default expression in the import slot when it has one.
		/// </summary>
		private static bool FillFieldDefaultExpression([global::System.Runtime.InteropServices.In] ref global::Elrevia.Vcl.DataSources ADataSources, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TBDEDataSet Self)
		{
			bool result = false;
			TField tField = Self.FindField(ADataSources.szSourceFldName);
			if (tField != null && global::Elrevia.Vcl.TBDEDataSet.StringsDiffer(tField.DefaultExpression, ""))
			{
				ADataSources.szSQLExprImport = tField.DefaultExpression;
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Recreates field, record and key buffers from fresh cursor properties. On failure the
		/// dataset is made inactive and closed before the exception is rethrown.
		/// </summary>
		private static void RebuildBuffersForCachedUpdates([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TBDEDataSet Self)
		{
			Self.FreeFieldBuffers();
			Self.FreeKeyBuffers();
			Self.SetBufListSize(0);
			try
			{
				Self.InitBufferPointers(true);
				Self.SetBufListSize(Self.BufferCount + 1);
				Self.AllocKeyBuffers();
			}
			catch (global::System.Exception)
			{
				Self.SetState(global::Elrevia.Vcl.TDataSetState.dsInactive);
				Self.CloseCursor();
				throw;
			}
		}
		/// <summary>
		/// Uses the sum of the parent's active bookmark bytes as a position fingerprint: bytes 1,
		/// 0, 0, 2 give 3. A stored 0, or a sum that changed, restarts at First and stores the new
		/// sum; an empty parent gives 0 as well. An unchanged sum just refreshes the current
		/// position.
		/// </summary>
		private static void SyncWithParentPosition([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TBDEDataSet Self)
		{
			int bookmarkSum = 0;
			global::Elrevia.Vcl.TBDEDataSet fParentDataSet = Self.FParentDataSet;
			if (!fParentDataSet.IsEmpty())
			{
				for (int i = 0; i < fParentDataSet.BookmarkSize; i++)
				{
					bookmarkSum += (int)global::System.Runtime.InteropServices.Marshal.ReadByte(fParentDataSet.ActiveBuffer(), (int)fParentDataSet.FBookmarkOfs + i);
				}
			}
			if (Self.FLastParentPos == 0 || bookmarkSum != Self.FLastParentPos)
			{
				Self.First();
				Self.FLastParentPos = bookmarkSum;
				return;
			}
			Self.UpdateCursorPos();
			Self.Resync(default(global::Elrevia.Vcl.TResyncMode));
		}
	}
}
