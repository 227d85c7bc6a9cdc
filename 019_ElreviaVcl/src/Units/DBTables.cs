using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The DBTables unit: the session list and default session, engine status checks, the
	/// ANSI/native string conversions, the engine property helpers, the type maps between field
	/// types and engine field types, and the SQL wait-cursor timer.
	/// </summary>
	public sealed class DBTables
	{
		/// <summary>The milliseconds the SQL wait cursor stays after the last server call.</summary>
		internal const uint SQLDelay = 50;

		/// <summary>The engine's status for "the index is already open", which CheckIndexOpen accepts.</summary>
		private const ushort ErrIndexOpen = BDE.DBIERR_INDEXOPEN;

		public static TSessionList Sessions;
		public static TSession Session;
		internal static object FCSect;
		internal static TList BDEInitProcs;
		internal static readonly TDBBufferList BDEBuffers = new TDBBufferList();
		internal static DefaultObject Timer;
		internal static uint StartTime;
		internal static readonly TFNTimerProc TimerCallBackDelegate = new TFNTimerProc(TimerCallBack);
		internal static readonly pfDBICallBack DLLDetachCBDelegate = new pfDBICallBack(DLLDetachCallBack);

		/// <summary>The client's memory-allocation hint passed to the engine when a session starts.</summary>
		internal static uint GDAL;

		/// <summary>Open modes indexed by read-only (0 read/write, 1 read-only).</summary>
		internal static readonly DBIOpenMode[] OpenModes = new DBIOpenMode[] { DBIOpenMode.dbiREADWRITE, DBIOpenMode.dbiREADONLY };

		/// <summary>Share modes indexed by exclusive (0 shared, 1 exclusive).</summary>
		internal static readonly DBIShareMode[] ShareModes = new DBIShareMode[] { DBIShareMode.dbiOPENSHARED, DBIShareMode.dbiOPENEXCL };

		/// <summary>CompareBookmarks results indexed by [first is nil, second is nil].</summary>
		internal static readonly int[,] RetCodes = new int[,] { { 2, -1 }, { 1, 0 } };

		/// <summary>The engine driver names of the local table types, indexed by TTableType.</summary>
		internal static readonly string[] TableTypeDriverNames = new string[] { BDE.szPARADOX, BDE.szPARADOX, BDE.szDBASE, BDE.szFOXPRO, BDE.szASCII };

		/// <summary>The file extensions of the local table types, indexed by TTableType.</summary>
		internal static readonly string[] Exts = new string[] { "", ".DB", ".DBF", ".DBF", ".TXT" };

		/// <summary>The engine field type of each TFieldType.</summary>
		internal static readonly ushort[] FldTypeMap = new ushort[]
		{
			BDE.fldUNKNOWN, BDE.fldZSTRING, BDE.fldINT16, BDE.fldINT32, BDE.fldUINT16, BDE.fldBOOL, BDE.fldFLOAT, BDE.fldFLOAT,
			BDE.fldBCD, BDE.fldDATE, BDE.fldTIME, BDE.fldTIMESTAMP, BDE.fldBYTES, BDE.fldVARBYTES, BDE.fldINT32, BDE.fldBLOB,
			BDE.fldBLOB, BDE.fldBLOB, BDE.fldBLOB, BDE.fldBLOB, BDE.fldBLOB, BDE.fldBLOB, BDE.fldCURSOR, BDE.fldZSTRING,
			BDE.fldZSTRING, BDE.fldINT64, BDE.fldADT, BDE.fldARRAY, BDE.fldREF, BDE.fldTABLE, BDE.fldBLOB, BDE.fldBLOB,
			BDE.fldUNKNOWN, BDE.fldUNKNOWN, BDE.fldUNKNOWN, BDE.fldZSTRING, BDE.fldTIMESTAMP, BDE.fldBCD,
		};

		/// <summary>The engine field subtype of each TFieldType.</summary>
		internal static readonly ushort[] FldSubTypeMap = new ushort[]
		{
			0, 0, 0, 0, 0, 0, 0, BDE.fldstMONEY,
			0, 0, 0, 0, 0, 0, BDE.fldstAUTOINC, BDE.fldstBINARY,
			BDE.fldstMEMO, BDE.fldstGRAPHIC, BDE.fldstFMTMEMO, BDE.fldstOLEOBJ, BDE.fldstDBSOLEOBJ, BDE.fldstTYPEDBINARY, 0, BDE.fldstFIXED,
			BDE.fldstUNICODE, 0, 0, 0, 0, 0, BDE.fldstHBINARY, BDE.fldstHMEMO,
			0, 0, 0, BDE.fldstGUID, 0, 0,
		};

		/// <summary>The field type of each engine field type (fldUNKNOWN .. fldDATETIME).</summary>
		internal static readonly TFieldType[] DataTypeMap = new TFieldType[]
		{
			TFieldType.ftUnknown, TFieldType.ftString, TFieldType.ftDate, TFieldType.ftBlob, TFieldType.ftBoolean,
			TFieldType.ftSmallint, TFieldType.ftInteger, TFieldType.ftFloat, TFieldType.ftBCD, TFieldType.ftBytes,
			TFieldType.ftTime, TFieldType.ftDateTime, TFieldType.ftWord, TFieldType.ftInteger, TFieldType.ftUnknown,
			TFieldType.ftVarBytes, TFieldType.ftUnknown, TFieldType.ftCursor, TFieldType.ftLargeint, TFieldType.ftLargeint,
			TFieldType.ftADT, TFieldType.ftArray, TFieldType.ftReference, TFieldType.ftDataSet, TFieldType.ftTimeStamp,
		};

		/// <summary>The field type of each blob subtype, from fldstMEMO (22) to fldstBFILE (36).</summary>
		internal static readonly TFieldType[] BlobTypeMap = new TFieldType[]
		{
			TFieldType.ftMemo, TFieldType.ftBlob, TFieldType.ftFmtMemo, TFieldType.ftParadoxOle, TFieldType.ftGraphic,
			TFieldType.ftDBaseOle, TFieldType.ftTypedBinary, TFieldType.ftBlob, TFieldType.ftBlob, TFieldType.ftBlob,
			TFieldType.ftBlob, TFieldType.ftOraClob, TFieldType.ftOraBlob, TFieldType.ftBlob, TFieldType.ftBlob,
		};

		static DBTables()
		{
			Sessions = new TSessionList();
			Session = new TSession(null);
			Session.SessionName = "Default";
		}

		/// <summary>The session that owns the engine (the first one created).</summary>
		public static TSession DefaultSession()
		{
			return Session;
		}

		/// <summary>Raises the engine error of a failed call; a zero status does nothing.</summary>
		public static void Check(ushort Status)
		{
			if (Status != 0)
			{
				DbiError(Status);
			}
		}

		/// <summary>Raises an EDBEngineError carrying the engine's error stack for ErrorCode.</summary>
		public static void DbiError(ushort ErrorCode)
		{
			throw new EDBEngineError(ErrorCode);
		}

		/// <summary>Like Check, but an index that is already open is not an error.</summary>
		internal static void CheckIndexOpen(ushort Status)
		{
			if (Status != 0 && Status != ErrIndexOpen)
			{
				Check(Status);
			}
		}

		/// <summary>Reports an exception raised inside an engine callback to the application.</summary>
		internal static void ApplicationHandleException(object Sender)
		{
			if (Classes.ApplicationHandleException != null)
			{
				Classes.ApplicationHandleException(Sender);
			}
		}

		/// <summary>Sets a boolean engine property; true when the engine accepted it.</summary>
		internal static bool SetBoolProp(IntPtr Handle, int Prop, bool Value)
		{
			return BDE.DbiSetProp(Handle, Prop, Value ? 1 : 0) == 0;
		}

		/// <summary>Reads an integer engine property; 0 when the engine does not have it.</summary>
		internal static int GetIntProp(IntPtr Handle, int Prop)
		{
			int value;
			ushort length;
			if (BDE.DbiGetProp(Handle, Prop, out value, (ushort)4, out length) == 0)
			{
				return value;
			}
			return 0;
		}

		/// <summary>Converts text to the OEM character set the engine uses for names and paths.</summary>
		internal static string StrToOem(string AnsiStr)
		{
			if (string.IsNullOrEmpty(AnsiStr))
			{
				return "";
			}
			StringBuilder buffer = new StringBuilder(AnsiStr.Length + 1);
			Windows.CharToOemA(AnsiStr, buffer);
			return buffer.ToString();
		}

		/// <summary>
		/// Converts text to the character set of the locale, at most MaxLen characters long. With
		/// no locale the text is only cut to length.
		/// </summary>
		public static string AnsiToNative(IntPtr Locale, string AnsiStr, int MaxLen)
		{
			string text = AnsiStr ?? "";
			if (MaxLen > 0 && text.Length > MaxLen)
			{
				text = text.Substring(0, MaxLen);
			}
			if (Locale != IntPtr.Zero && text.Length > 0)
			{
				StringBuilder native = new StringBuilder(text.Length + 1);
				LongBool dataLoss = (LongBool)0;
				BDE.DbiAnsiToNative(Locale, native, text, text.Length, ref dataLoss);
				text = native.ToString();
			}
			return text;
		}

		/// <summary>Converts text from the character set of the locale to ANSI.</summary>
		public static void NativeToAnsi(IntPtr Locale, string NativeStr, ref string AnsiStr)
		{
			string text = NativeStr ?? "";
			if (Locale != IntPtr.Zero && text.Length > 0)
			{
				StringBuilder ansi = new StringBuilder(text.Length + 1);
				LongBool dataLoss = (LongBool)0;
				BDE.DbiNativeToAnsi(Locale, ansi, text, text.Length, ref dataLoss);
				text = ansi.ToString();
			}
			AnsiStr = text;
		}

		/// <summary>Converts the first Len characters of Src to the locale's character set.</summary>
		internal static void AnsiToNativeBuf(IntPtr Locale, string Src, ref string Dest, int Len)
		{
			string text = Src ?? "";
			if (Len >= 0 && text.Length > Len)
			{
				text = text.Substring(0, Len);
			}
			Dest = AnsiToNative(Locale, text, 0);
		}

		/// <summary>Converts the first Len characters of Src from the locale's character set.</summary>
		internal static void NativeToAnsiBuf(IntPtr Locale, string Src, ref string Dest, int Len)
		{
			string text = Src ?? "";
			if (Len >= 0 && text.Length > Len)
			{
				text = text.Substring(0, Len);
			}
			NativeToAnsi(Locale, text, ref Dest);
		}

		/// <summary>
		/// Turns NAME=VALUE lines into the engine's parameter string "NAME: VALUE;NAME: VALUE",
		/// in the OEM character set.
		/// </summary>
		internal static string StringListToParams(TStrings List)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < List.Count; i++)
			{
				string line = List.get_Strings(i);
				int eq = line.IndexOf('=');
				if (eq > 0)
				{
					if (result.Length > 0)
					{
						result.Append(';');
					}
					result.Append(line.Substring(0, eq)).Append(": ").Append(line.Substring(eq + 1));
				}
			}
			return StrToOem(result.ToString());
		}

		/// <summary>The driver names the engine handles as local (standard) tables.</summary>
		internal static bool IsStandardType(string AliasType)
		{
			return string.Compare(AliasType, BDE.szPARADOX, true) == 0 || string.Compare(AliasType, BDE.szDBASE, true) == 0
				|| string.Compare(AliasType, BDE.szFOXPRO, true) == 0 || string.Compare(AliasType, BDE.szASCII, true) == 0;
		}

		/// <summary>True when the name is an existing directory (a path used as a database name).</summary>
		internal static bool IsDirectory(string DatabaseName)
		{
			if (string.IsNullOrEmpty(DatabaseName))
			{
				return false;
			}
			if (DatabaseName.IndexOf('\\') < 0 && DatabaseName.IndexOf('/') < 0 && DatabaseName.IndexOf(':') < 0)
			{
				return false;
			}
			return Directory.Exists(DatabaseName);
		}

		/// <summary>
		/// Passes the parameters of a prepared statement to the engine: each is described as a
		/// zero-terminated string of its text, in one record buffer.
		/// </summary>
		internal static void SetQueryParams(object Sender, IntPtr StmtHandle, TParams Params)
		{
			int count = Params.Count;
			if (count == 0)
			{
				return;
			}
			IntPtr locale = IntPtr.Zero;
			TDatabase database = Sender as TDatabase;
			if (database != null)
			{
				locale = database.Locale;
			}
			FLDDesc[] descs = new FLDDesc[count];
			string[] values = new string[count];
			int offset = 0;
			for (int i = 0; i < count; i++)
			{
				TParam param = Params.get_Items(i);
				values[i] = param.IsNull ? null : AnsiToNative(locale, param.AsString, 0);
				int length = values[i] == null ? 1 : values[i].Length + 1;
				descs[i].iFldNum = (ushort)(i + 1);
				descs[i].szName = param.Name;
				descs[i].iFldType = BDE.fldZSTRING;
				descs[i].iUnits1 = (short)length;
				descs[i].iOffset = (ushort)offset;
				descs[i].iLen = (ushort)length;
				descs[i].iNullOffset = (ushort)(offset + length);
				offset += length + 2;
			}
			int descSize = Marshal.SizeOf(typeof(FLDDesc));
			IntPtr descBuffer = Marshal.AllocHGlobal(descSize * count);
			IntPtr recordBuffer = Marshal.AllocHGlobal(offset);
			try
			{
				for (int i = 0; i < count; i++)
				{
					Marshal.StructureToPtr(descs[i], (IntPtr)((long)descBuffer + i * descSize), false);
					byte[] bytes = values[i] == null ? new byte[0] : Encoding.Default.GetBytes(values[i]);
					IntPtr field = (IntPtr)((long)recordBuffer + descs[i].iOffset);
					Marshal.Copy(bytes, 0, field, bytes.Length);
					Marshal.WriteByte(field, bytes.Length, 0);
					Marshal.WriteInt16(recordBuffer, descs[i].iNullOffset, (short)(values[i] == null ? 1 : 0));
				}
				Check(BDE.DbiQSetParams(StmtHandle, (ushort)count, descBuffer, recordBuffer));
			}
			finally
			{
				Marshal.FreeHGlobal(recordBuffer);
				Marshal.FreeHGlobal(descBuffer);
			}
		}

		/// <summary>
		/// Answers the engine's field-source request for a constraint: the origin table and field
		/// of the field the engine asks about, taken from the field's Origin ("TABLE.FIELD").
		/// </summary>
		internal static bool GetFieldSource(TDataSet DataSet, ref DataSources ADataSources)
		{
			TField field = DataSet.FindField(ADataSources.szSourceFldName);
			if (field == null || string.IsNullOrEmpty(field.Origin))
			{
				return false;
			}
			string origin = field.Origin;
			int dot = origin.LastIndexOf('.');
			if (dot < 0)
			{
				return false;
			}
			ADataSources.szTblName = origin.Substring(0, dot).Trim('"');
			ADataSources.szSourceFldName = origin.Substring(dot + 1).Trim('"');
			ADataSources.iFldNum = (ushort)field.FieldNo;
			ADataSources.bExpression = false;
			return true;
		}

		/// <summary>Stops the SQL wait-cursor timer and restores the default cursor.</summary>
		internal static void FreeTimer(bool ForceKill)
		{
			if (Timer != null && Timer.TimerID != 0 && (ForceKill || unchecked(Windows.GetTickCount() - StartTime) > SQLDelay))
			{
				Windows.KillTimer(0, Timer.TimerID);
				Timer.TimerID = 0;
				if (Db.DBScreen != null)
				{
					Db.DBScreen.SetCursor(TDBScreenCursor.dcrDefault);
				}
			}
		}

		private static void TimerCallBack(uint hWnd, uint Message, uint TimerID, uint SysTime)
		{
			FreeTimer(false);
		}

		/// <summary>The engine tells a library that it is being detached: the sessions let go of their handles.</summary>
		private static CBRType DLLDetachCallBack(CBType ecbType, int iClientData, IntPtr CbInfo)
		{
			if (Session != null && Session.FHandle != null)
			{
				Session.FHandle.FDLLDetach = true;
			}
			return CBRType.cbrUSEDEF;
		}
	}
}
