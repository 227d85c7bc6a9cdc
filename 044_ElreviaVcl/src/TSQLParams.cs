namespace Elrevia.Vcl {
	using System;
	using System.Text;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// The parameters written in a dbExpress statement. Parse turns each :Name (or '?') into a
	/// '?' marker, makes a parameter for it and notes the field it stands for: the field it is
	/// compared with, or for an INSERT the column in the same place of the column list. An INSERT
	/// without a column list binds its values to the table's fields by position (BindAllFields).
	/// </summary>
	public class TSQLParams : TParams {
		internal TStrings FFieldName;
		internal bool FBindAllFields;
		private readonly TDataSet FOwner;

		public TSQLParams(TDataSet Owner) : base(Owner) {
			FOwner = Owner;
			FFieldName = new TStringList();
		}

		public bool BindAllFields {
			get { return FBindAllFields; }
		}

		public string GetFieldName(int Index) {
			return FFieldName.get_Strings(Index);
		}

		/// <summary>Rewrites SQL with '?' markers and returns the table the statement works on.</summary>
		public string Parse(ref string SQL, bool DoCreate) {
			string text = SQL ?? "";
			FFieldName.Clear();
			FBindAllFields = false;
			string firstWord = FirstWord(text);
			bool isInsert = string.Compare(firstWord, "insert", true) == 0;
			StringBuilder result = new StringBuilder();
			int paramIndex = 0;
			int i = 0;
			char quote = '\0';
			while (i < text.Length) {
				char c = text[i];
				if (quote != '\0') {
					result.Append(c);
					if (c == quote) {
						quote = '\0';
					}
					i++;
					continue;
				}
				if (c == '\'' || c == '"') {
					quote = c;
					result.Append(c);
					i++;
					continue;
				}
				bool named = c == ':' && i + 1 < text.Length && (char.IsLetterOrDigit(text[i + 1]) || text[i + 1] == '_');
				if (c == ':' && i + 1 < text.Length && text[i + 1] == ':') {
					result.Append("::");
					i += 2;
					continue;
				}
				if (named || c == '?') {
					string name;
					int start = i + 1;
					i++;
					if (named) {
						while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) {
							i++;
						}
						name = text.Substring(start, i - start);
					}
					else {
						name = "";
					}
					if (!isInsert) {
						FFieldName.Add(ComparedField(result.ToString()));
					}
					if (DoCreate) {
						if (name == "") {
							name = "Param" + (paramIndex + 1);
						}
						CreateParam(TFieldType.ftUnknown, name, TParamType.ptInput);
					}
					paramIndex++;
					result.Append('?');
					continue;
				}
				result.Append(c);
				i++;
			}
			string tableName;
			if (isInsert) {
				tableName = InsertTarget(text, FFieldName, out FBindAllFields);
			}
			else if (string.Compare(firstWord, "update", true) == 0) {
				tableName = WordAfter(text, "update");
			}
			else if (string.Compare(firstWord, "delete", true) == 0) {
				tableName = WordAfter(text, "from");
			}
			else {
				tableName = DBCommon.GetTableNameFromSQL(text);
			}
			SQL = result.ToString();
			return tableName;
		}

		private static string FirstWord(string Text) {
			int i = 0;
			while (i < Text.Length && char.IsWhiteSpace(Text[i])) {
				i++;
			}
			int start = i;
			while (i < Text.Length && char.IsLetter(Text[i])) {
				i++;
			}
			return Text.Substring(start, i - start);
		}

		/// <summary>The name before the comparison that precedes a marker ("a.b = " gives "b").</summary>
		private static string ComparedField(string Before) {
			int i = Before.Length - 1;
			while (i >= 0 && (char.IsWhiteSpace(Before[i]) || "=<>!".IndexOf(Before[i]) >= 0)) {
				i--;
			}
			if (i >= 4 && string.Compare(Before.Substring(i - 3, 4), "like", true) == 0) {
				i -= 4;
				while (i >= 0 && char.IsWhiteSpace(Before[i])) {
					i--;
				}
			}
			int end = i + 1;
			while (i >= 0 && (char.IsLetterOrDigit(Before[i]) || Before[i] == '_' || Before[i] == '.' || Before[i] == '"')) {
				i--;
			}
			string name = Before.Substring(i + 1, end - i - 1).Replace("\"", "");
			int dot = name.LastIndexOf('.');
			return dot >= 0 ? name.Substring(dot + 1) : name;
		}

		private static string WordAfter(string Text, string Keyword) {
			int at = Text.IndexOf(Keyword, StringComparison.OrdinalIgnoreCase);
			if (at < 0) {
				return "";
			}
			int i = at + Keyword.Length;
			while (i < Text.Length && char.IsWhiteSpace(Text[i])) {
				i++;
			}
			int start = i;
			while (i < Text.Length && !char.IsWhiteSpace(Text[i]) && Text[i] != '(') {
				i++;
			}
			return Text.Substring(start, i - start).Trim('"');
		}

		/// <summary>The table of an INSERT and its column list; no list means binding by position.</summary>
		private static string InsertTarget(string Text, TStrings Fields, out bool BindAll) {
			string table = WordAfter(Text, "into");
			int into = Text.IndexOf("into", StringComparison.OrdinalIgnoreCase);
			int values = Text.IndexOf("values", StringComparison.OrdinalIgnoreCase);
			int open = into < 0 ? -1 : Text.IndexOf('(', into);
			BindAll = open < 0 || (values >= 0 && open > values);
			if (!BindAll) {
				int close = Text.IndexOf(')', open);
				string list = Text.Substring(open + 1, (close < 0 ? Text.Length : close) - open - 1);
				foreach (string column in list.Split(',')) {
					Fields.Add(column.Trim().Trim('"'));
				}
			}
			return table;
		}

		public new void Free() {
			FFieldName.Free();
			base.Free();
		}
	}
}
