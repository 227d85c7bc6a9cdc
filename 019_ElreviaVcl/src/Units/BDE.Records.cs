using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

// The engine's record structures, declared with the members their callers use; the engine fills
// or reads them through the idapi32 calls in BDE.cs. Names are fixed character arrays of
// DBIMAXNAMELEN + 1 (32) characters, paths of DBIMAXPATHLEN + 1 (261).
namespace Elrevia.Vcl
{
	/// <summary>A field description.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct FLDDesc
	{
		public ushort iFldNum;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szName;
		public ushort iFldType;
		public ushort iSubType;
		public short iUnits1;
		public short iUnits2;
		public ushort iOffset;
		public ushort iLen;
		public ushort iNullOffset;
		public FLDVchk efldvVchk;
		public FLDRights efldrRights;
		public WordBool bCalcField;

		/// <summary>Gives a new record its initial (empty) state.</summary>
		public void __Initialize__()
		{
			this = default(FLDDesc);
			this.szName = "";
		}

		/// <summary>Readies a copied record for use: the name is never null afterwards.</summary>
		public void EnsureName()
		{
			if (this.szName == null)
			{
				this.szName = "";
			}
		}

		/// <summary>The same preparation as EnsureName, under the name the dbExpress code uses.</summary>
		public void Prepare()
		{
			this.EnsureName();
		}
	}

	/// <summary>An index description.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct IDXDesc
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string szName;
		public ushort iIndexId;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szTagName;
		public WordBool bPrimary;
		public WordBool bUnique;
		public WordBool bDescending;
		public WordBool bMaintained;
		public WordBool bExpIdx;
		public ushort iFldsInKey;
		public ushort iKeyLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public ushort[] aiKeyFld;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 221)]
		public string szKeyExp;
		public WordBool bCaseInsensitive;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public ushort[] abDescending;

		/// <summary>Allocates the key-field arrays (DBIMAXFLDSINKEY entries each).</summary>
		public void __Initialize__()
		{
			this = default(IDXDesc);
			this.szName = "";
			this.szTagName = "";
			this.szKeyExp = "";
			this.aiKeyFld = new ushort[16];
			this.abDescending = new ushort[16];
		}
	}

	/// <summary>The properties of an open cursor.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CURProps
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string szName;
		public ushort iFields;
		public ushort iRecBufSize;
		public ushort iBookMarkSize;
		public ushort iIndexes;
		public ushort iValChecks;
		public ushort iSeqNums;
		public DBIOpenMode eOpenMode;
		public WordBool bTempTable;

		public void __Initialize__()
		{
			this = default(CURProps);
			this.szName = "";
		}
	}

	/// <summary>A validity check of a field.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct VCHKDesc
	{
		public ushort iFldNum;
		public WordBool bRequired;
		public WordBool bHasDefVal;

		public void __Initialize__()
		{
			this = default(VCHKDesc);
		}
	}

	/// <summary>The properties of the record just read.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RECProps
	{
		public int iSeqNum;
		public int iPhyRecNum;
		public ushort iRecStatus;
	}

	/// <summary>An attribute of an object field.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ObjAttrDesc
	{
		public ushort iFldNum;
		public IntPtr pszAttributeName;
	}

	/// <summary>The type name of an object field.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct ObjTypeDesc
	{
		public ushort iFldNum;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szTypeName;
	}

	/// <summary>The buffers the engine passes to the delayed-update callback.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DELAYUPDCbDesc
	{
		public ushort iErrCode;
		public DelayUpdErrOpType eDelayUpdOpType;
		public ushort iRecBufSize;
		public IntPtr pNewRecBuf;
		public IntPtr pOldRecBuf;
	}

	/// <summary>The environment the engine is started with.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DBIEnv
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szLang;
	}

	/// <summary>A database (alias) description.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DBDesc
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szDbType;
	}

	/// <summary>The state of a transaction.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XInfo
	{
		public eXState exState;
	}

	/// <summary>A table list entry.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct TBLBaseDesc
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string szName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
		public string szExt;
	}

	/// <summary>A stored procedure list entry.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct SPDesc
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
		public string szName;
	}

	/// <summary>The session's settings.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct SESInfo
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string szPrivDir;
	}

	/// <summary>The description of a table to create: fields, indexes, checks and options.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CRTblDesc
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string szTblName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szTblType;
		public ushort iFldCount;
		public IntPtr pfldDesc;
		public ushort iIdxCount;
		public IntPtr pidxDesc;
		public ushort iValChkCount;
		public IntPtr pvchkDesc;
		public ushort iOptParams;
		public IntPtr pfldOptParams;
		public IntPtr pOptData;
	}

	/// <summary>A configuration node and its value.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CFGDesc
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szNodeName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string szValue;
	}

	/// <summary>The origin and constraints of a field, as the constraint layer asks for them.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DataSources
	{
		public ushort iNumElem;
		public ushort iFldNum;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string szTblName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szSourceFldName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szUserName;
		[MarshalAs(UnmanagedType.I1)]
		public bool bExpression;
		[MarshalAs(UnmanagedType.I1)]
		public bool bRequired;
		[MarshalAs(UnmanagedType.LPStr)]
		public string szSQLExprImport;
		[MarshalAs(UnmanagedType.LPStr)]
		public string szSQLExprCustom;
		[MarshalAs(UnmanagedType.LPStr)]
		public string szErrStrImport;
		[MarshalAs(UnmanagedType.LPStr)]
		public string szErrStrCustom;
	}

	/// <summary>The database login request the engine passes to the login callback.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct TCBDBLogin
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szDbName;
		public IntPtr hDb;
		public LongBool bCallbackToClose;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szPassword;
	}

	/// <summary>A trace message of the SQL trace callback.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct SQLTRACEDesc
	{
		public ushort eTraceCat;
		public ushort uTotalMsgLen;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
		public string pszTrace;
	}

	/// <summary>A security (password) description; none of its members is used here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SECDesc
	{
	}

	/// <summary>A referential integrity description; none of its members is used here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RINTDesc
	{
	}

	/// <summary>The header of a filter expression blob; none of its members is used here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct CANExpr
	{
	}

	/// <summary>A blob parameter description; none of its members is used here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct BLOBParamDesc
	{
	}

	/// <summary>An OS blob object; none of its members is used here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TOSBLObj
	{
	}

	/// <summary>A batch-move table description; none of its members is used here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct BATTblDesc
	{
	}

	/// <summary>A server column description; none of its members is used here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ServerColDesc
	{
	}

	/// <summary>
	/// A stored procedure parameter as the dbExpress code keeps it in its parameter lists (a
	/// class, kept by reference in TList).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public class SPParamDesc
	{
		public ushort iParamNum;
		public string szName;
		public TParamType iArgType;
		public TFieldType iDataType;
		public short iUnits1;
		public short iUnits2;
		public uint iLen;

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
