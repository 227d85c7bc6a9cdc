/*
 * Builds one SQL SELECT statement from alias, column, discriminator and key-join metadata. Callers
 * fill Columns, Aliases, WhereClause and OrderBy, and can set a timestamp condition and one
 * secondary query. They then call GenerateSql, which picks a primary alias, links every other
 * alias to it through key joins found pass by pass, and assembles the select list, a FROM clause
 * in SQL-92 JOIN or comma-list form, and a WHERE clause joined with AND. A secondary query's
 * aliases get a "_sec" suffix and are joined back through a key the caller supplies. GenerateSql
 * changes this instance: it adds aliases and discriminators and sets PrimaryAlias and
 * PrimaryKeyImplementation.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using Elrevia.Delphi;
using Eco.Persistence;
using Eco.Persistence.ORMapping;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.DataRepresentation;
using Eco.Exceptions;
using Eco.Internal.Units;
using Eco.Support;

namespace Eco.Persistence
{
using NamedDefinition = Eco.Persistence.ORMapping.NamedDefinition;

[TUnitName("Eco.Persistence.SelectQuery")]
public class TSelectQuery
{
	private ColumnReferenceCollection fColumns;
	private System.Collections.Specialized.StringCollection fOrderBy;
	/// <summary>
	/// Holds -1 when no timestamp filter applies; Int32.MaxValue and other values select different
	/// WHERE tests in GenerateSql.
	/// </summary>
	private int fTimeStampCondition;
	private Eco.Persistence.ORMapping.AliasDefinition fTimeStampStartAlias;
	private Eco.Persistence.ORMapping.AliasDefinition fTimeStampStopAlias;
	public Eco.Persistence.ORMapping.AliasCollection fAliases;
	public Eco.Persistence.ORMapping.DiscriminatorDefCollection fTypeDiscriminators;
	public Eco.Persistence.ORMapping.DiscriminatorImplementationCollection fTypeDiscriminatorImplementations;
	public Eco.Persistence.ORMapping.AliasDefinition fPrimaryAlias;
	public Eco.Persistence.ORMapping.KeyImplementation fPrimaryKeyImplementation;
	public System.Collections.Specialized.StringCollection fWhereClause;
	private Eco.Persistence.Configuration.SqlDatabaseConfig fConfig;
	/// <summary>
	/// At most one secondary query is attached; its tables appear in the SQL under their alias
	/// names plus "_sec".
	/// </summary>
	private TSelectQuery fSecondaryQuery;
	private Eco.Persistence.ORMapping.KeyDefinition fSecondaryQueryKeyDef;
	/// <summary>
	/// fSecondaryQueryKeyImpl is the key on this query's side of the join. fSecondaryQueryKeyDef is
	/// matched against the secondary query's key implementations.
	/// </summary>
	private Eco.Persistence.ORMapping.KeyImplementation fSecondaryQueryKeyImpl;

	/// <summary>
	/// Returns the aliases that must be joined to the primary alias, and sets fPrimaryAlias as a
	/// side effect.
	/// </summary>
	private System.Collections.ArrayList CollectAliases(Eco.Persistence.ORMapping.AliasDefinition IdAliasCandidate)
	{
		int i;
		Eco.Persistence.ORMapping.AliasDefinition TempAlias1;
		// Add the aliases for all the columns to output
		for ( i = 0; i < Columns.Count; i++ )
		{
			// Column and timestamp aliases are registered first so that the loop below also sees
			// them when it chooses the primary alias.
			AddAlias(Columns[i].Alias);
		}
		if ( TimeStampCondition != -1 )
		{
			AddAlias(TimeStampStartAlias);
			AddAlias(TimeStampStopAlias);
		}
		// Clearing the primary alias here lets repeated GenerateSql calls pick it again from
		// scratch.
		fPrimaryAlias = null;
		System.Collections.ArrayList ToBeJoined = new System.Collections.ArrayList();
		foreach (object AliasObject in Aliases)
		{
			TempAlias1 = (Eco.Persistence.ORMapping.AliasDefinition) AliasObject;
			// A main alias always takes over as primary, even one found late. Any alias chosen
			// before it, by an earlier main alias or an id key, is sent to the join list, so with
			// several main aliases the last one wins.
			if ( TempAlias1.IsMainAlias )
			{
				if ( PrimaryAlias != null )
				{
					ToBeJoined.Add(PrimaryAlias);
				}
				fPrimaryAlias = TempAlias1;
			}
			else if ( (PrimaryAlias == null) && (TempAlias1.HasIdKey) )
			{
				fPrimaryAlias = TempAlias1;
			}
			else
			{
				ToBeJoined.Add(TempAlias1);
			}
		}
		// When no alias qualifies, the caller's candidate becomes primary and is added to Aliases
		// so that it shows up in the FROM list.
		if ( PrimaryAlias == null )
		{
			fPrimaryAlias = IdAliasCandidate;
			AddAlias(PrimaryAlias);
		}
		System.Diagnostics.Debug.Assert(
			(PrimaryAlias != null),
			"No Primary Alias");
		return ToBeJoined;
	}

	/// <summary>
	/// Returns the join pairs, not the aliases. Each pass tries every pending alias against all
	/// aliases joined so far, so chains work: with primary A and pending [C, B], where C joins only
	/// to B, pass 1 joins B to A and pass 2 joins C to B.
	/// </summary>
	private System.Collections.ArrayList CalculateJoins(System.Collections.ArrayList ToBeJoined)
	{
		TKeyJoinPair LJoiningPair;
		int i;
		System.Collections.ArrayList LJoined = new System.Collections.ArrayList();
		LJoined.Add(PrimaryAlias);
		Eco.Persistence.ORMapping.AliasDefinition TempAlias;
		System.Collections.ArrayList J = new System.Collections.ArrayList();
		System.Collections.ArrayList NextToBeJoined;
		while ( ToBeJoined.Count > 0 )
		{
			NextToBeJoined = new System.Collections.ArrayList();
			for ( int i2 = 0; i2 <= ToBeJoined.Count - 1; i2++ )
			{
				TempAlias = (Eco.Persistence.ORMapping.AliasDefinition)(ToBeJoined[i2]);
				LJoiningPair = null;
				i = 0;
				// Joined aliases are tried in order and the first one that has a join key wins. An
				// alias joined in this pass can already serve as the anchor for later pending
				// aliases in the same pass.
				while ( (i < LJoined.Count) && (LJoiningPair == null) )
				{
					LJoiningPair = TKeyJoinPair.FindJoinKey(TKeyJoinPair.KeyJoinPairFactory.Instance, (Eco.Persistence.ORMapping.AliasDefinition)(LJoined[i]), TempAlias);
					if ( LJoiningPair != null )
					{
						J.Add(LJoiningPair);
						LJoined.Add(TempAlias);
					}
					i = i + 1;
				}
				if ( LJoiningPair == null )
				{
					NextToBeJoined.Add(TempAlias);
				}
			}
			// A pass that joins nothing would repeat forever, so unreachable aliases raise an
			// error instead.
			if ( !(ToBeJoined.Count > NextToBeJoined.Count) )
			{
				throw new EcoException("No new aliases could be joined to already joined aliases!");
			}
			ToBeJoined = NextToBeJoined;
		}
		return J;
	}

	public TSelectQuery(Eco.Persistence.Configuration.SqlDatabaseConfig Config)
	{
		fColumns = new Eco.Persistence.ORMapping.ColumnReferenceCollection();
		fOrderBy = new System.Collections.Specialized.StringCollection();
		fWhereClause = new System.Collections.Specialized.StringCollection();
		fTimeStampCondition = -1;
		fAliases = new Eco.Persistence.ORMapping.AliasCollection();
		fTypeDiscriminators = new Eco.Persistence.ORMapping.DiscriminatorDefCollection();
		fTypeDiscriminatorImplementations = new Eco.Persistence.ORMapping.DiscriminatorImplementationCollection();
		fConfig = Config;
	}

	public void SetTimeStampCondition(int TimeStamp, Eco.Persistence.ORMapping.AliasDefinition TSStartAlias, Eco.Persistence.ORMapping.AliasDefinition TSStopAlias)
	{
		fTimeStampCondition = TimeStamp;
		fTimeStampStopAlias = TSStopAlias;
		fTimeStampStartAlias = TSStartAlias;
	}

	public string GenerateSql(Eco.DataRepresentation.ObjectIdCollection IdList, Eco.Persistence.ORMapping.ColumnReferenceCollection ColumnsForIdList, Eco.Persistence.IKeyMapper IdMapper, bool ImplicitTypeDiscriminators, Eco.Persistence.ORMapping.AliasDefinition IdAliasCandidate, Eco.Persistence.Connection.IParameterized Parameters)
	{
		string Result;

		StringBuilder SQL = new StringBuilder();
		int i;
		// CollectAliases must run before CollectDiscriminators, because discriminators are read
		// from Aliases, which CollectAliases may extend with the primary alias.
		System.Collections.ArrayList ToBeJoined = CollectAliases(IdAliasCandidate);
		if ( ImplicitTypeDiscriminators )
		{
			CollectDiscriminators();
		}
		// From here on ToBeJoined holds TKeyJoinPair objects, not aliases.
		ToBeJoined = CalculateJoins(ToBeJoined);
		System.Collections.Specialized.StringCollection WhereFragments = new System.Collections.Specialized.StringCollection();
		fPrimaryKeyImplementation = PrimaryAlias.IdKey;
		// The select list begins with the primary key columns, then the discriminator columns,
		// then the other requested columns. Key columns are skipped in that last step so they are
		// not selected twice.
		for ( i = 0; i < PrimaryKeyImplementation.KeyColumns.Count; i++ )
		{
			WhereFragments.Add(PrimaryKeyImplementation.KeyColumns[i].AliasColumn(Config));
		}
		foreach (object DiscriminatorObject in TypeDiscriminatorImplementations)
		{
            Eco.Persistence.ORMapping.DiscriminatorImplementation TempDiscriminator1 = DiscriminatorObject as Eco.Persistence.ORMapping.DiscriminatorImplementation;
			WhereFragments.Add(TempDiscriminator1.ColumnRef.AliasColumn(Config));
		}
		for ( i = 0; i < Columns.Count; i++ )
			if ( !(PrimaryKeyImplementation.KeyColumns.Contains(Columns[i])) )
			{
				WhereFragments.Add(Columns[i].AliasColumn(Config));
			}
		TKeyJoinPair SecondaryJoin;
		if ( fSecondaryQuery != null )
		{
			// The secondary query gets no id candidate, so its own aliases must provide a primary
			// alias.
			System.Collections.ArrayList SecondaryToBeJoined = fSecondaryQuery.CollectAliases(null);
			System.Collections.ArrayList J = fSecondaryQuery.CalculateJoins(SecondaryToBeJoined);
			foreach (object JoinObject in J)
			{
				TKeyJoinPair TempKeyJoinPair1 = (TKeyJoinPair) JoinObject;
				// Both sides of the secondary query's internal joins are renamed with "_sec",
				// which keeps its alias names apart from this query's aliases of the same name.
				TempKeyJoinPair1.Alias1PostFix = "_sec";
				TempKeyJoinPair1.Alias2PostFix = "_sec";
			}
			ToBeJoined.AddRange(J);
			SecondaryJoin = null;
			for ( i = 0; i < fSecondaryQuery.Columns.Count; i++ )
			{
				WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}",
					 new object[] {
				     Config.QuoteName(fSecondaryQuery.Columns[i].Alias.Name + "_sec"), 
				     Config.QuoteName(fSecondaryQuery.Columns[i].Column.SqlName)}));
			}
			foreach (object AliasObject in fSecondaryQuery.Aliases)
			{
				Eco.Persistence.ORMapping.AliasDefinition TempAlias2 = (Eco.Persistence.ORMapping.AliasDefinition) AliasObject;
				foreach (object KeyObject in TempAlias2.Keys)
				{
					Eco.Persistence.ORMapping.KeyImplementation TempKeyImplementation1 = (Eco.Persistence.ORMapping.KeyImplementation) KeyObject;
					// Only the first key implementation in the secondary aliases whose Key equals
					// fSecondaryQueryKeyDef is used. Its pair links this query's key, left
					// unsuffixed, to the suffixed secondary side.
					if ( (SecondaryJoin == null) && (object.Equals(TempKeyImplementation1.Key, fSecondaryQueryKeyDef)) )
					{
						SecondaryJoin = new TKeyJoinPair(fSecondaryQueryKeyImpl, TempKeyImplementation1);
					}
				}
			}
			if ( SecondaryJoin == null )
			{
				throw new EcoException("Unable to join the secondary query");
			}
			SecondaryJoin.Alias2PostFix = "_sec";
			// The link between the two queries leaves out timestamp columns. The timestamp filter
			// for the secondary side is added separately in the WHERE clause.
			SecondaryJoin.IncludeTimeStampInJoin = false;
			ToBeJoined.Add(SecondaryJoin);
		}
		SQL.Append(EcoSupport.SeparateStringCollection(WhereFragments, ", ", "SELECT ", " "));
		i = 0;
		// Reorders the join pairs so that a pair whose first alias is introduced by a later pair
		// moves behind that pair. Example: [X-Y, A-X] becomes [A-X, X-Y], because X-Y's Alias1 X
		// equals A-X's Alias2.
		while ( i < ToBeJoined.Count - 1 )
		{
			TKeyJoinPair jp1 = (TKeyJoinPair) ToBeJoined[i];
			for ( int i2 = i + 1; i2 <= ToBeJoined.Count - 1; i2++ )
			{
				TKeyJoinPair jp2 = (TKeyJoinPair) ToBeJoined[i2];
				if ( string.Compare(jp1.Alias1EffectiveName, jp2.Alias2EffectiveName) == 0 )
				{
					ToBeJoined.RemoveAt(i);
					// After RemoveAt, every later index drops by one, so inserting at i2 places
					// jp1 just after jp2.
					ToBeJoined.Insert(i2, jp1);
					break;
				}
			}
			// i advances only when nothing moved. Otherwise the pair that has slid into position i
			// is checked next.
			if ( object.Equals(jp1, ToBeJoined[i]) )
			{
				i = i + 1;
			}
		}
		SQL.Append("FROM ");
		// In SQL-92 mode the join conditions go into each ON clause. In the other mode every table
		// is listed with commas and the join conditions go into WHERE.
		if ( Config.UseSQL92Joins )
		{
			/* we must output the JOIN statements first .. */ 
			SQL.Append(PrimaryAlias.AliasTable(Config));
			SQL.Append(' ');
			for ( int i2 = 0; i2 <= ToBeJoined.Count - 1; i2++ )
			{
				TKeyJoinPair jp = (TKeyJoinPair) ToBeJoined[i2];
				// Each JOIN names the table of the pair's second key alias under that alias's
				// effective name.
				SQL.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, 
					"INNER JOIN {0} {1} ON ",
					 new object[] {
				     Config.QuoteName(jp.Key2.Alias.Table.SqlName), 
				     Config.QuoteName(jp.Alias2EffectiveName)});
				// WhereFragments is reused here as a scratch list for one ON clause; it is reset
				// again before the real WHERE clause is built.
				WhereFragments = new System.Collections.Specialized.StringCollection();
				jp.GenerateJoinConditions(WhereFragments, Config);
				SQL.Append(EcoSupport.SeparateStringCollection(WhereFragments, " AND ", "", " "));
			}
		}
		else
		{
			/* .. and the common tables in the FROM clause */ 
			WhereFragments = new System.Collections.Specialized.StringCollection();
			foreach (object AliasObject in Aliases)
			{
				Eco.Persistence.ORMapping.AliasDefinition TempAlias3 = (Eco.Persistence.ORMapping.AliasDefinition) AliasObject;
				WhereFragments.Add(TempAlias3.AliasTable(Config));
			}
			if ( fSecondaryQuery != null )
			{ /* add the table from the secondary query */ 
				foreach (object AliasObject in fSecondaryQuery.Aliases)
				{
					Eco.Persistence.ORMapping.AliasDefinition TempAlias4 = (Eco.Persistence.ORMapping.AliasDefinition) AliasObject;
					WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}",
						 new object[] {
					     Config.QuoteName(TempAlias4.Table.SqlName), 
					     Config.QuoteName(TempAlias4.Name + "_sec")}));
				}
			}
			SQL.Append(EcoSupport.SeparateStringCollection(WhereFragments, ", ", "", " "));
		}
		// A fresh list collects the WHERE conditions.
		WhereFragments = new System.Collections.Specialized.StringCollection();
		if ( !Config.UseSQL92Joins )
		{
			for ( int i2 = 0; i2 <= ToBeJoined.Count - 1; i2++ )
			{
				((TKeyJoinPair) ToBeJoined[i2]).GenerateJoinConditions(WhereFragments, Config);
			}
		}
		if ( IdList != null )
		{
			/* use the given columns for the id list, otherwise the key columns of the primary alias */ 
			if ( ColumnsForIdList != null )
			{
				// Id-list columns are passed without alias prefixes. The caller's ColumnsForIdList
				// take priority over the primary key columns.
				WhereFragments.Add(IdMapper.IdListToWhereFragment(IdList, Parameters, (StringCollection) ColumnsForIdList.CreateStringCollection(Eco.Persistence.ORMapping.AliasMode.NotAliased, Config)));
			}
			else
			{
				WhereFragments.Add(IdMapper.IdListToWhereFragment(IdList, Parameters, PrimaryKeyImplementation.KeyColumns.CreateStringCollection(Eco.Persistence.ORMapping.AliasMode.NotAliased, Config)));
			}
		}
		// Int32.MaxValue tests only the stop column for equality. Any other value T except -1
		// keeps rows where start <= T and stop >= T; with T = 5 this gives "(start <= 5)" and
		// "(stop >= 5)" on the respective aliases.
		if ( TimeStampCondition == Int32.MaxValue )
		{
			WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}.{1} = {2})",
				 new object[] {
			     Config.QuoteName(TimeStampStopAlias.Name), 
			     Config.QuoteName(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME), 
			     TimeStampCondition}));
		}
		else if ( TimeStampCondition != -1 )
		{
			WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}.{1} <= {2})",
				 new object[] {
			     Config.QuoteName(TimeStampStartAlias.Name), 
			     Config.QuoteName(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME), 
			     TimeStampCondition}));
			WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}.{1} >= {2})",
				 new object[] {Config.QuoteName(TimeStampStopAlias.Name), 
				 Config.QuoteName(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME), 
				 TimeStampCondition}));
		}
		if ( fSecondaryQuery != null )
		{
			// The secondary query is filtered with this query's timestamp but through its own
			// timestamp aliases, so they must be set whenever this query has a condition.
			if ( TimeStampCondition == Int32.MaxValue )
			{
				WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, 
					"({0}.{1} = {2})",
					 new object[] {
				     Config.QuoteName(fSecondaryQuery.TimeStampStopAlias.Name + "_sec"), 
				     Config.QuoteName(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME), 
				     TimeStampCondition}));
			}
			else if ( TimeStampCondition != -1 )
			{
				WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, 
					"({0}.{1} <= {2})",
					 new object[] {
				     Config.QuoteName(fSecondaryQuery.TimeStampStartAlias.Name + "_sec"), 
				     Config.QuoteName(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME), 
				     TimeStampCondition}));
				WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, 
					"({0}.{1} >= {2})",
					 new object[] {
				     Config.QuoteName(fSecondaryQuery.TimeStampStopAlias.Name + "_sec"), 
				     Config.QuoteName(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME), 
				     TimeStampCondition}));
			}
		}
		// The Hashtable removes duplicates among the key implementations from both sides of every
		// join and the primary key, so each constant-column test is added once. Hashtable order is
		// not defined, so these fragments can come out in any order.
		Hashtable KeyImplementations = new Hashtable();
		for ( int i2 = 0; i2 <= ToBeJoined.Count - 1; i2++ )
		{
			// SecondaryJoin is reused here only as the loop variable.
			SecondaryJoin = (TKeyJoinPair) ToBeJoined[i2];
			KeyImplementations[SecondaryJoin.Key1] = SecondaryJoin.Key1;
			KeyImplementations[SecondaryJoin.Key2] = SecondaryJoin.Key2;
		}
		KeyImplementations[PrimaryKeyImplementation] = PrimaryKeyImplementation;
		Eco.Persistence.ORMapping.KeyImplementation TempKeyImplementation2;
		foreach (object KeyImplObject in KeyImplementations.Values)
		{
			TempKeyImplementation2 = (Eco.Persistence.ORMapping.KeyImplementation) KeyImplObject;
			for ( int i2 = 0; i2 <= TempKeyImplementation2.ConstantColumns.Count - 1; i2++ )
			{
				WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1} = {2}",
					 new object[] {
				     Config.QuoteName(TempKeyImplementation2.Alias.Name), 
				     Config.QuoteName(TempKeyImplementation2.ConstantColumns[i2].ColumnRef.Column.SqlName), 
				     TempKeyImplementation2.ConstantColumns[i2].Mapper.DefaultDbValue(TempKeyImplementation2.ConstantColumns[i2].Value, Config)}));
			}
		}
		// Each caller condition is wrapped in parentheses so that an OR inside it cannot bind
		// across the surrounding ANDs.
		for ( int i2 = 0; i2 <= WhereClause.Count - 1; i2++ )
		{
			WhereFragments.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0})",
				 new object[] {WhereClause[i2]}));
		}

		// The WHERE keyword is written only when there is at least one condition. An empty query
		// therefore has no WHERE clause.
		if ( WhereFragments.Count > 0 )
		{
			SQL.Append("WHERE ");
			SQL.Append(EcoSupport.SeparateStringCollection(WhereFragments, " AND ", "", ""));
		}
		if ( OrderBy.Count != 0 )
		{
			SQL.Append(" ORDER BY ");
			SQL.Append(EcoSupport.SeparateStringCollection(OrderBy, ", ", "", ""));
		}
		Result = SQL.ToString();
		return Result;
	}

	/// <summary>
	/// Aliases are unique by name. A different alias under a name already used is not added; the
	/// existing alias stays, and debug builds report it.
	/// </summary>
	public void AddAlias(Eco.Persistence.ORMapping.AliasDefinition Alias)
	{
		Eco.Persistence.ORMapping.AliasDefinition ExistingAlias = Aliases[Alias.Name];
		if ( ExistingAlias == null )
		{
			Aliases.Add(Alias);
		}
		else
		{
			System.Diagnostics.Debug.Assert(
				object.Equals(ExistingAlias, Alias),
				"Duplicate alias names in query: " + ExistingAlias.Name);
		}
	}

	public void AddAliases(Eco.Persistence.ORMapping.AliasCollection Aliases)
	{
		foreach (object AliasObject in Aliases)
		{
            Eco.Persistence.ORMapping.AliasDefinition Alias = AliasObject as Eco.Persistence.ORMapping.AliasDefinition;
			AddAlias(Alias);
		}
	}

	/// <summary>
	/// Registers the discriminator's alias as well, so its table is part of the query.
	/// </summary>
	public void AddDiscriminator(Eco.Persistence.ORMapping.DiscriminatorImplementation Discriminator)
	{
		AddAlias(Discriminator.Alias);
		TypeDiscriminatorImplementations.Add(Discriminator);
	}

	/// <summary>
	/// Keeps one implementation per discriminator name, taken from the first alias in Aliases order
	/// that has it.
	/// </summary>
	public void CollectDiscriminators()
	{
		Eco.Persistence.ORMapping.DiscriminatorImplementation TempDiscriminatorImplementation;
		Eco.Persistence.ORMapping.AliasDefinition TempAlias;
		foreach (object AliasObject in Aliases)
		{
			TempAlias = (Eco.Persistence.ORMapping.AliasDefinition) AliasObject;
			foreach (object DiscriminatorObject in TempAlias.Discriminators)
			{
				TempDiscriminatorImplementation = (Eco.Persistence.ORMapping.DiscriminatorImplementation) DiscriminatorObject;
				if ( TypeDiscriminators[TempDiscriminatorImplementation.Discriminator.Name] == null )
				{
					TypeDiscriminators.Add(TempDiscriminatorImplementation.Discriminator);
					TypeDiscriminatorImplementations.Add(TempDiscriminatorImplementation);
				}
			}
		}
	}

	/// <summary>
	/// Attaches the secondary query used by GenerateSql. Only one is allowed, which debug builds
	/// check.
	/// </summary>
	public void AddColumnsFromQuery(TSelectQuery query, Eco.Persistence.ORMapping.KeyImplementation KeyImpl, Eco.Persistence.ORMapping.KeyDefinition KeyDef)
	{
		System.Diagnostics.Debug.Assert(!(fSecondaryQuery != null));
		fSecondaryQuery = query;
		fSecondaryQueryKeyImpl = KeyImpl;
		fSecondaryQueryKeyDef = KeyDef;
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.ColumnReferenceCollection Columns
	{
		get
		{
			return fColumns;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public System.Collections.Specialized.StringCollection OrderBy
	{
		get
		{
			return fOrderBy;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public System.Collections.Specialized.StringCollection WhereClause
	{
		get
		{
			return fWhereClause;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public int TimeStampCondition
	{
		get
		{
			return fTimeStampCondition;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.AliasDefinition TimeStampStartAlias
	{
		get
		{
			return fTimeStampStartAlias;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.AliasDefinition TimeStampStopAlias
	{
		get
		{
			return fTimeStampStopAlias;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.AliasCollection Aliases
	{
		get
		{
			return fAliases;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.AliasDefinition PrimaryAlias
	{
		get
		{
			return fPrimaryAlias;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.KeyImplementation PrimaryKeyImplementation
	{
		get
		{
			return fPrimaryKeyImplementation;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.DiscriminatorDefCollection TypeDiscriminators
	{
		get
		{
			return fTypeDiscriminators;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.ORMapping.DiscriminatorImplementationCollection TypeDiscriminatorImplementations
	{
		get
		{
			return fTypeDiscriminatorImplementations;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public Eco.Persistence.Configuration.SqlDatabaseConfig Config
	{
		get
		{
			return fConfig;
		}
	}
}
}
