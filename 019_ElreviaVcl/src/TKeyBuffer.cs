using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The header in front of the record image of a key buffer: byte 0 the modified flag, byte 1
	/// the exclusive flag, the Int32 at offset 2 the number of key fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TKeyBuffer
	{
		public byte Modified;
		public byte Exclusive;
		public int FieldCount;
	}

	/// <summary>
	/// The record information behind each record buffer's data: the record number, byte 4 the
	/// update status and byte 5 the bookmark flag.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TRecInfo
	{
		public int RecordNumber;
		public byte UpdateStatus;
		public byte BookmarkFlag;
	}

	/// <summary>A prepared statement that a database keeps for reuse, with the hash of its SQL text.</summary>
	public class StatementCacheEntry
	{
		public int HashCode;
		public IntPtr StmtHandle;
		public string SQLText;

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
	}
}
