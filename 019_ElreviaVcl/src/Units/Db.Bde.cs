using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

// Db/DBCommon/DBConsts unit members that the BDE and dbExpress datasets call and the Db unit
// (045) does not hold yet. They join 045's unit classes as partial parts.
namespace Elrevia.Vcl
{
	/// <summary>The cursors a data-access unit asks the screen to show.</summary>
	public enum TDBScreenCursor { dcrDefault, dcrHourGlass, dcrSQLWait, dcrOther }

	/// <summary>The screen as the data-access units see it: the busy cursor.</summary>
	public interface IDBScreen
	{
		TDBScreenCursor GetCursor();
		void SetCursor(TDBScreenCursor Cursor);
	}

	/// <summary>A session whose password list a password dialog fills.</summary>
	public interface IDBSession
	{
		void AddPassword(string Password);
		void RemovePassword(string Password);
		void RemoveAllPasswords();
	}

	/// <summary>Asks for a password for the session; true when one was given.</summary>
	public delegate bool TPasswordDialogFunc(IDBSession Session);

	/// <summary>One field attribute; a TFieldAttributes value holds attribute n as bit 1 &lt;&lt; n.</summary>
	public enum TFieldAttribute { faHiddenCol, faReadonly, faRequired, faLink, faUnNamed, faFixed }

	/// <summary>One locate option; a TLocateOptions value holds option n as bit 1 &lt;&lt; n.</summary>
	public enum TLocateOption { loCaseInsensitive, loPartialKey }

	/// <summary>The kinds of cached records a dataset shows.</summary>
	[Flags]
	public enum TUpdateRecordTypes : byte { rtModified = 1, rtInserted = 2, rtDeleted = 4, rtUnmodified = 8 }

	/// <summary>The kinds of words NextSQLToken reads from SQL text.</summary>
	public enum TSQLToken
	{
		stUnknown, stTableName, stFieldName, stAscending, stDescending, stSelect, stFrom, stWhere, stGroupBy, stHaving,
		stUnion, stPlan, stOrderBy, stForUpdate, stEnd, stPredicate, stValue, stIsNull, stIsNotNull, stLike, stAnd, stOr,
		stNumber, stAllFields, stComment, stDistinct,
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Db
	{
		/// <summary>
		/// The screen a user interface assigns; until one does, a screen that only keeps the
		/// cursor the data-access units asked for.
		/// </summary>
		public static IDBScreen DBScreen = new TCursorOnlyScreen();

		/// <summary>The screen of a program without a user interface: it keeps the cursor and shows nothing.</summary>
		private sealed class TCursorOnlyScreen : IDBScreen
		{
			private TDBScreenCursor FCursor = TDBScreenCursor.dcrDefault;

			public TDBScreenCursor GetCursor()
			{
				return FCursor;
			}

			public void SetCursor(TDBScreenCursor Cursor)
			{
				FCursor = Cursor;
			}
		}

		/// <summary>The password dialog a user interface assigns; null when there is none.</summary>
		public static TPasswordDialogFunc PasswordDialog;

		/// <summary>True when the first Size bytes of both buffers are the same.</summary>
		public static bool BuffersEqual(IntPtr Buf1, IntPtr Buf2, int Size)
		{
			for (int i = 0; i < Size; i++)
			{
				if (Marshal.ReadByte(Buf1, i) != Marshal.ReadByte(Buf2, i))
				{
					return false;
				}
			}
			return true;
		}
	}

	public sealed partial class DBConsts
	{
		[TResourceKeyString]
		public const string SNotEditing = "Elrevia.Vcl.DBConsts:SNotEditing";
		[TResourceKeyString]
		public const string SIndexFieldMissing = "Elrevia.Vcl.DBConsts:SIndexFieldMissing";
		[TResourceKeyString]
		public const string SNoFieldIndexes = "Elrevia.Vcl.DBConsts:SNoFieldIndexes";
		[TResourceKeyString]
		public const string SFieldReadOnly = "Elrevia.Vcl.DBConsts:SFieldReadOnly";
		[TResourceKeyString]
		public const string SCircularDataLink = "Elrevia.Vcl.DBConsts:SCircularDataLink";
		[TResourceKeyString]
		public const string SFieldIndexError = "Elrevia.Vcl.DBConsts:SFieldIndexError";
		[TResourceKeyString]
		public const string SNotIndexField = "Elrevia.Vcl.DBConsts:SNotIndexField";
		[TResourceKeyString]
		public const string SExprEmpty = "Elrevia.Vcl.DBConsts:SExprEmpty";
		[TResourceKeyString]
		public const string SExprExpected = "Elrevia.Vcl.DBConsts:SExprExpected";
	}

	public sealed partial class DBCommon
	{
		public static void CopyBuffer(IntPtr Source, IntPtr Dest, uint Length)
		{
			CopyBuffer(Source, Dest, (int)Length);
		}

		public static void CopyBuffer(IntPtr Source, IntPtr Dest, int Length)
		{
			if (Length <= 0)
			{
				return;
			}
			byte[] bytes = new byte[Length];
			Marshal.Copy(Source, bytes, 0, Length);
			Marshal.Copy(bytes, 0, Dest, Length);
		}

		public static void InitializeBuffer(IntPtr Buffer, int Size, byte InitValue)
		{
			for (int i = 0; i < Size; i++)
			{
				Marshal.WriteByte(Buffer, i, InitValue);
			}
		}

		private static readonly Dictionary<string, TSQLToken> Keywords = new Dictionary<string, TSQLToken>(StringComparer.OrdinalIgnoreCase)
		{
			{ "select", TSQLToken.stSelect }, { "from", TSQLToken.stFrom }, { "where", TSQLToken.stWhere },
			{ "group", TSQLToken.stGroupBy }, { "having", TSQLToken.stHaving }, { "union", TSQLToken.stUnion },
			{ "plan", TSQLToken.stPlan }, { "order", TSQLToken.stOrderBy }, { "for", TSQLToken.stForUpdate },
			{ "and", TSQLToken.stAnd }, { "or", TSQLToken.stOr }, { "like", TSQLToken.stLike },
			{ "asc", TSQLToken.stAscending }, { "ascending", TSQLToken.stAscending }, { "desc", TSQLToken.stDescending },
			{ "descending", TSQLToken.stDescending }, { "distinct", TSQLToken.stDistinct },
		};

		/// <summary>
		/// Reads the next word of SQL from the 1-based Pos and moves Pos past it. Keywords give
		/// their kind ("group by", "order by", "for update" and "is [not] null" are read as one);
		/// other words are table names inside FROM and field names elsewhere; quoted text and
		/// parameters are values; numbers are numbers; comments are comments. stEnd at the end.
		/// </summary>
		public static TSQLToken NextSQLToken(string SQL, ref int Pos, out string Token, TSQLToken CurSection)
		{
			Token = "";
			string text = SQL ?? "";
			int i = Pos - 1;
			while (i < text.Length && (char.IsWhiteSpace(text[i]) || text[i] == ','))
			{
				i++;
			}
			if (i >= text.Length)
			{
				Pos = i + 1;
				return TSQLToken.stEnd;
			}
			char c = text[i];
			int start = i;
			TSQLToken result;
			if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
			{
				int close = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
				i = close < 0 ? text.Length : close + 2;
				result = TSQLToken.stComment;
			}
			else if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
			{
				int close = text.IndexOf('\n', i);
				i = close < 0 ? text.Length : close + 1;
				result = TSQLToken.stComment;
			}
			else if (c == '\'' || c == '"' || c == '[' || c == '`')
			{
				char quote = c == '[' ? ']' : c;
				i++;
				while (i < text.Length && text[i] != quote)
				{
					i++;
				}
				i = Math.Min(i + 1, text.Length);
				result = c == '\'' ? TSQLToken.stValue : (CurSection == TSQLToken.stFrom ? TSQLToken.stTableName : TSQLToken.stFieldName);
				Token = text.Substring(start + 1, Math.Max(0, i - start - 2));
				Pos = i + 1;
				return result;
			}
			else if (c == ':' || c == '?')
			{
				i++;
				while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
				{
					i++;
				}
				result = TSQLToken.stValue;
			}
			else if (char.IsDigit(c))
			{
				while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
				{
					i++;
				}
				result = TSQLToken.stNumber;
			}
			else if (c == '*')
			{
				i++;
				result = TSQLToken.stAllFields;
			}
			else if (char.IsLetter(c) || c == '_')
			{
				while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.' || text[i] == '$'))
				{
					i++;
				}
				string word = text.Substring(start, i - start);
				if (!Keywords.TryGetValue(word, out result))
				{
					if (string.Compare(word, "is", true) == 0)
					{
						int save = i;
						string next;
						TSQLToken follow = NextWord(text, ref i, out next);
						if (follow == TSQLToken.stUnknown && string.Compare(next, "not", true) == 0)
						{
							NextWord(text, ref i, out next);
							result = TSQLToken.stIsNotNull;
						}
						else
						{
							result = TSQLToken.stIsNull;
						}
						if (string.Compare(next, "null", true) != 0)
						{
							i = save;
							result = TSQLToken.stPredicate;
						}
					}
					else
					{
						result = CurSection == TSQLToken.stFrom ? TSQLToken.stTableName : TSQLToken.stFieldName;
					}
				}
				else if (result == TSQLToken.stGroupBy || result == TSQLToken.stOrderBy || result == TSQLToken.stForUpdate)
				{
					int save = i;
					string next;
					NextWord(text, ref i, out next);
					string expected = result == TSQLToken.stForUpdate ? "update" : "by";
					if (string.Compare(next, expected, true) != 0)
					{
						i = save;
						result = CurSection == TSQLToken.stFrom ? TSQLToken.stTableName : TSQLToken.stFieldName;
					}
				}
			}
			else
			{
				i++;
				result = TSQLToken.stPredicate;
			}
			Token = text.Substring(start, i - start).Trim();
			Pos = i + 1;
			return result;
		}

		private static TSQLToken NextWord(string Text, ref int Index, out string Word)
		{
			while (Index < Text.Length && char.IsWhiteSpace(Text[Index]))
			{
				Index++;
			}
			int start = Index;
			while (Index < Text.Length && (char.IsLetterOrDigit(Text[Index]) || Text[Index] == '_'))
			{
				Index++;
			}
			Word = Text.Substring(start, Index - start);
			return TSQLToken.stUnknown;
		}

		/// <summary>The table names of the FROM clause of a query.</summary>
		private static List<string> FromTables(string SQL, out bool Joined)
		{
			List<string> tables = new List<string>();
			Joined = false;
			int pos = 1;
			string token;
			TSQLToken section = TSQLToken.stUnknown;
			TSQLToken current;
			bool expectTable = false;
			do
			{
				current = NextSQLToken(SQL, ref pos, out token, section);
				if (current == TSQLToken.stFrom)
				{
					section = TSQLToken.stFrom;
					expectTable = true;
				}
				else if (section == TSQLToken.stFrom)
				{
					if (current == TSQLToken.stTableName)
					{
						if (string.Compare(token, "join", true) == 0)
						{
							Joined = true;
							expectTable = true;
						}
						else if (expectTable)
						{
							tables.Add(token);
							expectTable = false;
						}
					}
					else if (current == TSQLToken.stWhere || current == TSQLToken.stGroupBy || current == TSQLToken.stHaving
						|| current == TSQLToken.stOrderBy || current == TSQLToken.stUnion || current == TSQLToken.stPlan
						|| current == TSQLToken.stForUpdate || current == TSQLToken.stSelect)
					{
						break;
					}
				}
			}
			while (current != TSQLToken.stEnd);
			// The reader skips commas, so a table list shows as a comma in the FROM text.
			int from = IndexOfWord(SQL, "from");
			if (from >= 0)
			{
				int end = SQL.Length;
				foreach (string word in new string[] { "where", "group", "having", "order", "union", "plan" })
				{
					int at = IndexOfWord(SQL, word, from + 4);
					if (at >= 0 && at < end)
					{
						end = at;
					}
				}
				string fromText = SQL.Substring(from + 4, end - from - 4);
				if (fromText.IndexOf(',') >= 0)
				{
					Joined = true;
				}
			}
			return tables;
		}

		private static int IndexOfWord(string Text, string Word, int Start = 0)
		{
			int at = Start;
			while (true)
			{
				at = Text.IndexOf(Word, at, StringComparison.OrdinalIgnoreCase);
				if (at < 0)
				{
					return -1;
				}
				bool before = at == 0 || !char.IsLetterOrDigit(Text[at - 1]);
				bool after = at + Word.Length >= Text.Length || !char.IsLetterOrDigit(Text[at + Word.Length]);
				if (before && after)
				{
					return at;
				}
				at += Word.Length;
			}
		}

		/// <summary>The one table a query reads from; empty when it reads from several or none.</summary>
		public static string GetTableNameFromSQL(string SQL)
		{
			bool joined;
			List<string> tables = FromTables(SQL ?? "", out joined);
			if (joined || tables.Count != 1)
			{
				return "";
			}
			return tables[0];
		}

		/// <summary>True when the query reads from more than one table (a join or a table list).</summary>
		public static bool IsMultiTableQuery(string SQL)
		{
			bool joined;
			List<string> tables = FromTables(SQL ?? "", out joined);
			return joined || tables.Count > 1;
		}

		/// <summary>
		/// The index a query's ORDER BY describes: its fields (';'-separated) and, for the fields
		/// ordered descending, DescFields; null when the query has no ORDER BY.
		/// </summary>
		public static TIndexDef GetIndexForOrderBy(string SQL, TDataSet DataSet)
		{
			int pos = 1;
			string token;
			TSQLToken current;
			TSQLToken section = TSQLToken.stUnknown;
			StringBuilder fields = new StringBuilder();
			StringBuilder descFields = new StringBuilder();
			string lastField = null;
			do
			{
				current = NextSQLToken(SQL, ref pos, out token, section);
				if (current == TSQLToken.stOrderBy)
				{
					section = TSQLToken.stOrderBy;
				}
				else if (section == TSQLToken.stOrderBy)
				{
					if (current == TSQLToken.stFieldName)
					{
						int dot = token.LastIndexOf('.');
						lastField = dot >= 0 ? token.Substring(dot + 1) : token;
						if (fields.Length > 0)
						{
							fields.Append(';');
						}
						fields.Append(lastField);
					}
					else if (current == TSQLToken.stDescending && lastField != null)
					{
						if (descFields.Length > 0)
						{
							descFields.Append(';');
						}
						descFields.Append(lastField);
					}
					else if (current == TSQLToken.stUnion || current == TSQLToken.stPlan || current == TSQLToken.stForUpdate)
					{
						break;
					}
				}
			}
			while (current != TSQLToken.stEnd);
			if (fields.Length == 0)
			{
				return null;
			}
			TIndexDef result = new TIndexDef(null, "", fields.ToString(), 0);
			result.DescFields = descFields.ToString();
			return result;
		}

		/// <summary>
		/// Adds to a detail query the condition that ties it to its master's parameters: each
		/// parameter names a field that must equal it. The condition joins an existing WHERE with
		/// AND, or becomes the WHERE clause, ahead of GROUP BY, HAVING, ORDER BY, UNION, PLAN and
		/// FOR UPDATE. Native SQL takes '?' markers, otherwise ':Name' parameters.
		/// </summary>
		public static string AddParamSQLForDetail(TParams Params, string SQL, bool Native, string QuoteChar)
		{
			if (Params == null || Params.Count == 0)
			{
				return SQL;
			}
			string quote = QuoteChar ?? "";
			StringBuilder condition = new StringBuilder();
			for (int i = 0; i < Params.Count; i++)
			{
				TParam param = Params.get_Items(i);
				if (condition.Length > 0)
				{
					condition.Append(" and ");
				}
				condition.Append(quote).Append(param.Name).Append(quote).Append(" = ").Append(Native ? "?" : ":" + param.Name);
			}
			string text = SQL ?? "";
			int insertAt = text.Length;
			foreach (string word in new string[] { "group", "having", "order", "union", "plan", "for" })
			{
				int at = IndexOfWord(text, word, 0);
				if (at >= 0 && at < insertAt)
				{
					insertAt = at;
				}
			}
			string head = text.Substring(0, insertAt).TrimEnd();
			string tail = text.Substring(insertAt);
			string clause = IndexOfWord(head, "where") >= 0 ? " and (" + condition + ")" : " where " + condition;
			return head + clause + (tail.Length > 0 ? " " + tail : "");
		}
	}
}
