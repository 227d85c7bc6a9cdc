namespace Elrevia.Vcl {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// A connection to a database through a dbExpress driver. The driver library named by the
	/// driver settings (dbxdrivers.ini) is loaded, its entry point hands out the driver, the
	/// driver a connection, and the connection the command and metadata objects the datasets use.
	/// Connection settings come from Params, optionally loaded from the named connection in
	/// dbxconnections.ini. Transactions are counted so InTransaction knows whether one is open.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TSQLConnection : TCustomConnection {
		internal TStrings FParams;
		internal string FConnectionName = "";
		internal string FDriverName = "";
		internal string FLibraryName = "";
		internal string FVendorLib = "";
		internal string FGetDriverFunc = "";
		internal bool FLoadParamsOnConnect;
		internal bool FKeepConnection = true;
		internal bool FIsCloned;
		internal TSQLConnection FCloneParent;
		internal int FDriverHandle;
		internal IntPtr FSQLDriver;
		internal IntPtr FISQLConnection;
		internal IntPtr FSQLMetaData;
		internal int FActiveStatements;
		internal int FSelectStatements;
		internal int FMaxStmtsPerConn;
		internal int FTransactionCount;
		internal TTransIsolationLevel FTransIsoLevel;
		internal TTableScopes FTableScope = TTableScopes.tsTable | TTableScopes.tsView;
		internal string FQuoteChar;
		internal int FLocaleCode;
		internal string FLastError = "";
		internal TSQLConnectionLoginEvent FOnLogin;
		private readonly List<TSQLConnection> FClones = new List<TSQLConnection>();

		public TSQLConnection(Component AOwner) : base(AOwner) {
			FParams = new TStringList();
			LoginPrompt = true;
		}

		public override void Destroy() {
			if(!Disposed_) {
				Close();
				base.Destroy();
				FParams.Free();
			}
		}

		public TStrings Params {
			get { return FParams; }
			set { FParams.Assign(value); }
		}

		public string ConnectionName {
			get { return FConnectionName; }
			set {
				if(FConnectionName != value) {
					CheckInactive();
					FConnectionName = value ?? "";
					if(FConnectionName != "" && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) {
						LoadParamsFromIniFile("");
					}
				}
			}
		}

		public string DriverName {
			get { return FDriverName; }
			set {
				CheckInactive();
				FDriverName = value ?? "";
				FLibraryName = "";
				FVendorLib = "";
				FGetDriverFunc = "";
			}
		}

		public string LibraryName {
			get { return FLibraryName; }
			set { CheckInactive(); FLibraryName = value ?? ""; }
		}

		public string VendorLib {
			get { return FVendorLib; }
			set { CheckInactive(); FVendorLib = value ?? ""; }
		}

		public string GetDriverFunc {
			get { return FGetDriverFunc; }
			set { CheckInactive(); FGetDriverFunc = value ?? ""; }
		}

		public bool LoadParamsOnConnect {
			get { return FLoadParamsOnConnect; }
			set { FLoadParamsOnConnect = value; }
		}

		public bool KeepConnection {
			get { return FKeepConnection; }
			set { FKeepConnection = value; }
		}

		public TTableScopes TableScope {
			get { return FTableScope; }
			set { FTableScope = value; }
		}

		/// <summary>The statements a connection runs at once (0: no limit); past it a cloned connection is used.</summary>
		public int MaxStmtsPerConn {
			get { return FMaxStmtsPerConn; }
		}

		public string QuoteChar {
			get { return FQuoteChar ?? ""; }
		}

		public int LocaleCode {
			get { return FLocaleCode; }
			set { FLocaleCode = value; }
		}

		public bool InTransaction {
			get { return FTransactionCount > 0; }
		}

		public IntPtr Connection {
			get { return FISQLConnection; }
		}

		public IntPtr MetaData {
			get { return FSQLMetaData; }
		}

		public event TSQLConnectionLoginEvent OnSQLLogin {
			add { FOnLogin = (TSQLConnectionLoginEvent)Delegate.Combine(FOnLogin, value); }
			remove { FOnLogin = (TSQLConnectionLoginEvent)Delegate.Remove(FOnLogin, value); }
		}

		internal void CheckInactive() {
			if(Connected) {
				if((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) {
					Close();
				}
				else {
					Db.DatabaseError((string)typeof(SqlConst).GetField("SDatabaseOpen").GetValue(null), this);
				}
			}
		}

		/// <summary>Opens, reopens or closes the connection as a dataset needs it.</summary>
		internal void CheckConnection(EConnectFlag eFlag) {
			if(eFlag == EConnectFlag.eDisconnect || eFlag == EConnectFlag.eReconnect) {
				Close();
			}
			if(eFlag == EConnectFlag.eConnect || eFlag == EConnectFlag.eReconnect) {
				Open();
			}
		}

		/// <summary>Closes the connection when it is not to be kept and no dataset uses it any more.</summary>
		internal void CheckDisconnect() {
			if(Connected && !FKeepConnection && FTransactionCount == 0) {
				for(int i = 0; i < DataSetCount; i++) {
					if(get_DataSets(i).Active) {
						return;
					}
				}
				Close();
			}
		}

		/// <summary>
		/// The connection a new statement runs on: this one while it has room (MaxStmtsPerConn
		/// 0 means no limit, and a transaction keeps everything on one connection), else a clone
		/// with the same settings.
		/// </summary>
		internal TSQLConnection GetConnectionForStatement() {
			if(!Connected) {
				Open();
			}
			if(FMaxStmtsPerConn == 0 || FActiveStatements < FMaxStmtsPerConn || InTransaction) {
				return this;
			}
			TSQLConnection clone = new TSQLConnection(null);
			clone.FIsCloned = true;
			clone.FCloneParent = this;
			clone.FDriverName = FDriverName;
			clone.FLibraryName = FLibraryName;
			clone.FVendorLib = FVendorLib;
			clone.FGetDriverFunc = FGetDriverFunc;
			clone.FParams.Assign(FParams);
			clone.LoginPrompt = false;
			clone.FTableScope = FTableScope;
			clone.FTransIsoLevel = FTransIsoLevel;
			clone.Open();
			FClones.Add(clone);
			return clone;
		}

		public string GetQuoteChar() {
			return QuoteChar;
		}

		/// <summary>The user the connection logs in as (the User_Name parameter).</summary>
		public string GetLoginUsername() {
			return FParams.get_Values("User_Name");
		}

		/// <summary>Reads the named connection's settings from the connection file into Params.</summary>
		public void LoadParamsFromIniFile(string FFileName) {
			if(FConnectionName == "") {
				Db.DatabaseError((string)typeof(SqlConst).GetField("SConnectionNameMissing").GetValue(null), this);
			}
			string fileName = string.IsNullOrEmpty(FFileName) ? SqlExpr.GetConnectionRegistryFile(false) : FFileName;
			TMemIniFile ini = new TMemIniFile(fileName);
			try {
				TStrings values = new TStringList();
				ini.ReadSectionValues(FConnectionName, values);
				if(values.Count > 0) {
					FParams.Assign(values);
					string driver = FParams.get_Values("DriverName");
					if(driver != "") {
						FDriverName = driver;
						FLibraryName = "";
						FVendorLib = "";
						FGetDriverFunc = "";
					}
				}
			}
			finally {
				ini.Free();
			}
		}

		/// <summary>Fills the library, vendor library and entry point from the driver file when they are not set.</summary>
		private void LoadDriverSettings() {
			if(FDriverName == "") {
				FDriverName = FParams.get_Values("DriverName");
			}
			if(FDriverName == "" && FLibraryName == "") {
				Db.DatabaseError((string)typeof(SqlConst).GetField("SMissingDriverName").GetValue(null), this);
			}
			string driverFile = SqlExpr.GetDriverRegistryFile(false);
			if(FLibraryName == "") {
				FLibraryName = SqlExpr.GetProfileString(FDriverName, "LibraryName", driverFile);
			}
			if(FVendorLib == "") {
				FVendorLib = SqlExpr.GetProfileString(FDriverName, "VendorLib", driverFile);
			}
			if(FGetDriverFunc == "") {
				FGetDriverFunc = SqlExpr.GetProfileString(FDriverName, "GetDriverFunc", driverFile);
			}
			if(FLibraryName == "") {
				Db.DatabaseErrorFmt((string)typeof(SqlConst).GetField("SDLLLoadError").GetValue(null), new object[] { FDriverName }, this);
			}
		}

		/// <summary>Loads the driver library and gets the driver from its entry point.</summary>
		private void LoadSQLDriver() {
			FDriverHandle = Windows.LoadLibrary(FLibraryName);
			if(FDriverHandle == 0) {
				Db.DatabaseErrorFmt((string)typeof(SqlConst).GetField("SDLLLoadError").GetValue(null), new object[] { FLibraryName }, this);
			}
			IntPtr entry = Windows.GetProcAddress(FDriverHandle, FGetDriverFunc);
			if(entry == IntPtr.Zero) {
				Db.DatabaseErrorFmt((string)typeof(SqlConst).GetField("SDLLProcLoadError").GetValue(null), new object[] { FGetDriverFunc }, this);
			}
			DBXpress.TGetDriverFunc getDriver = (DBXpress.TGetDriverFunc)Marshal.GetDelegateForFunctionPointer(entry, typeof(DBXpress.TGetDriverFunc));
			ushort status = getDriver(FVendorLib, "", out FSQLDriver);
			if(status != 0 || FSQLDriver == IntPtr.Zero) {
				Db.DatabaseErrorFmt((string)typeof(SqlConst).GetField("SDLLProcLoadError").GetValue(null), new object[] { FGetDriverFunc }, this);
			}
		}

		/// <summary>
		/// Connects: driver settings, the login (the login event or the login dialog when
		/// LoginPrompt is set), the driver and its connection, then the metadata object and the
		/// server's quote character.
		/// </summary>
		protected internal override void DoConnect() {
			if(FLoadParamsOnConnect && FConnectionName != "") {
				LoadParamsFromIniFile("");
			}
			LoadDriverSettings();
			TStrings loginParams = new TStringList();
			try {
				loginParams.Assign(FParams);
				if(LoginPrompt && !FIsCloned) {
					if(FOnLogin != null) {
						FOnLogin(this, loginParams);
					}
					else if(Db.LoginDialogExProc != null) {
						string userName = loginParams.get_Values("User_Name");
						string password = loginParams.get_Values("Password");
						if(!Db.LoginDialogExProc(FConnectionName, ref userName, ref password, false)) {
							Db.DatabaseErrorFmt((string)typeof(SqlConst).GetField("SLoginError").GetValue(null), new object[] { FConnectionName }, this);
						}
						loginParams.set_Values("User_Name", userName);
						loginParams.set_Values("Password", password);
					}
				}
				LoadSQLDriver();
				try {
					CheckDriver(DBXpress.ISQLDriver_getSQLConnection(FSQLDriver, out FISQLConnection));
					string maxStatements = FParams.get_Values("MaxStmtsPerConn");
					int.TryParse(maxStatements, out FMaxStmtsPerConn);
					int isolation = 0;
					string level = FParams.get_Values("IsolationLevel");
					if(string.Compare(level, "RepeatableRead", true) == 0) {
						isolation = (int)TTransIsolationLevel.xilREPEATABLEREAD;
					}
					else if(string.Compare(level, "DirtyRead", true) == 0) {
						isolation = (int)TTransIsolationLevel.xilDIRTYREAD;
					}
					FTransIsoLevel = (TTransIsolationLevel)isolation;
					ushort status = DBXpress.ISQLConnection_connect(FISQLConnection, loginParams.get_Values("Database"), loginParams.get_Values("User_Name"), loginParams.get_Values("Password"));
					if(status != 0) {
						SQLError(status, TSQLExceptionType.exceptConnection, IntPtr.Zero);
					}
					CheckDriver(DBXpress.ISQLConnection_getSQLMetaData(FISQLConnection, out FSQLMetaData));
					FQuoteChar = ReadQuoteChar();
				}
				catch {
					FreeDriver();
					throw;
				}
			}
			finally {
				loginParams.Free();
			}
		}

		private string ReadQuoteChar() {
			IntPtr buffer = Marshal.AllocHGlobal(16);
			try {
				short length;
				if(DBXpress.ISQLConnection_GetOption(FISQLConnection, TSQLConnectionOption.eConnObjectQuoteChar, buffer, (short)16, out length) == 0 && length > 0) {
					return Marshal.PtrToStringAnsi(buffer, Math.Min((int)length, 15)).TrimEnd('\0');
				}
				return "";
			}
			finally {
				Marshal.FreeHGlobal(buffer);
			}
		}

		private void CheckDriver(ushort Status) {
			if(Status != 0) {
				SQLError(Status, TSQLExceptionType.exceptConnection, IntPtr.Zero);
			}
		}

		/// <summary>Closes the datasets and the clones, then releases the connection objects and the driver library.</summary>
		protected internal override void DoDisconnect() {
			CloseDataSets();
			foreach(TSQLConnection clone in FClones.ToArray()) {
				clone.Close();
				clone.Free();
			}
			FClones.Clear();
			if(FISQLConnection != IntPtr.Zero) {
				DBXpress.ISQLConnection_disconnect(FISQLConnection);
			}
			FreeDriver();
			FTransactionCount = 0;
			FActiveStatements = 0;
			FSelectStatements = 0;
		}

		private void FreeDriver() {
			if(FSQLMetaData != IntPtr.Zero) {
				DBXpress.ISQLMetaData_release(FSQLMetaData);
				FSQLMetaData = IntPtr.Zero;
			}
			if(FISQLConnection != IntPtr.Zero) {
				DBXpress.ISQLConnection_release(FISQLConnection);
				FISQLConnection = IntPtr.Zero;
			}
			if(FSQLDriver != IntPtr.Zero) {
				DBXpress.ISQLDriver_release(FSQLDriver);
				FSQLDriver = IntPtr.Zero;
			}
			if(FDriverHandle != 0) {
				Windows.FreeLibrary(FDriverHandle);
				FDriverHandle = 0;
			}
		}

		protected internal override bool GetConnected() {
			return FISQLConnection != IntPtr.Zero;
		}

		/// <summary>
		/// Raises the error of a failed driver call, with the connection's (or the command's)
		/// message from the server when the driver has one.
		/// </summary>
		public void SQLError(ushort OpStatus, TSQLExceptionType eType, IntPtr Command) {
			string basic = "";
			if(OpStatus > 0 && OpStatus < SqlExpr.DbxError.Length) {
				basic = SysUtils.Format((string)typeof(SqlConst).GetField("SDBXError").GetValue(null), new object[] { SqlExpr.DbxError[OpStatus] });
			}
			string server = "";
			short length = 0;
			ushort status = 1;
			StringBuilder message = null;
			if(Command != IntPtr.Zero) {
				status = DBXpress.ISQLCommand_getErrorMessageLen(Command, out length);
				if(status == 0 && length > 0) {
					message = new StringBuilder(length + 1);
					status = DBXpress.ISQLCommand_getErrorMessage(Command, message);
				}
			}
			else if(FISQLConnection != IntPtr.Zero) {
				status = DBXpress.ISQLConnection_getErrorMessageLen(FISQLConnection, out length);
				if(status == 0 && length > 0) {
					message = new StringBuilder(length + 1);
					status = DBXpress.ISQLConnection_getErrorMessage(FISQLConnection, message);
				}
			}
			if(status == 0 && message != null) {
				server = SysUtils.Format((string)typeof(SqlConst).GetField("SSQLServerError").GetValue(null), new object[] { message.ToString() });
			}
			string text = basic;
			if(server.Length > 0) {
				text = text.Length > 0 ? text + "\r\n" + server : server;
			}
			if(text.Length == 0) {
				text = SysUtils.Format((string)typeof(SqlConst).GetField("SDBXUNKNOWNERROR").GetValue(null), new object[] { Convert.ToString(OpStatus) });
			}
			FLastError = text;
			Db.DatabaseError(text, this);
		}

		public void StartTransaction(TTransactionDesc TransDesc) {
			CheckConnection(EConnectFlag.eConnect);
			ushort status = DBXpress.ISQLConnection_beginTransaction(FISQLConnection, TransDesc.TransactionID);
			if(status != 0) {
				SQLError(status, TSQLExceptionType.exceptConnection, IntPtr.Zero);
			}
			FTransactionCount++;
		}

		public void Commit(TTransactionDesc TransDesc) {
			ushort status = DBXpress.ISQLConnection_commit(FISQLConnection, TransDesc.TransactionID);
			if(status != 0) {
				SQLError(status, TSQLExceptionType.exceptConnection, IntPtr.Zero);
			}
			if(FTransactionCount > 0) {
				FTransactionCount--;
			}
		}

		public void Rollback(TTransactionDesc TransDesc) {
			ushort status = DBXpress.ISQLConnection_rollback(FISQLConnection, TransDesc.TransactionID);
			if(status != 0) {
				SQLError(status, TSQLExceptionType.exceptConnection, IntPtr.Zero);
			}
			if(FTransactionCount > 0) {
				FTransactionCount--;
			}
		}

		/// <summary>
		/// Runs SQL with the given parameters and returns the number of rows it changed. A caller
		/// that passes a non-null ResultSet asks for the rows: the statement then runs once as an
		/// open TSQLDataSet, which is handed back in ResultSet.
		/// </summary>
		public int Execute(string SQL, TParams Params, ref object ResultSet) {
			CheckConnection(EConnectFlag.eConnect);
			if(ResultSet != null) {
				TSQLDataSet dataSet = new TSQLDataSet(null);
				dataSet.SQLConnection = this;
				dataSet.CommandText = SQL;
				if(Params != null) {
					dataSet.Params.Assign(Params);
				}
				dataSet.Active = true;
				ResultSet = dataSet;
				return 0;
			}
			IntPtr command;
			CheckDriver(DBXpress.ISQLConnection_getSQLCommand(FISQLConnection, out command));
			IntPtr cursor = IntPtr.Zero;
			try {
				int count = Params != null ? Params.Count : 0;
				ushort status = DBXpress.ISQLCommand_prepare(command, SQL, (ushort)count);
				if(status != 0) {
					SQLError(status, TSQLExceptionType.exceptCommand, command);
				}
				if(count > 0) {
					SqlExpr.SetQueryParams(this, command, Params);
				}
				status = DBXpress.ISQLCommand_execute(command, ref cursor);
				if(status != 0) {
					SQLError(status, TSQLExceptionType.exceptCommand, command);
				}
				uint rows = 0;
				DBXpress.ISQLCommand_getRowsAffected(command, ref rows);
				return (int)rows;
			}
			finally {
				if(cursor != IntPtr.Zero) {
					DBXpress.ISQLCursor_release(cursor);
				}
				DBXpress.ISQLCommand_close(command);
				DBXpress.ISQLCommand_release(command);
			}
		}

		/// <summary>
		/// The parameters of a stored procedure, read through a procedure-parameter schema
		/// dataset, as SPParamDesc entries added to List in their order.
		/// </summary>
		public void GetProcedureParams(string ProcedureName, string PackageName, string SchemaName, TList List) {
			CheckConnection(EConnectFlag.eConnect);
			TSQLDataSet reader = new TSQLDataSet(null);
			try {
				reader.SQLConnection = this;
				reader.FSchemaInfo.FType = TSchemaType.stProcedureParams;
				reader.FSchemaInfo.ObjectName = ProcedureName;
				reader.FSchemaInfo.PackageName = PackageName ?? "";
				reader.FSchemaInfo.Pattern = "";
				reader.FSchemaName = SchemaName ?? "";
				reader.Active = true;
				while(!reader.Eof) {
					SPParamDesc desc = new SPParamDesc();
					desc.szName = reader.FieldByName("PARAM_NAME").AsString;
					desc.iParamNum = (ushort)reader.FieldByName("PARAM_POSITION").AsInteger;
					desc.iArgType = ParamTypeOf(reader.FieldByName("PARAM_TYPE").AsInteger);
					int dataType = reader.FieldByName("PARAM_DATATYPE").AsInteger;
					int subType = reader.FieldByName("PARAM_SUBTYPE").AsInteger;
					desc.iDataType = dataType >= 0 && dataType < SqlExpr.DataTypeMap.Length ? SqlExpr.DataTypeMap[dataType] : TFieldType.ftUnknown;
					if(subType > 0 && desc.iDataType == TFieldType.ftBlob && subType - 1 < SqlExpr.BlobTypeMap.Length) {
						desc.iDataType = SqlExpr.BlobTypeMap[subType - 1];
					}
					desc.iUnits1 = (short)reader.FieldByName("PARAM_PRECISION").AsInteger;
					desc.iUnits2 = (short)reader.FieldByName("PARAM_SCALE").AsInteger;
					desc.iLen = (uint)reader.FieldByName("PARAM_LENGTH").AsInteger;
					List.Add(desc);
					reader.Next();
				}
			}
			finally {
				reader.Free();
			}
		}

		/// <summary>The parameter direction of the metadata's parameter type (1 in, 2 out, 3 in/out, 4 result).</summary>
		private static TParamType ParamTypeOf(int ParamType) {
			switch(ParamType) {
				case 1: return TParamType.ptInput;
				case 2: return TParamType.ptOutput;
				case 3: return TParamType.ptInputOutput;
				case 4: return TParamType.ptResult;
				default: return TParamType.ptUnknown;
			}
		}
	}
}
