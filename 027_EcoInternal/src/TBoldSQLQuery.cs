/*
 * Builds one SQL SELECT statement from pieces that callers add: alias references to tables, joins
 * between column references, columns to retrieve or order by, where-clause fragments and
 * parameters. GenerateSQL renders these as a series of lines in a StringCollection, and only in
 * Select mode. Aliases and generated parameter names come from an optional TBoldSQLNameSpace that
 * several queries can share; without one, the query numbers them itself. MainAlias tracks the
 * alias that all retrieved columns share, and the SQL-92 join path puts that alias first in the
 * FROM clause.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Eco.Persistence.Configuration;
using Eco.Persistence.ORMapping;
using Eco.Ocl.Support;
using Eco.Support;
namespace Eco.Internal
{
	[TUnitName("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSQLQuery
	{
		private TBoldSQLQueryMode fMode;

		private ArrayList fJoins;

		private TBoldSqlAliasReferenceList fAliasReferences;

		private ArrayList fColumnsToRetrieve;

		private ArrayList fColumnsToOrderBy;

		private ArrayList fWhereClauseFragments;

		private TBoldSqlQueryParameterList fParams;

		private bool fRetrieveCountStar;

		private TBoldSQLNameSpace fNameSpace;

		/// <summary>
		/// Alias shared by every retrieved column, set by AddColumnToRetrieve; null once columns
		/// from two different aliases have been added.
		/// </summary>
		private TBoldSQLAliasReference fMainAlias;

		private bool fIgnoreHistoricObjects;

		private SqlDatabaseConfig fSQLDatabaseConfig;

		/// <summary>
		/// Parameter counter used only when no namespace was supplied.
		/// </summary>
		private int fLocalParamNumber;

		/// <summary>
		/// Function name that GenerateSelect may wrap around the first retrieved column, e.g. MAX
		/// turns a.x into MAX(a.x); the test is __n5c13c701d68c16d38d30a747 against an empty
		/// string.
		/// </summary>
		internal string fGroupOperation;

		protected TBoldSqlAliasReferenceList AliasReferences
		{
			get
			{
				return this.fAliasReferences;
			}
		}

		private TBoldSQLColumnReference GetColumnToRetrieve(int Index)
		{
			return this.fColumnsToRetrieve[Index] as TBoldSQLColumnReference;
		}

		private TBoldSQLJoin GetJoin(int index)
		{
			return this.fJoins[index] as TBoldSQLJoin;
		}

		private TBoldSqlWCF GetWCF(int index)
		{
			return this.fWhereClauseFragments[index] as TBoldSqlWCF;
		}

		[IndexerName("Join")]
		protected TBoldSQLJoin this[int index]
		{
			get
			{
				return this.GetJoin(index);
			}
		}

		protected TBoldSqlWCF get_WCF(int index)
		{
			return this.GetWCF(index);
		}

		public TBoldSQLQuery(TBoldSQLQueryMode Mode, SqlDatabaseConfig SQLDatabaseConfig, TBoldSQLNameSpace NameSpace)
		{
			this.fMode = Mode;
			this.fJoins = new ArrayList();
			this.fAliasReferences = new TBoldSqlAliasReferenceList();
			this.fColumnsToRetrieve = new ArrayList();
			this.fColumnsToOrderBy = new ArrayList();
			this.fSQLDatabaseConfig = SQLDatabaseConfig;
			this.fWhereClauseFragments = new ArrayList();
			this.fParams = new TBoldSqlQueryParameterList(this);
			this.fNameSpace = NameSpace;
			// Defaults to true until a caller changes it through IgnoreHistoricObjects.
			this.fIgnoreHistoricObjects = true;
		}

		/// <summary>
		/// Reuses an existing join that Matches the two column references instead of adding a
		/// duplicate; if several match, the last one found is returned.
		/// </summary>
		public TBoldSQLJoin AddJoin(TBoldSQLColumnReference ColumnRef1, TBoldSQLColumnReference ColumnRef2)
		{
			bool found = false;
			TBoldSQLJoin result = null;
			for (int i = 0; i < this.fJoins.Count; i++)
			{
				if (this[i].Matches(ColumnRef1, ColumnRef2))
				{
					found = true;
					result = this[i];
				}
			}
			if (!found)
			{
				result = new TBoldSQLJoin(ColumnRef1, ColumnRef2);
				this.fJoins.Add(result);
			}
			return result;
		}

		/// <summary>
		/// Creates a new alias reference owned by this query on every call; unlike AddJoin it does
		/// not look for an existing one.
		/// </summary>
		public TBoldSQLAliasReference AddAliasReference(AliasDefinition AliasDefinition)
		{
			TBoldSQLAliasReference tBoldSQLAliasReference = new TBoldSQLAliasReference(this);
			tBoldSQLAliasReference.fAliasDefinition = AliasDefinition;
			this.fAliasReferences.Add(tBoldSQLAliasReference);
			return tBoldSQLAliasReference;
		}

		/// <summary>
		/// A column already in the list is not added twice. The first column sets MainAlias; any
		/// later column with a different alias clears it, and it stays null even if columns from
		/// the first alias follow.
		/// </summary>
		public void AddColumnToRetrieve(TBoldSQLColumnReference ColumnReference)
		{
			if (this.fColumnsToRetrieve.IndexOf(ColumnReference) == -1)
			{
				this.fColumnsToRetrieve.Add(ColumnReference);
			}
			if (this.fColumnsToRetrieve.Count == 1)
			{
				this.fMainAlias = ColumnReference.AliasReference;
			}
			else if (!object.Equals(this.fMainAlias, ColumnReference.AliasReference))
			{
				this.fMainAlias = null;
			}
		}

		public TBoldSQLColumnReference get_ColumnToRetrieve(int Index)
		{
			return this.GetColumnToRetrieve(Index);
		}

		public void AddColumnToOrderBy(TBoldSQLColumnReference Columnreference, OclSortDirection Direction)
		{
			this.fColumnsToOrderBy.Add(new TBoldSqlOrderByColumn(Direction, Columnreference));
		}

		/// <summary>
		/// Only Select mode produces output; any other mode leaves Strings unchanged.
		/// </summary>
		public void GenerateSQL(StringCollection Strings)
		{
			switch (this.Mode)
			{
			case TBoldSQLQueryMode.Select:
				this.GenerateSelect(Strings);
				break;
			}
		}

		/// <summary>
		/// Emits SELECT and FROM lines, then one line per condition and an optional ORDER BY line.
		/// Conditions are joins not used in the FROM clause followed by where-clause fragments; the
		/// first gets WHERE and each later one AND.
		/// </summary>
		private void GenerateSelect(StringCollection Strings)
		{
			StringCollection parts = new StringCollection();
			for (int i = 0; i < this.fColumnsToRetrieve.Count; i++)
			{
				parts.Add(this.get_ColumnToRetrieve(i).PrefixedColumnName);
			}
			if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.fGroupOperation, "") != 0)
			{
				parts[0] = this.fGroupOperation + "(" + parts[0] + ")";
			}
			if (this.fRetrieveCountStar)
			{
				// COUNT(*) follows the retrieved columns, so with one column a.x the line reads
				// SELECT a.x, COUNT(*).
				parts.Add("COUNT(*)");
			}
			Strings.Add("SELECT " + EcoSupport.SeparateStringCollection(parts, ", ", "", ""));
			string conjunction = "WHERE";
			// The SQL-92 path chains tables with JOIN ... ON; the other path lists all tables
			// separated by commas and puts every join among the WHERE conditions.
			if (this.SQLDatabaseConfig.UseSQL92Joins && this.AliasReferences.Count > 0)
			{
				for (int i = 0; i < this.AliasReferences.Count; i++)
				{
					// Moves the main alias to the front of AliasReferences, a lasting change, so
					// it becomes the first table in FROM; with a null MainAlias the order is kept.
					if (object.Equals(this.AliasReferences[i], this.MainAlias))
					{
						this.AliasReferences.RemoveAt(i);
						this.AliasReferences.Insert(0, this.MainAlias);
					}
				}
				// Copy of the joins; each join placed in an ON clause is removed here, so only the
				// rest become WHERE conditions.
				ArrayList remainingJoins = new ArrayList();
				for (int i = 0; i < this.fJoins.Count; i++)
				{
					remainingJoins.Add(this.fJoins[i]);
				}
				string fromClause = "FROM " + this.AliasReferences[0].TableAliasDeclaration;
				string previousAlias = this.AliasReferences[0].AliasName;
				// Each further alias is joined to previousAlias using the joins that link the two
				// in either column order, where __n5c13c701d68c16d38d30a747 returns 0. With no
				// such join it is added after a comma and becomes previousAlias; otherwise
				// previousAlias stays. Example: aliases A, B, C with joins A-B and A-C give FROM A
				// JOIN B ON (A-B) JOIN C ON (A-C); with B-C instead of A-C, C comes after a comma
				// and B-C goes to WHERE.
				for (int i = 1; i < this.AliasReferences.Count; i++)
				{
					string joinCondition = "";
					// Walks backward so RemoveAt(j) does not shift entries still to be checked.
					for (int j = remainingJoins.Count - 1; j >= 0; j--)
					{
						TBoldSQLJoin candidate = (TBoldSQLJoin)remainingJoins[j];
						if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(candidate.fColumnRef1.AliasReference.AliasName, this.AliasReferences[i].AliasName) == 0 && Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(candidate.fColumnRef2.AliasReference.AliasName, previousAlias) == 0) || (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(candidate.fColumnRef2.AliasReference.AliasName, this.AliasReferences[i].AliasName) == 0 && Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(candidate.fColumnRef1.AliasReference.AliasName, previousAlias) == 0))
						{
							remainingJoins.RemoveAt(j);
							if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(joinCondition, "") != 0)
							{
								joinCondition += " AND ";
							}
							joinCondition += candidate.JoinStatement;
						}
					}
					if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(joinCondition, "") == 0)
					{
						fromClause = fromClause + ", " + this.AliasReferences[i].TableAliasDeclaration;
						previousAlias = this.AliasReferences[i].AliasName;
					}
					else
					{
						fromClause = string.Concat(new string[]
						{
							fromClause,
							" JOIN ",
							this.AliasReferences[i].TableAliasDeclaration,
							" ON (",
							joinCondition,
							")"
						});
					}
				}
				Strings.Add(fromClause);
				// Joins never used in an ON clause become WHERE conditions.
				for (int i = 0; i < remainingJoins.Count; i++)
				{
					Strings.Add(conjunction + " " + ((TBoldSQLJoin)remainingJoins[i]).JoinStatement);
					conjunction = " AND";
				}
				TObjectHelper.Free(remainingJoins);
			}
			else
			{
				parts.Clear();
				for (int i = 0; i < this.fAliasReferences.Count; i++)
				{
					parts.Add(this.AliasReferences[i].TableAliasDeclaration);
				}
				Strings.Add("FROM " + EcoSupport.SeparateStringCollection(parts, ", ", "", ""));
				for (int i = 0; i < this.fJoins.Count; i++)
				{
					Strings.Add(conjunction + " " + this[i].JoinStatement);
					conjunction = " AND";
				}
			}
			// Where-clause fragments follow the join conditions, each rendered by GetAsString with
			// this query passed in.
			for (int i = 0; i < this.fWhereClauseFragments.Count; i++)
			{
				Strings.Add(conjunction + " " + ((TBoldSqlWCF)this.fWhereClauseFragments[i]).GetAsString(this));
				conjunction = "  AND";
			}
			string orderBy = "";
			// Columns appear in the order added; Descending ones get DESC and others no suffix,
			// e.g. ORDER BY a.x DESC, b.y.
			if (this.fColumnsToOrderBy.Count > 0)
			{
				for (int i = 0; i < this.fColumnsToOrderBy.Count; i++)
				{
					TBoldSqlOrderByColumn orderByColumn = (TBoldSqlOrderByColumn)this.fColumnsToOrderBy[i];
					if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(orderBy, "") != 0)
					{
						orderBy += ", ";
					}
					orderBy += orderByColumn.ColumnRef.PrefixedColumnName;
					if (orderByColumn.Direction == OclSortDirection.Descending)
					{
						orderBy += " DESC";
					}
				}
				Strings.Add("ORDER BY " + orderBy);
			}
		}

		[Browsable(false)]
		public TBoldSQLAliasReference MainAlias
		{
			get
			{
				return this.fMainAlias;
			}
		}

		[Browsable(false)]
		public SqlDatabaseConfig SQLDatabaseConfig
		{
			get
			{
				return this.fSQLDatabaseConfig;
			}
		}

		public TBoldSqlQueryParameter AddParam(string name, DbType FieldType)
		{
			string paramName;
			// An empty name gets a generated name such as Param0, Param1 and so on, numbered by
			// the shared namespace so it stays unique across queries, or by this query when
			// there is no namespace.
			if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(name, "") == 0)
			{
				if (this.fNameSpace != null)
				{
					paramName = "Param" + this.fNameSpace.GetUnusedParamNumber().ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					paramName = "Param" + (this.fLocalParamNumber++).ToString(CultureInfo.InvariantCulture);
				}
			}
			else
			{
				paramName = name;
			}
			// A name that is passed in is used as it stands, with no check here against names
			// already in the list.
			return this.fParams.AddParam(paramName, FieldType);
		}

		[Browsable(false)]
		public TBoldSqlQueryParameterList Params
		{
			get
			{
				return this.fParams;
			}
		}

		public bool HasAliasReferenceInList(TBoldSQLAliasReference AliasReference)
		{
			return this.fAliasReferences.IndexOf(AliasReference) != -1;
		}

		public void RetrieveCountStar()
		{
			this.fRetrieveCountStar = true;
		}

		public void AddWCF(TBoldSqlWCF WCF)
		{
			// Null fragments are dropped silently.
			if (WCF != null)
			{
				this.fWhereClauseFragments.Add(WCF);
			}
		}

		public void ClearColumnsToRetrieve()
		{
			this.fColumnsToRetrieve.Clear();
			// MainAlias is reset so the next added column sets it afresh.
			this.fMainAlias = null;
		}

		/// <summary>
		/// Delegates to the namespace when there is one. Otherwise it counts up from 1 until the
		/// candidate matches no AliasName in this query; nothing is recorded, so the same name
		/// comes back unless an alias reference carrying it is added before the next call.
		/// </summary>
		internal string GetUniqueAlias(string TableName)
		{
			string alias;
			if (this.fNameSpace != null)
			{
				alias = this.fNameSpace.GetUniqueAlias(TableName);
			}
			else
			{
				int number = 0;
				bool unique;
				do
				{
					unique = true;
					number++;
					alias = Elrevia.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(TableName, 1, 10) + "_" + number.ToString(CultureInfo.InvariantCulture);
					for (int i = 0; i < this.AliasReferences.Count; i++)
					{
						if (unique && Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.AliasReferences[i].AliasName, alias) == 0)
						{
							unique = false;
						}
					}
				}
				while (!unique);
			}
			return alias;
		}

		[Browsable(false)]
		public TBoldSQLQueryMode Mode
		{
			get
			{
				return this.fMode;
			}
		}

		[Browsable(false)]
		public bool IgnoreHistoricObjects
		{
			get
			{
				return this.fIgnoreHistoricObjects;
			}
			set
			{
				this.fIgnoreHistoricObjects = value;
			}
		}
	}
}
