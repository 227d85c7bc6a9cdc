namespace Elrevia.Vcl {
	using System;
	using System.Collections.Generic;
	using Elrevia.Vcl.Units;

	public partial class TCustomSQLDataSet {
		// The index kinds the driver's index metadata reports, as bits of INDEX_TYPE.
		private const int IndexUnique = 2;
		private const int IndexPrimaryKey = 4;

		/// <summary>
		/// Loads the index definitions of the dataset's table from the driver's index metadata
		/// (one row per index column: INDEX_NAME, COLUMN_NAME, COLUMN_POSITION, INDEX_TYPE and
		/// SORT_ORDER). With IndexName only that index is kept. A dataset over several tables, or
		/// with no connection, has none.
		/// </summary>
		internal static void AddIndexDefs(TCustomSQLDataSet SourceDS, string IndexName) {
			SourceDS.FIndexDefs.Clear();
			SourceDS.FIndexDefsLoaded = true;
			string tableName = SourceDS.PSGetTableName();
			if (SourceDS.FSQLConnection == null || string.IsNullOrEmpty(tableName)) {
				return;
			}
			TSQLDataSet reader = new TSQLDataSet(null);
			try {
				reader.SQLConnection = SourceDS.FSQLConnection;
				reader.FSchemaInfo.FType = TSchemaType.stIndexes;
				reader.FSchemaInfo.ObjectName = tableName;
				reader.FSchemaInfo.Pattern = "";
				reader.FSchemaInfo.PackageName = "";
				reader.FSchemaName = SourceDS.FSchemaName;
				reader.Active = true;
				List<string> names = new List<string>();
				Dictionary<string, SortedList<int, string>> columns = new Dictionary<string, SortedList<int, string>>(StringComparer.OrdinalIgnoreCase);
				Dictionary<string, List<string>> descending = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
				Dictionary<string, int> kinds = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
				while (!reader.Eof) {
					string name = reader.FieldByName("INDEX_NAME").AsString;
					if (string.IsNullOrEmpty(IndexName) || string.Compare(name, IndexName, true) == 0) {
						if (!columns.ContainsKey(name)) {
							names.Add(name);
							columns[name] = new SortedList<int, string>();
							descending[name] = new List<string>();
							kinds[name] = reader.FieldByName("INDEX_TYPE").AsInteger;
						}
						string column = reader.FieldByName("COLUMN_NAME").AsString;
						int position = reader.FieldByName("COLUMN_POSITION").AsInteger;
						while (columns[name].ContainsKey(position)) {
							position++;
						}
						columns[name].Add(position, column);
						if (string.Compare(reader.FieldByName("SORT_ORDER").AsString, "D", true) == 0) {
							descending[name].Add(column);
						}
					}
					reader.Next();
				}
				foreach (string name in names) {
					int options = 0;
					if ((kinds[name] & IndexPrimaryKey) != 0) {
						options |= 1 << (int)TIndexOption.ixPrimary;
					}
					if ((kinds[name] & (IndexUnique | IndexPrimaryKey)) != 0) {
						options |= 1 << (int)TIndexOption.ixUnique;
					}
					if (descending[name].Count > 0 && descending[name].Count == columns[name].Count) {
						options |= 1 << (int)TIndexOption.ixDescending;
					}
					SourceDS.FIndexDefs.Add(name, string.Join(";", columns[name].Values), (TIndexOptions)options);
				}
			}
			finally {
				reader.Free();
			}
		}

		/// <summary>
		/// Whether a field value matches a searched value. Text (CheckString) honours the case and
		/// partial-key options; other values match when equal. Null matches only null.
		/// </summary>
		private static bool ValueMatches(object FieldValue, object Value, bool CheckString, bool CaseInsensitive, bool PartialLength) {
			bool fieldNull = FieldValue == null || FieldValue is DBNull;
			bool valueNull = Value == null || Value is DBNull;
			if (fieldNull || valueNull) {
				return fieldNull && valueNull;
			}
			if (CheckString) {
				string text = Convert.ToString(FieldValue);
				string searched = Convert.ToString(Value);
				StringComparison comparison = CaseInsensitive ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
				if (PartialLength) {
					return text.StartsWith(searched, comparison);
				}
				return string.Equals(text, searched, comparison);
			}
			if (FieldValue.Equals(Value)) {
				return true;
			}
			if (FieldValue is IConvertible && Value is IConvertible && !(FieldValue is string) && !(Value is string)) {
				try {
					return Convert.ToDecimal(FieldValue) == Convert.ToDecimal(Value);
				}
				catch (Exception) {
					return false;
				}
			}
			return string.Equals(Convert.ToString(FieldValue), Convert.ToString(Value));
		}
	}
}
