using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The DBXpress unit: the flat entry points of the driver interfaces. Every interface of a
	/// driver (ISQLDriver, ISQLConnection, ISQLCommand, ISQLCursor, ISQLMetaData) is a native
	/// handle; each method is called through the interface library with the handle first and
	/// returns the driver's status (0 for success). The driver itself is a DLL loaded by
	/// LoadLibrary whose getSQLDriver export hands out the ISQLDriver handle.
	/// </summary>
	public sealed class DBXpress
	{
		/// <summary>
		/// All entry points are resolved by name from this library on first call.
		/// </summary>
		public const string DBXIntfLib = "dbxintf.dll";

		/// <summary>The driver's entry point: creates the driver object for the vendor library.</summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public delegate ushort TGetDriverFunc(string VendorLib, string ResourceFile, out IntPtr Obj);


		/// <summary>
		/// SuppressUnmanagedCodeSecurity skips the stack walk for the unmanaged-code permission on
		/// every call into the interface library.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_SetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_SetOption(IntPtr Handle, TSQLCommandOption eSqlCommandOption, int ulValue);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_close", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_close(IntPtr Handle);

		/// <summary>
		/// Cursor is passed by ref, so the caller's value goes in and the cursor handle comes back
		/// in the same variable.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_execute", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_execute(IntPtr Handle, ref IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_executeImmediate", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_executeImmediate(IntPtr Handle, string SQL, ref IntPtr Cursor);

		/// <summary>
		/// A StringBuilder is marshalled as an ANSI buffer of its capacity. Get the length from
		/// getErrorMessageLen first and size the builder to at least that. The same pairing holds
		/// for the connection and cursor messages.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_getErrorMessage", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_getErrorMessage(IntPtr Handle, StringBuilder Error);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_getErrorMessageLen", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_getErrorMessageLen(IntPtr Handle, out short ErrorLen);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_getNextCursor", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_getNextCursor(IntPtr Handle, ref IntPtr Cursor);

		/// <summary>
		/// Value is a caller-owned buffer of Length bytes. IsBlank reports a null parameter.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_getParameter", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_getParameter(IntPtr Handle, ushort ParameterNumber, ushort ulChildPos, IntPtr Value, int Length, ref int IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_getRowsAffected", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_getRowsAffected(IntPtr Handle, ref uint Rows);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_prepare", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_prepare(IntPtr Handle, string SQL, ushort ParamCount);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_release", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_release(IntPtr Handle);

		/// <summary>
		/// Buffer points at caller-owned data of Length bytes, which must stay valid for the whole
		/// call.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCommand_setParameter", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCommand_setParameter(IntPtr Handle, ushort ulParameter, ushort ulChildPos, TSTMTParamType eParamType, ushort uLogType, ushort uSubType, int iPrecision, int iScale, uint Length, IntPtr Buffer, int lInd);

		/// <summary>
		/// At most MaxLength bytes are written to PropValue, and the length actually written comes
		/// back in Length.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_GetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_GetOption(IntPtr Handle, TSQLConnectionOption eDOption, IntPtr PropValue, short MaxLength, out short Length);

		/// <summary>
		/// This overload and the next share one entry point. The option decides whether its value
		/// goes as an ANSI string pointer or as an int.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_SetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_SetOption(IntPtr Handle, TSQLConnectionOption eConnectOption, string lValue);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_SetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_SetOption(IntPtr Handle, TSQLConnectionOption eConnectOption, int lValue);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_getSQLCommand", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_getSQLCommand(IntPtr Handle, out IntPtr pComm);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_getSQLMetaData", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_getSQLMetaData(IntPtr Handle, out IntPtr pMetaData);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_connect", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_connect(IntPtr Handle, string ServerName, string UserName, string Password);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_disconnect", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_disconnect(IntPtr Handle);

		/// <summary>
		/// The same TranID is passed to commit or rollback to end this transaction.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_beginTransaction", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_beginTransaction(IntPtr Handle, uint TranID);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_commit", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_commit(IntPtr Handle, uint TranID);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_rollback", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_rollback(IntPtr Handle, uint TranID);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_getErrorMessage", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_getErrorMessage(IntPtr Handle, StringBuilder Error);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_getErrorMessageLen", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_getErrorMessageLen(IntPtr Handle, out short ErrorLen);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLConnection_release", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLConnection_release(IntPtr Handle);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLDriver_getSQLConnection", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLDriver_getSQLConnection(IntPtr Handle, out IntPtr pConn);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLDriver_SetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLDriver_SetOption(IntPtr Handle, TSQLDriverOption eDOption, int PropValue);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLDriver_release", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLDriver_release(IntPtr Handle);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_GetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_GetOption(IntPtr Handle, TSQLCursorOption eOption, IntPtr PropValue, short MaxLength, out short Length);

		/// <summary>
		/// The cursor getters write the current row's column into Value. The buffer must be large
		/// enough for the column's type, and IsBlank reports null.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getBcd", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getBcd(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getBlob", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getBlob(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank, uint Length);

		/// <summary>
		/// Get the size before getBlob so Value can be allocated, then pass that size as Length.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getBlobSize", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getBlobSize(IntPtr Handle, ushort ColumnNumber, ref uint Length, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getBytes", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getBytes(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		/// <summary>
		/// Column numbers given to the getters are counted against this column count.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getColumnCount", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getColumnCount(IntPtr Handle, ref ushort pColumns);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getColumnLength", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getColumnLength(IntPtr Handle, ushort ColumnNumber, ref ushort pLength);

		/// <summary>
		/// The builder's capacity must cover the column name.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getColumnName", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getColumnName(IntPtr Handle, ushort ColumnNumber, StringBuilder pColumnName);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getColumnPrecision", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getColumnPrecision(IntPtr Handle, ushort ColumnNumber, ref short piPrecision);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getColumnScale", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getColumnScale(IntPtr Handle, ushort ColumnNumber, ref short piScale);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getColumnType", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getColumnType(IntPtr Handle, ushort ColumnNumber, ref ushort puType, ref ushort puSubType);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getDate", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getDate(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getDouble", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getDouble(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getErrorMessage", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getErrorMessage(IntPtr Handle, StringBuilder Error);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getErrorMessageLen", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getErrorMessageLen(IntPtr Handle, out short ErrorLen);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getLong", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getLong(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getShort", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getShort(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getString", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getString(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getTime", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getTime(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_getTimeStamp", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_getTimeStamp(IntPtr Handle, ushort ColumnNumber, IntPtr Value, ref LongBool IsBlank);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_isNullable", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_isNullable(IntPtr Handle, ushort ColumnNumber, ref LongBool Nullable);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_isReadOnly", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_isReadOnly(IntPtr Handle, ushort ColumnNumber, ref LongBool ReadOnly);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_next", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_next(IntPtr Handle);

		/// <summary>
		/// Each release pairs with the call that handed out the handle.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLCursor_release", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLCursor_release(IntPtr Handle);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_GetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_GetOption(IntPtr Handle, TSQLMetaDataOption eDOption, IntPtr PropValue, short MaxLength, out short Length);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_SetOption", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_SetOption(IntPtr Handle, TSQLMetaDataOption eDOption, string PropValue);

		/// <summary>
		/// The metadata calls return a new cursor over the result rows in Cursor, which must be
		/// released like any other cursor.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getColumns", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getColumns(IntPtr Handle, string TableName, string ColumnName, uint ColType, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getIndices", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getIndices(IntPtr Handle, string TableName, uint IndexType, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getObjectList", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getObjectList(IntPtr Handle, TSQLObjectType eObjType, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getProcedureParams", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getProcedureParams(IntPtr Handle, string ProcName, string ParamName, out IntPtr Cursor);

		/// <summary>
		/// The IntPtr overloads share the entry point and pass the name as a raw pointer the caller
		/// supplies, such as IntPtr.Zero. The same holds for getProcedures and getTables.
		/// </summary>
		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getProcedureParams", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getProcedureParams(IntPtr Handle, string ProcName, IntPtr ParamName, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getProcedures", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getProcedures(IntPtr Handle, string ProcedureName, uint ProcType, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getProcedures", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getProcedures(IntPtr Handle, IntPtr ProcedureName, uint ProcType, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getTables", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getTables(IntPtr Handle, string TableName, uint TableType, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_getTables", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_getTables(IntPtr Handle, IntPtr TableName, uint TableType, out IntPtr Cursor);

		[DllImport(DBXIntfLib, EntryPoint = "ISQLMetaData_release", CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
		public static extern ushort ISQLMetaData_release(IntPtr Handle);
	}
}
