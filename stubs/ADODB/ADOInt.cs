// Stand-in for the ADO 2.x type library (msado15) and the OLE DB / service component interfaces the ADO dataset calls: declarations only, the COM servers do not exist here.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	// The interfaces carry only the members the ADO dataset calls, declared plainly: their
	// identities and vtable layouts are those of the type libraries, which are not here, so no
	// COM object is reached through them on this machine.

	public interface _Recordset
	{
		uint AbsolutePosition { get; set; }
		TOleVarData Bookmark { get; set; }
		int CacheSize { get; set; }
		uint CursorType { get; set; }
		short EOF { get; }
		short BOF { get; }
		Fields Fields { get; }
		uint LockType { get; set; }
		int MaxRecords { get; set; }
		int RecordCount { get; }
		object Filter { get; set; }
		string Sort { get; set; }
		string Index { get; set; }
		int State { get; }
		int Status { get; }
		uint EditMode { get; }
		uint CursorLocation { get; set; }
		uint MarshalOptions { get; set; }
		Properties Properties { get; }
		void set_ActiveConnection(object pvar);
		void AddNew(object FieldList, object Values);
		void CancelUpdate();
		void CancelBatch(uint AffectRecords);
		_Recordset Clone(uint LockType);
		uint CompareBookmarks(TOleVarData Bookmark1, TOleVarData Bookmark2);
		void Delete(uint AffectRecords);
		void Find(string Criteria, int SkipRecords, uint SearchDirection, object Start);
		void MoveFirst();
		void MoveLast();
		void MoveNext();
		void MovePrevious();
		_Recordset NextRecordset(out object RecordsAffected);
		void Open(object Source, object ActiveConnection, uint CursorType, uint LockType, int Options);
		void Requery(int Options);
		void Resync(uint AffectRecords, uint ResyncValues);
		void Save(object Destination, uint PersistFormat);
		void Seek(object KeyValues, uint SeekOption);
		short Supports(uint CursorOptions);
		void Update(object Fields, object Values);
		void UpdateBatch(uint AffectRecords);
	}

	public interface Field
	{
		string Name { get; }
		uint Type_ { get; }
		int DefinedSize { get; }
		byte Precision { get; }
		byte NumericScale { get; }
		TOleVarData Value { get; set; }
		TOleVarData OriginalValue { get; }
		TOleVarData UnderlyingValue { get; }
		int Attributes { get; }
		Properties Properties { get; }
	}

	public interface Fields
	{
		int Count { get; }
		Field this[object Index] { get; }
	}

	public interface _Connection
	{
		int State { get; }
		void Open(string ConnectionString, string UserID, string Password, int Options);
		void Close();
		int BeginTrans();
		void CommitTrans();
		void RollbackTrans();
		_Recordset OpenSchema(uint Schema, object Restrictions, object SchemaID);
	}

	public interface _Command
	{
		Parameters Parameters { get; }
		string CommandText { get; set; }
		uint CommandType { get; set; }
		int CommandTimeout { get; set; }
		WordBool Prepared { get; set; }
		_Recordset Execute(out object RecordsAffected, ref object Parameters, int Options);
		_Connection get_ActiveConnection();
		void _set_ActiveConnection(_Connection ppvObject);
		_Parameter CreateParameter(string Name, uint Type, uint Direction, int Size, object Value);
	}

	public interface _Parameter
	{
		string Name { get; set; }
		TOleVarData Value { get; set; }
		uint Type_ { get; set; }
		uint Direction { get; set; }
		byte Precision { get; set; }
		byte NumericScale { get; set; }
		int Size { get; set; }
		int Attributes { get; set; }
	}

	public interface Parameters
	{
		int Count { get; }
		void Refresh();
		void Append(object Object);
		void Delete(object Index);
		_Parameter this[object Index] { get; }
	}

	public interface Properties
	{
		int Count { get; }
		Property_ this[object Index] { get; }
	}

	public interface Property_
	{
		string Name { get; }
		object Value { get; set; }
	}

	public interface Error
	{
		string Description { get; }
	}

	public interface Errors
	{
		int Count { get; }
	}

	/// <summary>The recordset event sink the dataset registers through IConnectionPoint.</summary>
	public interface RecordsetEventsVt
	{
		void WillChangeField(int cFields, object Fields, ref uint adStatus, _Recordset pRecordset);
		void FieldChangeComplete(int cFields, object Fields, Error pError, ref uint adStatus, _Recordset pRecordset);
		void WillChangeRecord(uint adReason, int cRecords, ref uint adStatus, _Recordset pRecordset);
		void RecordChangeComplete(uint adReason, int cRecords, Error pError, ref uint adStatus, _Recordset pRecordset);
		void WillChangeRecordset(uint adReason, ref uint adStatus, _Recordset pRecordset);
		void RecordsetChangeComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset);
		void WillMove(uint adReason, ref uint adStatus, _Recordset pRecordset);
		void MoveComplete(uint adReason, Error pError, ref uint adStatus, _Recordset pRecordset);
		void EndOfRecordset(ref WordBool fMoreData, ref uint adStatus, _Recordset pRecordset);
		void FetchProgress(int Progress, int MaxProgress, ref uint adStatus, _Recordset pRecordset);
		void FetchComplete(Error pError, ref uint adStatus, _Recordset pRecordset);
	}

	/// <summary>The connection event sink; nothing here raises its events.</summary>
	public interface ConnectionEventsVt
	{
	}

	public interface ADORecordsetConstruction
	{
		object Rowset { get; set; }
	}

	// OLE DB and its service components.

	public interface IDataInitialize
	{
		int GetDataSource(object pUnkOuter, int dwClsCtx, string pwszInitializationString, Guid riid, ref object ppDataSource);
		int GetInitializationString(object pDataSource, bool fIncludePassword, out IntPtr ppwszInitString);
		int WriteStringToStorage(string pwszFileName, string pwszInitializationString, int dwCreationDisposition);
	}

	public interface IDBPromptInitialize
	{
		int PromptDataSource(object pUnkOuter, uint hWndParent, int dwPromptOptions, int cSourceTypeFilter, IntPtr rgSourceTypeFilter, string pwszszzProviderFilter, Guid riid, ref object ppDataSource);
		int PromptFileName(uint hWndParent, int dwPromptOptions, string pwszInitialDirectory, string pwszInitialFile, ref IntPtr ppwszSelectedFile);
	}

	public interface ISourcesRowset
	{
		int GetSourcesRowset(object pUnkOuter, Guid riid, int cPropertySets, IntPtr rgProperties, out object ppSourcesRowset);
	}

	public interface IRowset
	{
	}

	public interface IAccessor
	{
		int CreateAccessor(int dwAccessorFlags, uint cBindings, DBBINDING[] rgBindings, uint cbRowSize, ref uint phAccessor, IntPtr rgStatus);
		void ReleaseAccessor(uint hAccessor, IntPtr pcRefCount);
	}

	public interface IRowsetFind
	{
	}

	public interface IColumnsInfo
	{
		int GetColumnInfo(ref uint pcColumns, out IntPtr prgInfo, out IntPtr ppStringsBuffer);
	}

	public interface IMalloc
	{
		void Free(IntPtr pv);
	}

	public interface IConnectionPoint
	{
		void Advise(object pUnkSink, out int pdwCookie);
		void Unadvise(int dwCookie);
	}

	public interface IConnectionPointContainer
	{
		void FindConnectionPoint(Guid riid, out IConnectionPoint ppCP);
	}

	/// <summary>The COM+ object context (Mtx unit).</summary>
	public interface IObjectContext
	{
		int IsInTransaction();
	}

	/// <summary>Marks an integer that carries a value of a type library enumeration.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TOleEnumAttribute : Attribute { }

	/// <summary>An OLE DB column binding (the members the dataset fills).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DBBINDING
	{
		public uint iOrdinal;
		public uint obValue;
		public uint obLength;
		public uint obStatus;
		public IntPtr pTypeInfo;
		public IntPtr pObject;
		public IntPtr pBindExt;
		public uint dwPart;
		public uint dwMemOwner;
		public uint eParamIO;
		public uint cbMaxLen;
		public uint dwFlags;
		public ushort wType;
		public byte bPrecision;
		public byte bScale;
	}

	/// <summary>An OLE DB column description (the members the dataset reads).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DBCOLUMNINFO
	{
		public IntPtr pwszName;
		public IntPtr pTypeInfo;
		public uint iOrdinal;
		public uint dwFlags;
		public uint ulColumnSize;
		public ushort wType;
		public byte bPrecision;
		public byte bScale;
	}

	/// <summary>
	/// An OLE VARIANT as it lies in a record buffer: the type tag, three reserved words and the
	/// eight-byte value. Doubles and dates are kept as their 64 raw bits.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	public struct TOleVarData
	{
		[FieldOffset(0)] public ushort VT;
		[FieldOffset(2)] public ushort Reserved1;
		[FieldOffset(4)] public ushort Reserved2;
		[FieldOffset(6)] public ushort Reserved3;
		[FieldOffset(8)] public byte bVal;
		[FieldOffset(8)] public sbyte cVal;
		[FieldOffset(8)] public short iVal;
		[FieldOffset(8)] public ushort uiVal;
		[FieldOffset(8)] public int lVal;
		[FieldOffset(8)] public uint ulVal;
		[FieldOffset(8)] public long int64Val;
		[FieldOffset(8)] public float fltVal;
		[FieldOffset(8)] public long dblVal;
		[FieldOffset(8)] public ushort vBool;
		[FieldOffset(8)] public long vDate;
		[FieldOffset(8)] public long cyVal;
		[FieldOffset(8)] public IntPtr bStrVal;
		[FieldOffset(8)] public IntPtr pArray;
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The ADOInt unit: the type library's constants the ADO dataset uses, with the OLE DB and OLE
	/// Automation declarations it calls (oleaut32 exists only on Windows).
	/// </summary>
	public static class ADOInt
	{
		// EventStatusEnum
		public const uint adStatusUnwantedEvent = 5;
		// CursorOptionEnum
		public const uint adMovePrevious = 0x200;
		public const uint adUpdate = 0x1008000;
		public const uint adBookmark = 0x2000;
		public const uint adApproxPosition = 0x4000;
		public const uint adResync = 0x20000;
		// RecordStatusEnum
		public const int adRecDeleted = 4;
		// LockTypeEnum
		public const uint adLockReadOnly = 1;
		public const uint adLockPessimistic = 2;
		// FieldAttributeEnum
		public const int adFldUpdatable = 4;
		public const int adFldUnknownUpdatable = 8;
		// ObjectStateEnum
		public const int adStateOpen = 1;
		public const int adStateExecuting = 4;
		// SearchDirectionEnum
		public const uint adSearchForward = 1;
		// SchemaEnum
		public const uint adSchemaIndexes = 12;
		// ResyncEnum
		public const uint adResyncAllValues = 2;
		// EditModeEnum
		public const uint adEditNone = 0;
		// AffectEnum
		public const uint adAffectAll = 3;

		/// <summary>The variant of an omitted optional argument (VT_ERROR, DISP_E_PARAMNOTFOUND).</summary>
		public static readonly TOleVarData EmptyParamData = new TOleVarData { VT = 10, lVal = unchecked((int)0x80020004) };

		// VARTYPE tags.
		public const ushort VT_EMPTY = 0;
		public const ushort VT_NULL = 1;
		public const ushort VT_I2 = 2;
		public const ushort VT_I4 = 3;
		public const ushort VT_R8 = 5;
		public const ushort VT_CY = 6;
		public const ushort VT_DATE = 7;
		public const ushort VT_BSTR = 8;
		public const ushort VT_BOOL = 11;
		public const ushort VT_UI1 = 17;
		public const ushort VT_ARRAY = 0x2000;

		// OLE DB binding constants.
		public const uint DBPART_VALUE = 1;
		public const uint DBPART_LENGTH = 2;
		public const uint DBPART_STATUS = 4;
		public const ushort DBTYPE_WSTR = 130;
		public const int DBACCESSOR_ROWDATA = 2;

		[DllImport("oleaut32.dll")]
		public static extern int VariantClear(IntPtr pvarg);

		[DllImport("oleaut32.dll")]
		public static extern int SafeArrayAccessData(IntPtr psa, out IntPtr ppvData);

		[DllImport("oleaut32.dll")]
		public static extern int SafeArrayUnaccessData(IntPtr psa);

		/// <summary>Raises the error a failed safe-array call returned.</summary>
		public static void SafeArrayCheck(int AResult)
		{
			if (AResult < 0)
				Marshal.ThrowExceptionForHR(AResult);
		}
	}

	/// <summary>The Mtx unit: the COM+ object context of the running component.</summary>
	public static class Mtx
	{
		[DllImport("mtxex.dll", EntryPoint = "GetObjectContext")]
		private static extern int GetObjectContextNative([MarshalAs(UnmanagedType.Interface)] out IObjectContext ppInstanceContext);

		/// <summary>The context of the component, or null when it runs outside COM+.</summary>
		public static IObjectContext GetObjectContext()
		{
			IObjectContext result;
			try
			{
				if (GetObjectContextNative(out result) < 0)
					result = null;
			}
			catch (DllNotFoundException)
			{
				result = null;
			}
			catch (EntryPointNotFoundException)
			{
				result = null;
			}
			return result;
		}
	}
}
