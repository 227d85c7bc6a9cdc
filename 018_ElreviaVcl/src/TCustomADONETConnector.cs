/*
 * Presents an ADO.NET DataTable as a record-buffer dataset, moving through rows in the order of
 * the table's DefaultView. Each record buffer maps to an FRecordCache entry that holds the stored
 * DataRow, a scratch FieldBuffer row for edits and inserts, the record's position in the view, and
 * calculated values. ViewChanged keeps those positions and FCursorPos aligned whenever the view
 * adds, deletes or moves items. Sort, IndexFieldNames and the FIndexFields list mirror one
 * another, and a change to any of them clears the cached text of the others. Filtering and
 * master/detail links become DefaultView.RowFilter expressions. ApplyUpdates runs error handlers
 * and then hands the table to a DbDataAdapter. OpenCursor creates a table when none is set,
 * InternalOpen attaches ViewChanged and InternalClose detaches it.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ADONETDb")]
	public partial class TCustomADONETConnector : TCustomConnector
	{
		// Methods


		internal void AddFieldToList(StringBuilder SB, string Field)
		{
			// Appends one name to a semicolon-separated list, with a separator only when the
			// builder already has text. The column name is passed through FieldNameForColumnName
			// with its one-based column ordinal, so the list uses the dataset's field name rather
			// than the raw column name.
			if (SB.Length > 0)
			{
				SB.Append(';');
			}
			SB.Append(this.FieldNameForColumnName(Field, this.DataTable.Columns.IndexOf(Field) + 1));
		}

		/// <summary>
		/// Builds a semicolon-separated field list for the given columns, using each column's
		/// Ordinal + 1 to find the matching dataset field. A null or empty array gives "". For
		/// example, columns "Id" at ordinal 0 and "Name" at ordinal 1, whose fields kept their
		/// names, give "Id;Name".
		/// </summary>
		internal string FieldListForColumns(params DataColumn[] Cols)
		{
			if (((object)(Cols) == null ? 0 : Cols.Length) == 0)
			{
				return "";
			}
			StringBuilder SB = new StringBuilder();
			{
				var Last = (((object)(Cols) == null ? 0 : Cols.Length) - 1);
				for (var Idx = 0; Idx <= Last; Idx++)
				{
					SB.Append(this.FieldNameForColumnName(Cols[Idx].ColumnName, Cols[Idx].Ordinal + 1));
					if (Idx < (((object)(Cols) == null ? 0 : Cols.Length) - 1))
					{
						SB.Append(';');
					}
				}
			}
			return SB.ToString();
		}

		/// <summary>
		/// Finds the field name given to a column, which can carry a suffix when the column name
		/// was blank or duplicated. It uses the same candidate sequence as AddFieldDefForColumn and
		/// accepts the first name whose field has the expected FieldNo. Example: columns "Price" at
		/// ordinals 0 and 2 become fields "Price" (FieldNo 1) and "Price_1" (FieldNo 3), so a call
		/// with FldNo 3 rejects "Price" and returns "Price_1". A blank name tries "COLUMN1",
		/// "COLUMN2" and so on.
		/// </summary>
		internal string FieldNameForColumnName(string Name, int FldNo)
		{
			int Cnt = 0;
			string Result = Name;
			while (string.IsNullOrEmpty(Result) || this.FieldByName(Result).FieldNo != FldNo)
			{
				Cnt++;
				if (string.IsNullOrEmpty(Name))
				{
					Result = SysUtils.Format("COLUMN%d", new object[] { (object) Cnt });
				}
				else
				{
					Result = SysUtils.Format("%s_%d", new object[] { Name, (object) Cnt });
				}
			}
			return Result;
		}

		internal TIndexDef GenerateIndexForSort(string SortString)
		{
			int Len = ((SortString == null) ? 0 : SortString.Length);
			StringBuilder Fields = new StringBuilder(Len);
			StringBuilder DscFields = new StringBuilder(Len);
			StringBuilder SortBuffer = new StringBuilder();
			{
				var I = 1;
				var Start = 1;
				if (I <= Len)
				{
					do
					{
						char Ch = SortString[I - 1];
						switch (Ch)
						{
							case ' ':
							case ',':
								{
									if (I > Start)
									{
										var FieldName = SortString.Substring(Start - 1, I - Start);
										if (SysUtils.CompareText(FieldName, "ASC") == 0)
										{
											// ASC drops the pending field, because ascending order
											// needs no entry in DscFields.
											SortBuffer.Remove(0, SortBuffer.Length);
										}
										else
										{
											 // When no field is pending, a DESC token fails this
											 // test and is added as an ordinary field name in the
											 // else branch.
											 if (SysUtils.CompareText(FieldName, "DESC") == 0 && SortBuffer.Length > 0)
											{
												if (DscFields.Length > 0)
												{
													DscFields.Append(';');
												}
												DscFields.Append(SortBuffer.ToString());
												SortBuffer.Remove(0, SortBuffer.Length);
											}
											else
											{
												this.AddFieldToList(Fields, FieldName);
												// A field ended by a comma cannot be followed by a
												// direction keyword, so it is not kept as pending.
												if (SortString[I - 1] == ',')
												{
													SortBuffer.Remove(0, SortBuffer.Length);
												}
												else
												{
													this.AddFieldToList(SortBuffer, FieldName);
												}
											}
										}
									}
									I++;
									Start = I;
								}
								break;
							default:
								// A bracketed name can contain spaces or commas. The text between
								// '[' and the position returned by EndOfEscapedName is taken as a
								// single field, which then becomes pending for a DESC that follows
								// it. Scanning resumes after that position.
								if (Ch == '[')
								{
									Start = I + 1;
									I = ADONETDb.EndOfEscapedName(SortString, Start);
									if (I > Start)
									{
										var FieldName = SortString.Substring(Start - 1, I - Start);
										this.AddFieldToList(Fields, FieldName);
										this.AddFieldToList(SortBuffer, FieldName);
									}
									I++;
									Start = I;
								}
								else
								{
									I++;
								}
								break;
						}
					} while (I <= Len);
				}
			}
			TIndexDef Result;
			// The index is case-insensitive only when the table compares strings without case,
			// which matches how the view sorts.
			if (this.DataTable.CaseSensitive)
			{
				Result = new TIndexDef(null, "", Fields.ToString(), 0);
			}
			else
			{
				Result = new TIndexDef(null, "", Fields.ToString(), TIndexOptions.ixCaseInsensitive);
			}
			Result.DescFields = DscFields.ToString();
			return Result;
		}

		/// <summary>
		/// Builds an index from the table's UniqueConstraints. A primary-key constraint is returned
		/// at once, with ixPrimary added. Otherwise the first non-primary unique constraint in
		/// collection order is used, and null is returned when there are none. ixCaseInsensitive is
		/// added when the table is not case sensitive.
		/// </summary>
		internal TIndexDef GenerateIndexForUniqueConstraint()
		{
			TIndexOptions Opts;
			if (this.DataTable.CaseSensitive)
			{
				Opts = TIndexOptions.ixUnique;
			}
			else
			{
				Opts = TIndexOptions.ixCaseInsensitive | TIndexOptions.ixUnique;
			}
			int OtherIdx = -1;
			{
				var Last = (this.DataTable.Constraints.Count - 1);
				for (var I = 0; I <= Last; I++)
				{
					if (this.DataTable.Constraints[I] is UniqueConstraint)
					{
						UniqueConstraint UC = (UniqueConstraint) this.DataTable.Constraints[I];
						if (UC.IsPrimaryKey)
						{
							return new TIndexDef(null, "", this.FieldListForColumns(UC.Columns), Opts | TIndexOptions.ixPrimary);
						}
						// Only the first non-primary unique constraint is remembered, because a
						// primary key found later in the loop still takes precedence over it.
						if (OtherIdx < 0)
						{
							OtherIdx = I;
						}
					}
				}
			}
			if (OtherIdx >= 0)
			{
				UniqueConstraint UC = (UniqueConstraint) this.DataTable.Constraints[OtherIdx];
				return new TIndexDef(null, "", this.FieldListForColumns(UC.Columns), Opts);
			}
			return null;
		}

		/// <summary>
		/// Turns the index field list into a DataView sort string of the form "X, Y ASC". Only
		/// data, internal-calc and aggregate fields are accepted; any other kind raises a database
		/// error. When a table is present, the column name is found through FieldNo - 1, so the
		/// expression names the real column even when the field name carries a suffix.
		/// </summary>
		internal string GenerateSortForFields(TList Fields)
		{
			if (Fields.Count == 0)
			{
				return "";
			}
			StringBuilder SB = new StringBuilder();
			{
				var Last = Fields.Count - 1;
				for (var I = 0; I <= Last; I++)
				{
					TField Fld = Fields.get_Items(I) as TField;
					switch (Fld.FieldKind)
					{
						case TFieldKind.fkData:
						case TFieldKind.fkInternalCalc:
						case TFieldKind.fkAggregate:
							break;
						default:
							Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SCantUseCalcField"), Fld);
							break;
					}
					if (this.DataTable != null)
					{
						SB.Append(ADONETDb.ValidFieldNameForExpression(this.DataTable.Columns[Fld.FieldNo - 1].ColumnName));
					}
					else
					{
						SB.Append(ADONETDb.ValidFieldNameForExpression(Fld.FieldName));
					}
					SB.Append(", ");
				}
			}
			// Drops the final ", " before adding the direction. This is safe because the early
			// return guarantees at least one field was appended.
			SB.Length = SB.Length - 2;
			SB.Append(" ASC");
			return SB.ToString();
		}

		/// <summary>
		/// Builds the row filter for a detail dataset. Without an active master link or master
		/// fields, it returns the user Filter when Filtered is set and "" otherwise. With a link,
		/// it returns "(Filter) AND cond1 AND cond2", where each condition comes from GetFilterStr
		/// and compares a detail field with the current value of the master field at the same
		/// position. The I-th detail field is the I-th index field when there is one; otherwise the
		/// master field object itself is passed.
		/// </summary>
		internal string GetDetailFilterStr()
		{
			if (!this.MasterDataLink.Active || this.MasterDataLink.Fields.Count == 0)
			{
				if (this.Filtered)
				{
					return this.Filter;
				}
				return "";
			}
			StringBuilder SB = new StringBuilder();
			if (this.Filtered)
			{
				string TempStr = this.Filter;
				if ((TempStr == null ? 0 : TempStr.Length) > 0)
				{
					SB.AppendFormat("({0})", (object) this.Filter);
					SB.Append(" AND ");
				}
			}
			{
				var Last = this.MasterDataLink.Fields.Count - 1;
				for (var I = 0; I <= Last; I++)
				{
					TField DField;
					if (this.IndexFieldCount > I)
					{
						DField = this[I];
					}
					else
					{
						DField = this.MasterDataLink.Fields.get_Items(I) as TField;
					}
					SB.Append(this.GetFilterStr(DField, (this.MasterDataLink.Fields.get_Items(I) as TField).Value, false));
					if (I != this.MasterDataLink.Fields.Count - 1)
					{
						SB.Append(" AND ");
					}
				}
			}
			return SB.ToString();
		}

		internal TField GetIndexField(int Index)
		{
			return this.FIndexFields.get_Items(Index) as TField;
		}

		internal int GetIndexFieldCount()
		{
			return this.FIndexFields.Count;
		}

		/// <summary>
		/// Fills the name cache on demand from FIndexFields when it is empty, then returns it. The
		/// setters clear the cache so that it is rebuilt after the field list changes.
		/// </summary>
		internal string GetIndexFieldNames()
		{
			string TempStr = this.FIndexFieldNames;
			if ((TempStr == null ? 0 : TempStr.Length) == 0 && this.IndexFieldCount > 0)
			{
				StringBuilder SB = new StringBuilder();
				{
					var Last = this.IndexFieldCount - 1;
					for (var I = 0; I <= Last; I++)
					{
						SB.Append((this.FIndexFields.get_Items(I) as TField).FieldName);
						if (I < this.IndexFieldCount - 1)
						{
							SB.Append(';');
						}
					}
				}
				this.FIndexFieldNames = SB.ToString();
			}
			return this.FIndexFieldNames;
		}

		/// <summary>
		/// Reads the row's values for the index fields, in index order, through column FieldNo - 1.
		/// DataView.Find and FindRows match their key arrays against the sort columns in this
		/// order. With no index fields the array is empty.
		/// </summary>
		internal object[] GetKeyValues(DataRow Row)
		{
			int KeyCount = this.IndexFieldCount;
			object[] Result = new object[(KeyCount < 0) ? 0 : KeyCount];
			{
				var Last = (((object)(Result) == null ? 0 : Result.Length) - 1);
				for (var I = 0; I <= Last; I++)
				{
					Result[I] = Row[this.GetIndexField(I).FieldNo - 1];
				}
			}
			return Result;
		}

		internal string GetMasterFields()
		{
			return this.MasterDataLink.FieldNames;
		}

		/// <summary>
		/// Searches DataTable.Rows, which is in table order rather than view order, from StartAt to
		/// the end and returns the first row equal to Row, or -1. A detached row raises a database
		/// error before the search starts.
		/// </summary>
		internal int IndexOfRow(DataRow Row, int StartAt)
		{
			if (Row.RowState == DataRowState.Detached)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SRowNotInTable"), null);
			}
			{
				var Last = (this.DataTable.Rows.Count - 1);
				for (var I = StartAt; I <= Last; I++)
				{
					if (object.Equals(this.DataTable.Rows[I], Row))
					{
						return I;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Finds Row's position in DefaultView. With a sort, Find returns some row with an equal
		/// key, and several rows can share that key, so the code walks backward while the key still
		/// matches and then scans forward from the position after the one Find returned. Example:
		/// view keys [1,2,2,2,3], Find(2) returns 2, and the target is at 3. Position 2 is the
		/// wrong row, position 1 has key 1 and ends the backward walk, and the forward scan from 3
		/// finds the row. Without a sort it is a linear scan from StartAt.
		/// </summary>
		internal int IndexOfViewRow(DataRow Row, int StartAt)
		{
			string SortStr = this.Sort;
			if ((SortStr == null ? 0 : SortStr.Length) != 0)
			{
				object[] KeyValues = this.GetKeyValues(Row);
				StartAt = this.DataTable.DefaultView.Find(KeyValues);
				if (StartAt < 0)
				{
					return -1;
				}
				bool Equal = true;
				{
					for (var Pos = StartAt; Pos >= 0; --Pos)
					{
						if (object.Equals(this.DataTable.DefaultView[Pos].Row, Row))
						{
							return Pos;
						}
						if (Equal)
						{
							{
								// The key comparison runs only while all earlier rows have
								// matched. Once a row's key differs from KeyValues, no row further
								// back can hold the target, so the backward walk stops.
								var LastCol = this.GetIndexFieldCount() - 1;
								for (var ColNo = 0; ColNo <= LastCol; ColNo++)
								{
									if (!object.Equals(this.DataTable.DefaultView[Pos].Row[this.GetIndexField(ColNo).FieldNo - 1], KeyValues[ColNo]))
									{
										Equal = false;
										break;
									}
								}
							}
						}
						if (!Equal)
						{
							break;
						}
					}
				}
				StartAt++;
			}
			{
				var Last = this.GetRecordCount() - 1;
				for (var I = StartAt; I <= Last; I++)
				{
					if (object.Equals(this.DataTable.DefaultView[I].Row, Row))
					{
						return I;
					}
				}
			}
			return -1;
		}

		internal void SetIndexField(int Index, [In] TField Value)
		{
			// Copies Value into the existing TField object at that slot instead of replacing the
			// entry. The name and sort caches are cleared so that both are rebuilt from
			// FIndexFields, and the new sort is applied to an open view.
			this.GetIndexField(Index).Assign(Value);
			this.FIndexFieldNames = "";
			this.FSort = "";
			if (this.Active)
			{
				this.DataTable.DefaultView.Sort = this.Sort;
				this.First();
			}
		}

		internal void SetIndexFieldNames([In] string Value)
		{
			// The comparison uses the IndexFieldNames getter, so the current names may be
			// generated from FIndexFields first. Clearing FSort makes the Sort getter rebuild the
			// sort from the new field list.
			if ((this.IndexFieldNames ?? "") != (Value ?? ""))
			{
				this.FSort = "";
				this.FIndexFields.Clear();
				if (!string.IsNullOrEmpty(Value))
				{
					this.GetFieldList(this.FIndexFields, Value);
				}
				this.FIndexFieldNames = Value;
				if (this.Active)
				{
					this.DataTable.DefaultView.Sort = this.Sort;
					this.First();
				}
			}
		}

		internal void SetLogChanges([In] bool Value)
		{
			// Turning logging off accepts all pending changes at once, so every row becomes
			// Unchanged. Turning it on leaves existing row states as they are.
			if (Value != this.FLogChanges)
			{
				this.FLogChanges = Value;
				if ((!Value) && this.DataTable != null)
				{
					this.DataTable.AcceptChanges();
				}
			}
		}

		internal void SetMasterFields([In] string Value)
		{
			this.MasterDataLink.FieldNames = Value;
		}

		/// <summary>
		/// Keeps each cached RecordNumber and FCursorPos in step with the view; other change types
		/// leave them untouched. ItemAdded: the entry holding the new row takes NewIndex and
		/// entries at or after it move up, so numbers 2 and 5 with an add at 3 become 2 and 6.
		/// ItemDeleted: numbers above NewIndex move down by one. ItemMoved from 5 to 2: the entry
		/// at 5 becomes 2 and entries 2 to 4 move up by one; a move from 1 to 4 lowers entries 2 to
		/// 4 by one.
		/// </summary>
		internal void ViewChanged(object Sender, ListChangedEventArgs Args)
		{
			switch (Args.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					{
						var Last = (((object)(this.FRecordCache) == null ? 0 : this.FRecordCache.Length) - 1);
						for (var I = 0; I <= Last; I++)
						{
							if (object.Equals(this.FRecordCache[I].DataRow, this.DataTable.DefaultView[Args.NewIndex].Row))
							{
								this.FRecordCache[I].RecordNumber = Args.NewIndex;
							}
							else
							{
								var RN = this.FRecordCache[I].RecordNumber;
								if (RN >= Args.NewIndex)
								{
									this.FRecordCache[I].RecordNumber = RN + 1;
								}
							}
						}
					}
					this.FCursorPos = Args.NewIndex;
					break;
				case ListChangedType.ItemDeleted:
					{
						var Last = (((object)(this.FRecordCache) == null ? 0 : this.FRecordCache.Length) - 1);
						for (var I = 0; I <= Last; I++)
						{
							var RN = this.FRecordCache[I].RecordNumber;
							if (RN > Args.NewIndex)
							{
								this.FRecordCache[I].RecordNumber = RN - 1;
							}
						}
					}
					this.FCursorPos = Args.NewIndex;
					// After the last row is deleted, the cursor moves back onto the new last
					// record. For example, deleting index 4 leaves 4 records, so the cursor
					// becomes 3; an empty view gives -1.
					if (this.FCursorPos == this.GetRecordCount())
					{
						this.FCursorPos--;
					}
					break;
				case ListChangedType.ItemMoved:
					{
						var Last = (((object)(this.FRecordCache) == null ? 0 : this.FRecordCache.Length) - 1);
						for (var I = 0; I <= Last; I++)
						{
							var RN = this.FRecordCache[I].RecordNumber;
							if (RN == Args.OldIndex)
							{
								this.FRecordCache[I].RecordNumber = Args.NewIndex;
							}
							else if (RN >= Args.NewIndex && RN < Args.OldIndex)
							{
								this.FRecordCache[I].RecordNumber = RN + 1;
							}
							else if (RN > Args.OldIndex && RN <= Args.NewIndex)
							{
								this.FRecordCache[I].RecordNumber = RN - 1;
							}
						}
					}
					this.FCursorPos = Args.NewIndex;
					break;
			}
		}

		/// <summary>
		/// Picks the default order in this sequence: primary key, then a unique constraint, then an
		/// index parsed from the view's current sort, then IndexFieldNames. GenerateIndexForSort
		/// always returns an object, so the IndexFieldNames fallback applies only when DataTable is
		/// null.
		/// </summary>
		protected internal override TIndexDef PSGetDefaultOrder()
		{
			TIndexDef Result = null;
			if (Result == null)
			{
				if (this.DataTable != null)
				{
					string PKFields = this.FieldListForColumns(this.DataTable.PrimaryKey);
					if (!string.IsNullOrEmpty(PKFields))
					{
						if (this.DataTable.CaseSensitive)
						{
							Result = new TIndexDef(null, "", PKFields, TIndexOptions.ixUnique | TIndexOptions.ixPrimary);
						}
						else
						{
							Result = new TIndexDef(null, "", PKFields, TIndexOptions.ixCaseInsensitive | TIndexOptions.ixUnique | TIndexOptions.ixPrimary);
						}
					}
					if (Result == null)
					{
						Result = this.GenerateIndexForUniqueConstraint();
					}
					if (Result == null)
					{
						Result = this.GenerateIndexForSort(this.DataTable.DefaultView.Sort);
					}
				}
				if (Result == null && !string.IsNullOrEmpty(this.IndexFieldNames))
				{
					Result = new TIndexDef(null, "", this.IndexFieldNames, 0);
				}
			}
			return Result;
		}

		protected internal override string PSGetKeyFields()
		{
			// When the base class reports no key fields, the table's primary key columns are used,
			// mapped to field names.
			string Retval = base.PSGetKeyFields();
			if (string.IsNullOrEmpty(Retval) && this.DataTable != null)
			{
				Retval = this.FieldListForColumns(this.DataTable.PrimaryKey);
			}
			return Retval;
		}

		protected internal override bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta)
		{
			return false;
		}

		protected internal override void DoOnNewRecord()
		{
			// For a linked detail dataset, a new record is seeded with the current master values
			// before base.DoOnNewRecord runs, so OnNewRecord handlers already see them. The target
			// is the index field at the same position when there is one, otherwise the field with
			// the master field's name; a name that FindField does not find is skipped.
			if (this.MasterDataLink.Active && this.MasterDataLink.Fields.Count > 0)
			{
				var Last = this.MasterDataLink.Fields.Count - 1;
				for (var I = 0; I <= Last; I++)
				{
					TField DetailField;
					if (this.IndexFieldCount > I)
					{
						DetailField = this[I];
					}
					else
					{
						DetailField = this.FindField((this.MasterDataLink.Fields.get_Items(I) as TField).FieldName);
					}
					if (DetailField != null)
					{
						DetailField.Assign(this.MasterDataLink.Fields.get_Items(I) as TField);
					}
				}
			}
			base.DoOnNewRecord();
		}

		protected internal override void DefChanged(object Sender)
		{
			// Any change to FieldDefs makes stored_FieldDefs report true.
			this.FStoreDefs = true;
		}

		/// <summary>
		/// Searches for a record for FindFirst, FindNext and related calls. When the dataset is not
		/// Filtered but has Filter text, a candidate must also appear in a separate DataView built
		/// from the filter and the detail conditions. OnFilterRecord can then reject it. Start
		/// position: restarting forward gives -1 + 1 = 0, restarting backward gives RecordCount -
		/// 1, the last record, and otherwise the search starts one step from the current record's
		/// number.
		/// </summary>
		protected internal override bool FindRecord(bool Restart, bool GoForward)
		{
			IntPtr Buffer = IntPtr.Zero;
			base.CheckBrowseMode();
			base.SetFound(false);
			base.UpdateCursorPos();
			base.CursorPosChanged();
			// The buffer lookup runs after the cursor has been synchronised, because the current
			// record number is read from this buffer.
			if (!this.GetActiveRecBuf(ref Buffer))
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SInvalidRecordBuffer"), null);
			}
			this.DoBeforeScroll();
			int Count;
			int BI = this.BufferToIndex(Buffer);
			int Inc;
			if (GoForward)
			{
				Count = -1;
				Inc = 1;
			}
			else
			{
				Inc = -1;
				Count = this.GetRecordCount();
			}
			if (!Restart)
			{
				Count = this.FRecordCache[BI].RecordNumber;
			}
			DataRow TestRow;
			DataView Detailed;
			if (!this.Filtered && (this.Filter == null ? 0 : this.Filter.Length) > 0)
			{
				string FindFilter = this.GetDetailFilterStr();
				if ((FindFilter == null ? 0 : FindFilter.Length) > 0)
				{
					FindFilter = "(" + this.Filter + ") AND " + FindFilter;
				}
				else
				{
					FindFilter = this.Filter;
				}
				Detailed = new DataView(this.DataTable, FindFilter, this.Sort, DataViewRowState.Added | DataViewRowState.CurrentRows);
			}
			else
			{
				Detailed = null;
			}
			Count += Inc;
			bool MotherLode;
			int RecordBuf = 0;
			// The handler reads fields from a separate temporary buffer, which is loaded with each
			// candidate row in turn, so the visible record does not change while the search runs.
			if (this.OnFilterRecord != null)
			{
				this.FFilterBuffer = this.TempBuffer();
				RecordBuf = this.BufferToIndex(this.FFilterBuffer);
				this.FRecordCache[RecordBuf].BookmarkFlag = TBookmarkFlag.bfCurrent;
			}
			while (Count >= 0 && Count < this.GetRecordCount() && ! this.Found)
			{
				TestRow = this.DataTable.DefaultView[Count].Row;
				if (Detailed != null)
				{
					MotherLode = false;
					string TempStr = this.Sort;
					if ((TempStr == null ? 0 : TempStr.Length) != 0)
					{
						object[] KeyValues = this.GetKeyValues(TestRow);
						DataRowView[] DetailedRows = Detailed.FindRows(KeyValues);
						{
							var Last = (((object)(DetailedRows) == null ? 0 : DetailedRows.Length) - 1);
							for (var J = 0; J <= Last; J++)
							{
								if (object.Equals(DetailedRows[J].Row, TestRow))
								{
									MotherLode = true;
									break;
								}
							}
						}
					}
					else
					{
						// Without a sort, both views keep table order and Detailed is a subset of
						// the default view, so a row's position in Detailed cannot be greater than
						// its view position. The scan therefore runs backward from min(Count,
						// Detailed.Count - 1).
						int J = Count;
						if (Detailed.Count <= J)
						{
							J = Detailed.Count - 1;
						}
						while (J >= 0 && !MotherLode)
						{
							if (object.Equals(Detailed[J].Row, TestRow))
							{
								MotherLode = true;
							}
							else
							{
								J--;
							}
						}
					}
				}
				else
				{
					MotherLode = true;
				}
				if (MotherLode && this.OnFilterRecord != null)
				{
					this.FRecordCache[RecordBuf].RecordNumber = Count;
					this.SetRecordBufferToRow(RecordBuf, this.DataTable.DefaultView[Count].Row);
					this.OnFilterRecord(this, ref MotherLode);
				}
				// A match moves the cursor and centres the buffers on it, and setting Found ends
				// the loop.
				if (MotherLode)
				{
					this.FCursorPos = Count;
					this.Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
					base.SetFound(true);
				}
				else
				{
					Count += Inc;
				}
			}
			bool Result = this.Found;
			if (Result)
			{
				this.DoAfterScroll();
			}
			return Result;
		}

		/// <summary>
		/// Returns the buffer that the current state reads from. In browse states this is
		/// FErrorBuffer while ApplyUpdates is presenting an error row, none when the dataset is
		/// empty, and otherwise the active buffer. Editing and value states use the active buffer,
		/// and calculation states use CalcBuffer. It returns false when no buffer applies.
		/// </summary>
		protected internal bool GetActiveRecBuf(ref IntPtr RecBuf)
		{
			switch (this.State)
			{
				case TDataSetState.dsBrowse:
				case TDataSetState.dsBlockRead:
					if (this.FErrorBuffer != System.IntPtr.Zero)
					{
						RecBuf = this.FErrorBuffer;
					}
					else if (this.IsEmpty())
					{
						RecBuf = System.IntPtr.Zero;
					}
					else
					{
						RecBuf = this.ActiveBuffer();
					}
					break;
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
				case TDataSetState.dsNewValue:
				case TDataSetState.dsOldValue:
				case TDataSetState.dsCurValue:
					RecBuf = this.ActiveBuffer();
					break;
				case TDataSetState.dsCalcFields:
				case TDataSetState.dsInternalCalc:
					RecBuf = this.CalcBuffer;
					break;
				default:
					RecBuf = System.IntPtr.Zero;
					break;
			}
			return !(RecBuf == System.IntPtr.Zero);
		}

		protected internal override bool GetCanModify()
		{
			this.CheckActive();
			return this.DataTable.DefaultView.AllowEdit;
		}

		protected internal override TDataSource GetDataSource()
		{
			return this.MasterDataLink.DataSource;
		}

		protected internal override int GetRecordCount()
		{
			this.CheckActive();
			return this.DataTable.DefaultView.Count;
		}

		/// <summary>
		/// Serves old, new and current values for data fields on a non-empty dataset whose state
		/// falls between dsBrowse and dsEdit. In browse state, dsNewValue reads the Proposed
		/// version when the row has one and Current otherwise. While editing, it reads the
		/// FieldBuffer copy that holds the edits. dsOldValue reads Original from the stored row,
		/// and any state ordered between those two reads Current from the active buffer's row. A
		/// missing version gives Null, and other fields and states go to the base class.
		/// </summary>
		[return: Variant]
		protected internal override object GetStateFieldValue(TDataSetState State, TField Field)
		{
			IntPtr RecBuf = IntPtr.Zero;
			if (!(this.IsEmpty()) && (this.State >= TDataSetState.dsBrowse && this.State <= TDataSetState.dsEdit))
			{
				if (Field.FieldNo > 0 && State >= TDataSetState.dsNewValue && State <= TDataSetState.dsOldValue)
				{
					if (!this.GetActiveRecBuf(ref RecBuf))
					{
						return Variants.Null();
					}
					DataRow Rec;
					DataRowVersion Version;
					switch (State)
					{
						case TDataSetState.dsNewValue:
							if (this.State == TDataSetState.dsBrowse)
							{
								Version = DataRowVersion.Proposed;
								Rec = this.FRecordCache[this.BufferToIndex(RecBuf)].DataRow as DataRow;
								if (!Rec.HasVersion(Version))
								{
									Version = DataRowVersion.Current;
								}
							}
							else
							{
								Version = DataRowVersion.Current;
								Rec = this.FRecordCache[this.BufferToIndex(RecBuf)].FieldBuffer as DataRow;
							}
							break;
						case TDataSetState.dsOldValue:
							Version = DataRowVersion.Original;
							Rec = this.FRecordCache[this.BufferToIndex(RecBuf)].DataRow as DataRow;
							break;
						default:
							Rec = this.FRecordCache[this.BufferToIndex(this.ActiveBuffer())].DataRow as DataRow;
							Version = DataRowVersion.Current;
							break;
					}
					if (Rec.HasVersion(Version))
					{
						return Rec[Field.FieldNo - 1, Version];
					}
					return Variants.Null();
				}
				return base.GetStateFieldValue(State, Field);
			}
			return Variants.Null();
		}

		/// <summary>
		/// Posts the record built in FieldBuffer. The bookmark flag picks the target position: BOF
		/// gives 0, EOF gives Rows.Count, and anything else uses the cursor. The row then becomes
		/// the buffer's DataRow and FieldBuffer is cleared. Appending, or adding to an empty table,
		/// puts the row at the end; otherwise it is inserted before the row now at view position
		/// RecNo.
		/// </summary>
		protected internal override void InternalAddRecord(IntPtr Buffer, bool Append)
		{
			base.InternalPost();
			int BA = this.BufferToIndex(Buffer);
			DataRow Row = this.FRecordCache[BA].FieldBuffer as DataRow;
			int RecNo;
			switch (this.FRecordCache[BA].BookmarkFlag)
			{
				case TBookmarkFlag.bfBOF:
					RecNo = 0;
					break;
				case TBookmarkFlag.bfEOF:
					RecNo = this.DataTable.Rows.Count;
					break;
				default:
					RecNo = this.FCursorPos;
					break;
			}
			this.SetRecordBufferToRow(BA, Row);
			this.FRecordCache[BA].FieldBuffer = null;
			if (Append || this.DataTable.Rows.Count == 0)
			{
				this.DataTable.Rows.Add(Row);
			}
			else
			{
				int NewNo;
				// A sorted view can order rows differently from the table, so that row's table
				// position is searched from 0. Unsorted, the view keeps table order, so the search
				// can start at RecNo.
				if (!string.IsNullOrEmpty(this.Sort))
				{
					NewNo = 0;
				}
				else
				{
					NewNo = RecNo;
				}
				NewNo = this.IndexOfRow(this.DataTable.DefaultView[RecNo].Row, NewNo);
				this.DataTable.Rows.InsertAt(Row, NewNo);
				if (string.IsNullOrEmpty(this.Sort) && this.LogChanges)
				{
					// Setting a sort on the first column and clearing it again makes the view
					// rebuild its ordering before the buffer and cursor are set to RecNo.
					this.DataTable.DefaultView.Sort = ADONETDb.ValidFieldNameForExpression(this.DataTable.Columns[0].ColumnName) + " ASC";
					this.DataTable.DefaultView.Sort = "";
					this.FRecordCache[BA].RecordNumber = RecNo;
					this.FCursorPos = RecNo;
				}
			}
			// Without change logging, each added row is accepted at once so that it stays
			// Unchanged.
			if (!this.LogChanges)
			{
				this.DataTable.AcceptChanges();
			}
			base.CursorPosChanged();
			this.FRecordCache[BA].BookmarkFlag = TBookmarkFlag.bfCurrent;
			base.UpdateCursorPos();
		}

		protected internal override void InternalClose()
		{
			// Detaching ViewChanged pairs with the attach in InternalOpen; without it a closed
			// dataset would still react to changes in the table's view. The record cache is reset
			// to empty.
			this.BindFields(false);
			if (this.DefaultFields)
			{
				this.DestroyFields();
			}
			this.FIndexFields.Clear();
			this.FRecordCache = new TDataRowInfo[0];
			if (this.DataTable != null)
			{
				this.DataTable.DefaultView.ListChanged -= new ListChangedEventHandler(this.ViewChanged);
			}
			this.FDetailFilter = "";
		}

		protected internal override void InternalDelete()
		{
			// Deletes the row under the cursor in view order. DataRow.Delete removes an added row
			// outright and marks other rows Deleted. The view drops the row either way, and
			// ViewChanged then renumbers the cache.
			this.DataTable.DefaultView[this.FCursorPos].Row.Delete();
		}

		/// <summary>
		/// Copies the stored row into a scratch row created once per buffer by NewRow. SetFieldData
		/// writes edits into this copy and GetFieldData reads from it during editing, while the
		/// stored DataRow keeps its values.
		/// </summary>
		protected internal override void InternalEdit()
		{
			DataRow Data;
			this.CheckActive();
			int BA = this.BufferToIndex(this.ActiveBuffer());
			if (this.FRecordCache[BA].FieldBuffer == null)
			{
				this.FRecordCache[BA].FieldBuffer = this.DataTable.NewRow();
			}
			{
				var Last = (this.DataTable.Columns.Count - 1);
				for (var I = 0; I <= Last; I++)
				{
					Data = this.FRecordCache[BA].FieldBuffer as DataRow;
					Data[I] = (this.FRecordCache[BA].DataRow as DataRow)[I];
				}
			}
		}

		/// <summary>
		/// Rebuilds FieldDefs from the table's columns in ordinal order and raises an error when no
		/// table is assigned.
		/// </summary>
		protected internal override void InternalInitFieldDefs()
		{
			if (this.DataTable == null)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SNoDataTable"), null);
			}
			this.FieldDefs.Clear();
			{
				var Last = (this.DataTable.Columns.Count - 1);
				for (var I = 0; I <= Last; I++)
				{
					AddFieldDefForColumn(this, this.DataTable.Columns[I], this.FieldDefs);
				}
			}
		}

		protected internal override void InternalInitRecord(IntPtr Buffer)
		{
			// An inserted record starts as a blank NewRow that is not yet in the table, with no
			// stored DataRow and the bfInserted flag. Its position is taken from the cursor.
			int BA = this.BufferToIndex(Buffer);
			this.FRecordCache[BA].FieldBuffer = this.DataTable.NewRow();
			this.FRecordCache[BA].DataRow = null;
			this.FRecordCache[BA].BookmarkFlag = TBookmarkFlag.bfInserted;
			this.FRecordCache[BA].RecordNumber = this.FCursorPos;
		}

		/// <summary>
		/// Forces FieldDefs to refresh, creates default fields when needed, and resets the cursor
		/// to -1. DataView defers RowFilter and Sort changes made between BeginInit and EndInit, so
		/// the filter and sort take effect together. A master link takes priority over the plain
		/// filter.
		/// </summary>
		protected internal override void InternalOpen()
		{
			this.FieldDefs.Updated = false;
			this.FieldDefs.Update();
			if (this.DefaultFields)
			{
				this.CreateFields();
			}
			this.BindFields(true);
			this.FCursorPos = -1;
			this.DataTable.DefaultView.BeginInit();
			this.DataTable.DefaultView.ListChanged += new ListChangedEventHandler(this.ViewChanged);
			if (this.MasterDataLink.Active)
			{
				this.SetDetailFilter(false);
			}
			else if (this.Filtered)
			{
				this.DataTable.DefaultView.RowFilter = this.Filter;
			}
			else
			{
				this.DataTable.DefaultView.RowFilter = "";
			}
			this.DataTable.DefaultView.Sort = this.Sort;
			this.DataTable.DefaultView.EndInit();
		}

		protected internal override bool IsCursorOpen()
		{
			// The cursor counts as open whenever a table is assigned.
			return this.DataTable != null;
		}

		protected internal virtual void MasterChanged(object Sender)
		{
			// When the master record changes while open, pending edits are resolved, the detail
			// filter is rebuilt, and the dataset moves to its first record when SetDetailFilter
			// returns true.
			if (this.Active)
			{
				this.CheckBrowseMode();
				if (this.SetDetailFilter(true))
				{
					this.First();
				}
			}
		}

		protected internal override void OpenCursor(bool InfoQuery)
		{
			// Without a table, one is built from the dataset's fields. A dataset bound to a
			// DataSetField cannot do this and raises an error.
			if (this.DataTable == null)
			{
				if (this.DataSetField != null)
				{
					Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SNoNesting"), this);
				}
				CreateDataTable(this);
			}
			base.OpenCursor(InfoQuery);
		}

		protected internal virtual void SetDataSource([In] TDataSource Value)
		{
			// Refuses a data source that would create a circular link back to this dataset.
			if (this.IsLinkedTo(Value))
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SCircularDataLink"), this);
			}
			this.MasterDataLink.DataSource = Value;
		}

		/// <summary>
		/// Writes are allowed from dsEdit up to, but not including, dsFilter, and in dsNewValue.
		/// Read-only fields can only be written in dsSetKey. Data fields are converted to the
		/// column's CLR type and stored in the FieldBuffer copy. Other fields with FieldNo &gt; 0
		/// are stored in the buffer's CalcBuffer entry for that field, and fields with FieldNo
		/// &lt;= 0 store nothing. No field-change event is raised in calculation or new-value
		/// states.
		/// </summary>
		protected internal override void SetFieldData(TField Field, object Data)
		{
			if (this.State < TDataSetState.dsEdit || this.State >= TDataSetState.dsFilter && this.State != TDataSetState.dsNewValue)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SNotEditing"), this);
			}
			if (Field.ReadOnly && this.State != TDataSetState.dsSetKey)
			{
				Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldReadOnly"), new object[] { Field.DisplayName }, null);
			}
			IntPtr RecBuf = IntPtr.Zero;
			if (!this.GetActiveRecBuf(ref RecBuf))
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SInvalidRecordBuffer"), null);
			}
			if (Field is TADONETField)
			{
				(Field as TADONETField).ValidateValue(Data);
			}
			if (Field.FieldNo > 0)
			{
				if (Field.FieldKind == TFieldKind.fkData)
				{
					Data = ADONETDb.CoerceDataType(Data, Field.DataType, this.DataTable.Columns[Field.FieldNo - 1].DataType);
					int BI = this.BufferToIndex(RecBuf);
					DataRow Rec = this.FRecordCache[BI].FieldBuffer as DataRow;
					Rec[Field.FieldNo - 1] = Data;
				}
				else
				{
					int BI = this.BufferToIndex(RecBuf);
					{
						var Last = (((object)(this.FRecordCache[BI].CalcBuffer) == null ? 0 : this.FRecordCache[BI].CalcBuffer.Length) - 1);
						for (var I = 0; I <= Last; I++)
						{
							if (object.Equals(this.FRecordCache[BI].CalcBuffer[I].Field, Field))
							{
								this.FRecordCache[BI].CalcBuffer[I].Value = Data;
								break;
							}
						}
					}
				}
				switch (this.State)
				{
					case TDataSetState.dsCalcFields:
					case TDataSetState.dsNewValue:
						break;
					default:
						this.DataEvent(TDataEvent.deFieldChange, Field);
						break;
				}
			}
		}

		protected internal override void SetFiltered(bool Value)
		{
			// Applies the change immediately only when the dataset is open; otherwise the flag is
			// stored and InternalOpen applies it later. With a master link, the base flag is set
			// first because SetDetailFilter reads Filtered when it builds the combined filter.
			if (this.Filtered != Value)
			{
				if (this.Active)
				{
					this.CheckBrowseMode();
					if (this.MasterDataLink.Active)
					{
						base.SetFiltered(Value);
						this.SetDetailFilter(true);
					}
					else
					{
						if (Value)
						{
							this.DataTable.DefaultView.RowFilter = this.Filter;
						}
						else
						{
							this.DataTable.DefaultView.RowFilter = "";
						}
						base.SetFiltered(Value);
					}
					this.First();
				}
				else
				{
					base.SetFiltered(Value);
				}
			}
		}

		protected internal override void SetFilterOptions(TFilterOptions Value)
		{
			// Only an empty option set is accepted; any other value raises an error.
			if (Value != 0)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SNoFilterOptions"), null);
			}
		}

		protected internal override void SetFilterText([In] string Value)
		{
			// The new text takes effect immediately only when the dataset is open and filtered.
			// With a master link, the base text is stored first because SetDetailFilter reads
			// Filter.
			if ((this.Filter ?? "") != (Value ?? ""))
			{
				if (this.Active && this.Filtered)
				{
					this.CheckBrowseMode();
					if (this.MasterDataLink.Active)
					{
						base.SetFilterText(Value);
						this.SetDetailFilter(true);
					}
					else
					{
						this.DataTable.DefaultView.RowFilter = Value;
						base.SetFilterText(Value);
					}
					this.First();
				}
				else
				{
					base.SetFilterText(Value);
				}
			}
		}

		/// <summary>
		/// Loads the row at view position Value into the current buffer (CalcBuffer during
		/// calculations), moves the cursor there and centres the record buffers around it, with
		/// scroll events on both sides.
		/// </summary>
		protected internal override void SetRecNo(int Value)
		{
			if (this.RecNo != Value)
			{
				this.DoBeforeScroll();
				int BA;
				if (this.State == TDataSetState.dsCalcFields)
				{
					BA = this.BufferToIndex(this.CalcBuffer);
				}
				else
				{
					BA = this.BufferToIndex(this.ActiveBuffer());
				}
				this.FRecordCache[BA].RecordNumber = Value;
				this.SetRecordBufferToRow(BA, this.DataTable.DefaultView[Value].Row);
				this.FCursorPos = Value;
				this.Resync(TResyncMode.rmCenter);
				this.DoAfterScroll();
			}
		}

		protected internal new TFieldDefs FieldDefs
		{
			get
			{
				return base.FieldDefs;
			}
			set
			{
				base.FieldDefs = value;
			}
		}

		/// <summary>
		/// Reports whether field definitions should be stored, as set by DefChanged or StoreDefs.
		/// </summary>
		protected internal bool stored_FieldDefs()
		{
			return this.FStoreDefs;
		}

		protected internal bool StoreDefs
		{
			get
			{
				return this.FStoreDefs;
			}
			set
			{
				this.FStoreDefs = value;
			}
		}

		protected internal TMasterDataLink MasterDataLink
		{
			get
			{
				return this.FMasterDataLink;
			}
		}

		/// <summary>
		/// Each of the three events below holds a single handler. Adding replaces any existing
		/// handler, and removing clears it only when the same delegate instance is passed. All
		/// accessors lock on the instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TDataSetNotifyEvent get_BeforeApplyUpdates()
		{
			return this.FBeforeApplyUpdates;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_BeforeApplyUpdates(TDataSetNotifyEvent Value)
		{
			this.FBeforeApplyUpdates = Value;
		}

		[Browsable(false)]
		protected internal event TDataSetNotifyEvent BeforeApplyUpdates
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_BeforeApplyUpdates(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(this.get_BeforeApplyUpdates(), value))
				{
					this.set_BeforeApplyUpdates(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TDataSetNotifyEvent get_AfterApplyUpdates()
		{
			return this.FAfterApplyUpdates;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_AfterApplyUpdates(TDataSetNotifyEvent Value)
		{
			this.FAfterApplyUpdates = Value;
		}

		[Browsable(false)]
		protected internal event TDataSetNotifyEvent AfterApplyUpdates
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_AfterApplyUpdates(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(this.get_AfterApplyUpdates(), value))
				{
					this.set_AfterApplyUpdates(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TADONETUpdateErrorEvent get_BeforeUpdateError()
		{
			return this.FBeforeUpdateError;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_BeforeUpdateError(TADONETUpdateErrorEvent Value)
		{
			this.FBeforeUpdateError = Value;
		}

		[Browsable(false)]
		protected internal event TADONETUpdateErrorEvent BeforeUpdateError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_BeforeUpdateError(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(this.get_BeforeUpdateError(), value))
				{
					this.set_BeforeUpdateError(null);
				}
			}
		}

		protected internal string IndexFieldNames
		{
			get
			{
				return this.GetIndexFieldNames();
			}
			[param: In]
			set
			{
				this.SetIndexFieldNames(value);
			}
		}

		protected internal string MasterFields
		{
			get
			{
				return this.GetMasterFields();
			}
			[param: In]
			set
			{
				this.SetMasterFields(value);
			}
		}

		/// <summary>
		/// Change logging starts on, and master record changes are routed to MasterChanged.
		/// </summary>
		public TCustomADONETConnector(Component AOwner) : base(AOwner)
		{
			this.FIndexFields = new TObjectList();
			this.FLogChanges = true;
			this.FMasterDataLink = new TMasterDataLink(this);
			this.MasterDataLink.OnMasterChange = this.MasterChanged;
		}

		public override void Destroy()
		{
			// The Disposed_ flag turns repeated calls into no-ops. Close runs before the lists are
			// freed, because InternalClose still clears FIndexFields. FreeAndNil works on
			// object-typed locals, and the results are written back to the fields afterwards.
			if (! this.Disposed_)
			{
				this.Destroying();
				this.Close();
				object IndexFieldsObj = this.FIndexFields;
				SysUtils.FreeAndNil(ref IndexFieldsObj);
				this.FIndexFields = IndexFieldsObj as TObjectList;
				object MasterDataLinkObj = this.FMasterDataLink;
				SysUtils.FreeAndNil(ref MasterDataLinkObj);
				this.FMasterDataLink = MasterDataLinkObj as TMasterDataLink;
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Sends pending changes through the adapter, after posting or cancelling any edit. When
		/// the table has a primary key and belongs to a DataSet, only a GetChanges copy is sent,
		/// and the results are merged back afterwards by key. Rows already holding errors are first
		/// passed to BeforeUpdateError one at a time. A buaAbort result skips the update. With no
		/// handler assigned, TempAction stays buaApply and the update runs.
		/// </summary>
		public void ApplyUpdates(DbDataAdapter Adapter)
		{
			this.CheckBrowseMode();
			if (this.ChangeCount > 0)
			{
				if (this.FBeforeApplyUpdates != null)
				{
					this.FBeforeApplyUpdates(this);
				}
				bool Compress = this.DataTable.PrimaryKey.Length > 0 && this.DataTable.DataSet != null;
				DataTable Tbl;
				if (Compress)
				{
					Tbl = this.DataTable.GetChanges();
				}
				else
				{
					Tbl = this.DataTable;
				}
				TBeforeUpdateAction TempAction = TBeforeUpdateAction.buaApply;
				if (Tbl.HasErrors && this.FBeforeUpdateError != null)
				{
					// Each error row is loaded into a temporary buffer that GetActiveRecBuf serves
					// in browse state, so the handler can read the row's fields. The action
					// defaults to buaAbort for every row. Revert and Accept act on the rows of
					// Tbl, which is the change copy when Compress is true.
					this.FErrorBuffer = this.TempBuffer();
					int RecordBuf = this.BufferToIndex(this.FErrorBuffer);
					DataRow[] Errs = Tbl.GetErrors();
					{
						var Last = (((object)(Errs) == null ? 0 : Errs.Length) - 1);
						for (var I = 0; I <= Last; I++)
						{
							var Row = Errs[I];
							if (Row.RowState != DataRowState.Unchanged)
							{
								this.FRecordCache[RecordBuf].BookmarkFlag = TBookmarkFlag.bfCurrent;
								this.SetRecordBufferToRow(RecordBuf, Row);
								TUpdateKind UpdType;
								if (Row.RowState == DataRowState.Deleted)
								{
									UpdType = TUpdateKind.ukDelete;
								}
								else if (Row.RowState == DataRowState.Modified)
								{
									UpdType = TUpdateKind.ukModify;
								}
								else
								{
									UpdType = TUpdateKind.ukInsert;
								}
								TempAction = TBeforeUpdateAction.buaAbort;
								bool Handled = false;
								this.FBeforeUpdateError(this, Row, UpdType, ref TempAction, ref Handled);
								if (Handled)
								{
									Row.ClearErrors();
								}
								if (TempAction == TBeforeUpdateAction.buaAbort)
								{
									break;
								}
								switch (TempAction)
								{
									case TBeforeUpdateAction.buaRevert:
										Row.RejectChanges();
										break;
									case TBeforeUpdateAction.buaAccept:
										Row.AcceptChanges();
										break;
								}
							}
						}
					}
					this.FErrorBuffer = System.IntPtr.Zero;
				}
				if (TempAction != TBeforeUpdateAction.buaAbort)
				{
					Adapter.Update(Tbl);
					if (Compress)
					{
						// The loop runs from the end because accepting a deleted row removes it
						// from this view and shifts the later indexes. The table's own changes are
						// then rejected so that merging the updated copy does not leave them
						// pending a second time.
						DataView Remains = new DataView(this.DataTable, "", "", System.Data.DataViewRowState.Deleted);
						if (Remains != null)
						{
							for (var I = Remains.Count - 1; I >= 0; --I)
							{
								Remains[I].Row.AcceptChanges();
							}
						}
						this.DataTable.RejectChanges();
						this.DataTable.DataSet.Merge(Tbl);
					}
				}
				if (this.FAfterApplyUpdates != null)
				{
					this.FAfterApplyUpdates(this);
				}
				this.UpdateCursorPos();
				this.Resync(0);
			}
		}

		public void CancelUpdates()
		{
			// Rolls every row back to its original values and refreshes the buffers.
			this.CheckActive();
			if (this.DataTable != null && this.ChangeCount > 0)
			{
				this.UpdateCursorPos();
				this.DataTable.RejectChanges();
				this.Resync(0);
			}
		}

		/// <summary>
		/// Pairs the master's fields with detail fields for the link. Without IndexFieldNames,
		/// detail fields are found by the master names. Otherwise index field names are taken in
		/// order, one for each master field, until the names run out or both lists have the same
		/// length; ExtractFieldName advances P through the string.
		/// </summary>
		public override void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
		{
			MasterFields.Clear();
			DetailFields.Clear();
			if (this.DataSource != null && this.DataSource.DataSet != null && !string.IsNullOrEmpty(this.MasterFields))
			{
				this.DataSource.DataSet.GetFieldList(MasterFields, this.MasterFields);
				if (string.IsNullOrEmpty(this.IndexFieldNames))
				{
					this.GetFieldList(DetailFields, this.MasterFields);
				}
				else
				{
					int P = 1;
					for (var I = 0; P <= ((this.IndexFieldNames == null) ? 0 : this.IndexFieldNames.Length) && I < MasterFields.Count; I++)
					{
						DetailFields.Add(this.FieldByName(ADONETDb.ExtractFieldName(this.IndexFieldNames, ref P)));
					}
				}
			}
		}

		/// <summary>
		/// Only fields with FieldNo &gt; 0 are read. During editing or insertion the FieldBuffer
		/// copy is read, with the stored row as a fallback, and otherwise the stored row is read.
		/// Calculated values come from the buffer's CalcBuffer entry; when there is no entry for
		/// the field, Data keeps its incoming value. The result is false for a null value or one
		/// that Variants treats as null.
		/// </summary>
		public override bool GetFieldData(TField Field, ref object Data)
		{
			IntPtr RecBuf = IntPtr.Zero;
			bool Result;
			if (Field.FieldNo > 0)
			{
				Result = this.GetActiveRecBuf(ref RecBuf);
			}
			else
			{
				Result = false;
			}
			if (Result)
			{
				int BI = this.BufferToIndex(RecBuf);
				DataRow Rec;
				if (this.State >= TDataSetState.dsEdit && this.State <= TDataSetState.dsInsert)
				{
					Rec = this.FRecordCache[BI].FieldBuffer as DataRow;
					if (Rec == null)
					{
						Rec = this.FRecordCache[BI].DataRow as DataRow;
					}
				}
				else
				{
					Rec = this.FRecordCache[BI].DataRow as DataRow;
				}
				switch (Field.FieldKind)
				{
					case TFieldKind.fkData:
					case TFieldKind.fkInternalCalc:
					case TFieldKind.fkAggregate:
						Data = Rec[Field.FieldNo - 1];
						break;
					default:
						{
							var Last = (((object)(this.FRecordCache[BI].CalcBuffer) == null ? 0 : this.FRecordCache[BI].CalcBuffer.Length) - 1);
							for (var I = 0; I <= Last; I++)
							{
								if (object.Equals(this.FRecordCache[BI].CalcBuffer[I].Field, Field))
								{
									Data = this.FRecordCache[BI].CalcBuffer[I].Value;
									break;
								}
							}
						}
						break;
				}
				Result = Data != null;
				if (Result)
				{
					Result = !Variants.VarIsNull(Data);
				}
			}
			return Result;
		}

		/// <summary>
		/// Needs the table to belong to a DataSet. The dataset is closed, the XML is read into that
		/// DataSet, the table is fetched again by its previous name and the dataset is reopened.
		/// </summary>
		public void LoadFromFile([In] string FileName, [DefaultParameterValue(XmlReadMode.Auto), Optional] XmlReadMode ReadMode)
		{
			if (this.DataTable == null || this.DataTable.DataSet == null)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SNeedDataSetToLoad"), this);
			}
			DataSet SetToLoad = this.DataTable.DataSet;
			string TableName = this.DataTable.TableName;
			this.Close();
			SetToLoad.ReadXml(FileName, ReadMode);
			this.DataTable = SetToLoad.Tables[TableName];
			this.Open();
		}

		/// <summary>
		/// LocateRecord finds the matching row, and the cursor moves only when that row has a
		/// position in the current view.
		/// </summary>
		public override bool Locate([In] string KeyFields, [In, Variant] object KeyValues, TLocateOptions Options)
		{
			this.CheckBrowseMode();
			DataRow Row = null;
			bool Result = this.LocateRecord(KeyFields, KeyValues, Options, ref Row);
			if (Result)
			{
				int I = this.IndexOfViewRow(Row, 0);
				if (I >= 0)
				{
					this.SetRecNo(I);
				}
			}
			return Result;
		}

		/// <summary>
		/// The found row is loaded into a temporary buffer under dsCalcFields, so the requested
		/// field values are read from it without moving the cursor. Browse state is restored even
		/// when the read throws.
		/// </summary>
		[return: Variant]
		public override object Lookup([In] string KeyFields, [In, Variant] object KeyValues, [In] string ResultFields)
		{
			object Result = Variants.Null();
			this.CheckBrowseMode();
			DataRow Row = null;
			if (this.LocateRecord(KeyFields, KeyValues, 0, ref Row))
			{
				int RecBuf = this.BufferToIndex(this.TempBuffer());
				this.SetTempState(TDataSetState.dsCalcFields);
				try
				{
					this.SetRecordBufferToRow(RecBuf, Row);
					Result = this.get_FieldValues(ResultFields);
				}
				finally
				{
					this.RestoreState(TDataSetState.dsBrowse);
				}
			}
			return Result;
		}

		/// <summary>
		/// Accepts all pending changes, so the change log is emptied and ChangeCount becomes 0.
		/// </summary>
		public void MergeChangeLog()
		{
			if (this.DataTable != null)
			{
				this.DataTable.AcceptChanges();
			}
		}

		/// <summary>
		/// Writes the whole containing DataSet, with its schema unless WriteMode says otherwise,
		/// after resolving any pending edit.
		/// </summary>
		public void SaveToFile([In] string FileName, [DefaultParameterValue(XmlWriteMode.WriteSchema), Optional] XmlWriteMode WriteMode)
		{
			this.CheckBrowseMode();
			if (this.DataTable == null || this.DataTable.DataSet == null)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SNeedDataSetToSave"), this);
			}
			this.DataTable.DataSet.WriteXml(FileName, WriteMode);
		}

		/// <summary>
		/// Maps the row state of the current (or calculation) buffer's stored row to an update
		/// status. Any state not listed, such as Detached, is reported as inserted.
		/// </summary>
		public override TUpdateStatus UpdateStatus()
		{
			this.CheckActive();
			int BA;
			if (this.State == TDataSetState.dsCalcFields)
			{
				BA = this.BufferToIndex(this.CalcBuffer);
			}
			else
			{
				BA = this.BufferToIndex(this.ActiveBuffer());
			}
			switch ((this.FRecordCache[BA].DataRow as DataRow).RowState)
			{
				case DataRowState.Added:
					return TUpdateStatus.usInserted;
				case DataRowState.Deleted:
					return TUpdateStatus.usDeleted;
				case DataRowState.Modified:
					return TUpdateStatus.usModified;
				case DataRowState.Unchanged:
					return TUpdateStatus.usUnmodified;
				default:
					return TUpdateStatus.usInserted;
			}
		}

		/// <summary>
		/// Counts changed rows by building a GetChanges copy of the table, which is disposed
		/// afterwards, so each read copies every changed row.
		/// </summary>
		[Browsable(false)]
		public int ChangeCount
		{
			get
			{
				this.CheckActive();
				DataTable Tbl = this.DataTable.GetChanges();
				int Result;
				if (Tbl != null)
				{
					Result = Tbl.Rows.Count;
					Tbl.Dispose();
				}
				else
				{
					Result = 0;
				}
				return Result;
			}
		}

		[Browsable(false)]
		public string Sort
		{
			get
			{
				// Generated on demand from the index fields when no sort text is held.
				if ((this.FSort == null ? 0 : this.FSort.Length) == 0 && this.IndexFieldCount > 0)
				{
					this.FSort = this.GenerateSortForFields(this.FIndexFields);
				}
				return this.FSort;
			}
			set
			{
				// A sort string replaces the index field list. The names are extracted by
				// SortToIndexFieldNames and the fields resolved through GetFieldList, and an open
				// view is re-sorted and moved to its first record.
				this.FIndexFields.Clear();
				this.FSort = value;
				if (string.IsNullOrEmpty(value))
				{
					this.FIndexFieldNames = value;
				}
				else
				{
					string FieldNames = ADONETDb.SortToIndexFieldNames(value);
					this.GetFieldList(this.FIndexFields, FieldNames);
					this.FIndexFieldNames = FieldNames;
				}
				if (this.Active)
				{
					this.DataTable.DefaultView.Sort = value;
					this.First();
				}
			}
		}

		[Browsable(false)]
		public int IndexFieldCount
		{
			get
			{
				return this.GetIndexFieldCount();
			}
		}

		[IndexerName("IndexFields")]
		[Browsable(false)]
		public TField this[int Index]
		{
			get
			{
				return this.GetIndexField(Index);
			}
			[param: In]
			set
			{
				this.SetIndexField(Index, value);
			}
		}

		[Browsable(false)]
		public bool LogChanges
		{
			get
			{
				return this.FLogChanges;
			}
			[param: In]
			set
			{
				this.SetLogChanges(value);
			}
		}

		[Browsable(false)]
		public DataTable DataTable
		{
			get
			{
				return this.FDataTable;
			}
			set
			{
				this.SetDataTable(value);
			}
		}

		internal DataTable FDataTable;
		/// <summary>
		/// Temporary buffer that FindRecord loads with candidate rows for OnFilterRecord.
		/// </summary>
		internal IntPtr FFilterBuffer;
		/// <summary>
		/// Non-zero only during the ApplyUpdates error loop, where GetActiveRecBuf serves it in
		/// browse state.
		/// </summary>
		internal IntPtr FErrorBuffer;
		internal string FDetailFilter;
		/// <summary>
		/// Cached names and sort text; each is cleared when the other or the index field list
		/// changes and is rebuilt on demand.
		/// </summary>
		internal string FIndexFieldNames;
		internal bool FLogChanges;
		internal string FSort;
		internal TObjectList FIndexFields;
		internal TMasterDataLink FMasterDataLink;
		internal TCustomADONETConnector FParentDataSet;
		internal bool FStoreDefs;
		internal TDataSetNotifyEvent FBeforeApplyUpdates;
		internal TDataSetNotifyEvent FAfterApplyUpdates;
		internal TADONETUpdateErrorEvent FBeforeUpdateError;
		/// <summary>
		/// Runs ADONETDb's static initialisation before any member of this type is used.
		/// </summary>
		static TCustomADONETConnector()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ADONETDb).TypeHandle);
		}

		/// <summary>
		/// Builds a table from the dataset's fields, creating default fields first when none exist,
		/// and raises an error if there are still none. The table is named after the component and
		/// added to a new DataSet, because LoadFromFile, SaveToFile and merging in ApplyUpdates all
		/// need a containing DataSet.
		/// </summary>
		private static void CreateDataTable([In] TCustomADONETConnector Self)
		{
			if (Self.Fields.Count == 0)
			{
				Self.CreateFields();
			}
			if (Self.Fields.Count == 0)
			{
				Db.DatabaseError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SCannotCreateDataSet"), null);
			}
			Self.FDataTable = new DataTable(SysUtils.Format("%s_%s", new object[] { Self.Name, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SDataTable") }));
			DataSet Data = new DataSet();
			Data.Tables.Add(Self.FDataTable);
			ADONETDb.GenerateColumns(Self.FDataTable, Self.Fields);
		}

		/// <summary>
		/// Adds a field definition for a column whose CLR type maps to a known field type; other
		/// columns are skipped. FieldNo is the column ordinal + 1. Duplicate names get a numeric
		/// suffix: two "Qty" columns become "Qty" and "Qty_1", and blank names become "COLUMN1",
		/// "COLUMN2" and so on. Strings use MaxLength when it is positive and 255 otherwise. An
		/// auto-increment integer becomes ftAutoInc, a read-only column gets faReadonly, and a
		/// column that disallows nulls is marked Required.
		/// </summary>
		private static void AddFieldDefForColumn([In] TCustomADONETConnector Self, DataColumn Field, TFieldDefs FieldDefs)
		{
			TFieldType DateType = ADONETDb.SystemTypeToFieldType(Field.DataType);
			if (DateType != TFieldType.ftUnknown)
			{
				int Precision = 0;
				int Sz = 0;
				string Name;
				int Cnt = 0;
				TFieldDef DF = FieldDefs.AddFieldDef();
				DF.FieldNo = Field.Ordinal + 1;
				Cnt = 0;
				Name = Field.ColumnName;
				while (string.IsNullOrEmpty(Name) || FieldDefs.IndexOf(Name) >= 0)
				{
					Cnt++;
					if (string.IsNullOrEmpty(Field.ColumnName))
					{
						Name = SysUtils.Format("COLUMN%d", new object[] { (object) Cnt });
					}
					else
					{
						Name = SysUtils.Format("%s_%d", new object[] { Field.ColumnName, (object) Cnt });
					}
				}
				DF.Name = Name;
				switch (DateType)
				{
					case TFieldType.ftString:
					case TFieldType.ftWideString:
						if (Field.MaxLength > 0)
						{
							Sz = Field.MaxLength;
						}
						else
						{
							Sz = 255;
						}
						break;
					case TFieldType.ftBytes:
					case TFieldType.ftVarBytes:
						Sz = 255;
						break;
					case TFieldType.ftFixedChar:
						Sz = 40;
						break;
					case TFieldType.ftInteger:
						if (Field.AutoIncrement)
						{
							DateType = TFieldType.ftAutoInc;
						}
						break;
					case TFieldType.ftBCD:
					case TFieldType.ftFMTBcd:
						if (System.Type.GetTypeCode(Field.DataType) == TypeCode.UInt64)
						{
							Precision = 19;
						}
						else
						{
							Precision = 32;
							Sz = 4;
						}
						break;
					case TFieldType.ftGuid:
						Sz = 38;
						break;
				}
				if (Field.ReadOnly)
				{
					DF.Attributes = DF.Attributes | TFieldAttributes.faReadonly;
				}
				if (! Field.AllowDBNull)
				{
					DF.Required = true;
					DF.Attributes = DF.Attributes | TFieldAttributes.faRequired;
				}
				DF.DataType = DateType;
				DF.Size = Sz;
				DF.Precision = Precision;
				// A dataset-typed column enables ObjectView, but only when no fields exist yet.
				if (DF.DataType == TFieldType.ftDataSet && Self.Fields.Count == 0)
				{
					Self.ObjectView = true;
				}
			}
		}
	}
}
