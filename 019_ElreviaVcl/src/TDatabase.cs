/*
 * Wraps a BDE database connection as a component tied to a TSession. DoConnect resolves the
 * session, alias, driver parameters and login, opens the handle with DbiOpenDatabase and records
 * whether the database is SQL-based and which locale it uses; DoDisconnect undoes those steps in
 * turn. Most setters call CheckInactive first, so connection settings can change only while the
 * database is closed. Execute runs SQL either directly or through prepared statement handles,
 * which can be kept in FStmtList under a sampled hash plus case-insensitive text and are freed on
 * disconnect. ApplyUpdates wraps the cached updates of several datasets in one transaction on the
 * open handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.DBTables")]
	public partial class TDatabase : TCustomConnection
	{
		/// <summary>
		/// Return codes from DbiQPrepare that AcquireStatementHandle handles itself. ErrNone ends
		/// its preparation loop, and ErrPasswordRequired makes it ask the session for a password
		/// and try again.
		/// </summary>
		private const ushort ErrNone = 0;
		private const ushort ErrPasswordRequired = 10498;

		internal TTransIsolation FTransIsolation;
		internal bool FKeepConnection;
		internal bool FTemporary;
		/// <summary>
		/// Set when CheckDatabaseAlias registered a session-level alias named after FDatabaseName.
		/// DoConnect's failure path and DoDisconnect delete that alias.
		/// </summary>
		internal bool FSessionAlias;
		/// <summary>
		/// True only when LoadLocale loaded FLocale itself, so DoDisconnect unloads just that
		/// locale and never one taken from the session.
		/// </summary>
		internal bool FLocaleLoaded;
		internal bool FAliased;
		internal bool FSQLBased;
		/// <summary>
		/// True when the handle was handed in through SetHandle. In that case DoDisconnect just
		/// clears the flag instead of asking the session to close the handle.
		/// </summary>
		internal bool FAcquiredHandle;
		internal bool FPseudoIndexes;
		internal bool FHandleShared;
		internal bool FExclusive;
		internal bool FReadOnly;
		/// <summary>
		/// Count of users of the open connection. DoDisconnect resets it to zero, SetKeepConnection
		/// closes only when it is zero, and ValidateName frees a temporary duplicate only when its
		/// count is zero.
		/// </summary>
		internal int FRefCount;
		/// <summary>
		/// Wrapper whose FHandle field holds the raw database handle. A zero in that field is what
		/// every open/closed check in this class tests.
		/// </summary>
		internal TDatabaseFinalizer FHandle;
		internal IntPtr FLocale;
		internal TStrings FParams;
		/// <summary>
		/// Cache of StatementCacheEntry items. FindCachedStatement creates it on first use and
		/// ClearStatements empties it.
		/// </summary>
		internal TList FStmtList;
		internal string FSessionName;
		internal string FDatabaseName;
		internal string FDatabaseType;
		internal TDatabaseLoginEvent FOnLogin;

		internal void CheckActive()
		{
			// Reports SDatabaseClosed through Db.DatabaseError when no handle is open. Commit,
			// Rollback and StartTransaction rely on this guard.
			if (FHandle.FHandle == IntPtr.Zero)
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SDatabaseClosed"), this);
		}

		internal void CheckInactive()
		{
			// At design time an open database is closed so the change can go ahead. At run time
			// SDatabaseOpen is reported instead, which is how setters such as SetParams,
			// SetReadOnly and SetDatabaseType refuse changes while connected.
			if (FHandle.FHandle != IntPtr.Zero)
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
					Close();
				else
					Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SDatabaseOpen"), this);
		}

		internal void CheckDatabaseName()
		{
			// An empty name is accepted only for a Temporary database. DoConnect and SetHandle run
			// this check before touching the session.
			if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDatabaseName, "") == 0 && !Temporary)
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SDatabaseNameMissing"), this);
		}

		/// <summary>
		/// Short strings (under 16 characters) mix every character as hash*37+char. For example,
		/// "ab" gives 97, then 97*37+98 = 3687. Longer strings sample every (length/8)th character
		/// with multiplier 39, so a 24-character string has Skip 3 and reads indices 0, 3, … 21,
		/// eight characters in all. Null or empty input gives 0. Overflow wraps unless the build
		/// enables checked arithmetic.
		/// </summary>
		private static int ComputeSqlHash(string Str)
		{
			int __result = 0;
			int I = 1;
			int C = (Str != null ? Str.Length : 0);
			if (C < 16)
				for (int Remaining = C - 1; Remaining >= 0; Remaining--)
				{
					__result = __result * 37 + Str[I - 1];
					I++;
				}
			else
			{
				// For 16 to 23 characters Skip is 2, so eight to twelve characters are sampled.
				// Remaining falls by Skip on each pass and the loop ends once it drops below zero.
				int Skip = C / 8;
				for (int Remaining = C - 1; Remaining >= 0; Remaining -= Skip)
				{
					__result = __result * 39 + Str[I - 1];
					I += Skip;
				}
			}
			return __result;
		}

		/// <summary>
		/// Returns the index of the cache entry for SQL. When nothing matches, it appends an entry
		/// with the hash set, empty text and a zero handle, so a normal return never gives -1. An
		/// entry matches when its stored hash equals the hash of SQL and its text equals SQL
		/// ignoring case. AcquireStatementHandle fills in the text and handle after preparing.
		/// </summary>
		private static int FindCachedStatement([System.Runtime.InteropServices.In] TDatabase Self, string SQL)
		{
			int __result = -1;
			int HashVal, C;
			StatementCacheEntry Stmt = new StatementCacheEntry();
			// The list is created here on first use, which is why ClearStatements checks it for
			// null.
			if (Self.FStmtList == null)
				Self.FStmtList = new TList();
			bool Found = false;
			HashVal = ComputeSqlHash(SQL);
			for (int Index = 0; Index < Self.FStmtList.Count; Index++)
			{
				Stmt = (StatementCacheEntry)Self.FStmtList.get_Items(Index);
				if (Stmt.HashCode == HashVal)
				{
					string S = Stmt.SQLText;
					C = string.Compare(S, SQL, true);
					if (C == 0)
					{
						__result = Index;
						Found = true;
						break;
					}
				}
			}
			if (!Found)
			{
				Stmt.HashCode = HashVal;
				Stmt.StmtHandle = IntPtr.Zero;
				Stmt.SQLText = "";
				__result = Self.FStmtList.Add(Stmt);
			}
			return __result;
		}

		/// <summary>
		/// Returns a prepared statement handle for I.SQL. With I.Cache set, it finds or creates the
		/// cache slot and returns the stored handle when one exists, skipping allocation and
		/// preparation. Otherwise it allocates a SQL query handle on the database, sets statement
		/// properties, prepares it, and writes the SQL and handle back into a cached slot. Execute
		/// frees uncached handles after running them.
		/// </summary>
		private static IntPtr AcquireStatementHandle([System.Runtime.InteropServices.In] TDatabase Self, [System.Runtime.InteropServices.In] ref QueryState I)
		{
			StatementCacheEntry Stmt = new StatementCacheEntry();
			ushort RC;
			int StmtNo = -1;
			bool StmtFound = false;
			IntPtr StmtHandle = IntPtr.Zero;
			if (I.Cache)
			{
				StmtNo = FindCachedStatement(Self, I.SQL);
				Stmt = (StatementCacheEntry)Self.FStmtList.get_Items(StmtNo);
				StmtHandle = Stmt.StmtHandle;
				StmtFound = true;
			}
			if (StmtHandle == IntPtr.Zero)
			{
				Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiQAlloc(Self.Handle, DBIQryLang.qrylangSQL, out StmtHandle));
				// A nonzero I.Cursor, which Execute copies from its Cursor argument, turns on an
				// extra statement property before preparation.
				if (I.Cursor != IntPtr.Zero)
					Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiSetProp(StmtHandle, 393249, 2));
				// Non-SQL-based and SQL-based databases get different statement properties.
				// IsSQLBased is meaningful only after SetDatabaseFlags has run during connect.
				if (!Self.IsSQLBased)
				{
					Elrevia.Vcl.Units.DBTables.SetBoolProp(StmtHandle, 393254, (LongBool)0);
					Elrevia.Vcl.Units.DBTables.SetBoolProp(StmtHandle, 393282, unchecked((LongBool)(-1)));
				}
				else
					Elrevia.Vcl.Units.DBTables.SetBoolProp(StmtHandle, 393232, unchecked((LongBool)(-1)));
				bool Prepared = false;
				// The loop ends only when DbiQPrepare returns ErrNone. ErrPasswordRequired loops
				// again once FSession.GetPassword returns true; any other code, or a refused
				// password, goes to DbiError.
				while (!Prepared)
				{
					RC = Elrevia.Vcl.Units.BDE.DbiQPrepare(StmtHandle, I.SQL);
					switch (RC)
					{
						case ErrNone:
							Prepared = true;
							break;
						case ErrPasswordRequired:
							// Retry if the user has supplied a password.  Note that
							// the user may have gotten the password from a user dict.
							if (!Self.FSession.GetPassword())
								Elrevia.Vcl.Units.DBTables.DbiError(RC);
							break;
						default:
							Elrevia.Vcl.Units.DBTables.DbiError(RC);
							break;
					}
				}
				// Writing the filled entry back with set_Items lets later FindCachedStatement
				// lookups see the text and the reusable handle.
				if (StmtFound)
				{
					Stmt.SQLText = I.SQL;
					Stmt.StmtHandle = StmtHandle;
					Self.FStmtList.set_Items(StmtNo, Stmt);
				}
			}
			return StmtHandle;
		}

		/// <summary>
		/// Returns true when the connection needs its own session alias. That happens when the
		/// driver differs from a plain alias, or when Params override any alias value.
		/// DriverChanged starts false only when I.Aliased is set and __n5c13c701d68c16d38d30a747
		/// gives zero for FDatabaseType against the empty string, or for FDatabaseName against
		/// FDatabaseType.
		/// </summary>
		private static bool CopyMatchingAliasParams([System.Runtime.InteropServices.In] TDatabase Self, [System.Runtime.InteropServices.In] ref AliasInfo I)
		{
			bool __result = false;
			bool DriverChanged;
			string P;
			if (I.Aliased && ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Self.FDatabaseType, "") == 0) || (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Self.FDatabaseName, Self.FDatabaseType) == 0)))
				DriverChanged = false;
			else
				DriverChanged = true;
			__result = DriverChanged;
			// Params lines already present verbatim in the alias list are skipped. Any other line
			// whose name exists in the alias list overrides the alias value, except PASSWORD in
			// any case. For example, "USER NAME=u1" against an alias holding "USER NAME=" replaces
			// the value and makes the result true.
			for (int Index = 0; Index < Self.FParams.Count; Index++)
			{
				if (I.AliasParams.IndexOf(Self.FParams.get_Strings(Index)) <= -1)
				{
					P = Self.FParams.get_Names(Index);
					if ((Units.SysUtils.CompareText(P, "PASSWORD") != 0) && (((TStrings)I.AliasParams).IndexOfName(P) > -1))
					{
						__result = true;
						((TStrings)I.AliasParams).set_Values(P, Self.FParams.get_Values(P));
					}
				}
			}
			return __result;
		}

		/// <summary>
		/// Works out which alias or driver the connection uses, collects its parameters and gets
		/// the password, either from a login prompt or from Params. When Params override anything,
		/// it registers a session alias named after FDatabaseName for DbiOpenDatabase to open.
		/// Password comes back empty when no USER NAME parameter exists or the alias lookup fails.
		/// </summary>
		internal void CheckDatabaseAlias(ref string Password)
		{
			StringBuilder TypeName;
			DBDesc dbdesc;
			string DBType;
			string DriverType;
			Password = "";
			FSessionAlias = false;
			AliasInfo AliasParams = new AliasInfo();
			AliasParams.AliasParams = new TStringList();
			try
			{
				// When a type is set, FAliased says whether it names an alias or a driver. When
				// none is set, the database name itself is treated as an alias.
				if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDatabaseType, "") != 0)
				{
					DBType = FDatabaseType;
					AliasParams.Aliased = FAliased;
				}
				else
				{
					DBType = FDatabaseName;
					AliasParams.Aliased = true;
				}
				if (AliasParams.Aliased)
				{
					// An unknown alias returns early. No session alias is created, Password stays
					// empty, and the finally block still frees the parameter list.
					if (Elrevia.Vcl.Units.BDE.DbiGetDatabaseDesc(Elrevia.Vcl.Units.DBTables.StrToOem(DBType), out dbdesc) != 0)
					{
						Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
						return;
					}
					TypeName = new StringBuilder(32);
					Elrevia.Vcl.Units.Windows.OemToCharA(dbdesc.szDbType, TypeName);
					DriverType = TypeName.ToString();
					FSession.GetAliasParams(DBType, AliasParams.AliasParams);
				}
				else
				{
					FSession.GetDriverParams(DBType, AliasParams.AliasParams);
					DriverType = FDatabaseType;
				}
				// The login step runs only when the alias or driver parameters define USER NAME.
				if (((TStrings)AliasParams.AliasParams).IndexOfName("USER NAME") != -1)
					if (LoginPrompt)
					{
						TStringList LoginParams = new TStringList();
						try
						{
							// A USER NAME already in Params wins over the alias default. The name
							// returned by Login is written back to Params, so the next connect
							// starts from it.
							if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FParams.get_Values("USER NAME"), "") == 0)
								FParams.set_Values("USER NAME", ((TStrings)AliasParams.AliasParams).get_Values("USER NAME"));
							((TStrings)LoginParams).set_Values("USER NAME", FParams.get_Values("USER NAME"));
							Login(LoginParams);
							Password = ((TStrings)LoginParams).get_Values("PASSWORD");
							FParams.set_Values("USER NAME", ((TStrings)LoginParams).get_Values("USER NAME"));
						}
						finally
						{
							((TStrings)LoginParams).Free();
						}
					}
					else
						Password = FParams.get_Values("PASSWORD");
				// The session alias is registered in session config mode under the database's own
				// name, and FSessionAlias records that it must be deleted later.
				if (CopyMatchingAliasParams(this, ref AliasParams))
				{
					FSession.InternalAddAlias(FDatabaseName, DriverType, AliasParams.AliasParams, TConfigMode.cfmSession, false);
					FSessionAlias = true;
				}
			}
			finally
			{
				((TStrings)AliasParams.AliasParams).Free();
			}
		}

		/// <summary>
		/// Binds the database to the session named by FSessionName. When Required is false, an
		/// unknown name leaves the current session in place.
		/// </summary>
		internal void CheckSessionName(bool Required)
		{
			TSession NewSession;
			if (Required)
				NewSession = Elrevia.Vcl.Units.DBTables.Sessions.get_List(FSessionName);
			else
				NewSession = Elrevia.Vcl.Units.DBTables.Sessions.FindSession(FSessionName);
			// Moving to another session: the database leaves the old session's list and joins the
			// new one. FreeNotification lets Notification react if that session is destroyed, and
			// the name must then be unique in the new session.
			if ((NewSession != null) && (!object.Equals(NewSession, FSession)))
			{
				if (FSession != null)
					FSession.RemoveDatabase(this);
				FSession = NewSession;
				FSession.FreeNotification(this);
				FSession.AddDatabase(this);
				try
				{
					ValidateName(FDatabaseName);
				}
				catch (Exception E)
				{
					// If the name clashes in the new session, FDatabaseName is cleared before the
					// exception is rethrown. The database then stays registered with the new
					// session but has no name.
					Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
					FDatabaseName = "";
					throw;
				}
			}
			// A required session is also made active; DoConnect and SetHandle depend on this
			// before they use the session.
			if (Required)
				FSession.Active = true;
		}

		/// <summary>
		/// Frees every cached statement handle before emptying the list. DoDisconnect calls it
		/// first, while the database handle the statements were allocated on is still open.
		/// </summary>
		internal void ClearStatements()
		{
			if (FStmtList != null)
			{
				for (int i = 0; i < FStmtList.Count; i++)
				{
					IntPtr StmtHandle = ((StatementCacheEntry)FStmtList.get_Items(i)).StmtHandle;
					Elrevia.Vcl.Units.BDE.DbiQFree(ref StmtHandle);
				}
				FStmtList.Clear();
			}
		}

		/// <summary>
		/// Ends the current transaction on the open handle. Commit and Rollback check the
		/// connection before calling it.
		/// </summary>
		internal void EndTransaction(eXEnd TransEnd)
		{
			Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiEndTran(FHandle.FHandle, IntPtr.Zero, TransEnd));
		}

		/// <summary>
		/// AliasName and DriverName share FDatabaseType. FAliased decides which one reports it, and
		/// the other reads as empty.
		/// </summary>
		internal string GetAliasName()
		{
			string __result;
			if (FAliased)
				__result = FDatabaseType;
			else
				__result = "";
			return __result;
		}

		/// <summary>
		/// Returns the working directory of the open database, converted from OEM characters, or an
		/// empty string while closed.
		/// </summary>
		internal string GetDirectory()
		{
			StringBuilder Buffer;
			string __result;
			if (Handle != IntPtr.Zero)
			{
				Buffer = new StringBuilder(261);
				Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiGetDirectory(Handle, (LongBool)0, Buffer));
				Elrevia.Vcl.Units.Windows.OemToCharA(Buffer.ToString(), Buffer);
				__result = Buffer.ToString();
			}
			else
				__result = "";
			return __result;
		}

		internal string GetDriverName()
		{
			string __result;
			if (FAliased)
				__result = "";
			else
				__result = FDatabaseType;
			return __result;
		}

		internal IntPtr GetHandle()
		{
			IntPtr __result = new IntPtr(0);
			__result = FHandle.FHandle;
			return __result;
		}

		/// <summary>
		/// False when closed, when DbiGetTranInfo fails, or when the transaction state is anything
		/// but xsACTIVE.
		/// </summary>
		internal bool GetInTransaction()
		{
			bool __result = false;
			XInfo Info;
			if ((Handle == IntPtr.Zero) || (Elrevia.Vcl.Units.BDE.DbiGetTranInfo(Handle, IntPtr.Zero, out Info) != 0) || (Info.exState != eXState.xsACTIVE))
				__result = false;
			else
				__result = true;
			return __result;
		}

		/// <summary>
		/// Trace flags live on the open handle and apply only to SQL-based databases. Otherwise the
		/// result is an empty set.
		/// </summary>
		internal TTraceFlags GetTraceFlags()
		{
			TTraceFlags __result;
			if (Connected && IsSQLBased)
			{
				__result = (TTraceFlags)(ushort)Elrevia.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)(ushort)Elrevia.Vcl.Units.DBTables.GetIntProp(FHandle.FHandle, 67371015), 2, 0, 2, 0);
			}
			else
				__result = (TTraceFlags)0;
			return __result;
		}

		/// <summary>
		/// Loads the driver's locale only for SQL-based databases, and only when both BDE lookups
		/// return 0. Otherwise FLocale keeps its earlier value, which is the session's locale from
		/// the constructor or the one restored by DoDisconnect.
		/// </summary>
		internal void LoadLocale()
		{
			StringBuilder Name = new StringBuilder(32);
			IntPtr TempLocale = IntPtr.Zero;
			if (IsSQLBased && (Elrevia.Vcl.Units.BDE.DbiGetLdNameFromDb(FHandle.FHandle, IntPtr.Zero, Name) == 0) && (Elrevia.Vcl.Units.BDE.OsLdLoadBySymbName(Name.ToString(), ref TempLocale) == 0))
			{
				FLocale = TempLocale;
				FLocaleLoaded = true;
			}
		}

		/// <summary>
		/// Fills LoginParams with USER NAME and PASSWORD. An assigned OnLogin handler takes full
		/// control; otherwise Db.LoginDialogExProc is shown, and a false return reports SLoginError
		/// for the database name.
		/// </summary>
		internal void Login(TStrings LoginParams)
		{
			string UserName, Password = null;
			if (FOnLogin != null)
				FOnLogin(this, LoginParams);
			else
			{
				UserName = LoginParams.get_Values("USER NAME");
				// Without a dialog procedure, the user name is kept and PASSWORD is set from the
				// still-null Password.
				if (Db.LoginDialogExProc != null && !Db.LoginDialogExProc(DatabaseName, ref UserName, ref Password, false))
					Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SLoginError"), new object[] {DatabaseName}, (Component)null);
				LoginParams.set_Values("USER NAME", UserName);
				LoginParams.set_Values("PASSWORD", Password);
			}
		}

		/// <summary>
		/// Reuses a handle that another database in the same session already has open under
		/// DatabaseName. Assigning Handle runs SetHandle, which marks FAcquiredHandle true;
		/// clearing it afterwards makes DoDisconnect go through FSession.CloseDatabaseHandle.
		/// </summary>
		internal bool OpenFromExistingDB()
		{
			bool __result = false;
			Handle = FSession.FindDatabaseHandle(DatabaseName);
			FAcquiredHandle = false;
			__result = Handle != IntPtr.Zero;
			return __result;
		}

		/// <summary>
		/// Hooked to FParams.OnChanging, so editing Params while connected goes through the same
		/// CheckInactive rule as the other setters.
		/// </summary>
		internal void ParamsChanging(object Sender)
		{
			CheckInactive();
		}

		internal void SetAliasName(string Value)
		{
			SetDatabaseType(Value, true);
		}

		/// <summary>
		/// Sets FSQLBased to true unless the handle's type property reads "STANDARD" (compared
		/// case-insensitively), and records pseudo-index support.
		/// </summary>
		internal void SetDatabaseFlags()
		{
			StringBuilder Buffer = new StringBuilder(32);
			ushort Size;
			Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiGetProp(FHandle.FHandle, 262146, Buffer, (ushort)Buffer.Capacity, out Size));
			FSQLBased = Units.SysUtils.CompareText(Buffer.ToString(), "STANDARD") != 0;
			bool Supports;
			LongBool PseudoIndexProp;
			// Pseudo-index support is false both when the property cannot be read and when it
			// reads as zero.
			if (Elrevia.Vcl.Units.BDE.DbiGetProp(FHandle.FHandle, -16580607, out PseudoIndexProp, (ushort)4, out Size) != 0 || PseudoIndexProp == (LongBool)0)
				Supports = false;
			else
				Supports = true;
			FPseudoIndexes = Supports;
		}

		/// <summary>
		/// While streaming, the name is stored with no checks. Otherwise an actual change requires
		/// a closed database and a name that ValidateName accepts in the session.
		/// </summary>
		internal void SetDatabaseName(string Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
				FDatabaseName = Value;
			else if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDatabaseName, Value) != 0)
			{
				CheckInactive();
				ValidateName(Value);
				FDatabaseName = Value;
			}
		}

		/// <summary>
		/// Example: SetAliasName("X") makes AliasName return "X" and DriverName return "". A later
		/// SetDriverName("Y") replaces it, so AliasName reads "".
		/// </summary>
		internal void SetDatabaseType(string Value, bool Aliased)
		{
			CheckInactive();
			FDatabaseType = Value;
			FAliased = Aliased;
		}

		/// <summary>
		/// Ignored while closed. DoConnect calls it right after opening a database whose name is a
		/// directory.
		/// </summary>
		internal void SetDirectory(string Value)
		{
			if (Handle != IntPtr.Zero)
				Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiSetDirectory(Handle, Elrevia.Vcl.Units.DBTables.StrToOem(Value)));
		}

		internal void SetDriverName(string Value)
		{
			SetDatabaseType(Value, false);
		}

		internal void SetExclusive([System.Runtime.InteropServices.In] bool Value)
		{
			CheckInactive();
			FExclusive = Value;
		}

		/// <summary>
		/// Adopts an external database handle. Any open connection is closed first, and a zero
		/// Value just leaves the database closed. A nonzero handle gets flags, locale and the
		/// dbOpen notice as in DoConnect, and FAcquiredHandle is set so DoDisconnect does not ask
		/// the session to close it.
		/// </summary>
		internal void SetHandle(IntPtr Value)
		{
			IntPtr SesHandle;
			if (Connected)
				Close();
			if (Value != IntPtr.Zero)
			{
				Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiGetObjFromObj(Value, DBIOBJType.objSESSION, out SesHandle));
				CheckDatabaseName();
				CheckSessionName(true);
				// The handle's session, found with DbiGetObjFromObj, must be this database's
				// session. Otherwise SDatabaseHandleSet is reported before the handle is stored.
				if (FSession.Handle != SesHandle)
					Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SDatabaseHandleSet"), this);
				FHandle.FHandle = Value;
				SetDatabaseFlags();
				LoadLocale();
				Session.DBNotification(TDatabaseEvent.dbOpen, this);
				FAcquiredHandle = true;
			}
		}

		/// <summary>
		/// Turning KeepConnection off closes the database at once when FRefCount is zero.
		/// </summary>
		internal void SetKeepConnection([System.Runtime.InteropServices.In] bool Value)
		{
			if (FKeepConnection != Value)
			{
				FKeepConnection = Value;
				if (!Value && FRefCount == 0)
					Close();
			}
		}

		internal void SetParams([System.Runtime.InteropServices.In] TStrings Value)
		{
			CheckInactive();
			FParams.Assign(Value);
		}

		internal void SetReadOnly([System.Runtime.InteropServices.In] bool Value)
		{
			CheckInactive();
			FReadOnly = Value;
		}

		/// <summary>
		/// Ignored unless connected to a SQL-based database. DoConnect assigns TraceFlags only
		/// after SetDatabaseFlags, so the test there sees the real value.
		/// </summary>
		internal void SetTraceFlags(TTraceFlags Value)
		{
			if (Connected && IsSQLBased)
				Elrevia.Vcl.Units.BDE.DbiSetProp(FHandle.FHandle, 67371015, (int)(ushort)Value);
		}

		/// <summary>
		/// While streaming, the name is stored unchecked and Loaded resolves it later. Otherwise
		/// the database must be closed, and session lookup is skipped during destruction.
		/// </summary>
		internal void SetSessionName(string Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
				FSessionName = Value;
			else
			{
				CheckInactive();
				if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FSessionName, Value) != 0)
				{
					FSessionName = Value;
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
						CheckSessionName(false);
				}
			}
		}

		/// <summary>
		/// Opens the connection when no handle is held. It checks the name, binds and activates the
		/// session, and then either reuses a shared handle or opens a new one under the session
		/// lock. Flags, locale, trace flags and the dbOpen notice follow the open.
		/// </summary>
		protected internal override void DoConnect()
		{
			TConfigMode OldMode;
			int Options;
			ushort DefCount;
			string DBName, AliasUName = null;
			IntPtr P1 = IntPtr.Zero, P2;
			if (FHandle.FHandle == IntPtr.Zero)
			{
				CheckDatabaseName();
				CheckSessionName(true);
				// With HandleShared, a handle that another database of the same session already
				// has open is reused and nothing more is done.
				if (!(HandleShared && OpenFromExistingDB()))
				{
					FSession.LockSession();
					try
					{
						// The session stays locked for the whole open, and its ConfigMode is saved
						// here and restored in the finally block.
						OldMode = FSession.ConfigMode;
						try
						{
							// AliasUName receives the password from CheckDatabaseAlias and is
							// passed to DbiOpenDatabase in OEM form.
							CheckDatabaseAlias(ref AliasUName);
							try
							{
								// A database with no type whose name is a directory is opened with
								// an empty name. SetDirectory then points it at that directory.
								if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDatabaseType, "") == 0) && Elrevia.Vcl.Units.DBTables.IsDirectory(FDatabaseName))
								{
									DBName = "";
								}
								else
									DBName = Elrevia.Vcl.Units.DBTables.StrToOem(FDatabaseName);
								DefCount = 0;
								Options = 0;
								P2 = IntPtr.Zero;

								// OpenModes and ShareModes are indexed with 0 or 1: index 1 is
								// chosen for ReadOnly and for Exclusive respectively. DefCount is
								// zero, so OR-ing it changes nothing.
								Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiOpenDatabase(DBName, IntPtr.Zero, (DBIOpenMode)(uint)((int)Elrevia.Vcl.Units.DBTables.OpenModes[(!FReadOnly) ? 0 : 1] | DefCount), Elrevia.Vcl.Units.DBTables.ShareModes[(!FExclusive) ? 0 : 1], Elrevia.Vcl.Units.DBTables.StrToOem(AliasUName), (ushort)Options, P2, P1, out FHandle.FHandle));
								if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DBName, "") == 0)
									SetDirectory(FDatabaseName);
								Elrevia.Vcl.Units.DBTables.SetBoolProp(FHandle.FHandle, 262149, unchecked((LongBool)(-1)));
								Elrevia.Vcl.Units.DBTables.SetBoolProp(FHandle.FHandle, 262148, unchecked((LongBool)(-1)));
								Elrevia.Vcl.Units.DBTables.SetBoolProp(FHandle.FHandle, 67371025, unchecked((LongBool)(-1)));
								// SetDatabaseFlags must run before LoadLocale, the IsSQLBased test
								// and the TraceFlags assignment, since all of them read FSQLBased.
								SetDatabaseFlags();
								LoadLocale();
								if (IsSQLBased)
									FSession.LoadSMClient((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0);
								TraceFlags = FSession.FTraceFlags;
								Session.DBNotification(TDatabaseEvent.dbOpen, this);
								FHandle.Register(Session);
							}
							catch (Exception E)
							{
								// On failure, a session alias created by CheckDatabaseAlias is
								// deleted before the exception is rethrown, so a retry starts
								// without it.
								Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
								if (FSessionAlias)
									FSession.InternalDeleteAlias(FDatabaseName, TConfigMode.cfmSession, false);
								throw;
							}
						}
						finally
						{
							FSession.ConfigMode = OldMode;
						}
					}
					finally
					{
						FSession.UnlockSession();
					}
				}
			}
		}

		/// <summary>
		/// Closes in a fixed order: cached statements first, then the dbClose notice and the
		/// datasets, while the handle is still valid. The locale, the handle, the reference count
		/// and any session alias follow.
		/// </summary>
		protected internal override void DoDisconnect()
		{
			if (FHandle.FHandle != IntPtr.Zero)
			{
				ClearStatements();
				Session.DBNotification(TDatabaseEvent.dbClose, this);
				CloseDataSets();
				if (FLocaleLoaded)
				{
					Elrevia.Vcl.Units.BDE.OsLdUnloadObj(ref FLocale);
				}
				FLocaleLoaded = false;
				// After unloading its own locale, the database falls back to the default session's
				// locale.
				FLocale = Elrevia.Vcl.Units.DBTables.DefaultSession().Locale;
				// A handle opened through the session is closed by the session. An adopted one is
				// only forgotten.
				if (!FAcquiredHandle)
				{
					FSession.CloseDatabaseHandle(this);
				}
				else
					FAcquiredHandle = false;
				FSQLBased = false;
				FHandle.FHandle = IntPtr.Zero;
				FHandle.Unregister();
				FRefCount = 0;
				if (FSessionAlias)
				{
					FSession.InternalDeleteAlias(FDatabaseName, TConfigMode.cfmSession, true);
					FSessionAlias = false;
				}
			}
		}

		protected internal override bool GetConnected()
		{
			bool __result = false;
			__result = FHandle.FHandle != IntPtr.Zero;
			return __result;
		}

		protected internal TDBDataSet GetDataSet(int Index)
		{
			return (TDBDataSet)(object)base.GetDataSet(Index);
		}

		/// <summary>
		/// After streaming, SessionName was stored unchecked, so the session is resolved here
		/// unless the component was streamed as connected.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			if (!StreamedConnected)
				CheckSessionName(false);
		}

		/// <summary>
		/// When its own session, other than the default session, is removed, the database closes
		/// and clears SessionName.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((Operation == TOperation.opRemove) && object.Equals(AComponent, FSession) && !object.Equals(FSession, Elrevia.Vcl.Units.DBTables.DefaultSession()))
			{
				Close();
				SessionName = "";
			}
		}

		protected internal override void RegisterClient(object Client, TConnectChangeEvent Event)
		{
			base.RegisterClient(Client, Event);
		}

		protected internal override void UnRegisterClient(object Client)
		{
			base.UnRegisterClient(Client);
		}

		/// <summary>
		/// The session is the owner when the owner is a TSession, otherwise the default session.
		/// The database joins its list, starts with LoginPrompt and KeepConnection on, takes the
		/// session's locale and uses tiReadCommitted.
		/// </summary>
		public TDatabase(Component AOwner) : base(AOwner)
		{
			if (FSession == null)
			{
				if (AOwner is TSession)
				{
					FSession = (TSession)AOwner;
				}
				else
					FSession = Elrevia.Vcl.Units.DBTables.DefaultSession();
			}
			// FHandle is created before SessionName is assigned, because SetSessionName calls
			// CheckInactive, which reads FHandle.FHandle.
			FHandle = new TDatabaseFinalizer();

			SessionName = FSession.SessionName;
			FSession.AddDatabase(this);
			FParams = new TStringList();
			((TStringList)FParams).OnChanging = ParamsChanging;
			LoginPrompt = true;
			FKeepConnection = true;
			FLocale = FSession.Locale;
			FTransIsolation = TTransIsolation.tiReadCommitted;
		}

		/// <summary>
		/// Runs at most once, guarded by Disposed_. The database closes before leaving its session,
		/// so disconnect notices still reach that session.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				Destroying();
				Close();
				if (FSession != null)
					FSession.RemoveDatabase(this);
				System.GC.SuppressFinalize(FHandle);
				base.Destroy();
				FParams.Free();
				FStmtList.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Applies cached updates of all given datasets in one transaction. A dataset attached to
		/// another database reports SUpdateWrongDB, and any exception rolls back and rethrows. A
		/// null or empty array just starts and commits an empty transaction.
		/// </summary>
		public void ApplyUpdates([System.Runtime.InteropServices.In] params TDBDataSet[] DataSets)
		{
			StartTransaction();
			TDBDataSet DataSet;
			try
			{
				for (int I = 0; I < ((DataSets != null) ? DataSets.Length : 0); I++)
				{
					DataSet = DataSets[I];
					if (!object.Equals(DataSet.Database, this))
					{
						Db.DatabaseError(SysUtils.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SUpdateWrongDB"), new object[] {DataSet.Name, Name}), (Component)null);
					}
					DataSets[I].ApplyUpdates();
				}
				Commit();
			}
			catch (Exception E)
			{
				Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				Rollback();
				throw;
			}
			// CommitUpdates runs only after the transaction has committed, so a rolled-back batch
			// keeps its cached updates.
			for (int I = 0; I < ((DataSets != null) ? DataSets.Length : 0); I++)
				DataSets[I].CommitUpdates();
		}

		public void Commit()
		{
			CheckActive();
			EndTransaction(eXEnd.xendCOMMIT);
		}

		/// <summary>
		/// Opens the database if needed and runs SQL, returning an integer read from the statement
		/// when no cursor results, or 0. A nonzero Cursor is treated as the address that receives
		/// any result cursor.
		/// </summary>
		public int Execute(string SQL, TParams Params = null, bool Cache = false, IntPtr Cursor = default(IntPtr))
		{
			QueryState I = new QueryState();
			I.Cursor = Cursor;
			I.Cache = Cache;
			I.SQL = SQL;
			Open();
			int Result = 0;
			IntPtr TempStmt = new IntPtr(0);
			// With parameters, the SQL is prepared, and cached when Cache is true, so values can
			// be bound. Without parameters it is executed directly on the database handle.
			if (((Params != null) ? Params.Count : 0) > 0)
			{
				TempStmt = AcquireStatementHandle(this, ref I);
				try
				{
					Elrevia.Vcl.Units.DBTables.SetQueryParams(this, TempStmt, Params);
					Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiQExec(TempStmt, out I.Cursor));
				}
				finally
				{
					// Cached handles stay in FStmtList for reuse until ClearStatements frees them
					// on disconnect.
					if (!I.Cache)
						Elrevia.Vcl.Units.BDE.DbiQFree(ref TempStmt);
				}
			}
			else
				Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiQExecDirect(Handle, DBIQryLang.qrylangSQL, I.SQL, out I.Cursor));
			// Without a result cursor, Result is read from a statement property, and a failed read
			// leaves it 0.
			if (I.Cursor == IntPtr.Zero)
			{
				ushort Size;
				if (Elrevia.Vcl.Units.BDE.DbiGetProp(TempStmt, 393236, out Result, (ushort)4, out Size) != 0)
					Result = 0;
			}
			if (I.Cursor != IntPtr.Zero)
			{
				// A caller that passed the address of a cursor handle receives the cursor there and
				// closes it; any other cursor is closed here.
				if (Cursor != IntPtr.Zero)
					Marshal.WriteIntPtr(Cursor, I.Cursor);
				else
					Elrevia.Vcl.Units.BDE.DbiCloseCursor(ref I.Cursor);
			}
			return Result;
		}

		/// <summary>
		/// Does nothing unless connected to a SQL-based database.
		/// </summary>
		public void FlushSchemaCache(string TableName)
		{
			if (Connected && IsSQLBased)
				Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiSchemaCacheFlush(FHandle.FHandle, TableName));
		}

		/// <summary>
		/// Both name lookups go through the session by DatabaseName and leave List untouched when
		/// there is no session.
		/// </summary>
		public void GetFieldNames(string TableName, TStrings List)
		{
			if (FSession != null)
				FSession.GetFieldNames(DatabaseName, TableName, List);
		}

		public void GetTableNames(TStrings List, bool SystemTables = false)
		{
			if (FSession != null)
				FSession.GetTableNames(DatabaseName, "", false, SystemTables, List);
		}
		public void Rollback()
		{
			CheckActive();
			EndTransaction(eXEnd.xendABORT);
		}

		/// <summary>
		/// Requires an open handle. Databases that are not SQL-based accept only tiDirtyRead and
		/// report SLocalTransDirty for any other isolation level.
		/// </summary>
		public void StartTransaction()
		{
			CheckActive();
			if (!IsSQLBased && (TransIsolation != TTransIsolation.tiDirtyRead))
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SLocalTransDirty"), this);
			IntPtr TranId;
			Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiBeginTran(FHandle.FHandle, (eXILType)(byte)FTransIsolation, out TranId));
		}

		/// <summary>
		/// Checks that no other database in the session already uses Name. An empty name, or no
		/// session, passes without a lookup.
		/// </summary>
		public void ValidateName(string Name)
		{
			if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Name, "") != 0) && (FSession != null))
			{
				TDatabase DuplicateDatabase = FSession.FindDatabase(Name);
				// A duplicate is tolerated when both databases share handles.
				if ((DuplicateDatabase != null) && !object.Equals(DuplicateDatabase, this))
					if (!DuplicateDatabase.HandleShared || !HandleShared)
					{
						// Don't close the database if temporary is true yet FRefCount
						// indicates that it is still in use.  This can happen with the auto DB connection
						// code.
						if (!DuplicateDatabase.Temporary || (DuplicateDatabase.FRefCount != 0))
							Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BDEConst), "Elrevia.Vcl.BDEConst:SDuplicateDatabaseName"), new object[] {Name}, (Component)null);
						// Reached only for a temporary duplicate with no references, which is
						// freed so that this database can take the name.
						DuplicateDatabase.Free();
					}
			}
		}

		/// <summary>
		/// Indexes the datasets attached through the base connection, cast to TDBDataSet.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("DataSets")]
		[Browsable(false)]
		public TDBDataSet this[int Index]
		{
			get
			{
				return GetDataSet(Index);
			}
		}


		[Browsable(false)]
		public string Directory
		{
			get
			{
				return GetDirectory();
			}
			set
			{
				SetDirectory(value);
			}
		}


		/// <summary>
		/// Assigning runs SetHandle, which closes any open connection and adopts the new handle.
		/// </summary>
		[Browsable(false)]
		public IntPtr Handle
		{
			get
			{
				IntPtr __result = new IntPtr(0);
				__result = GetHandle();
				return __result;
			}
			set
			{
				SetHandle(value);
			}
		}


		[Browsable(false)]
		public bool IsSQLBased
		{
			get
			{
				bool __result = false;
				__result = FSQLBased;
				return __result;
			}
		}


		[Browsable(false)]
		public bool InTransaction
		{
			get
			{
				bool __result = false;
				__result = GetInTransaction();
				return __result;
			}
		}


		[Browsable(false)]
		public IntPtr Locale
		{
			get
			{
				IntPtr __result = new IntPtr(0);
				__result = FLocale;
				return __result;
			}
		}


		[Browsable(false)]
		public TSession Session
		{
			get
			{
				return FSession;
			}
		}


		/// <summary>
		/// Set with no checks. A temporary database may have an empty DatabaseName, and
		/// ValidateName can free it when another database claims its name.
		/// </summary>
		[Browsable(false)]
		public bool Temporary
		{
			get
			{
				bool __result = false;
				__result = FTemporary;
				return __result;
			}
			set
			{
				FTemporary = value;
			}
		}


		[Browsable(false)]
		public bool SessionAlias
		{
			get
			{
				bool __result = false;
				__result = FSessionAlias;
				return __result;
			}
		}

		[Browsable(false)]
		public TTraceFlags TraceFlags
		{
			get
			{
				return GetTraceFlags();
			}
			set
			{
				SetTraceFlags(value);
			}
		}

		[Browsable(true)]
		public string AliasName
		{
			get
			{
				return GetAliasName();
			}
			set
			{
				SetAliasName(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool Connected
		{
			get
			{
				bool __result = false;
				__result = base.Connected;
				return __result;
			}
			set
			{
				base.Connected = value;
			}
		}

		[Browsable(true)]
		public string DatabaseName
		{
			get
			{
				return FDatabaseName;
			}
			set
			{
				SetDatabaseName(value);
			}
		}

		[Browsable(true)]
		public string DriverName
		{
			get
			{
				return GetDriverName();
			}
			set
			{
				SetDriverName(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool Exclusive
		{
			get
			{
				bool __result = false;
				__result = FExclusive;
				return __result;
			}
			set
			{
				SetExclusive(value);
			}
		}

		/// <summary>
		/// Read by DoConnect and ValidateName. Changing it does not require the database to be
		/// closed.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool HandleShared
		{
			get
			{
				bool __result = false;
				__result = FHandleShared;
				return __result;
			}
			set
			{
				FHandleShared = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool KeepConnection
		{
			get
			{
				bool __result = false;
				__result = FKeepConnection;
				return __result;
			}
			set
			{
				SetKeepConnection(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool LoginPrompt
		{
			get
			{
				bool __result = false;
				__result = base.LoginPrompt;
				return __result;
			}
			set
			{
				base.LoginPrompt = value;
			}
		}

		[Browsable(true)]
		public TStrings Params
		{
			get
			{
				return FParams;
			}
			set
			{
				SetParams(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool ReadOnly
		{
			get
			{
				bool __result = false;
				__result = FReadOnly;
				return __result;
			}
			set
			{
				SetReadOnly(value);
			}
		}

		[Browsable(true)]
		public string SessionName
		{
			get
			{
				return FSessionName;
			}
			set
			{
				SetSessionName(value);
			}
		}

		/// <summary>
		/// Stored without checks and read only by StartTransaction.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)1)]
		public TTransIsolation TransIsolation
		{
			get
			{
				TTransIsolation __result = new TTransIsolation();
				__result = FTransIsolation;
				return __result;
			}
			set
			{
				FTransIsolation = value;
			}
		}
		/// <summary>
		/// Synchronized accessors lock on this instance for each call.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_AfterConnect()
		{
			return base.AfterConnect;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterConnect(TNotifyEvent value)
		{
			base.AfterConnect = value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_AfterDisconnect()
		{
			return base.AfterDisconnect;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterDisconnect(TNotifyEvent value)
		{
			base.AfterDisconnect = value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_BeforeConnect()
		{
			return base.BeforeConnect;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeConnect(TNotifyEvent value)
		{
			base.BeforeConnect = value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_BeforeDisconnect()
		{
			return base.BeforeDisconnect;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeDisconnect(TNotifyEvent value)
		{
			base.BeforeDisconnect = value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDatabaseLoginEvent get_OnLogin()
		{
			return FOnLogin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnLogin(TDatabaseLoginEvent value)
		{
			FOnLogin = value;
		}

		/// <summary>
		/// Holds a single handler: adding replaces any existing one, and removing clears it only
		/// when the same delegate is passed.
		/// </summary>
		public event TDatabaseLoginEvent OnLogin
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnLogin(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnLogin() == (object)value)
					set_OnLogin(null);
			}
		}

		/// <summary>
		/// Forces the DBTables class constructor to run, so its static members used here, such as
		/// OpenModes, ShareModes and DefaultSession, are initialized first.
		/// </summary>
		static TDatabase()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBTables).TypeHandle);
		}
	}
}
