/*
 * Runs a query, a whole-table read or a stored procedure through a native driver reached by IntPtr
 * command and cursor handles, or lists metadata when a schema type is set, and exposes the rows as
 * a read-only, forward-only dataset. OpenCursor connects and calls SetPrepared(true), which
 * reaches PrepareStatement; there CheckStatement gets the command handle and GetQueryFromType
 * builds the SQL. InternalOpen then calls ExecuteStatement to bind Params and get FSQLCursor.
 * AddFieldDesc turns column descriptions into field definitions, GetRecord steps the cursor and
 * GetFieldData reads columns from the driver. FreeStatement releases the cursor before the
 * command.
 */
namespace Elrevia.Vcl {
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TCustomSQLDataSet : Elrevia.Vcl.TDataSet {
		/// <summary>
		/// Managed blob scratch buffer. InitBuffers sizes it to MaxBlobSize kilobytes,
		/// SetCurrentBlobSize resizes it to the current blob's byte length, and FreeBuffers empties
		/// it.
		/// </summary>
		internal byte[] FBlobBuffer;
		/// <summary>
		/// Unmanaged buffer from FBufferList that holds calculated field values. Each calculated
		/// field has a flag byte at its Offset, where nonzero means a value is present, followed by
		/// DataSize bytes of data.
		/// </summary>
		internal System.IntPtr FCalcFieldsBuffer;
		/// <summary>
		/// Set when a statement is prepared, so that unpreparing copies RowsAffected into
		/// FRowsAffected before the command is freed.
		/// </summary>
		internal bool FCheckRowsAffected;
		/// <summary>
		/// Holds the connection returned by GetConnectionForStatement when that connection is a
		/// clone. FreeStatement frees it, and GetInternalConnection prefers it over FSQLConnection.
		/// </summary>
		internal Elrevia.Vcl.TSQLConnection FClonedConnection;
		/// <summary>
		/// Raw command text, read as SQL, a table name or a procedure name depending on
		/// FCommandType.
		/// </summary>
		internal string FCommandText;
		internal Elrevia.Vcl.TSQLCommandType FCommandType;
		/// <summary>
		/// Byte size of the blob being read. GetBlobSize sets it, and GetFieldData and
		/// GetBlobFieldData then use it as the read length.
		/// </summary>
		internal uint FCurrentBlobSize;
		internal Elrevia.Vcl.TDataLink FDataLink;
		/// <summary>
		/// Opaque string streamed as the DesignerData property through DefineProperties; nothing
		/// else in this class reads it.
		/// </summary>
		internal string FDesignerData;
		/// <summary>
		/// When true, ExecuteStatement fetches the next cursor of an already executed command
		/// instead of executing again, and parameter binding is skipped.
		/// </summary>
		internal bool FGetNextRecordSet;
		internal Elrevia.Vcl.TIndexDefs FIndexDefs;
		/// <summary>
		/// False until AddIndexDefs has filled FIndexDefs. ClearIndexDefs resets it, and
		/// CheckMultiTable sets it to true whenever it returns true.
		/// </summary>
		internal bool FIndexDefsLoaded;
		/// <summary>
		/// Last error text composed by SQLError. CheckStatement clears it and CheckPrepareError
		/// reports it again.
		/// </summary>
		internal string FLastError;
		/// <summary>
		/// Blob size limit. 0 means it has not yet been taken from the connection's BlobSize
		/// parameter, and -1 means that parameter was missing or not an integer. InitBuffers
		/// multiplies positive values by 1024.
		/// </summary>
		internal int FMaxBlobSize;
		/// <summary>
		/// Set by InternalInitFieldDefs to the column count plus the lengths of long columns whose
		/// type code is not 3.
		/// </summary>
		internal uint FMaxColSize;
		/// <summary>
		/// Command text after parameter markers are rewritten by FixParams or the TSQLParams
		/// parser. An empty value means CheckStatement rebuilds it from CommandText.
		/// </summary>
		internal string FNativeCommand;
		internal bool FGetMetadata;
		/// <summary>
		/// When true, AddFieldDesc maps every column with type code 8 or 25 to ftFMTBcd, whatever
		/// its precision.
		/// </summary>
		internal bool FNumericMapping;
		/// <summary>
		/// When true, setting CommandText for a non-table command parses the text to rebuild
		/// Params.
		/// </summary>
		internal bool FParamCheck;
		/// <summary>
		/// Cached parameter count used for prepare. -1 means GetParamCount must recompute it;
		/// CloseStatement and FreeStatement reset it to -1.
		/// </summary>
		internal int FParamCount;
		internal Elrevia.Vcl.TParams FParams;
		internal bool FPrepared;
		/// <summary>
		/// Driver descriptions of stored procedure parameters. GetProcParams fills the list on
		/// demand, and SetParamsFromProcedure and ExecuteStatement rebuild it.
		/// </summary>
		internal Elrevia.Vcl.TList FProcParams;
		/// <summary>
		/// Cached RecordCount result. -1 means not yet counted; ExecuteStatement and
		/// PropertyChanged reset it.
		/// </summary>
		internal int FRecords;
		/// <summary>
		/// Rows affected by the last execution. A value of 0 or less makes GetRowsAffected ask the
		/// driver, and SetPrepared(true) stores -1 so the next read queries it.
		/// </summary>
		internal int FRowsAffected;
		/// <summary>
		/// Schema mode descriptor. FType stNoSchema means normal command execution; any other type
		/// makes ExecuteStatement run OpenSchema instead.
		/// </summary>
		internal Elrevia.Vcl.TSQLSchemaInfo FSchemaInfo;
		internal Elrevia.Vcl.TParseSqlEvent FParseSelectSql;
		internal Elrevia.Vcl.TParseSqlEvent FParseUpdateSql;
		internal Elrevia.Vcl.TParseSqlEvent FParseDeleteSql;
		internal Elrevia.Vcl.TParseInsertSqlEvent FParseInsertSql;
		/// <summary>
		/// Comma-separated sort fields that GetQueryFromType appends as an order by clause.
		/// </summary>
		internal string FSortFieldNames;
		/// <summary>
		/// Driver command handle; IntPtr.Zero means no statement is allocated.
		/// </summary>
		internal System.IntPtr FSQLCommand;
		internal Elrevia.Vcl.TSQLConnection FSQLConnection;
		/// <summary>
		/// Driver cursor handle produced by execution or by a metadata call; IsCursorOpen reports
		/// whether it is nonzero.
		/// </summary>
		internal System.IntPtr FSQLCursor;
		/// <summary>
		/// True between executing or allocating the command and closing it. CloseStatement closes
		/// the driver command only while this is set.
		/// </summary>
		internal bool FStatementOpen;
		/// <summary>
		/// Passed to the command as its transaction ID option when greater than zero.
		/// </summary>
		internal short FTransactionLevel;
		internal string FSchemaName;
		/// <summary>
		/// Allocates and frees the unmanaged calculated-fields buffer; Destroy frees it.
		/// </summary>
		internal Elrevia.Vcl.TDBBufferList FBufferList;
		/// <summary>
		/// Returns true only if every name in FieldNames names an existing field. Names are taken
		/// one at a time by Db.ExtractFieldName, which advances the 1-based Pos. The loop stops at
		/// the first miss, and an empty list returns true.
		/// </summary>
		internal bool CheckFieldNames(string FieldNames) {
			bool Result;
			Result = true;
			string Names;
			Names = FieldNames;
			int Pos;
			Pos = 1;
			while((Result && ((Pos <= ((Names!=null)?(Names.Length):0))))) {
{
					Result = (FindField(Elrevia.Vcl.Units.Db.ExtractFieldName(Names, ref Pos)) != null);
				}
			}
			return Result;
		}
		/// <summary>
		/// Delegates to the connection when one is set. Without a connection it raises
		/// SMissingSQLConnection only for flags whose ordinal is at or below eReconnect, and
		/// returns quietly for higher flags.
		/// </summary>
		internal void CheckConnection(Elrevia.Vcl.EConnectFlag eFlag) {
			if((FSQLConnection != null)) {
				FSQLConnection.CheckConnection(eFlag);
			}
			else {
				if((((int)(eFlag)) <= ((int)(Elrevia.Vcl.EConnectFlag.eReconnect)))) {
					Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SMissingSQLConnection").GetValue(null))), ((System.ComponentModel.Component)(null)));
				}
			}
		}
		/// <summary>
		/// Text with no '?' marker that contains 'select' in any case is passed to
		/// DBCommon.AddParamSQLForDetail together with Params, to form a detail query. SQL that
		/// already holds a '?' or has no select is returned unchanged. Example: 'SELECT * FROM
		/// Orders' is rewritten, while 'select * from Orders where Id = ?' is not.
		/// </summary>
		internal string CheckDetail(string SQL) {
			string Result;
			bool IsSelect;
			if((Elrevia.Delphi.Units.System.Pos("?", SQL) == 0)) {
{
					string LowerSQL;
					if((SQL != (default(string)))) {
						LowerSQL = SQL.ToLower();
					}
					else {
						LowerSQL = "";
					}
					IsSelect = (Elrevia.Delphi.Units.System.Pos("select", LowerSQL) > 0);
				}
			}
			else {
				IsSelect = false;
			}
			if(IsSelect) {
{
					Result = Elrevia.Vcl.Units.DBCommon.AddParamSQLForDetail(Params, SQL, (bool)(true), "");
				}
			}
			else {
				Result = SQL;
			}
			return Result;
		}
		/// <summary>
		/// Allocates a fresh driver command on the connection chosen for this statement, after
		/// freeing any existing one. ForSchema skips the command allocation and its options,
		/// because OpenSchema works through the metadata interface instead.
		/// </summary>
		internal void CheckStatement(bool ForSchema = false) {
			FLastError = "";
			Elrevia.Vcl.TSQLConnection ConnectionObj;
			// Rows fetched per driver round trip. It stays 20 unless the connection's RowsetSize
			// parameter parses as an integer.
			int LCurrentRowsetSize = 20;
			if((FSQLConnection == null)) {
				Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SMissingSQLConnection").GetValue(null))), ((System.ComponentModel.Component)(null)));
			}
			// A cloned connection is remembered so that FreeStatement can free it together with
			// the statement.
			ConnectionObj = FSQLConnection.GetConnectionForStatement();
			if(ConnectionObj.FIsCloned) {
{
					FClonedConnection = ConnectionObj;
				}
			}
			if(ConnectionObj.LoadParamsOnConnect) {
{
					ConnectionObj.LoadParamsFromIniFile("");
				}
			}
			// An existing command is freed first, so its cursor is released before FSQLCommand is
			// overwritten.
			if((FSQLCommand != System.IntPtr.Zero)) {
{
					FreeStatement();
				}
			}
			// A connection object without a driver connection handle cannot create commands, so
			// this raises SDatabaseOpen.
			if((ConnectionObj.Connection == System.IntPtr.Zero)) {
{
					Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SDatabaseOpen").GetValue(null))), ((System.ComponentModel.Component)(this)));
				}
			}
			if(( !ForSchema )) {
				string LCommandText;
				LCommandText = FCommandText;
				if((((LCommandText!=null)?(LCommandText.Length):0) == 0)) {
{
						Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SEmptySQLStatement").GetValue(null))), ((System.ComponentModel.Component)(this)));
					}
				}
				Check(Elrevia.Vcl.Units.DBXpress.ISQLConnection_getSQLCommand(ConnectionObj.Connection, out FSQLCommand), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
				// A RowsetSize of ' 50 ' is trimmed and parsed to 50. A value such as 'abc' throws
				// inside StrToInt, and the catch falls back to 20.
				if((CompareStrings(FSQLConnection.Params.get_Values("RowsetSize"), "") != 0)) {
{
						try  {
							LCurrentRowsetSize = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(FSQLConnection.Params.get_Values("RowsetSize")));
						}
						catch(System.Exception) {
							LCurrentRowsetSize = 20;
						}
					}
				}
				Elrevia.Vcl.Units.DBXpress.ISQLCommand_SetOption(FSQLCommand, Elrevia.Vcl.TSQLCommandOption.eCommRowsetSize, LCurrentRowsetSize);
				FStatementOpen = true;
				if((FTransactionLevel > 0)) {
{
						Elrevia.Vcl.Units.DBXpress.ISQLCommand_SetOption(FSQLCommand, Elrevia.Vcl.TSQLCommandOption.eCommTransactionID, (int)(FTransactionLevel));
					}
				}
				// FNativeCommand is built only when it is empty, so text already rewritten by
				// SetParamsFromSQL is kept. When there are parameters, FixParams rewrites the
				// markers using the connection's quote character.
				if((CompareStrings(FNativeCommand, "") == 0)) {
{
						if((Params.Count > 0)) {
{
								FNativeCommand = Elrevia.Vcl.Units.SqlExpr.FixParams(CommandText, Params.Count, ConnectionObj.GetQuoteChar());
							}
						}
						else {
							FNativeCommand = CommandText;
						}
					}
				}
			}
		}
		internal bool GetCalculatedField(Elrevia.Vcl.TField Field, ref System.IntPtr Buffer) {
			int LLast;
			int I;
			bool Result = false;
			System.IntPtr LSrc;
			LSrc = FCalcFieldsBuffer;
			if((Field.FieldNo < 1)) {
{
					LSrc = ((System.IntPtr)(LSrc.ToInt64() + Field.Offset));
					if((System.Runtime.InteropServices.Marshal.ReadByte(LSrc) != 0)) {
{
							LLast = Field.DataSize;
							for(I = 1; I <= LLast; I++) {
								System.Runtime.InteropServices.Marshal.WriteByte(Buffer, (int)(I - 1), System.Runtime.InteropServices.Marshal.ReadByte(LSrc, (int)(I)));
							}
							Result = true;
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Builds and opens a temporary dataset on the same connection whose 'where 0 = 1' query
		/// returns no rows but still yields the table's field definitions. With an empty TableName,
		/// the name is taken from ' select * from ' joined to CommandText from its eighth character
		/// on. Returns null when no table name is found or opening fails, and frees the temporary
		/// dataset in that case; the caller frees a returned dataset.
		/// </summary>
		internal Elrevia.Vcl.TCustomSQLDataSet GetDataSetFromSQL(string TableName) {
			Elrevia.Vcl.TCustomSQLDataSet Result;
			string Quote;
			object FreeTempVar;
			if((CompareStrings(TableName, "") == 0)) {
{
					TableName = Elrevia.Vcl.Units.DBCommon.GetTableNameFromSQL((string)((" select * from " + CopyString(CommandText, 8, ((CommandText!=null)?(CommandText.Length):0) - 7))));
				}
			}
			if((CompareStrings(TableName, "") == 0)) {
{
					Result = null;
				}
			}
			else {
				Result = new TCustomSQLDataSet(null);
				try {
					Result.SetConnection(SQLConnection);
					Quote = FSQLConnection.GetQuoteChar();
					Result.CommandText = (" select * from " + Quote + TableName + Quote + " where " + " 0 = 1");
					Result.Active = true;
				}
				catch(System.Exception) {
					FreeTempVar = Result;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FreeTempVar);
					Result = FreeTempVar as Elrevia.Vcl.TCustomSQLDataSet;
				}
			}
			return Result;
		}
		/// <summary>
		/// Loads the procedure's parameter descriptions from the connection the first time they are
		/// needed while connected, and caches them in FProcParams. If the connection is closed and
		/// nothing is cached yet, returns null.
		/// </summary>
		internal Elrevia.Vcl.TList GetProcParams() {
			if(((FSQLConnection.Connected && (FProcParams == null)))) {
{
					FProcParams = new Elrevia.Vcl.TList();
					FSQLConnection.GetProcedureParams(CommandText, FSchemaInfo.PackageName, FSchemaName, FProcParams);
				}
			}
			return FProcParams;
		}
		/// <summary>
		/// Returns the cloned connection while a statement holds one, otherwise the assigned
		/// connection. Metadata calls use it so that they run on the same connection as the
		/// statement.
		/// </summary>
		internal Elrevia.Vcl.TSQLConnection GetInternalConnection() {
			Elrevia.Vcl.TSQLConnection Result;
			if((FClonedConnection != null)) {
{
					Result = FClonedConnection;
				}
			}
			else {
				Result = FSQLConnection;
			}
			return Result;
		}
		/// <summary>
		/// Counts distinct procedure parameter numbers, starting from 0 and incrementing whenever
		/// iParamNum differs from the previous entry's number. Example: numbers 1, 1, 1, 2 give 2,
		/// because repeated consecutive numbers count once.
		/// </summary>
		internal virtual int GetObjectProcParamCount() {
			GetProcParams();
			Elrevia.Vcl.SPParamDesc LProcParam;
			int K;
			int LLast;
			int Result = 0;
			int LLastParamNo = 0;
			LLast = (Params.Count - 1);
			for(K = 0; K <= LLast; K++) {
				LProcParam = ProcParams.get_Items(K) as Elrevia.Vcl.SPParamDesc;
				if((LProcParam.iParamNum != LLastParamNo)) {
{
						Result++;
					}
				}
				LLastParamNo = LProcParam.iParamNum;
			}
			return Result;
		}
		/// <summary>
		/// Returns the cached count when FParamCount is not -1. Otherwise, a stored procedure with
		/// any parameter whose type lies from ftADT up to but not including ftReference uses
		/// GetObjectProcParamCount. In every other case, or when that yields 0, the count is
		/// FParams.Count. The computed value is not stored back into FParamCount here.
		/// </summary>
		internal virtual int GetParamCount() {
			int Result = FParamCount;
			if((Result == -1)) {
{
					Result = 0;
					if((FParams != null)) {
{
							if((FCommandType == Elrevia.Vcl.TSQLCommandType.ctStoredProc)) {
{
									int LLast;
									int I;
									LLast = (Params.Count - 1);
									for(I = 0; I <= LLast; I++) {
										Elrevia.Vcl.TFieldType LDataType;
										LDataType = Params.get_Items(I).DataType;
										if(((((byte)(LDataType)) >= ((byte)(Elrevia.Vcl.TFieldType.ftADT))) && (((byte)(LDataType)) < ((byte)(Elrevia.Vcl.TFieldType.ftReference))))) {
{
												Result = GetObjectProcParamCount();
												break;
											}
										}
									}
								}
							}
							if((Result == 0)) {
{
									Result = FParams.Count;
								}
							}
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Builds the SQL to prepare from CommandType. ctTable gives ' select * from ' plus the
		/// quoted table name, schema-qualified when set, and an order by clause when SortFieldNames
		/// is set. ctStoredProc gives only the quoted procedure name. Queries use FNativeCommand
		/// and append ' order by ' plus SortFieldNames when CommandText has no ' order by ' of its
		/// own.
		/// </summary>
		internal virtual string GetQueryFromType() {
			System.Text.StringBuilder TheStrB;
			string Result;
			string LObjectName;
			string LLowerCommand;
			string KDot = ".";
			string LCommandText;
			LCommandText = FCommandText;
			TheStrB = new System.Text.StringBuilder(2 * ((LCommandText!=null)?(LCommandText.Length):0));
			switch(CommandType) {
				case Elrevia.Vcl.TSQLCommandType.ctTable:
{
						// With a schema, the raw CommandText is used when sorting or when no
						// native command exists. Example: schema 'dbo', table 'Orders' and sort
						// 'Id' give ' select * from ' plus the quoted form of 'dbo.Orders' plus '
						// order by Id'.
						if((CompareStrings(FSchemaName, "") != 0)) {
{
								TheStrB.Append(FSchemaName);
								TheStrB.Append(KDot);
								if((((CompareStrings(FSortFieldNames, "") != 0)) || (CompareStrings(FNativeCommand, "") == 0))) {
{
										TheStrB.Append(FCommandText);
									}
								}
								else {
									TheStrB.Append(FNativeCommand);
								}
								LObjectName = Elrevia.Vcl.Units.SqlExpr.AddQuoteCharToObjectName(this, TheStrB.ToString());
							}
						}
						else {
							LObjectName = Elrevia.Vcl.Units.SqlExpr.AddQuoteCharToObjectName(this, FCommandText);
						}
						if((CompareStrings(FSortFieldNames, "") != 0)) {
{
								// The builder still holds the schema-qualified name at this point,
								// so it is cleared before the select text is assembled.
								TheStrB.Remove(0, TheStrB.Length);
								TheStrB.Append(" select * from ");
								TheStrB.Append(LObjectName);
								TheStrB.Append(" order by ");
								TheStrB.Append(FSortFieldNames);
								Result = TheStrB.ToString();
							}
						}
						else {
							Result = (" select * from " + LObjectName);
						}
					}
					break;
				case Elrevia.Vcl.TSQLCommandType.ctStoredProc:
{
						if((CompareStrings(FSchemaName, "") != 0)) {
{
								TheStrB.Append(Elrevia.Vcl.Units.SqlExpr.AddQuoteCharToObjectName(this, (FSchemaName + "." + FCommandText)));
							}
						}
						else {
							TheStrB.Append(Elrevia.Vcl.Units.SqlExpr.AddQuoteCharToObjectName(this, FCommandText));
						}
						Result = TheStrB.ToString();
					}
					break;
				default:
{
						TheStrB.Append(FNativeCommand);
						// A comparison result above zero holds for any non-empty sort list. The
						// lowercase search only finds an order by clause that has single spaces on
						// both sides.
						if((CompareStrings(FSortFieldNames, "") > 0)) {
							if((FCommandText != (default(string)))) {
								LLowerCommand = FCommandText.ToLower();
							}
							else {
								LLowerCommand = "";
							}
							if((Elrevia.Delphi.Units.System.Pos(" order by ", LLowerCommand) == 0)) {
{
									TheStrB.Append(" order by ");
									TheStrB.Append(FSortFieldNames);
								}
							}
						}
						Result = TheStrB.ToString();
					}
					break;
			}
			return Result;
		}
		/// <summary>
		/// Returns the cached count when it is positive. Otherwise asks the driver command, or uses
		/// 0 when there is no command, and caches that value. A later call returns the cached value
		/// only if it was positive.
		/// </summary>
		internal int GetRowsAffected() {
			int Result;
			uint LRowsAffected = default(uint);
			if((FRowsAffected > 0)) {
{
					Result = FRowsAffected;
				}
			}
			else {
				if((FSQLCommand != System.IntPtr.Zero)) {
{
						Check((Elrevia.Vcl.Units.DBXpress.ISQLCommand_getRowsAffected(FSQLCommand, ref LRowsAffected)), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
					}
				}
				else {
					LRowsAffected = 0;
				}
				FRowsAffected = ((int)(LRowsAffected));
				Result = ((int)(LRowsAffected));
			}
			return Result;
		}
		/// <summary>
		/// Sizes the blob buffer to MaxBlobSize kilobytes, keeping existing contents up to that
		/// length; for example, 64 gives 65536 bytes. When the dataset has calculated fields, it
		/// also allocates a zero-filled calculated-fields buffer. InternalOpen calls this last, and
		/// FreeBuffers undoes it.
		/// </summary>
		internal void InitBuffers() {
			if((MaxBlobSize > 0)) {
{
					FBlobBuffer = ResizeBuffer(FBlobBuffer, MaxBlobSize << 10);
				}
			}
			if((((base.CalcFieldsSize)) > 0)) {
{
					FCalcFieldsBuffer = FBufferList.AllocHGlobal(base.CalcFieldsSize);
					Elrevia.Vcl.Units.DBCommon.InitializeBuffer(FCalcFieldsBuffer, base.CalcFieldsSize, ((byte)('\0')));
				}
			}
		}
		/// <summary>
		/// Fills FldDesc for 1-based column FieldID by asking the cursor for name, type, subtype,
		/// length, precision into iUnits1 and scale into iUnits2, and read-only state. efldrRights
		/// is only assigned when the column is read-only.
		/// </summary>
		internal void LoadFieldDef(ushort FieldID, ref Elrevia.Vcl.FLDDesc FldDesc) {
			FldDesc.iFldNum = FieldID;
			System.Text.StringBuilder LName = new System.Text.StringBuilder(32);
			Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnName(FSQLCursor, FieldID, LName);
			FldDesc.szName = LName.ToString();
			Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnType(FSQLCursor, FieldID, ref FldDesc.iFldType, ref FldDesc.iSubType);
			Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnLength(FSQLCursor, FieldID, ref FldDesc.iLen);
			Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnPrecision(FSQLCursor, FieldID, ref FldDesc.iUnits1);
			Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnScale(FSQLCursor, FieldID, ref FldDesc.iUnits2);
			Elrevia.Delphi.LongBool ReadOnly = default(Elrevia.Delphi.LongBool);
			Elrevia.Vcl.Units.DBXpress.ISQLCursor_isReadOnly(FSQLCursor, FieldID, ref ReadOnly);
			if((((int)(ReadOnly) != 0))) {
{
					FldDesc.efldrRights = Elrevia.Vcl.FLDRights.fldrREADONLY;
				}
			}
		}
		internal void ReadDesignerData(Elrevia.Vcl.TReader Reader) {
			FDesignerData = Reader.ReadString();
		}
		/// <summary>
		/// Reopens this dataset when its master dataset is active and not in dsSetKey state;
		/// OpenCursor then rebinds parameters from the master's current row. Controls are disabled
		/// throughout and re-enabled even if reopening fails.
		/// </summary>
		internal void RefreshParams() {
			DisableControls();
			try {
				if((FDataLink.DataSource != null)) {
{
						Elrevia.Vcl.TDataSet DataSet;
						DataSet = FDataLink.DataSource.DataSet;
						if((((DataSet != ((Elrevia.Vcl.TDataSet)(null)))) && DataSet.Active)) {
{
								if((DataSet.State != Elrevia.Vcl.TDataSetState.dsSetKey)) {
{
										Close();
										Open();
									}
								}
							}
						}
					}
				}
			}
			finally {
				EnableControls();
			}
		}
		/// <summary>
		/// Requires a closed dataset and moves client registration from the old connection to the
		/// new one. If MaxBlobSize is still 0, it takes the value from the connection's BlobSize
		/// parameter. Example: BlobSize ' 32 ' gives 32, and a missing or non-integer value gives
		/// -1, so later connections do not read it again once it is nonzero.
		/// </summary>
		internal virtual void SetConnection(Elrevia.Vcl.TSQLConnection Value) {
			CheckInactive();
			if((FSQLConnection != null)) {
{
					FSQLConnection.UnRegisterClient(this);
				}
			}
			FSQLConnection = Value;
			if((FSQLConnection != null)) {
{
					FSQLConnection.RegisterClient(this, null);
					if((FMaxBlobSize == 0)) {
{
							if((CompareStrings(FSQLConnection.Params.get_Values("BlobSize"), "") != 0)) {
{
									try  {
										FMaxBlobSize = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(FSQLConnection.Params.get_Values("BlobSize")));
									}
									catch(System.Exception) {
										FMaxBlobSize = -1;
									}
								}
							}
							else {
								FMaxBlobSize = -1;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Sets the current blob length and resizes the managed blob buffer to exactly that many
		/// bytes, keeping its leading contents.
		/// </summary>
		internal void SetCurrentBlobSize(uint Value) {
			FCurrentBlobSize = Value;
			FBlobBuffer = ResizeBuffer(FBlobBuffer, (int)(FCurrentBlobSize));
		}
		/// <summary>
		/// Rejects a data source that would link this dataset back to itself by raising
		/// SCircularDataLink. The link is reassigned only when the source actually differs.
		/// </summary>
		internal void SetDataSource(Elrevia.Vcl.TDataSource Value) {
			if((IsLinkedTo(Value) == true)) {
{
					Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.DBConsts).GetField("SCircularDataLink").GetValue(null))), ((System.ComponentModel.Component)(this)));
				}
			}
			if((object.Equals(FDataLink.DataSource, Value) == false)) {
{
					FDataLink.DataSource = Value;
				}
			}
		}
		/// <summary>
		/// Passes Value to FParams.AssignValues; the FParams object itself is kept.
		/// </summary>
		internal void SetParameters(Elrevia.Vcl.TParams Value) {
			FParams.AssignValues(Value);
		}
		/// <summary>
		/// Rebuilds Params from the parameter list the driver reports for the procedure, keeping
		/// values already set. Current values are saved in a temporary TParams, ProcParams is
		/// reloaded, and LoadParamListItems fills the temporary list from it. If loading fails, the
		/// procedure list is freed. In both cases a non-empty temporary list is assigned back to
		/// Params.
		/// </summary>
		internal void SetParamsFromProcedure() {
			Elrevia.Vcl.TParams TempPams;
			TempPams = new Elrevia.Vcl.TParams();
			try {
				try {
					TempPams.AssignValues(Params);
					if((FProcParams != null)) {
{
							Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
						}
					}
					// Assigning through ProcParams only stores the new list; the connection fills
					// it on the next line.
					ProcParams = new Elrevia.Vcl.TList();
					FSQLConnection.GetProcedureParams(CommandText, FSchemaInfo.PackageName, FSchemaName, ProcParams);
					Elrevia.Vcl.Units.SqlExpr.LoadParamListItems(TempPams, FProcParams);
				}
				catch(System.Exception) {
					Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
				}
				if((TempPams.Count > 0)) {
{
						Params.Assign(TempPams);
					}
				}
			}
			finally {
				TempPams.Free();
			}
		}
		/// <summary>
		/// Parses CommandText into parameters and native command text, then types each parameter
		/// from the matching field of DataSet when one is available. Stored procedures take their
		/// parameters from the driver instead. Every parsed parameter becomes an input parameter.
		/// String fields map to ftFixedChar or ftString; other fields pass on their own type. A
		/// dataset opened here is closed again, and one created by GetDataSetFromSQL is freed.
		/// </summary>
		internal void SetParamsFromSQL(Elrevia.Vcl.TDataSet DataSet, bool bFromFields) {
			TSQLParams Parser;
			int I;
			int LLast;
			Elrevia.Vcl.TField ThisField;
			bool OldActive;
			string ObjectTable;
			bool LCreatedDataSet = false;
			// FNativeCommand starts as a full copy of CommandText, because the parser rewrites it
			// in place through the ref argument.
			FNativeCommand = CopyString(CommandText, 1, ((CommandText!=null)?(CommandText.Length):0));
			if((CommandType == Elrevia.Vcl.TSQLCommandType.ctStoredProc)) {
{
					SetParamsFromProcedure();
				}
			}
			else {
				Parser = new TSQLParams(this);
				try {
					// Parse returns the name of the table the statement targets, which is used
					// below to build a field source when no dataset was given.
					ObjectTable = Parser.Parse(ref FNativeCommand, true);
					// Existing parameter values are copied into the parser's list, so they survive
					// the Assign back into Params below.
					Parser.AssignValues(Params);
					if(((SQLConnection != null) && (Parser.Count > 0))) {
{
							OldActive = true;
							if((DataSet == null)) {
{
									// Without a supplied dataset, a temporary one is built only
									// when a table name was found and the ComponentState bit with
									// value 16 is set.
									if(((CompareStrings(ObjectTable, "") != 0) && ((((int)(Elrevia.Vcl.TComponentHelper.get_ComponentState(this))) & 16) != 0))) {
{
											DataSet = GetDataSetFromSQL(ObjectTable);
											if((DataSet != null)) {
{
													LCreatedDataSet = true;
												}
											}
										}
									}
								}
							}
							else {
								OldActive = DataSet.Active;
								if(( !DataSet.Active )) {
{
										DataSet.Active = true;
									}
								}
							}
							LLast = (Parser.Count - 1);
							for(I = 0; I <= LLast; I++) {
								Parser.get_Items(I).ParamType = Elrevia.Vcl.TParamType.ptInput;
							}
							if((DataSet != null)) {
{
									// When the parser binds all fields, the parameter count must
									// equal the dataset's field count, and parameters match fields
									// by position. Otherwise they match by name: the parser's
									// field names when bFromFields is set, or the parameter names
									// otherwise.
									if((( !(Parser.BindAllFields) || (Parser.Count == DataSet.FieldCount) ))) {
{
											try  {
												LLast = (Parser.Count - 1);
												for(I = 0; I <= LLast; I++) {
													if(( Parser.BindAllFields )) {
{
															ThisField = DataSet.Fields.get_Fields(I);
														}
													}
													else {
														// Parameters beyond the end of the parser's field
														// name list get no field and keep their current
														// type.
														if((Parser.FFieldName.Count > I)) {
{
																if(( bFromFields )) {
{
																		ThisField = DataSet.FieldByName(Parser.GetFieldName(I));
																	}
																}
																else {
																	ThisField = DataSet.FieldByName(Parser.get_Items(I).Name);
																}
															}
														}
														else {
															ThisField = null;
														}
													}
													if((ThisField != null)) {
{
															if((ThisField.DataType != Elrevia.Vcl.TFieldType.ftString)) {
{
																	Parser.get_Items(I).DataType = ThisField.DataType;
																}
															}
															else {
																if(((ThisField as Elrevia.Vcl.TStringField).FixedChar)) {
{
																		Parser.get_Items(I).DataType = Elrevia.Vcl.TFieldType.ftFixedChar;
																	}
																}
																else {
																	Parser.get_Items(I).DataType = Elrevia.Vcl.TFieldType.ftString;
																}
															}
														}
													}
												}
											}
											catch(System.Exception) {
											}
										}
									}
								}
							}
							if((Parser.Count > 0)) {
{
									Params.Assign(Parser);
								}
							}
							if(((DataSet != null) && ( !OldActive ))) {
{
									DataSet.Active = false;
								}
							}
						}
					}
					else {
						// With no connection or no parsed parameters, the old Params are
						// discarded.
						Params.Clear();
					}
				}
				finally {
					Parser.Free();
					if(LCreatedDataSet) {
{
							DataSet.Free();
						}
					}
				}
			}
		}
		/// <summary>
		/// Prepares or unprepares the statement. For normal commands, preparing raises
		/// SSQLDataSetOpen if a command already exists, sets FRowsAffected to -1 and calls
		/// PrepareStatement. Unpreparing records RowsAffected, frees the statement and calls
		/// CheckDisconnect on the connection. A failure frees the command and leaves Prepared false
		/// without rethrowing, so callers such as OpenCursor follow with CheckPrepareError. In
		/// schema mode only CheckStatement(true) or FreeStatement runs.
		/// </summary>
		internal void SetPrepared(bool Value) {
			if((Value == true)) {
{
					CheckConnection(Elrevia.Vcl.EConnectFlag.eConnect);
				}
			}
			// Unless the next record set is being fetched, the current cursor is released first.
			// While it is being fetched, FPrepared simply takes the new value.
			if((FGetNextRecordSet == false)) {
{
					FreeCursor();
				}
			}
			else {
				FPrepared = Value;
			}
			if((SchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
					if((Value != Prepared)) {
{
							try  {
								if((Value == true)) {
{
										if((FSQLCommand != System.IntPtr.Zero)) {
{
												Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SSQLDataSetOpen").GetValue(null))), ((System.ComponentModel.Component)(this)));
											}
										}
										FRowsAffected = -1;
										FCheckRowsAffected = true;
										PrepareStatement();
									}
								}
								else {
									if((FCheckRowsAffected == true)) {
{
											FRowsAffected = RowsAffected;
										}
									}
									FreeStatement();
									if((FSQLConnection != null)) {
{
											FSQLConnection.CheckDisconnect();
										}
									}
								}
								FPrepared = Value;
							}
							catch(System.Exception) {
								if((FSQLCommand != System.IntPtr.Zero)) {
{
										FreeStatement();
									}
								}
								FPrepared = false;
							}
						}
					}
				}
			}
			else {
				if((Value == true)) {
{
						CheckStatement( true );
					}
				}
				else {
					FreeStatement();
				}
			}
		}
		/// <summary>
		/// Changing the type requires a closed dataset and runs PropertyChanged, which can clear
		/// CommandText, SortFieldNames and Params. The command text therefore has to be set after
		/// the type.
		/// </summary>
		internal virtual void SetCommandType(Elrevia.Vcl.TSQLCommandType Value) {
			if((FCommandType != Value)) {
{
					CheckInactive();
					FCommandType = Value;
					PropertyChanged();
					DataEvent(Elrevia.Vcl.TDataEvent.dePropertyChange, null);
				}
			}
		}
		internal void WriteDesignerData(Elrevia.Vcl.TWriter Writer) {
			Writer.WriteString(FDesignerData);
		}
		internal void SetSchemaName(string Value) {
			FSchemaName = Value;
		}
		/// <summary>
		/// Prepares the metadata interface before a schema query. If an object name is set, it is
		/// passed to the connection as the qualified name, and the catalog, schema and object names
		/// are read back; the object part replaces SchemaInfo.ObjectName. The catalog falls back to
		/// the connection's Database parameter. The schema falls back to SchemaName, then the
		/// driver's default schema, then the login user name, then USER_NAME.
		/// </summary>
		internal void SetSchemaOption() {
			ushort LResult = 0;
			short LtoklenOut;
			System.IntPtr LpOut = default(System.IntPtr);
			string LCatalogName = default(string);
			string LSchemaName = default(string);
			string LObjectName = FSchemaInfo.ObjectName;
			string LDatabaseName = default(string);
			if((CompareStrings(LObjectName, "") != 0)) {
{
					LResult = Elrevia.Vcl.Units.DBXpress.ISQLConnection_SetOption(GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnQualifiedName, LObjectName);
					if((LResult != 0)) {
{
							SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
						}
					}
					try  {
						// Each GetOption call reuses the same 256-byte buffer, zeroed before every
						// call, and only the returned token length is converted to a string.
						LpOut = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
						Elrevia.Vcl.Units.DBCommon.InitializeBuffer(LpOut, 256, ((byte)('\0')));
						LResult = Elrevia.Vcl.Units.DBXpress.ISQLConnection_GetOption(GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnCatalogName, LpOut, ((short)256), out LtoklenOut);
						if((LResult != 0)) {
{
								SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
							}
						}
						LDatabaseName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(LpOut, ((int)LtoklenOut));
						Elrevia.Vcl.Units.DBCommon.InitializeBuffer(LpOut, 256, ((byte)('\0')));
						LResult = Elrevia.Vcl.Units.DBXpress.ISQLConnection_GetOption(GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnSchemaName, LpOut, ((short)256), out LtoklenOut);
						if((LResult != 0)) {
{
								SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
							}
						}
						LSchemaName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(LpOut, ((int)LtoklenOut));
						Elrevia.Vcl.Units.DBCommon.InitializeBuffer(LpOut, 256, ((byte)('\0')));
						LResult = Elrevia.Vcl.Units.DBXpress.ISQLConnection_GetOption(GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnObjectName, LpOut, ((short)256), out LtoklenOut);
						if((LResult != 0)) {
{
								SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
							}
						}
						FSchemaInfo.ObjectName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(LpOut, ((int)LtoklenOut));
					}
					finally {
						System.Runtime.InteropServices.Marshal.FreeHGlobal(LpOut);
					}
				}
			}
			if((((LDatabaseName!=null)?(LDatabaseName.Length):0) == 0)) {
{
					LDatabaseName = GetInternalConnection().FParams.get_Values("Database");
				}
			}
			if((((LDatabaseName!=null)?(LDatabaseName.Length):0) > 0)) {
{
					LResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_SetOption(GetInternalConnection().FSQLMetaData, Elrevia.Vcl.TSQLMetaDataOption.eMetaCatalogName, LDatabaseName);
				}
			}
			// LResult holds the status of the catalog SetOption when that call ran.
			if((LResult != 0)) {
{
					SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptMetaData);
				}
			}
			if((((LSchemaName!=null)?(LSchemaName.Length):0) == 0)) {
{
					LSchemaName = SchemaName;
				}
			}
			if((((LSchemaName!=null)?(LSchemaName.Length):0) == 0)) {
{
					try  {
						LtoklenOut = 0;
						// The default-schema lookup uses a 32-byte buffer, and a nonzero status
						// there only moves on to the fallbacks. LResult is reset to 0 afterwards
						// so it is not reported as an error.
						LpOut = System.Runtime.InteropServices.Marshal.AllocHGlobal(32);
						Elrevia.Vcl.Units.DBCommon.InitializeBuffer(LpOut, 32, ((byte)('\0')));
						LResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_GetOption(GetInternalConnection().FSQLMetaData, Elrevia.Vcl.TSQLMetaDataOption.eMetaDefaultSchemaName, LpOut, ((short)32), out LtoklenOut);
						if((LResult == 0)) {
{
								LSchemaName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(LpOut, ((int)LtoklenOut));
							}
						}
						if((((LSchemaName!=null)?(LSchemaName.Length):0) <= 0)) {
{
								LSchemaName = GetInternalConnection().GetLoginUsername();
							}
						}
						if((((LSchemaName!=null)?(LSchemaName.Length):0) <= 0)) {
{
								LSchemaName = GetInternalConnection().FParams.get_Values("USER_NAME");
							}
						}
						LResult = 0;
					}
					finally {
						System.Runtime.InteropServices.Marshal.FreeHGlobal(LpOut);
					}
				}
			}
			if((((LSchemaName!=null)?(LSchemaName.Length):0) > 0)) {
{
					LResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_SetOption(GetInternalConnection().FSQLMetaData, Elrevia.Vcl.TSQLMetaDataOption.eMetaSchemaName, LSchemaName);
				}
			}
			if((LResult != 0)) {
{
					SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptMetaData);
				}
			}
		}
		/// <summary>
		/// Ends the provider transaction using TransactionID 1 and the connection's isolation
		/// level, committing when Commit is true and rolling back otherwise. PSStartTransaction
		/// builds the same descriptor, so the two calls pair up.
		/// </summary>
		protected internal override void PSEndTransaction(bool Commit) {
			Elrevia.Vcl.TTransactionDesc TD;
			TD.TransactionID = ((uint)1);
			TD.GlobalID = ((uint)(0));
			TD.IsolationLevel = FSQLConnection.FTransIsoLevel;
			TD.CustomIsolation = ((uint)(0));
			if((Commit == true)) {
{
					FSQLConnection.Commit(TD);
				}
			}
			else {
				FSQLConnection.Rollback(TD);
			}
		}
		/// <summary>
		/// Runs the statement through the prepared path, with ExecDirect false.
		/// </summary>
		protected internal override void PSExecute() {
			InternalExecSQL( false);
		}
		/// <summary>
		/// Runs provider-supplied SQL directly on the connection, bypassing this dataset's own
		/// command.
		/// </summary>
		protected internal override int PSExecuteStatement(string ASQL, Elrevia.Vcl.TParams AParams, ref object ResultSet) {
			return FSQLConnection.Execute(ASQL, AParams, ref ResultSet);
		}
		/// <summary>
		/// Adds an LCID attribute that carries the connection's LocaleCode and is marked as not
		/// included in deltas.
		/// </summary>
		protected internal override void PSGetAttributes(Elrevia.Vcl.TList List) {
			base.PSGetAttributes(List);
			Elrevia.Vcl.TPacketAttribute Atr;
			Atr.Name = "LCID";
			Atr.Value = OleVariantHelper.op_Implicit(FSQLConnection.LocaleCode);
			Atr.IncludeInDelta = false;
			List.Add(Atr);
		}
		/// <summary>
		/// Looks for a default ordering in turn: the base result, then an index derived from the
		/// order by clause of the SQL that GetQueryFromType builds. Non-procedure, non-schema
		/// datasets then fall back to the first primary index whose fields all appear among the
		/// dataset's field names. The returned TIndexDef is a new object that belongs to no
		/// collection.
		/// </summary>
		protected internal override Elrevia.Vcl.TIndexDef PSGetDefaultOrder() {
			int I;
			int LLast;
			Elrevia.Vcl.TIndexDef Result = base.PSGetDefaultOrder();
			if((Result == null)) {
{
					Result = Elrevia.Vcl.Units.DBCommon.GetIndexForOrderBy(GetQueryFromType(), this);
				}
			}
			if((( (Result == null) && (CommandType != Elrevia.Vcl.TSQLCommandType.ctStoredProc) ))) {
{
					if((SchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
							if((( !(FIndexDefsLoaded) ))) {
{
									AddIndexDefs(this, "");
								}
							}
							// Index definitions are loaded on demand by AddIndexDefs before they
							// are scanned.
							LLast = (IndexDefs.Count - 1);
							for(I = 0; I <= LLast; I++) {
								if((((((int)(IndexDefs.get_Items(I).Options)) & (1 << ((int)(Elrevia.Vcl.TIndexOption.ixPrimary))))) != 0)) {
{
										if((IndexFieldsFound(this, IndexDefs.get_Items(I).Fields) == true)) {
{
												Result = new Elrevia.Vcl.TIndexDef(((Elrevia.Vcl.TCollection)(null)));
												Result.Assign(IndexDefs.get_Items(I));
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Returns the base key fields when the base class supplies them. Otherwise non-procedure,
		/// non-schema datasets use the first unique index whose every field exists in the dataset,
		/// and with no fields created any unique index is accepted. Returns an empty string when no
		/// index qualifies, and null for stored procedures and schema datasets.
		/// </summary>
		protected internal override string PSGetKeyFields() {
			bool FoundIndex;
			int I;
			int J;
			int LLast;
			string Result = default(string);
			if((CommandType != Elrevia.Vcl.TSQLCommandType.ctStoredProc)) {
{
					Elrevia.Vcl.TSQLSchemaInfo LSchemaInfo = SchemaInfo;
					if((LSchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
							Result = base.PSGetKeyFields();
							FoundIndex = false;
							if((CompareStrings(Result, "") == 0)) {
{
									if((SchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
											if((( !(FIndexDefsLoaded) ))) {
{
													AddIndexDefs(this, "");
												}
											}
											LLast = (IndexDefs.Count - 1);
											for(I = 0; I <= LLast; I++) {
												if((((((int)(IndexDefs.get_Items(I).Options)) & (1 << ((int)(Elrevia.Vcl.TIndexOption.ixUnique))))) != 0)) {
{
														Result = IndexDefs.get_Items(I).Fields;
														FoundIndex = (FieldCount == 0);
														if(( !(FoundIndex) )) {
{
																// J is the 1-based scan position that
																// ExtractFieldName moves past each name. The loop
																// stops at the first field FindField cannot find.
																J = 1;
																while(((J <= ((Result!=null)?(Result.Length):0)))) {
{
																		FoundIndex = (FindField(Elrevia.Vcl.Units.Db.ExtractFieldName(Result, ref J)) != null);
																		if(( !(FoundIndex) )) {
{
																				break;
																			}
																		}
																	}
																}
															}
														}
														if((FoundIndex == true)) {
{
																break;
															}
														}
													}
												}
											}
											if((FoundIndex == false)) {
{
													Result = "";
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Loads index definitions on first use for non-procedure, non-schema datasets, then
		/// filters them by IndexTypes through the base GetIndexDefs.
		/// </summary>
		protected internal override Elrevia.Vcl.TIndexDefs PSGetIndexDefs(Elrevia.Vcl.TIndexOptions IndexTypes) {
			if((( !(FIndexDefsLoaded) ))) {
{
					if((CommandType != Elrevia.Vcl.TSQLCommandType.ctStoredProc)) {
{
							if((SchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
									AddIndexDefs(this, "");
								}
							}
						}
					}
				}
			}
			return base.GetIndexDefs(IndexDefs, IndexTypes);
		}
		protected internal override Elrevia.Vcl.TParams PSGetParams() {
			return Params;
		}
		/// <summary>
		/// Returns the connection's QuoteChar, or an empty string when there is no connection or
		/// the connection has no quote character. GetQuoteChar forwards here.
		/// </summary>
		protected internal override string PSGetQuoteChar() {
			string Result = "";
			if((FSQLConnection != null)) {
{
					if((CompareStrings(FSQLConnection.QuoteChar, "") != 0)) {
{
							Result = FSQLConnection.QuoteChar;
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// A table command's text is the table name itself; for other commands the name is
		/// extracted from the SQL.
		/// </summary>
		protected internal override string PSGetTableName() {
			string Result;
			if((CommandType == Elrevia.Vcl.TSQLCommandType.ctTable)) {
{
					Result = CommandText;
				}
			}
			else {
				Result = Elrevia.Vcl.Units.DBCommon.GetTableNameFromSQL(CommandText);
			}
			return Result;
		}
		/// <summary>
		/// Replaces a null exception with an EDatabaseError carrying SErrorMappingError, so the
		/// base class always receives an exception object.
		/// </summary>
		protected internal override Elrevia.Vcl.EUpdateError PSGetUpdateException(System.Exception E, Elrevia.Vcl.EUpdateError Prev) {
			if((E == null)) {
{
					E = new Elrevia.Vcl.EDatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SErrorMappingError").GetValue(null))));
				}
			}
			return base.PSGetUpdateException(E, Prev);
		}
		/// <summary>
		/// True only when a connection is assigned and it reports an open transaction.
		/// </summary>
		protected internal override bool PSInTransaction() {
			int LInTransaction;
			if(((FSQLConnection == null) || ( !FSQLConnection.InTransaction ))) {
{
					LInTransaction = 0;
				}
			}
			else {
				LInTransaction = 1;
			}
			return (LInTransaction != 0);
		}
		protected internal override bool PSIsSQLBased() {
			return true;
		}
		protected internal override bool PSIsSQLSupported() {
			return true;
		}
		/// <summary>
		/// After the base reset, an open dataset that is not already at its start is moved to the
		/// first record.
		/// </summary>
		protected internal override void PSReset() {
			base.PSReset();
			if((((Active == true)) && ( !Bof ))) {
{
					First();
				}
			}
		}
		/// <summary>
		/// An empty string is ignored, so the current command text is kept.
		/// </summary>
		protected internal override void PSSetCommandText(string ACommandText) {
			if((CompareStrings(ACommandText, "") != 0)) {
{
					CommandText = ACommandText;
				}
			}
		}
		/// <summary>
		/// Copies non-empty provider parameters unless they are this dataset's own Params object.
		/// When the dataset is prepared and the native command has no '?' marker, it also
		/// unprepares so the statement is rebuilt with the new values. The dataset is closed in
		/// every case.
		/// </summary>
		protected internal override void PSSetParams(Elrevia.Vcl.TParams AParams) {
			if((((AParams.Count != 0) && object.Equals(AParams,Params) == false))) {
{
					Params.Assign(AParams);
					if((((Prepared == true)) && (Elrevia.Delphi.Units.System.Pos("?", FNativeCommand) == 0))) {
{
							SetPrepared(false);
						}
					}
				}
			}
			Close();
		}
		/// <summary>
		/// Starts a transaction with TransactionID 1 and the connection's isolation level, the same
		/// descriptor PSEndTransaction uses.
		/// </summary>
		protected internal override void PSStartTransaction() {
			Elrevia.Vcl.TTransactionDesc TD;
			TD.TransactionID = ((uint)1);
			TD.GlobalID = ((uint)(0));
			TD.IsolationLevel = FSQLConnection.FTransIsoLevel;
			TD.CustomIsolation = ((uint)(0));
			FSQLConnection.StartTransaction(TD);
		}
		/// <summary>
		/// Returns false for every update kind.
		/// </summary>
		protected internal override bool PSUpdateRecord(Elrevia.Vcl.TUpdateKind UpdateKind, Elrevia.Vcl.TDataSet Delta) {
			return false;
		}
		/// <summary>
		/// Unbinds fields, destroys default fields and frees buffers, then closes and unprepares
		/// every detail dataset of this class. If the connection has KeepConnection set or serves
		/// more than one dataset, only the cursor is freed and the statement stays prepared for
		/// reuse. Otherwise the statement is unprepared, which lets the connection check whether to
		/// disconnect.
		/// </summary>
		protected internal override void InternalClose() {
			Elrevia.Vcl.TObjectList Details;
			int I, LLast;
			BindFields( false);
			if((DefaultFields == true)) {
{
					DestroyFields();
				}
			}
			FreeBuffers();
			Details = new Elrevia.Vcl.TObjectList();
			try {
				GetDetailDataSets(Details);
				LLast = (Details.Count - 1);
				for(I = 0; I <= LLast; I++) {
					if((Details.get_Items(I) is Elrevia.Vcl.TCustomSQLDataSet)) {
{
							(Details.get_Items(I) as Elrevia.Vcl.TCustomSQLDataSet).Close();
							(Details.get_Items(I) as Elrevia.Vcl.TCustomSQLDataSet).SetPrepared(false);
						}
					}
				}
			}
			finally {
				Details.Free();
			}
			if(((FSQLConnection != null) && (FSQLConnection.KeepConnection || ((FSQLConnection.DataSetCount > 1))))) {
{
					FreeCursor();
				}
			}
			else {
				SetPrepared(false);
			}
		}
		protected internal override void InternalHandleException() {
		}
		protected internal override void InternalInitFieldDefs() {
			Elrevia.Vcl.TBits RequiredFields;
			int I;
			Elrevia.Vcl.FLDDesc[] FieldDescs = default(Elrevia.Vcl.FLDDesc[]);
			Elrevia.Delphi.LongBool Nullable = default(Elrevia.Delphi.LongBool);
			ushort ColCount = default(ushort);
			if((FSQLCursor != System.IntPtr.Zero)) {
{
					RequiredFields = new Elrevia.Vcl.TBits();
					try {
						Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnCount(FSQLCursor, ref ColCount);
						FieldDescs = new Elrevia.Vcl.FLDDesc[ColCount];
						RequiredFields.Size = ((int)(ColCount + 1));
						FieldDefs.Clear();
						I = 1;
						FMaxColSize = ColCount;
						while((I <= ColCount)) {
{
								Elrevia.Vcl.Units.DBXpress.ISQLCursor_isNullable(FSQLCursor, ((ushort)I), ref Nullable);
								RequiredFields.set_Bits(I, (((int)(Nullable)) == 0));
								// Every top-level column is loaded into slot 0; AddFieldDesc uses
								// slot 1 for child columns.
								LoadFieldDef(((ushort)I), ref FieldDescs[ 0]);
								// Example: with 3 columns, one column of length 100 whose type
								// code is not 3 raises FMaxColSize from 3 to 103.
								if(((FieldDescs[ 0].iLen > FMaxColSize) && (((ushort)(FieldDescs[ 0].iFldType)) != 3))) {
{
										FMaxColSize += FieldDescs[ 0].iLen;
									}
								}
								AddFieldDesc(FieldDescs, 0, ref I, RequiredFields, FieldDefs);
							}
						}
					}
					finally {
						RequiredFields.Free();
					}
				}
			}
			else {
				Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.DBConsts).GetField("SDataSetClosed").GetValue(null))), ((System.ComponentModel.Component)(this)));
			}
		}
		/// <summary>
		/// Executes the prepared statement, then builds fields from the resulting cursor, binds
		/// them, reads object type names when ObjectView is on, and sizes the buffers.
		/// </summary>
		protected internal override void InternalOpen() {
			ExecuteStatement();
			if((FSQLCursor == System.IntPtr.Zero)) {
{
					// Without a cursor, the command is closed and removed from SQLResources before
					// SNoCursor is raised, so no open command is left behind.
					Elrevia.Vcl.Units.DBXpress.ISQLCommand_close(FSQLCommand);
					Elrevia.Vcl.Units.SqlExpr.SQLResources.RemoveCommand(FSQLCommand);
					FStatementOpen = false;
					Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SNoCursor").GetValue(null))), ((System.ComponentModel.Component)(this)));
				}
			}
			FieldDefs.Update();
			if((DefaultFields == true)) {
{
					CreateFields();
				}
			}
			BindFields( true);
			if((ObjectView == true)) {
{
					GetObjectTypeNames(Fields);
				}
			}
			InitBuffers();
		}
		protected internal override bool IsCursorOpen() {
			return !(FSQLCursor == System.IntPtr.Zero);
		}
		/// <summary>
		/// Turns FieldDescs[DescNo] into a new TFieldDef in FieldDefs, moves FieldID past it and
		/// recurses for child columns. A name clash gets a numeric suffix: a second 'ID' becomes
		/// 'ID_1' and a third 'ID_2'. A driver type code below 26 indexes DataTypeMap; higher codes
		/// give ftUnknown. Size, precision and attributes then come from the code, subtype and
		/// units.
		/// </summary>
		protected internal void AddFieldDesc(Elrevia.Vcl.FLDDesc[] FieldDescs, int DescNo, ref int FieldID, Elrevia.Vcl.TBits RequiredFields, Elrevia.Vcl.TFieldDefs FieldDefs) {
			int CopyNo;
			Elrevia.Vcl.TFieldType ADataType;
			int I;
			int LLast;
			uint ASize;
			bool Required;
			int APrec;
			string sName, lName;
			Elrevia.Vcl.TFieldDef LFieldDef;
			Elrevia.Vcl.FLDDesc FLDesc = new Elrevia.Vcl.FLDDesc();
			FLDesc = FieldDescs[ DescNo];
			FLDesc.Prepare();
			sName = FLDesc.szName;
			lName = sName;
			CopyNo = 0;
			while((FieldDefs.IndexOf(lName) >= 0)) {
{
					CopyNo++;
					lName = Elrevia.Vcl.Units.SysUtils.Format("%s_%d", new object[] {sName, CopyNo});
				}
			}
			if((((ushort)(FLDesc.iFldType)) < 26)) {
{
					ADataType = Elrevia.Vcl.Units.SqlExpr.DataTypeMap[(int)(((ushort)(FLDesc.iFldType)))];
				}
			}
			else {
				ADataType = Elrevia.Vcl.TFieldType.ftUnknown;
			}
			// Codes 8 and 25 take the absolute scale and raise the precision to at least the
			// scale. Precision over 14, scale over 4 or NumericMapping switch the field to
			// ftFMTBcd. Precision 38 with scale 0 or 38 becomes 32 and 8, and other precisions are
			// capped at 32. Example: precision 20, scale 2 gives ftFMTBcd(20, 2), while precision
			// 10, scale 2 keeps the mapped type.
			if((((((ushort)(FLDesc.iFldType)) == 8) || (((ushort)(FLDesc.iFldType)) == 25)))) {
{
					FLDesc.iUnits2 = ((short)(System.Math.Abs((int)(FLDesc.iUnits2))));
					if((FLDesc.iUnits1 < FLDesc.iUnits2)) {
{
							FLDesc.iUnits1 = FLDesc.iUnits2;
						}
					}
					if(((FLDesc.iUnits1 > 14) || ((FLDesc.iUnits2 > 4) || FNumericMapping))) {
{
							ADataType = Elrevia.Vcl.TFieldType.ftFMTBcd;
							FLDesc.iFldType = 25;
							if((FLDesc.iUnits1 == 38)) {
{
									short LScale;
									LScale = FLDesc.iUnits2;
									if((((LScale == 0) || (LScale == 38)))) {
{
											FLDesc.iUnits1 = 32;
											FLDesc.iUnits2 = 8;
										}
									}
								}
							}
							if((FLDesc.iUnits1 > 32)) {
{
									FLDesc.iUnits1 = 32;
								}
							}
						}
					}
				}
			}
			ASize = 0;
			APrec = 0;
			// A FieldID beyond the bit set, such as a child column past the top-level count, is
			// treated as not required.
			if((RequiredFields.Size > FieldID)) {
{
					Required = RequiredFields.get_Bits(FieldID);
				}
			}
			else {
				Required = false;
			}
			switch(FLDesc.iFldType) {
				case 1:
				case 9:
				case 15:
				case 22:
{
						// For codes 1, 9, 15 and 22 the size is iUnits1, and a size of zero turns
						// the field into ftUnknown.
						if((FLDesc.iUnits1 == 0)) {
{
								ADataType = Elrevia.Vcl.TFieldType.ftUnknown;
							}
						}
						else {
							ASize = ((uint)(FLDesc.iUnits1));
						}
					}
					break;
				case 5:
				case 12:
{
						// Codes 5 and 12 keep their mapped type only when the length is 2.
						if((FLDesc.iLen != 2)) {
{
								ADataType = Elrevia.Vcl.TFieldType.ftUnknown;
							}
						}
					}
					break;
				// Code 6 with subtype 29 becomes ftAutoInc and is never required; below, code 7
				// with subtype 21 becomes ftCurrency.
				case 6:
{
						if((FLDesc.iSubType == 29)) {
{
								ADataType = Elrevia.Vcl.TFieldType.ftAutoInc;
								Required = false;
							}
						}
					}
					break;
				case 7:
{
						if((FLDesc.iSubType == 21)) {
{
								ADataType = Elrevia.Vcl.TFieldType.ftCurrency;
							}
						}
					}
					break;
				case 8:
				case 25:
{
						ASize = ((uint)(System.Math.Abs((int)(FLDesc.iUnits2))));
						APrec = FLDesc.iUnits1;
					}
					break;
				case 20:
				case 21:
{
						ASize = ((uint)FLDesc.iUnits2);
						APrec = FLDesc.iUnits1;
					}
					break;
				// Code 3 takes its size from iUnits1 and, for subtypes 22 to 36, its type from
				// BlobTypeMap at index subtype minus 22.
				case 3:
{
						ASize = ((uint)FLDesc.iUnits1);
						if(((((ushort)(FLDesc.iSubType)) >= 22) && (((ushort)(FLDesc.iSubType)) <= 36))) {
{
								ADataType = Elrevia.Vcl.Units.SqlExpr.BlobTypeMap[FLDesc.iSubType - 22];
							}
						}
					}
					break;
			}
			// FieldNo is the column's 1-based position. The increment lets the caller and the
			// recursive calls continue with the next column.
			LFieldDef = FieldDefs.AddFieldDef();
			LFieldDef.FieldNo = FieldID;
			FieldID = FieldID + 1;
			LFieldDef.Name = lName;
			LFieldDef.DataType = ADataType;
			LFieldDef.Size = ((int)(ASize));
			LFieldDef.Precision = APrec;
			if((Required == true)) {
{
					// Attributes is replaced here rather than combined, so the required flag is
					// set first and the later flags are OR-ed in.
					LFieldDef.Attributes = ((Elrevia.Vcl.TFieldAttributes)(1 << ((int)(Elrevia.Vcl.TFieldAttribute.faRequired))));
				}
			}
			if((FLDesc.efldrRights == Elrevia.Vcl.FLDRights.fldrREADONLY)) {
{
					LFieldDef.Attributes = ((Elrevia.Vcl.TFieldAttributes)(((int)(LFieldDef.Attributes)) | (1 << ((int)(Elrevia.Vcl.TFieldAttribute.faReadonly)))));
				}
			}
			if((FLDesc.iSubType == 31)) {
{
					LFieldDef.Attributes = ((Elrevia.Vcl.TFieldAttributes)(((int)(LFieldDef.Attributes)) | (1 << ((int)(Elrevia.Vcl.TFieldAttribute.faFixed)))));
				}
			}
			LFieldDef.InternalCalcField = (((int)(FLDesc.bCalcField)) != 0);
			switch(ADataType) {
				case Elrevia.Vcl.TFieldType.ftADT:
{
						if((FLDesc.iSubType == 35)) {
{
								LFieldDef.Attributes = ((Elrevia.Vcl.TFieldAttributes)(((int)(LFieldDef.Attributes)) | (1 << ((int)(Elrevia.Vcl.TFieldAttribute.faUnNamed)))));
							}
						}
						// An ADT field owns the next iUnits1 columns. Each one is loaded into slot
						// 1 and added as a child definition, and FieldID advances past all of
						// them.
						LLast = FLDesc.iUnits1;
						for(I = 1; I <= LLast; I++) {
							LoadFieldDef(((ushort)(LFieldDef.FieldNo + I)), ref FieldDescs[ 1]);
							AddFieldDesc(FieldDescs, 1, ref FieldID, RequiredFields, LFieldDef.ChildDefs);
						}
					}
					break;
				case Elrevia.Vcl.TFieldType.ftArray:
{
						LLast = FLDesc.iUnits1;
						for(I = 1; I <= LLast; I++) {
							LoadFieldDef(((ushort)(LFieldDef.FieldNo + I)), ref FieldDescs[ 1]);
							// Each array element is named from up to 29 characters of the array's
							// name followed by '[0]'.
							FieldDescs[ 1].szName = CopyString(FLDesc.szName, 1, 29) + "[0]";
							AddFieldDesc(FieldDescs, 1, ref FieldID, RequiredFields, LFieldDef.ChildDefs);
						}
					}
					break;
			}
		}
		/// <summary>
		/// Returns the status unchanged when it is zero; any nonzero status is passed to SQLError,
		/// which composes the message.
		/// </summary>
		protected internal ushort Check(ushort status, Elrevia.Vcl.TSQLExceptionType eType) {
			if((status != 0)) {
{
					SQLError(status, eType);
				}
			}
			return status;
		}
		/// <summary>
		/// Reports why a normal dataset has no command after SetPrepared(true): the stored driver
		/// error if one was recorded, otherwise SPrepareError for queries or sorted datasets and
		/// SObjectNameError for tables and procedures. Does nothing when a command exists or in
		/// schema mode.
		/// </summary>
		protected internal void CheckPrepareError() {
			string LResult;
			if((FSQLCommand == System.IntPtr.Zero)) {
{
					Elrevia.Vcl.TSQLSchemaInfo LSchemaInfo = SchemaInfo;
					if((LSchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
							LResult = FLastError;
							if((CompareStrings(LResult, "") != 0)) {
{
									// exceptUseLast makes SQLError skip the driver message lookup
									// and reuse LastError.
									SQLError(0, Elrevia.Vcl.TSQLExceptionType.exceptUseLast);
								}
							}
							else {
								if((((CommandType == Elrevia.Vcl.TSQLCommandType.ctQuery)) || (CompareStrings(SortFieldNames, "") != 0))) {
{
										Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SPrepareError").GetValue(null))), ((System.ComponentModel.Component)(null)));
									}
								}
								else {
									Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SObjectNameError").GetValue(null))), ((System.ComponentModel.Component)(null)));
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Empties the cached index definitions so the next user reloads them through AddIndexDefs.
		/// </summary>
		protected internal void ClearIndexDefs() {
			FIndexDefs.Clear();
			FIndexDefsLoaded = false;
		}
		/// <summary>
		/// Balances the FActiveStatements increment that OpenCursor makes for normal datasets.
		/// </summary>
		protected internal override void CloseCursor() {
			base.CloseCursor();
			if(((SchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema) && (FSQLConnection != null))) {
{
					FSQLConnection.FActiveStatements--;
				}
			}
		}
		/// <summary>
		/// Marks the parameter count stale and, only while the command is open, closes it and
		/// removes it from SQLResources. The handle is kept, either for reuse or for later release
		/// by FreeStatement.
		/// </summary>
		protected internal void CloseStatement() {
			FParamCount = -1;
			if(((FSQLCommand != System.IntPtr.Zero) && FStatementOpen)) {
{
					Elrevia.Vcl.Units.DBXpress.ISQLCommand_close(FSQLCommand);
					Elrevia.Vcl.Units.SqlExpr.SQLResources.RemoveCommand(FSQLCommand);
				}
			}
		}
		/// <summary>
		/// Registers DesignerData as a streamed property. It is written only when it differs from
		/// the ancestor's value or, without an ancestor, when it is non-empty.
		/// </summary>
		protected internal override void DefineProperties(Elrevia.Vcl.TFiler Filer) {
			base.DefineProperties(Filer);
			Filer.DefineProperty("DesignerData", new Elrevia.Vcl.TReaderProc(ReadDesignerData), new Elrevia.Vcl.TWriterProc(WriteDesignerData), DesignerDataStored(this, Filer));
		}
		/// <summary>
		/// Executes the command without opening the dataset and returns RowsAffected. The normal
		/// path prepares and runs the prepared statement; ExecDirect allocates a command and runs
		/// CommandText immediately. When execution yields a cursor, unbound parameters are
		/// refreshed from the master, then the cursor and statement are freed. Without a cursor, a
		/// direct command is freed, while a prepared one is only closed so it can run again.
		/// </summary>
		protected internal virtual int InternalExecSQL(bool ExecDirect = false) {
			CheckInactive();
			CheckConnection(Elrevia.Vcl.EConnectFlag.eConnect);
			try {
				FRowsAffected = 0;
				if((ExecDirect == false)) {
{
						SetPrepared(true);
						CheckPrepareError();
						ExecuteStatement();
					}
				}
				else {
					CheckStatement( false);
					Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_executeImmediate(FSQLCommand, CommandText, ref FSQLCursor), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
				}
				if((FSQLCursor != System.IntPtr.Zero)) {
{
						SetParamsFromCursor();
					}
				}
				// RowsAffected is evaluated before the finally block frees the command, so the
				// driver count can still be read.
				return RowsAffected;
			}
			finally {
				if((FSQLCursor != System.IntPtr.Zero)) {
{
						FreeCursor();
						FreeStatement();
					}
				}
				else {
					if((ExecDirect == true)) {
{
							FreeStatement();
						}
					}
					else {
						CloseStatement();
					}
				}
			}
		}
		/// <summary>
		/// Binds parameters and executes the prepared command, or runs OpenSchema in schema mode,
		/// leaving the result cursor in FSQLCursor. Stored procedures without GetMetadata rebuild
		/// ProcParams from Params before SetProcedureParams runs. Queries bind only when they have
		/// parameters.
		/// </summary>
		protected internal void ExecuteStatement() {
			ushort MetaDataResult;
			if((SchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
					if(((FParams != null) && ( !(FGetNextRecordSet) ))) {
{
							if((CommandType == Elrevia.Vcl.TSQLCommandType.ctStoredProc)) {
{
									if((( !(GetMetadata) ) && (Params != null))) {
{
											if((FProcParams != null)) {
{
													Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
												}
											}
											FProcParams = new Elrevia.Vcl.TList();
											Elrevia.Vcl.Units.SqlExpr.LoadProcParamListItems(Params, FProcParams);
										}
									}
									Elrevia.Vcl.Units.SqlExpr.SetProcedureParams(FSQLConnection, FSQLCommand, Params, ProcParams);
								}
							}
							else {
								if((FParams.Count > 0)) {
{
										Elrevia.Vcl.Units.SqlExpr.SetQueryParams(FSQLConnection, FSQLCommand, Params);
									}
								}
							}
						}
					}
					// When fetching the next record set, status 0 means a cursor was returned.
					// Status 100 does not raise but sets Active to false, and any other status
					// raises through Check.
					if((FGetNextRecordSet == true)) {
{
							MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLCommand_getNextCursor(FSQLCommand, ref FSQLCursor);
							switch(MetaDataResult) {
								case 0:
									break;
								case 100:
									break;
								default:
{
										Check(MetaDataResult, Elrevia.Vcl.TSQLExceptionType.exceptCommand);
									}
									break;
							}
							if((MetaDataResult != 0)) {
{
									Active = false;
								}
							}
							else {
								if((Params.Count > 0)) {
{
										// Output parameter values are read back only when Params
										// is not empty.
										GetOutputParams(FProcParams);
									}
								}
							}
						}
					}
					else {
						Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_execute(FSQLCommand, ref FSQLCursor), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
						if(((CommandType == Elrevia.Vcl.TSQLCommandType.ctStoredProc) && (Params.Count > 0))) {
{
								GetOutputParams(FProcParams);
							}
						}
					}
				}
			}
			else {
				OpenSchema();
			}
			// Set after both paths so that CloseStatement later closes the driver command.
			// FRecords -1 makes RecordCount count again.
			FStatementOpen = true;
			FRecords = -1;
		}
		/// <summary>
		/// Does nothing when no cursor is held, so it can be called repeatedly. Clearing
		/// FStatementOpen keeps CloseStatement from closing the command again.
		/// </summary>
		protected internal void FreeCursor() {
			if((FSQLCursor != System.IntPtr.Zero)) {
{
					Elrevia.Vcl.Units.DBXpress.ISQLCursor_release(FSQLCursor);
					FSQLCursor = System.IntPtr.Zero;
					FStatementOpen = false;
				}
			}
		}
		/// <summary>
		/// Replaces the blob buffer with an empty array and returns the calculated-fields buffer to
		/// FBufferList.
		/// </summary>
		protected internal void FreeBuffers() {
			if((FBlobBuffer != null)) {
{
					FBlobBuffer = new byte[0];
				}
			}
			if((FCalcFieldsBuffer != System.IntPtr.Zero)) {
{
					FBufferList.FreeHGlobal(FCalcFieldsBuffer);
					FCalcFieldsBuffer = System.IntPtr.Zero;
				}
			}
		}
		/// <summary>
		/// Releases the cursor, closes and releases the command, then frees a cloned connection or
		/// lowers the connection's select count while it is above zero, and clears Prepared and the
		/// parameter count. In schema mode with no command, only the clone or the select count is
		/// handled. Field and index definitions are marked stale in every case.
		/// </summary>
		protected internal void FreeStatement() {
			if((FSQLCommand != System.IntPtr.Zero)) {
{
					FreeCursor();
					CloseStatement();
					Elrevia.Vcl.Units.SqlExpr.SQLResources.RemoveCommand(FSQLCommand);
					Elrevia.Vcl.Units.DBXpress.ISQLCommand_release(FSQLCommand);
					FSQLCommand = System.IntPtr.Zero;
					if((FSQLConnection != null)) {
{
							if((FClonedConnection != null)) {
{
									object FreeTempVar1;
									FreeTempVar1 = FClonedConnection;
									Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FreeTempVar1);
									FClonedConnection = FreeTempVar1 as Elrevia.Vcl.TSQLConnection;
								}
							}
							else {
								if((FSQLConnection.FSelectStatements > 0)) {
{
										FSQLConnection.FSelectStatements -= 1;
									}
								}
							}
						}
					}
					FPrepared = false;
					FParamCount = -1;
				}
			}
			else {
				if((FSchemaInfo.FType != Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
						if((FClonedConnection != null)) {
{
								object FreeTempVar2;
								FreeTempVar2 = FClonedConnection;
								Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FreeTempVar2);
								FClonedConnection = FreeTempVar2 as Elrevia.Vcl.TSQLConnection;
							}
						}
						else {
							if(((FSQLConnection != null) && (FSQLConnection.FSelectStatements > 0))) {
{
									FSQLConnection.FSelectStatements -= 1;
								}
							}
						}
					}
				}
			}
			if((FieldDefs != null)) {
{
					FieldDefs.Updated = false;
				}
			}
			ClearIndexDefs();
		}
		protected internal override bool GetCanModify() {
			return false;
		}
		protected internal override Elrevia.Vcl.TDataSource GetDataSource() {
			return FDataLink.DataSource;
		}
		/// <summary>
		/// Asks the cursor for each object field's type name by writing an ObjTypeDesc with iFldNum
		/// set into unmanaged memory and reading it back; a failed call leaves ObjectType
		/// unchanged. Recurses into ADT and array children, and for sparse arrays of ADTs into the
		/// first element's fields.
		/// </summary>
		protected internal void GetObjectTypeNames(Elrevia.Vcl.TFields Fields) {
			int I, LLast;
			Elrevia.Vcl.ObjTypeDesc LTypeDesc = default(Elrevia.Vcl.ObjTypeDesc);
			int LStructSize;
			System.IntPtr LpSrc = default(System.IntPtr);
			Elrevia.Vcl.TObjectField LField;
			short LTokenLenOut;
			LLast = (Fields.Count - 1);
			for(I = 0; I <= LLast; I++) {
				if((Fields.get_Fields(I) is Elrevia.Vcl.TObjectField)) {
{
						LField = Fields.get_Fields(I) as Elrevia.Vcl.TObjectField;
						LTypeDesc.iFldNum = ((ushort)LField.FieldNo);
						LStructSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.ObjTypeDesc));
						LpSrc = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)(LStructSize));
						try {
							System.Runtime.InteropServices.Marshal.StructureToPtr(LTypeDesc, LpSrc, false);
							if((Elrevia.Vcl.Units.DBXpress.ISQLCursor_GetOption(FSQLCursor, Elrevia.Vcl.TSQLCursorOption.eCurObjectTypeName, LpSrc, ((short)(LStructSize)), out LTokenLenOut) == 0)) {
{
									LTypeDesc = ((Elrevia.Vcl.ObjTypeDesc)(System.Runtime.InteropServices.Marshal.PtrToStructure(LpSrc, typeof(Elrevia.Vcl.ObjTypeDesc))));
									LField.ObjectType = LTypeDesc.szTypeName;
								}
							}
						}
						finally {
							System.Runtime.InteropServices.Marshal.FreeHGlobal(LpSrc);
						}
						if((((((byte)(LField.DataType)) >= ((byte)(Elrevia.Vcl.TFieldType.ftADT))) && (((byte)(LField.DataType)) < ((byte)(Elrevia.Vcl.TFieldType.ftReference)))))) {
{
								if((((LField.DataType == Elrevia.Vcl.TFieldType.ftArray) && SparseArrays) && (LField.Fields.get_Fields(0).DataType == Elrevia.Vcl.TFieldType.ftADT))) {
{
										GetObjectTypeNames((LField.Fields.get_Fields(0) as Elrevia.Vcl.TObjectField).Fields);
									}
								}
								else {
									GetObjectTypeNames(LField.Fields);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Reads output, input-output and result values back from the command for each parameter by
		/// 1-based position, skipping cursor-typed ones. Each value passes through a buffer of Size
		/// + 1 bytes; a returned length of 1 is stored as Null, and any other length goes through
		/// SetData.
		/// </summary>
		protected internal void GetOutputParams(Elrevia.Vcl.TList AProcParams) {
			System.IntPtr ParPtr = default(System.IntPtr);
			Elrevia.Vcl.SPParamDesc LProcParam;
			Elrevia.Vcl.TParamType LParamType;
			int I, LLast;
			int LParamLen = default(int);
			LLast = (Params.Count - 1);
			for(I = 0; I <= LLast; I++) {
				LParamLen = 0;
				LProcParam = AProcParams.get_Items(I) as Elrevia.Vcl.SPParamDesc;
				LParamType = Params.get_Items(I).ParamType;
				if((((LParamType == Elrevia.Vcl.TParamType.ptOutput) || (LParamType == Elrevia.Vcl.TParamType.ptInputOutput) || (LParamType == Elrevia.Vcl.TParamType.ptResult)) && (LProcParam.iDataType != Elrevia.Vcl.TFieldType.ftCursor))) {
{
						ParPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)(((Params.get_Items(I).Size) + 1)));
						try {
							Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_getParameter(FSQLCommand, ((ushort)(I + 1)), 0, ParPtr, Params.get_Items(I).Size, ref LParamLen), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
							if((LParamLen == 1)) {
{
									Params.get_Items(I).Value = Elrevia.Vcl.Units.Variants.Null();
								}
							}
							else {
								Params.get_Items(I).SetData(ParPtr);
							}
						}
						finally {
							System.Runtime.InteropServices.Marshal.FreeHGlobal(ParPtr);
						}
					}
				}
			}
		}
		/// <summary>
		/// Advances the driver cursor by one row; Buffer and GetMode are not used, because field
		/// values are read from the cursor on demand. Status 0 gives grOK after calculated fields
		/// are computed into FCalcFieldsBuffer. Statuses 10 and 100 give grEOF without raising, and
		/// other statuses raise through Check.
		/// </summary>
		protected internal override Elrevia.Vcl.TGetResult GetRecord(System.IntPtr Buffer, Elrevia.Vcl.TGetMode GetMode, bool DoCheck) {
			ushort LResult = Elrevia.Vcl.Units.DBXpress.ISQLCursor_next(FSQLCursor);
			switch(LResult) {
				case 0:
					break;
				case 10:
					break;
				case 100:
					break;
				default:
{
						Check(LResult, Elrevia.Vcl.TSQLExceptionType.exceptCursor);
					}
					break;
			}
			Elrevia.Vcl.TGetResult Result;
			if((LResult == 0)) {
{
					GetCalcFields(FCalcFieldsBuffer);
					Result = Elrevia.Vcl.TGetResult.grOK;
				}
			}
			else {
				Result = Elrevia.Vcl.TGetResult.grEOF;
			}
			return Result;
		}
		protected internal string GetSortFieldNames() {
			return FSortFieldNames;
		}
		protected internal override void InitRecord(System.IntPtr Buffer) {
		}
		/// <summary>
		/// Refreshes by running the query again: the state is set to inactive while the cursor is
		/// closed and reopened, then returns to browse.
		/// </summary>
		protected internal override void InternalRefresh() {
			SetState(Elrevia.Vcl.TDataSetState.dsInactive);
			CloseCursor();
			OpenCursor( false);
			SetState(Elrevia.Vcl.TDataSetState.dsBrowse);
		}
		protected internal override void Loaded() {
			base.Loaded();
		}

		/// <summary>
		/// Adds the named field of DataSet to List when it exists, and reports whether it did.
		/// </summary>
		private static bool AddFieldToList(string FieldName, Elrevia.Vcl.TDataSet DataSet, Elrevia.Vcl.TList List) {
			Elrevia.Vcl.TField f;
			f = DataSet.FindField(FieldName);
			if((f != null)) {
{
					List.Add(f);
				}
			}
			return (f != null);
		}

		private static bool DesignerDataStored(Elrevia.Vcl.TCustomSQLDataSet Self, Elrevia.Vcl.TFiler Filer) {
			bool Result;
			if((Filer.Ancestor != null)) {
{
					Result = (CompareStrings((Filer.Ancestor as Elrevia.Vcl.TCustomSQLDataSet).DesignerData, Self.DesignerData) != 0);
				}
			}
			else {
				Result = (CompareStrings(Self.DesignerData, "") != 0);
			}
			return Result;
		}
		/// <summary>
		/// Searches forward from the first row for values matching KeyFields. A single key value is
		/// wrapped in a one-element array. The current row's values are saved first. When nothing
		/// matches, the dataset scans again to the first row whose every field equals those saved
		/// values, returning to the earlier position.
		/// </summary>
		protected internal bool LocateRecord(string KeyFields, [Elrevia.Delphi.Variant] object KeyValues, Elrevia.Vcl.TLocateOptions Options, bool SyncCursor) {
			CheckBrowseMode();
			base.CursorPosChanged();
			Elrevia.Vcl.TStrings FieldList;
			Elrevia.Vcl.TStrings DestFields;
			object CurrentValues;
			bool Result;
			FieldList = new Elrevia.Vcl.TStringList();
			DestFields = new Elrevia.Vcl.TStringList();
			try {
				// Semicolons in KeyFields become commas, so 'A;B' is read as two field names.
				FieldList.CommaText = Elrevia.Vcl.Units.SysUtils.StringReplace(KeyFields, ";", ",", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
				bool PartialKey = ((((int)(Options)) & (1 << ((int)(Elrevia.Vcl.TLocateOption.loPartialKey)))) != 0);
				bool CaseInsensitive = ((((int)(Options)) & (1 << ((int)(Elrevia.Vcl.TLocateOption.loCaseInsensitive)))) != 0);
				object LookupValues;
				if((Elrevia.Vcl.Units.Variants.VarIsArray(KeyValues))) {
{
						LookupValues = KeyValues;
					}
				}
				else {
					LookupValues = Elrevia.Vcl.Units.Variants.VarArrayOf(new object[] {KeyValues});
				}
				CurrentValues = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] {0, FieldCount}, 12);
				int I, LLast;
				LLast = (FieldCount - 1);
				for(I = 0; I <= LLast; I++) {
					VariantHelper.set_Items(CurrentValues, new int[] {I}, Fields.get_Fields(I).Value);
					DestFields.Add(Fields.get_Fields(I).FieldName);
				}
				First();
				while(( ! Eof )) {
{
						if((FieldsMatchValues(this, FieldList, LookupValues, CaseInsensitive, PartialKey) == true)) {
{
								break;
							}
						}
						Next();
					}
				}
				// The result is taken before the restoring scan, so a failed search still returns
				// false after the dataset is repositioned.
				Result = ( ! Eof );
				if(Eof) {
{
						First();
						while(( ! Eof )) {
{
								if((FieldsMatchValues(this, DestFields, CurrentValues, false, false) == true)) {
{
										break;
									}
								}
								Next();
							}
						}
					}
				}
			}
			finally {
				FieldList.Free();
				DestFields.Free();
			}
			return Result;
		}
		/// <summary>
		/// Raises SNoSqlStatement for a normal dataset without command text, then connects,
		/// prepares and reports any prepare error. It binds parameters from a master dataset and
		/// counts the statement as active on the connection before the base class opens.
		/// </summary>
		protected internal override void OpenCursor(bool InfoQuery) {
			Elrevia.Vcl.TSQLSchemaInfo LSchemaInfo = SchemaInfo;
			if(((LSchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema) && (CompareStrings(FCommandText, "") == 0))) {
{
					Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SNoSqlStatement").GetValue(null))), ((System.ComponentModel.Component)(null)));
				}
			}
			CheckConnection(Elrevia.Vcl.EConnectFlag.eConnect);
			SetPrepared(true);
			CheckPrepareError();
			if((FDataLink.DataSource != null)) {
{
					SetParamsFromCursor();
				}
			}
			if((SchemaInfo.FType == Elrevia.Vcl.TSchemaType.stNoSchema)) {
{
					FSQLConnection.FActiveStatements++;
				}
			}
			base.OpenCursor( false);
		}
		/// <summary>
		/// Runs the metadata query chosen by SchemaInfo.FType on the internal connection and stores
		/// its cursor in FSQLCursor. Table lists use the connection's table scope, while system
		/// tables and procedures use fixed scope values. An empty Pattern is passed as a null
		/// pointer, and procedure queries first set the package name. A type that runs no query
		/// leaves the initial 100, which is nonzero and is reported.
		/// </summary>
		protected internal virtual void OpenSchema() {
			uint LScope;
			ushort MetaDataResult = 100;
			if((FSQLConnection == null)) {
{
					Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SConnectionNameMissing").GetValue(null))), ((System.ComponentModel.Component)(null)));
				}
			}
			SetSchemaOption();
			switch(FSchemaInfo.FType) {
				case Elrevia.Vcl.TSchemaType.stTables:
{
						LScope = Elrevia.Vcl.Units.SqlExpr.GetTableScope(GetInternalConnection().FTableScope);
						if((CompareStrings(FSchemaInfo.Pattern, "") == 0)) {
{
								MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getTables(GetInternalConnection().FSQLMetaData, System.IntPtr.Zero, LScope, out FSQLCursor);
							}
						}
						else {
							MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getTables(GetInternalConnection().FSQLMetaData, FSchemaInfo.Pattern, LScope, out FSQLCursor);
						}
					}
					break;
				case Elrevia.Vcl.TSchemaType.stSysTables:
{
						if((CompareStrings(FSchemaInfo.Pattern, "") == 0)) {
{
								MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getTables(GetInternalConnection().FSQLMetaData, System.IntPtr.Zero, ((uint)(0x0004)), out FSQLCursor);
							}
						}
						else {
							MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getTables(GetInternalConnection().FSQLMetaData, FSchemaInfo.Pattern, ((uint)(0x0004)), out FSQLCursor);
						}
					}
					break;
				case Elrevia.Vcl.TSchemaType.stColumns:
{
						MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getColumns(GetInternalConnection().FSQLMetaData, FSchemaInfo.ObjectName, FSchemaInfo.Pattern, 0u, out FSQLCursor);
					}
					break;
				case Elrevia.Vcl.TSchemaType.stProcedures:
{
						MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_SetOption(GetInternalConnection().FSQLMetaData, Elrevia.Vcl.TSQLMetaDataOption.eMetaPackageName, FSchemaInfo.PackageName);
						if((MetaDataResult == 0)) {
{
								if((CompareStrings(FSchemaInfo.Pattern, "") == 0)) {
{
										MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getProcedures(GetInternalConnection().FSQLMetaData, System.IntPtr.Zero, ((uint)(0x0003)), out FSQLCursor);
									}
								}
								else {
									MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getProcedures(GetInternalConnection().FSQLMetaData, FSchemaInfo.Pattern, ((uint)(0x0003)), out FSQLCursor);
								}
							}
						}
					}
					break;
				case Elrevia.Vcl.TSchemaType.stPackages:
{
						MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getObjectList(GetInternalConnection().FSQLMetaData, Elrevia.Vcl.TSQLObjectType.eObjTypePackage, out FSQLCursor);
					}
					break;
				case Elrevia.Vcl.TSchemaType.stUserNames:
{
						MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getObjectList(GetInternalConnection().FSQLMetaData, Elrevia.Vcl.TSQLObjectType.eObjTypeUser, out FSQLCursor);
					}
					break;
				case Elrevia.Vcl.TSchemaType.stProcedureParams:
{
						MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_SetOption(GetInternalConnection().FSQLMetaData, Elrevia.Vcl.TSQLMetaDataOption.eMetaPackageName, FSchemaInfo.PackageName);
						if((MetaDataResult == 0)) {
{
								if((CompareStrings(FSchemaInfo.Pattern, "") == 0)) {
{
										MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getProcedureParams(GetInternalConnection().FSQLMetaData, FSchemaInfo.ObjectName, System.IntPtr.Zero, out FSQLCursor);
									}
								}
								else {
									MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getProcedureParams(GetInternalConnection().FSQLMetaData, FSchemaInfo.ObjectName, FSchemaInfo.Pattern, out FSQLCursor);
								}
							}
						}
					}
					break;
				case Elrevia.Vcl.TSchemaType.stIndexes:
{
						MetaDataResult = Elrevia.Vcl.Units.DBXpress.ISQLMetaData_getIndices(GetInternalConnection().FSQLMetaData, FSchemaInfo.ObjectName, ((uint)(0)), out FSQLCursor);
					}
					break;
				case Elrevia.Vcl.TSchemaType.stNoSchema:
					break;
			}
			if((MetaDataResult != 0)) {
{
					GetInternalConnection().SQLError(MetaDataResult, Elrevia.Vcl.TSQLExceptionType.exceptMetaData, System.IntPtr.Zero);
				}
			}
		}
		/// <summary>
		/// Unless the ComponentState bit with value 1 is set, this unprepares and frees the
		/// statement and clears the native command, record count, sort fields, command text and
		/// Params. SetCommandText and SetCommandType call it before applying their new value.
		/// </summary>
		protected internal void PropertyChanged() {
			if((( ((int)(Elrevia.Vcl.TComponentHelper.get_ComponentState(this))) & 1 ) == 0)) {
{
					SetPrepared(false);
					FNativeCommand = "";
					FRecords = -1;
					FreeStatement();
					if((CompareStrings(SortFieldNames, "") != 0)) {
{
							FSortFieldNames = "";
						}
					}
					if((CompareStrings(FCommandText, "") != 0)) {
{
							FCommandText = "";
						}
					}
					FParams.Clear();
				}
			}
		}
		protected internal override void SetBufListSize(int Value) {
		}
		/// <summary>
		/// Stores new command text, with leading blanks trimmed, in a closed dataset after
		/// PropertyChanged has cleared the old state. With a connection, a non-empty value,
		/// ParamCheck on and a non-table type, SetParamsFromSQL rebuilds Params. Parameters are
		/// typed by name from the master when it is an SQL dataset, and otherwise from the parsed
		/// field names.
		/// </summary>
		protected internal virtual void SetCommandText(string Value) {
			if((CompareStrings(FCommandText, Value) != 0)) {
{
					CheckInactive();
					PropertyChanged();
					FCommandText = Elrevia.Vcl.Units.SysUtils.TrimLeft(Value);
					if(((((SQLConnection != null)) && (CompareStrings(Value, "") != 0)) && FParamCheck && (FCommandType != Elrevia.Vcl.TSQLCommandType.ctTable))) {
{
							bool LFromSQLDataSet;
							if((FDataLink.DataSource != null) && ((FDataLink.DataSource.DataSet is Elrevia.Vcl.TCustomSQLDataSet))) {
{
									LFromSQLDataSet = true;
								}
							}
							else {
								LFromSQLDataSet = false;
							}
							SetParamsFromSQL(LFromSQLDataSet ? FDataLink.DataSource.DataSet : ((Elrevia.Vcl.TDataSet)(null)), !LFromSQLDataSet);
						}
					}
					DataEvent(Elrevia.Vcl.TDataEvent.dePropertyChange, null);
				}
			}
		}
		/// <summary>
		/// Stores a calculated field's value in its FCalcFieldsBuffer slot: flag byte 1 followed by
		/// DataSize bytes from Buffer. A Buffer of IntPtr.Zero writes only a 0 flag to mark the
		/// value null. Data fields, with FieldNo 1 or more, are ignored.
		/// </summary>
		protected internal override void SetFieldData(Elrevia.Vcl.TField Field, System.IntPtr Buffer) {
			int LLast, I;
			System.IntPtr LDest;
			LDest = FCalcFieldsBuffer;
			if((Field.FieldNo < 1)) {
{
					LDest = ((System.IntPtr)(LDest.ToInt64() + Field.Offset));
					if((Buffer != System.IntPtr.Zero)) {
{
							System.Runtime.InteropServices.Marshal.WriteByte(LDest, ((byte)'\x0001'));
							LLast = Field.DataSize;
							for(I = 1; I <= LLast; I++) {
								System.Runtime.InteropServices.Marshal.WriteByte(LDest, (int)(I), System.Runtime.InteropServices.Marshal.ReadByte(Buffer, (int)(I - 1)));
							}
						}
					}
					else {
						System.Runtime.InteropServices.Marshal.WriteByte(LDest, ((byte)'\0'));
					}
				}
			}
		}
		/// <summary>
		/// Copies values from the master dataset's fields of the same name into every unbound
		/// parameter. Bound is reset to false afterwards, so the next call copies again from the
		/// master's current row.
		/// </summary>
		protected internal void SetParamsFromCursor() {
			if((((FDataLink.DataSource != null) && (FParams.Count > 0)))) {
{
					Elrevia.Vcl.TParam P;
					int I, LLast;
					Elrevia.Vcl.TDataSet DataSet = FDataLink.DataSource.DataSet;
					if((DataSet != null)) {
{
							LLast = (FParams.Count - 1);
							for(I = 0; I <= LLast; I++) {
								P = FParams.get_Items(I);
								if((P.Bound == false)) {
{
										P.AssignField(DataSet.FieldByName(P.Name));
										P.Bound = false;
									}
								}
							}
						}
					}
				}
			}
		}
		protected internal void SetSortFieldNames(string Value) {
			FSortFieldNames = Value;
		}
		/// <summary>
		/// Composes a database error for a driver status and passes it to DatabaseError. Statuses 1
		/// to 100 give a basic message: SNODATA for 64, SSQLERROR for 65 and DbxError otherwise.
		/// Cursor and command errors also fetch the server message. The two are joined by CRLF,
		/// with LastError and then SDBXUNKNOWNERROR as fallbacks, and the result is saved in
		/// LastError.
		/// </summary>
		protected internal void SQLError(ushort OpStatus, Elrevia.Vcl.TSQLExceptionType eType) {
			int LCount;
			ushort tmpStatus;
			System.Text.StringBuilder MessageBuffer;
			short ErrorLen = 0;
			string BasicErrMsg = "", ServerErrMsg = "", InternalErrMsg = "";
			// tmpStatus starts nonzero, so the server message is used only when one of the lookups
			// below succeeded.
			tmpStatus = 100;
			MessageBuffer = null;
			if((((OpStatus > 0) && (OpStatus <= 100)))) {
{
					if((OpStatus == 64)) {
						BasicErrMsg = Elrevia.Vcl.Units.SysUtils.Format(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SDBXError").GetValue(null))), new object[] {((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SNODATA").GetValue(null)))});
					}
					else {
						if((OpStatus == 65)) {
							BasicErrMsg = Elrevia.Vcl.Units.SysUtils.Format(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SDBXError").GetValue(null))), new object[] {((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SSQLERROR").GetValue(null)))});
						}
						else {
							BasicErrMsg = Elrevia.Vcl.Units.SysUtils.Format(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SDBXError").GetValue(null))), new object[] {Elrevia.Vcl.Units.SqlExpr.DbxError[ ((int)(OpStatus))]});
						}
					}
				}
			}
			switch(eType) {
				case Elrevia.Vcl.TSQLExceptionType.exceptCursor:
{
						tmpStatus = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getErrorMessageLen(FSQLCursor, out ErrorLen);
						if((((tmpStatus == 0) && (ErrorLen > 0)))) {
{
								MessageBuffer = new System.Text.StringBuilder(((int)((ErrorLen + 1))));
								tmpStatus = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getErrorMessage(FSQLCursor, MessageBuffer);
							}
						}
					}
					break;
				case Elrevia.Vcl.TSQLExceptionType.exceptCommand:
{
						tmpStatus = Elrevia.Vcl.Units.DBXpress.ISQLCommand_getErrorMessageLen(FSQLCommand, out ErrorLen);
						if((((tmpStatus == 0) && (ErrorLen > 0)))) {
{
								MessageBuffer = new System.Text.StringBuilder(((int)((ErrorLen + 1))));
								tmpStatus = Elrevia.Vcl.Units.DBXpress.ISQLCommand_getErrorMessage(FSQLCommand, MessageBuffer);
							}
						}
					}
					break;
				case Elrevia.Vcl.TSQLExceptionType.exceptUseLast:
{
						// A nonzero value here keeps the server message empty, so the stored
						// LastError is reused.
						tmpStatus = 8;
					}
					break;
			}
			if((((tmpStatus == 0) && (ErrorLen > 0)))) {
{
					ServerErrMsg = Elrevia.Vcl.Units.SysUtils.Format(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SSQLServerError").GetValue(null))), new object[] {MessageBuffer.ToString()});
				}
			}
			if(((BasicErrMsg.Length > 0))) {
{
					InternalErrMsg = BasicErrMsg;
				}
			}
			if(((ServerErrMsg.Length > 0))) {
{
					if((InternalErrMsg.Length > 0)) {
{
							InternalErrMsg += System.Convert.ToString('\r')
 + System.Convert.ToString('\n');
						}
					}
					InternalErrMsg += ServerErrMsg;
				}
			}
			if((((InternalErrMsg.Length == 0) && (CompareStrings(LastError, "") != 0)))) {
{
					InternalErrMsg = LastError;
				}
			}
			// Example: status 200 with no driver message and no stored error formats
			// SDBXUNKNOWNERROR with '200'.
			if((InternalErrMsg.Length == 0)) {
{
					LCount = ((int)(OpStatus));
					string LDBXCode = System.Convert.ToString(LCount);
					InternalErrMsg = Elrevia.Vcl.Units.SysUtils.Format(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SDBXUNKNOWNERROR").GetValue(null))), new object[] {LDBXCode});
				}
			}
			FLastError = InternalErrMsg;
			Elrevia.Vcl.Units.Db.DatabaseError(InternalErrMsg, ((System.ComponentModel.Component)(null)));
		}
		protected internal override void UpdateIndexDefs() {
			AddIndexDefs(this, "");
		}
		protected internal byte[] BlobBuffer {
			get {
				return FBlobBuffer;
			}
			set {
				FBlobBuffer = value;
			}
		}
		/// <summary>
		/// Setting it resizes BlobBuffer to the new byte count.
		/// </summary>
		protected internal uint CurrentBlobSize {
			get {
				return FCurrentBlobSize;
			}
			set {
				SetCurrentBlobSize(value);
			}
		}
		protected internal Elrevia.Vcl.TDataLink DataLink {
			get {
				return FDataLink;
			}
		}
		protected internal Elrevia.Vcl.TSQLConnection InternalConnection {
			get {
				return GetInternalConnection();
			}
		}
		protected internal string LastError {
			get {
				return FLastError;
			}
			set {
				FLastError = value;
			}
		}
		protected internal string NativeCommand {
			get {
				return FNativeCommand;
			}
			set {
				FNativeCommand = value;
			}
		}
		/// <summary>
		/// Reading loads the parameter descriptions on demand; writing only stores the list.
		/// </summary>
		protected internal Elrevia.Vcl.TList ProcParams {
			get {
				return GetProcParams();
			}
			set {
				FProcParams = value;
			}
		}
		/// <summary>
		/// Reads through GetRowsAffected, which may query the driver command.
		/// </summary>
		protected internal int RowsAffected {
			get {
				return GetRowsAffected();
			}
		}
		/// <summary>
		/// Also applies the new limit to a command that already exists.
		/// </summary>
		protected internal void SetMaxBlobSize(int MaxSize) {
			FMaxBlobSize = MaxSize;
			if((FSQLCommand != System.IntPtr.Zero)) {
{
					Elrevia.Vcl.Units.DBXpress.ISQLCommand_SetOption(FSQLCommand, Elrevia.Vcl.TSQLCommandOption.eCommBlobSize, MaxSize);
				}
			}
		}
		/// <summary>
		/// Changes the command text directly, without PropertyChanged or parameter parsing. It
		/// clears the native command so that CheckStatement rebuilds it.
		/// </summary>
		protected internal void SetFCommandText(string Value) {
			CheckInactive();
			FCommandText = Value;
			FNativeCommand = "";
		}
		protected internal int ParamCount {
			get {
				return GetParamCount();
			}
		}
		protected internal Elrevia.Vcl.TSQLSchemaInfo SchemaInfo {
			get {
				return FSchemaInfo;
			}
			set {
				FSchemaInfo = value;
			}
		}
		protected internal Elrevia.Vcl.TSQLCommandType CommandType {
			get {
				return FCommandType;
			}
			set {
				SetCommandType(value);
			}
		}
		protected internal Elrevia.Vcl.TDataSource DataSource {
			get {
				return GetDataSource();
			}
			set {
				SetDataSource(value);
			}
		}
		protected internal int MaxBlobSize {
			get {
				return FMaxBlobSize;
			}
			set {
				SetMaxBlobSize(value);
			}
		}
		/// <summary>
		/// Counts rows with a separate select count(*) run through SqlExpr.GetRows and caches the
		/// result in FRecords. Tables count the quoted name the connection returns for CommandText.
		/// Queries count the table found in the SQL, keeping the where clause and dropping any
		/// order by. Stored procedures, parameterized queries, queries without a found table and
		/// queries containing ' distinct ' raise SNOTSUPPORTED.
		/// </summary>
		protected internal override int GetRecordCount() {
			string S = default(string);
			Elrevia.Vcl.TSQLCommandType LCommandType;
			int P;
			int Result;
			if((FRecords != -1)) {
{
					Result = FRecords;
				}
			}
			else {
				CheckConnection(Elrevia.Vcl.EConnectFlag.eConnect);
				if((CompareStrings(CommandText, "") == 0)) {
{
						Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SNoSqlStatement").GetValue(null))), ((System.ComponentModel.Component)(null)));
					}
				}
				LCommandType = CommandType;
				switch(LCommandType) {
					case Elrevia.Vcl.TSQLCommandType.ctTable:
{
							// This first text is replaced below by a select on the quoted object
							// name that the connection returns.
							S = "select count(*) from " + GetQuoteChar() + FCommandText + GetQuoteChar();
							ushort LResult;
							short LNameLen;
							LResult = Elrevia.Vcl.Units.DBXpress.ISQLConnection_SetOption(GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnQualifiedName, CommandText);
							if((LResult != 0)) {
{
									SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
								}
							}
							System.IntPtr PVal = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
							try {
								Elrevia.Vcl.Units.DBCommon.InitializeBuffer(PVal, 256, ((byte)('\0')));
								LResult = Elrevia.Vcl.Units.DBXpress.ISQLConnection_GetOption(GetInternalConnection().FISQLConnection, Elrevia.Vcl.TSQLConnectionOption.eConnQuotedObjectName, PVal, ((short)256), out LNameLen);
								if((LResult != 0)) {
{
										SQLError(LResult, Elrevia.Vcl.TSQLExceptionType.exceptConnection);
									}
								}
								S = "select count(*) from " + System.Runtime.InteropServices.Marshal.PtrToStringAnsi(PVal);
							}
							finally {
								System.Runtime.InteropServices.Marshal.FreeHGlobal(PVal);
							}
						}
						break;
					case Elrevia.Vcl.TSQLCommandType.ctQuery:
{
							string TempTableName;
							TempTableName = Elrevia.Vcl.Units.DBCommon.GetTableNameFromSQL(FCommandText);
							if((((CompareStrings(TempTableName, "") == 0)) || (Params.Count > 0))) {
{
									Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SNOTSUPPORTED").GetValue(null))), ((System.ComponentModel.Component)(null)));
								}
							}
							string tempLowerCommand;
							if((FCommandText != (default(string)))) {
								tempLowerCommand = FCommandText.ToLower();
							}
							else {
								tempLowerCommand = "";
							}
							if((Elrevia.Delphi.Units.System.Pos(" distinct ", tempLowerCommand) == 0)) {
{
									S = "select count(*) from ";
								}
							}
							else {
								Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SNOTSUPPORTED").GetValue(null))), ((System.ComponentModel.Component)(null)));
							}
							// Example: 'select a from T where x = 1 order by a', with T found,
							// gives 'select count(*) from ' plus the quoted T plus ' where x = 1'.
							// The copy starts at the 1-based position of ' where ', and everything
							// from ' order by ' on is cut.
							P = Elrevia.Delphi.Units.System.Pos(" where ", tempLowerCommand);
							if((P == 0)) {
{
									S = S + GetQuoteChar() + TempTableName + GetQuoteChar();
								}
							}
							else {
								S = S + GetQuoteChar() + TempTableName + GetQuoteChar() + CopyString(FCommandText, P, ((FCommandText!=null)?(FCommandText.Length):0) - (P - 1));
								string tempLowerString;
								if((S != (default(string)))) {
									tempLowerString = S.ToLower();
								}
								else {
									tempLowerString = "";
								}
								P = Elrevia.Delphi.Units.System.Pos(" order by ", tempLowerString);
								if((P > 0)) {
{
										S = CopyString(S, 1, P - 1);
									}
								}
							}
						}
						break;
					case Elrevia.Vcl.TSQLCommandType.ctStoredProc:
{
							Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SNOTSUPPORTED").GetValue(null))), ((System.ComponentModel.Component)(null)));
						}
						break;
				}
				FRecords = Elrevia.Vcl.Units.SqlExpr.GetRows(S, FSQLConnection);
				Result = FRecords;
			}
			return Result;
		}
		protected internal Elrevia.Vcl.TParams Params {
			get {
				return FParams;
			}
			set {
				SetParameters(value);
			}
		}
		protected internal bool ParamCheck {
			get {
				return FParamCheck;
			}
			set {
				FParamCheck = value;
			}
		}
		protected internal string SortFieldNames {
			get {
				return GetSortFieldNames();
			}
			set {
				SetSortFieldNames(value);
			}
		}
		/// <summary>
		/// Starts unidirectional with empty command text, ParamCheck on and no schema. FRecords and
		/// FParamCount start at -1 so both are computed on first use, and the data link is a
		/// TSQLDataLink bound to this dataset.
		/// </summary>
		public TCustomSQLDataSet(System.ComponentModel.Component AOwner) : base(AOwner) {
			FParams = new Elrevia.Vcl.TParams(this);
			FDataLink = new Elrevia.Vcl.TSQLDataLink(this);
			FIndexDefs = new Elrevia.Vcl.TIndexDefs(this);
			FCommandText = "";
			FParamCheck = true;
			FRecords = -1;
			FParamCount = -1;
			FSchemaInfo.FType = Elrevia.Vcl.TSchemaType.stNoSchema;
			FBufferList = new Elrevia.Vcl.TDBBufferList();
			SetUniDirectional(true);
			ObjectView = false;
		}
		/// <summary>
		/// Runs once, guarded by Disposed_. It closes the dataset, releases any remaining cursor
		/// and command, frees owned collections, unregisters from the connection and frees the
		/// procedure parameter descriptions before the base destroy. The data link and buffers are
		/// freed after the base destroy.
		/// </summary>
		public override void Destroy() {
			if(( !Disposed_ )) {
				Close();
				if((FSQLCursor != System.IntPtr.Zero)) {
					FreeCursor();
				}
				if((FSQLCommand != System.IntPtr.Zero)) {
					FreeStatement();
				}
				object FreeTempVar;
				FreeTempVar = FParams;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FreeTempVar);
				FParams = FreeTempVar as Elrevia.Vcl.TParams;
				FreeTempVar = FIndexDefs;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FreeTempVar);
				FIndexDefs = FreeTempVar as Elrevia.Vcl.TIndexDefs;
				FreeTempVar = FBufferList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FreeTempVar);
				FBufferList = FreeTempVar as Elrevia.Vcl.TDBBufferList;
				SetConnection(null);
				Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
				base.Destroy();
				FDataLink.Free();
				FreeBuffers();
				Disposed_ = true;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string CommandText {
			get {
				return FCommandText;
			}
			set {
				SetCommandText(value);
			}
		}
		public override Elrevia.Vcl.TStream CreateBlobStream(Elrevia.Vcl.TField Field, Elrevia.Vcl.TBlobStreamMode Mode) {
			return new Elrevia.Vcl.TSQLBlobStream(Field as Elrevia.Vcl.TBlobField, Mode);
		}
		/// <summary>
		/// Reads a whole blob column into Buffer and returns its byte count, or 0 for null or empty
		/// blobs. GetBlobSize first sets CurrentBlobSize for the column, and the data is fetched
		/// into unmanaged memory and then copied into Buffer.
		/// </summary>
		public override int GetBlobFieldData(int FieldNo, ref byte[] Buffer) {
			int Result = 0;
			Elrevia.Vcl.Units.SqlExpr.GetBlobSize(this, FieldNo);
			if((FSQLCursor == System.IntPtr.Zero)) {
				Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.DBConsts).GetField("SDataSetClosed").GetValue(null))), ((System.ComponentModel.Component)(this)));
			}
			Elrevia.Delphi.LongBool IsNull = default(Elrevia.Delphi.LongBool);
			ushort FldType = 0, SubType = 0;
			if((FCurrentBlobSize > 0)) {
				Check(Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnType(FSQLCursor, ((ushort)FieldNo), ref FldType, ref SubType), Elrevia.Vcl.TSQLExceptionType.exceptCursor);
				System.IntPtr LBlob = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)(CurrentBlobSize));
				try {
					Check(Elrevia.Vcl.Units.DBXpress.ISQLCursor_getBlob(FSQLCursor, ((ushort)FieldNo), LBlob, ref IsNull, FCurrentBlobSize), Elrevia.Vcl.TSQLExceptionType.exceptCursor);
					if((((int)(IsNull)) == 0)) {
						// The caller's buffer only grows; a longer buffer keeps its extra bytes.
						if((((uint)((Buffer != null) ? Buffer.Length : 0)) < CurrentBlobSize)) {
							Buffer = ResizeBuffer(Buffer, (int)(CurrentBlobSize));
						}
						System.Runtime.InteropServices.Marshal.Copy(LBlob, Buffer, 0, (int)(CurrentBlobSize));
					}
				}
				finally {
					System.Runtime.InteropServices.Marshal.FreeHGlobal(LBlob);
				}
			}
			if((((int)(IsNull)) == 0)) {
				Result = (int)(CurrentBlobSize);
			}
			return Result;
		}
		/// <summary>
		/// Pairs each parameter with the master's field of the same name and, when that field
		/// exists, with this dataset's field of the same name. Both lists are cleared first. A
		/// detail field is added only after its master field, so the lists differ in length when
		/// this dataset lacks that field.
		/// </summary>
		public override void GetDetailLinkFields(Elrevia.Vcl.TObjectList MasterFields, Elrevia.Vcl.TObjectList DetailFields) {
			MasterFields.Clear();
			DetailFields.Clear();
			if(((DataSource != null) && (DataSource.DataSet != null))) {
				int I, LLast;
				LLast = (Params.Count - 1);
				for(I = 0; I <= LLast; I++) {
					if(AddFieldToList(Params.get_Items(I).Name, DataSource.DataSet, MasterFields)) {
						AddFieldToList(Params.get_Items(I).Name, this, DetailFields);
					}
				}
			}
		}
		/// <summary>
		/// Reads column FieldNo of the current row from the cursor into Buffer, using the reader
		/// that matches the driver type code. Returns false for null values and at Eof. IsBlank
		/// starts true, so a type code with no case here reads nothing and returns false.
		/// </summary>
		public override bool GetFieldData(int FieldNo, System.IntPtr Buffer) {
			ushort Precision = 0, FldType = 0, SubType = 0, Scale = 0;
			ushort Status;
			bool Result;
			if((FSQLCursor == System.IntPtr.Zero)) {
				Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.DBConsts).GetField("SDataSetClosed").GetValue(null))), ((System.ComponentModel.Component)(this)));
			}
			if((Eof == true)) {
				Result = false;
			}
			else {
				Elrevia.Vcl.TField LField;
				Elrevia.Delphi.LongBool IsBlank = unchecked((Elrevia.Delphi.LongBool)(-1));
				Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getColumnType(FSQLCursor, ((ushort)FieldNo), ref FldType, ref SubType);
				if((Status == 0)) {
					switch(FldType) {
						case 1:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getString(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 5:
						case 12:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getShort(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 6:
						case 13:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getLong(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 7:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getDouble(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 8:
						case 25:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getBcd(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							LField = FieldByNumber(FieldNo);
							// Only a non-null BCD value is normalized, using the precision and
							// size of its TBCDField or TFMTBCDField; any other field class raises
							// SBadFieldType.
							if(((((int)(IsBlank)) == 0) && (Status == 0) && (LField != null))) {
								if((LField is Elrevia.Vcl.TBCDField)) {
									Precision = ((ushort)(LField as Elrevia.Vcl.TBCDField).Precision);
									Scale = ((ushort)(LField as Elrevia.Vcl.TBCDField).Size);
								}
								else {
									if((LField is Elrevia.Vcl.TFMTBCDField)) {
										Precision = ((ushort)(LField as Elrevia.Vcl.TFMTBCDField).Precision);
										Scale = ((ushort)(LField as Elrevia.Vcl.TFMTBCDField).Size);
									}
									else {
										Elrevia.Vcl.Units.Db.DatabaseErrorFmt(((string)(typeof(Elrevia.Vcl.Units.DBConsts).GetField("SBadFieldType").GetValue(null))), new object[] {LField.FieldName}, ((System.ComponentModel.Component)(null)));
									}
								}
								Elrevia.Vcl.Units.SqlExpr.NormalizeBcdData(Buffer, Precision, Scale);
							}
							break;
						case 2:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getDate(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 10:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getTime(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 24:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getTimeStamp(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 4:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getShort(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 9:
						case 15:
							Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getBytes(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank);
							break;
						case 3:
							// Blob columns read CurrentBlobSize bytes, as set by GetBlobSize, and
							// a size of zero counts as null.
							Elrevia.Vcl.Units.SqlExpr.GetBlobSize(this, FieldNo);
							if((CurrentBlobSize == 0)) {
								IsBlank = unchecked((Elrevia.Delphi.LongBool)(-1));
							}
							else {
								Status = Elrevia.Vcl.Units.DBXpress.ISQLCursor_getBlob(FSQLCursor, ((ushort)FieldNo), Buffer, ref IsBlank, CurrentBlobSize);
							}
							break;
					}
				}
				Check(Status, Elrevia.Vcl.TSQLExceptionType.exceptCursor);
				Result = (((int)(IsBlank)) == 0);
			}
			return Result;
		}
		/// <summary>
		/// Calculated fields, with FieldNo below 1, are read from FCalcFieldsBuffer, and data
		/// fields from the cursor. With a null Buffer only nullness is tested. A blob asks the
		/// driver for its size and null flag, or counts as null at Eof. Other fields are read into
		/// a temporary buffer of max(Size, DataSize) bytes that is freed afterwards.
		/// </summary>
		public override bool GetFieldData(Elrevia.Vcl.TField Field, System.IntPtr Buffer) {
			uint LBlobSize = 0;
			Elrevia.Delphi.LongBool IsBlank = default(Elrevia.Delphi.LongBool);
			if(( !Active )) {
				Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.DBConsts).GetField("SDataSetClosed").GetValue(null))), ((System.ComponentModel.Component)(null)));
			}
			ushort FieldNo = ((ushort)Field.FieldNo);
			bool Result;
			System.IntPtr LTempBuffer, LBuffer;
			if((Buffer == System.IntPtr.Zero)) {
				if(Field.IsBlob()) {
					if(Eof) {
						IsBlank = unchecked((Elrevia.Delphi.LongBool)(-1));
					}
					else {
						Elrevia.Vcl.Units.DBXpress.ISQLCursor_getBlobSize(FSQLCursor, FieldNo, ref LBlobSize, ref IsBlank);
					}
					return (((int)(IsBlank)) == 0);
				}
				if((Field.Size > Field.DataSize)) {
					LTempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(Field.Size);
				}
				else {
					LTempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(Field.DataSize);
				}
				LBuffer = LTempBuffer;
			}
			else {
				LBuffer = Buffer;
				LTempBuffer = System.IntPtr.Zero;
			}
			try {
				if((Field.FieldNo < 1)) {
					Result = GetCalculatedField(Field, ref LBuffer);
				}
				else {
					Result = GetFieldData((int)(FieldNo), LBuffer);
				}
			}
			finally {
				if((LTempBuffer != System.IntPtr.Zero)) {
					System.Runtime.InteropServices.Marshal.FreeHGlobal(LTempBuffer);
				}
			}
			return Result;
		}
		/// <summary>
		/// Loads index definitions if needed and lists the fields of each index in List, one entry
		/// per index, returning the index count.
		/// </summary>
		public int GetKeyFieldNames(Elrevia.Vcl.TStrings List) {
			if(( !FIndexDefsLoaded )) {
				AddIndexDefs(this, "");
			}
			int I;
			int Result = IndexDefs.Count;
			List.BeginUpdate();
			try {
				List.Clear();
				for(I = 0; I <= Result - 1; I++) {
					List.Add(IndexDefs.get_Items(I).Fields);
				}
			}
			finally {
				List.EndUpdate();
			}
			return Result;
		}
		public virtual string GetQuoteChar() {
			return PSGetQuoteChar();
		}
		public Elrevia.Vcl.TParam ParamByName(string Value) {
			return FParams.ParamByName(Value);
		}
		/// <summary>
		/// Allocates the command, builds the SQL with GetQueryFromType and prepares it with
		/// ParamCount. A statement whose first token is select raises the connection's
		/// FSelectStatements, which FreeStatement lowers again. With parameters, CheckDetail may
		/// rewrite the SQL. The stored procedure option is set to 1 or 0 before preparing, and the
		/// prepared command is registered in SQLResources.
		/// </summary>
		public virtual void PrepareStatement() {
			Elrevia.Vcl.TSQLToken Token = default(Elrevia.Vcl.TSQLToken);
			string SQL, TokenText;
			int Pos;
			string LCommandText = CommandText;
			if((((LCommandText!=null)?(LCommandText.Length):0) == 0)) {
				Elrevia.Vcl.Units.Db.DatabaseError(((string)(typeof(Elrevia.Vcl.Units.SqlConst).GetField("SEmptySQLStatement").GetValue(null))), ((System.ComponentModel.Component)(this)));
			}
			Pos = 1;
			Token = Elrevia.Vcl.Units.DBCommon.NextSQLToken(CommandText, ref Pos, out TokenText, Token);
			CheckStatement(false);
			SQL = GetQueryFromType();
			Pos = 1;
			Token = Elrevia.Vcl.Units.DBCommon.NextSQLToken(SQL, ref Pos, out TokenText, Token);
			if((Token == Elrevia.Vcl.TSQLToken.stSelect)) {
				FSQLConnection.FSelectStatements += 1;
			}
			if((Params.Count > 0)) {
				SQL = CheckDetail(SQL);
			}
			if((CommandType == Elrevia.Vcl.TSQLCommandType.ctStoredProc)) {
				Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_SetOption(FSQLCommand, Elrevia.Vcl.TSQLCommandOption.eCommStoredProc, 1), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
			}
			else {
				Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_SetOption(FSQLCommand, Elrevia.Vcl.TSQLCommandOption.eCommStoredProc, 0), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
			}
			Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_prepare(FSQLCommand, SQL, ((ushort)ParamCount)), Elrevia.Vcl.TSQLExceptionType.exceptCommand);
			Elrevia.Vcl.Units.SqlExpr.SQLResources.AddCommand(FSQLCommand);
		}
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TIndexDefs IndexDefs {
			get {
				return FIndexDefs;
			}
			set {
				FIndexDefs = value;
			}
		}
		public override bool IsSequenced() {
			return false;
		}
		/// <summary>
		/// Wraps LocateRecord in scroll events. The resync and AfterScroll happen only when a match
		/// is found.
		/// </summary>
		public override bool Locate(string KeyFields, [Elrevia.Delphi.Variant] object KeyValues, Elrevia.Vcl.TLocateOptions Options) {
			DoBeforeScroll();
			bool Result = LocateRecord(KeyFields, KeyValues, Options, true);
			if(Result) {
				Resync(((Elrevia.Vcl.TResyncMode)(3)));
				DoAfterScroll();
			}
			return Result;
		}
		/// <summary>
		/// Finds the first row matching KeyValues with default options and returns ResultFields,
		/// read after fields are calculated in dsCalcFields state. Returns Null when nothing
		/// matches.
		/// </summary>
		[return: Elrevia.Delphi.Variant]
		public override object Lookup(string KeyFields, [Elrevia.Delphi.Variant] object KeyValues, string ResultFields) {
			object Result = Elrevia.Vcl.Units.Variants.Null();
			if(LocateRecord(KeyFields, KeyValues, default(Elrevia.Vcl.TLocateOptions), false)) {
				SetTempState(Elrevia.Vcl.TDataSetState.dsCalcFields);
				try {
					CalculateFields(System.IntPtr.Zero);
					Result = base.get_FieldValues(ResultFields);
				}
				finally {
					RestoreState(Elrevia.Vcl.TDataSetState.dsBrowse);
				}
			}
			return Result;
		}
		/// <summary>
		/// Switches the dataset to a metadata query. It frees the current statement, then stores
		/// the schema type, the object name (null becomes empty), the pattern and the package name.
		/// Passing stNoSchema returns to normal command execution.
		/// </summary>
		public void SetSchemaInfo(Elrevia.Vcl.TSchemaType SchemaType, string SchemaObjectName, string SchemaPattern, string PackageName = "") {
			FreeStatement();
			FSchemaInfo.FType = SchemaType;
			FSchemaInfo.ObjectName = "";
			if((SchemaObjectName != null)) {
				FSchemaInfo.ObjectName = SchemaObjectName;
			}
			FSchemaInfo.Pattern = SchemaPattern;
			FSchemaInfo.PackageName = PackageName;
		}
		[System.ComponentModel.Browsable(false)]
		public bool Prepared {
			get {
				return FPrepared;
			}
			set {
				SetPrepared(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string DesignerData {
			get {
				return FDesignerData;
			}
			set {
				FDesignerData = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public new int RecordCount {
			get {
				return GetRecordCount();
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TSQLConnection SQLConnection {
			get {
				return FSQLConnection;
			}
			set {
				SetConnection(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public short TransactionLevel {
			get {
				return FTransactionLevel;
			}
			set {
				FTransactionLevel = value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TParseSqlEvent get_ParseSelectSql() {
			return FParseSelectSql;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_ParseSelectSql(Elrevia.Vcl.TParseSqlEvent Value) {
			FParseSelectSql = Value;
		}
		/// <summary>
		/// Adding replaces the stored handler rather than combining delegates, and removing clears
		/// it only when the same delegate is passed. The other three parse events behave the same
		/// way.
		/// </summary>
		public event Elrevia.Vcl.TParseSqlEvent ParseSelectSql {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_ParseSelectSql(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if(((object)get_ParseSelectSql() == (object)value)) {
					set_ParseSelectSql(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TParseSqlEvent get_ParseDeleteSql() {
			return FParseDeleteSql;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_ParseDeleteSql(Elrevia.Vcl.TParseSqlEvent Value) {
			FParseDeleteSql = Value;
		}
		public event Elrevia.Vcl.TParseSqlEvent ParseDeleteSql {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_ParseDeleteSql(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if(((object)get_ParseDeleteSql() == (object)value)) {
					set_ParseDeleteSql(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TParseSqlEvent get_ParseUpdateSql() {
			return FParseUpdateSql;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_ParseUpdateSql(Elrevia.Vcl.TParseSqlEvent Value) {
			FParseUpdateSql = Value;
		}
		public event Elrevia.Vcl.TParseSqlEvent ParseUpdateSql {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_ParseUpdateSql(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if(((object)get_ParseUpdateSql() == (object)value)) {
					set_ParseUpdateSql(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TParseInsertSqlEvent get_ParseInsertSql() {
			return FParseInsertSql;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_ParseInsertSql(Elrevia.Vcl.TParseInsertSqlEvent Value) {
			FParseInsertSql = Value;
		}
		public event Elrevia.Vcl.TParseInsertSqlEvent ParseInsertSql {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_ParseInsertSql(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if(((object)get_ParseInsertSql() == (object)value)) {
					set_ParseInsertSql(null);
				}
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string SchemaName {
			get {
				return FSchemaName;
			}
			set {
				SetSchemaName(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public bool GetMetadata {
			get {
				return FGetMetadata;
			}
			set {
				FGetMetadata = value;
			}
		}
		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool NumericMapping {
			get {
				return FNumericMapping;
			}
			set {
				FNumericMapping = value;
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public new bool ObjectView {
			get {
				return base.ObjectView;
			}
			set {
				base.ObjectView = value;
			}
		}
		/// <summary>
		/// Accessors for the base dataset events, each synchronized on this instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_BeforeOpen() {
			return base.BeforeOpen;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_BeforeOpen(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.BeforeOpen = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_AfterOpen() {
			return base.AfterOpen;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_AfterOpen(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.AfterOpen = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_BeforeClose() {
			return base.BeforeClose;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_BeforeClose(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.BeforeClose = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_AfterClose() {
			return base.AfterClose;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_AfterClose(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.AfterClose = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_BeforeScroll() {
			return base.BeforeScroll;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_BeforeScroll(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.BeforeScroll = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_AfterScroll() {
			return base.AfterScroll;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_AfterScroll(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.AfterScroll = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_BeforeRefresh() {
			return base.BeforeRefresh;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_BeforeRefresh(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.BeforeRefresh = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_AfterRefresh() {
			return base.AfterRefresh;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_AfterRefresh(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.AfterRefresh = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TDataSetNotifyEvent get_OnCalcFields() {
			return base.OnCalcFields;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCalcFields(Elrevia.Vcl.TDataSetNotifyEvent Value) {
			base.OnCalcFields = Value;
		}
		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public new bool Active {
			get {
				return base.Active;
			}
			set {
				base.Active = value;
			}
		}

		/// <summary>
		/// Returns true for stored procedures and for queries that IsMultiTableQuery reports as
		/// multi-table. In that case it also marks index definitions as loaded, so no index lookup
		/// is attempted.
		/// </summary>
		private static bool CheckMultiTable(Elrevia.Vcl.TCustomSQLDataSet Self) {
			bool Result = false;
			switch(Self.CommandType) {
				case Elrevia.Vcl.TSQLCommandType.ctQuery:
				case Elrevia.Vcl.TSQLCommandType.ctStoredProc:
				{
					Result = true;
					break;
				}
			}
			if((Result && (Self.CommandType == Elrevia.Vcl.TSQLCommandType.ctQuery))) {
{
					Result = Elrevia.Vcl.Units.DBCommon.IsMultiTableQuery(Self.CommandText);
				}
			}
			if((Result == true)) {
{
					Self.FIndexDefsLoaded = true;
				}
			}
			return Result;
		}

		/// <summary>
		/// Tests each index field name by substring search in the comma-joined field names of the
		/// dataset. Returns true for an empty index field list.
		/// </summary>
		private static bool IndexFieldsFound(Elrevia.Vcl.TCustomSQLDataSet Self, string IdxFields) {
			bool Result = true;
			Elrevia.Vcl.TStrings FieldList;
			Elrevia.Vcl.TStrings DestFields;
			FieldList = new Elrevia.Vcl.TStringList();
			try {
				FieldList.CommaText = IdxFields;
				DestFields = new Elrevia.Vcl.TStringList();
				try {
					Self.Fields.GetFieldNames(DestFields);
					string LookupField = DestFields.CommaText;
					int I, LLast;
					LLast = (FieldList.Count - 1);
					for(I = 0; I <= LLast; I++) {
						if((Elrevia.Delphi.Units.System.Pos(FieldList.get_Strings(I), LookupField) == 0)) {
{
								Result = false;
								break;
							}
						}
					}
				}
				finally {
					DestFields.Free();
				}
			}
			finally {
				FieldList.Free();
			}
			return Result;
		}

		/// <summary>
		/// Compares each named field's value with the value at the same index in Values through
		/// ValueMatches. The string flag passed along is true only for ftString and ftFixedChar
		/// fields. Stops at the first mismatch and returns true for an empty field list.
		/// </summary>
		private static bool FieldsMatchValues(Elrevia.Vcl.TCustomSQLDataSet Self, Elrevia.Vcl.TStrings AFields, [Elrevia.Delphi.Variant] object Values, bool CaseInsensitive, bool PartialLength) {
			Elrevia.Vcl.TField LField;
			int I, LLast;
			object Val;
			object V;
			bool CheckVal;
			bool Result = true;
			LLast = (AFields.Count - 1);
			for(I = 0; I <= LLast; I++) {
				LField = Self.FieldByName(AFields.get_Strings(I));
				Val = LField.Value;
				V = VariantHelper.get_Items(Values, new int[] {I});
				switch(LField.DataType) {
					case Elrevia.Vcl.TFieldType.ftString:
					case Elrevia.Vcl.TFieldType.ftFixedChar:
{
						CheckVal = true;
					}
					break;
					default:
{
						CheckVal = false;
					}
					break;
				}
				if((ValueMatches(Val, V, CheckVal, CaseInsensitive, PartialLength) == false)) {
{
						Result = false;
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Ordinal comparison that treats null as empty, so CompareStrings(null, "") is 0.
		/// </summary>
		private static int CompareStrings(string S1, string S2) {
			return string.CompareOrdinal((S1 != null) ? S1 : "", (S2 != null) ? S2 : "");
		}

		/// <summary>
		/// 1-based substring that clamps instead of throwing. An Index below 1 becomes 1, Count is
		/// cut to the remaining length, and an Index past the end or a Count of 0 or less gives an
		/// empty string. Example: CopyString("abcdef", 3, 10) returns "cdef".
		/// </summary>
		private static string CopyString(string S, int Index, int Count) {
			int LLength = (S != null) ? S.Length : 0;
			if((Index < 1)) {
				Index = 1;
			}
			if(((Index > LLength) || (Count <= 0))) {
				return "";
			}
			if((Count > LLength - Index + 1)) {
				Count = LLength - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// Returns a new array of NewLength bytes, with a negative length treated as 0, holding the
		/// first min(old, new) bytes of Buffer. Callers must use the returned array.
		/// </summary>
		private static byte[] ResizeBuffer(byte[] Buffer, int NewLength) {
			if((NewLength < 0)) {
				NewLength = 0;
			}
			byte[] Result = new byte[NewLength];
			if((Buffer != null)) {
				int LCount = System.Math.Min(Buffer.Length, NewLength);
				if((LCount > 0)) {
					System.Array.Copy(Buffer, Result, LCount);
				}
			}
			return Result;
		}
	}
}
