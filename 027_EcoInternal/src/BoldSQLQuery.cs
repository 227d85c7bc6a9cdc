/*
 * Builds the pieces of a SQL query as objects: table aliases, column references, join conditions,
 * ORDER BY terms and where-clause fragments that render themselves as text. An alias reference
 * gets its alias name from its owning TBoldSQLQuery on first use and hands out column references,
 * which, like joins, render quoted "alias.column" text through the query's SQLDatabaseConfig.
 * Where-clause fragments form a tree of TBoldSqlWCF nodes whose GetAsString calls render their
 * children in turn. The constructor of TBoldSQLAliasReference leaves fAliasDefinition unset, so it
 * must be assigned before the alias name, the declaration or any column is asked for.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.CodeDom;
using System.Collections;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi;
using Eco.Persistence;
using Eco.DataRepresentation;
using wcf = Eco.Internal.TBoldSqlWCF;
using Eco.Ocl;
using Eco.Ocl.Support;
using System.Runtime.Versioning;


using Eco.Internal.Units;
using Eco.Persistence.Configuration;
using Elrevia.Delphi.Units;
using Eco.Persistence.ORMapping;
using Eco.Exceptions;

namespace Eco.Internal 
{
	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSQLAliasReference 
	{
		/// <summary>
		/// Cache filled by GetColumnReference, holding at most one reference per column name when
		/// names are compared ignoring case.
		/// </summary>
		private ArrayList fColumnReferences;
		private TBoldSQLQuery fQuery;
		/// <summary>
		/// Empty until AliasName is first read; after that it stays fixed for the life of this
		/// object.
		/// </summary>
		private string fAliasName;
		internal AliasDefinition fAliasDefinition;
		/// <summary>
		/// Null or empty triggers a single call to GetUniqueAlias with the table's SqlName. Every
		/// later call returns the same name, so column references and joins built from this alias
		/// all print the same prefix.
		/// </summary>
		private	string GetAliasName()
		{
			var Result = "";
			if (string.IsNullOrEmpty(fAliasName)) 
				fAliasName = fQuery.GetUniqueAlias(this.fAliasDefinition.Table.SqlName);
			Result = fAliasName;
			return Result;
		}

		private	string GetTableAliasDeclaration()
		{
			var Result = "";
			// Produces the quoted table name, a space and the quoted alias, for use in a FROM
			// list; reading AliasName here may be what first creates the alias.
			Result = string.Format("{0} {1}", fQuery.SQLDatabaseConfig.QuoteName(this.fAliasDefinition.Table.SqlName), fQuery.SQLDatabaseConfig.QuoteName(this.AliasName));
			return Result;
		}

		/// <summary>
		/// Throws EcoInternalErrorException naming the operation, table and column when the table's
		/// Columns indexer returns null for the name.
		/// </summary>
		private	void EnsureColumnExists(string ColumnName, string Operation)
		{
			if (fAliasDefinition.Table.Columns[ColumnName] == null)
				throw new EcoInternalErrorException(
					string.Format("{0}: Table {1} does not contain column {2}", Operation, fAliasDefinition.Table.SqlName, ColumnName));
		}
		public TBoldSQLAliasReference(TBoldSQLQuery Query)
		{
			fColumnReferences = new ArrayList();
			fQuery = Query;
		}

		/// <summary>
		/// Checks the column first, which uses the label "AddColumnReference" in any error. It then
		/// scans the cache linearly, comparing SqlName with InvariantCulture and ignoring case, so
		/// asking for "NAME" and then "name" returns the same object. Otherwise it creates a
		/// reference from the table definition and caches it.
		/// </summary>
		public TBoldSQLColumnReference GetColumnReference(string ColumnName)
		{
			var Result = default(TBoldSQLColumnReference);
			TBoldSQLColumnReference ColRef = null;
			this.EnsureColumnExists(ColumnName, "AddColumnReference");
			for (int I = 0; I < fColumnReferences.Count; I++)
			{
				if (string.Compare(((TBoldSQLColumnReference)fColumnReferences[I]).ColumnDescription.SqlName, ColumnName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					Result = (TBoldSQLColumnReference)fColumnReferences[I];
					return Result;
				}
			}
			// The lookup here is the one EnsureColumnExists has just found to be non-null.
			ColRef = new TBoldSQLColumnReference(this, fAliasDefinition.Table.Columns[ColumnName]);
			fColumnReferences.Add(ColRef);
			Result = ColRef;
			return Result;
		}
		public AliasDefinition AliasDefinition
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = default(AliasDefinition);
				Result = fAliasDefinition;
				return Result;
			}
		}

		public string AliasName
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = "";
				Result = GetAliasName();
				return Result;
			}
		}

		public string TableAliasDeclaration
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = "";
				Result = GetTableAliasDeclaration();
				return Result;
			}
		}

		public TBoldSQLQuery Query
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = default(TBoldSQLQuery);
				Result = fQuery;
				return Result;
			}
		}

	}
    

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSQLColumnReference 
	{
		private ColumnDefinition fColumnDescription;
		private TBoldSQLAliasReference fAliasReference;
		/// <summary>
		/// Each part is quoted on its own and joined with a dot, as in QuoteName(alias) + "." +
		/// QuoteName(column).
		/// </summary>
		private	string GetPrefixedColumnName()
		{
			var Result = "";
			Result = string.Format("{0}.{1}", fAliasReference.Query.SQLDatabaseConfig.QuoteName(fAliasReference.AliasName), fAliasReference.Query.SQLDatabaseConfig.QuoteName(fColumnDescription.SqlName));
			return Result;
		}
		public TBoldSQLColumnReference(TBoldSQLAliasReference AliasReference, ColumnDefinition ColumnDescription)
		{
			fAliasReference = AliasReference;
			fColumnDescription = ColumnDescription;
		}

		public TBoldSQLAliasReference AliasReference
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = default(TBoldSQLAliasReference);
				Result = fAliasReference;
				return Result;
			}
		}

		public ColumnDefinition ColumnDescription
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = default(ColumnDefinition);
				Result = fColumnDescription;
				return Result;
			}
		}

		public string PrefixedColumnName
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = "";
				Result = GetPrefixedColumnName();
				return Result;
			}
		}

	}
    

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSQLJoin 
	{
		/// <summary>
		/// The two sides of an equality join; the first one also supplies the database config used
		/// for rendering.
		/// </summary>
		internal TBoldSQLColumnReference fColumnRef1;
		internal TBoldSQLColumnReference fColumnRef2;
		private	string getJoinStatement()
		{
			var Result = "";
			SqlDatabaseConfig Config = this.fColumnRef1.AliasReference.Query.SQLDatabaseConfig;
			var tempVar = Config;
			// Renders "alias1.col1 = alias2.col2", quoting each of the four names separately.
			Result = string.Format("{0}.{1} = {2}.{3}", tempVar.QuoteName(fColumnRef1.AliasReference.AliasName), tempVar.QuoteName(fColumnRef1.ColumnDescription.SqlName), tempVar.QuoteName(fColumnRef2.AliasReference.AliasName), tempVar.QuoteName(fColumnRef2.ColumnDescription.SqlName));
			return Result;
		}

		/// <summary>
		/// Compares by position: alias references by object identity, column definitions with
		/// object.Equals.
		/// </summary>
		private	bool OrderedMatches(TBoldSQLColumnReference ColumnRef1, TBoldSQLColumnReference ColumnRef2)
		{
			bool Result = false;
			Result = ColumnRef1.AliasReference == this.fColumnRef1.AliasReference && ColumnRef2.AliasReference == fColumnRef2.AliasReference && object.Equals(ColumnRef1.ColumnDescription, fColumnRef1.ColumnDescription) && object.Equals(ColumnRef2.ColumnDescription, fColumnRef2.ColumnDescription);
			return Result;
		}

		public TBoldSQLJoin(TBoldSQLColumnReference ColumnRef1, TBoldSQLColumnReference ColumnRef2)
		{
			fColumnRef1 = ColumnRef1;
			fColumnRef2 = ColumnRef2;
		}

		/// <summary>
		/// Ignores order, so a join built from (A, B) also matches a request for (B, A).
		/// </summary>
		public bool Matches(TBoldSQLColumnReference ColumnRef1, TBoldSQLColumnReference ColumnRef2)
		{
		    return OrderedMatches(ColumnRef1, ColumnRef2) || OrderedMatches(ColumnRef2, ColumnRef1);
		}
		public string JoinStatement
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = "";
				Result = getJoinStatement();
				return Result;
			}
		}

	}
    

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public abstract partial class TBoldSqlWCF
	{
		/// <summary>
		/// Renders this fragment as SQL text for the given query; subclasses may ignore the query
		/// argument.
		/// </summary>
		public abstract string GetAsString(TBoldSQLQuery Query);
	}
    


	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public partial class TBoldSqlOrderByColumn 
	{
		/// <summary>
		/// Sort direction and column of one ORDER BY term; both are set only by the constructor.
		/// </summary>
		private OclSortDirection fDirection;
		private TBoldSQLColumnReference fColumnRef;
		public TBoldSqlOrderByColumn(OclSortDirection Direction, TBoldSQLColumnReference ColumnRef)
		{
			fDirection = Direction;
			fColumnRef = ColumnRef;
		}

		public OclSortDirection Direction
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = default(OclSortDirection);
				Result = fDirection;
				return Result;
			}
		}

		public TBoldSQLColumnReference ColumnRef
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = default(TBoldSQLColumnReference);
				Result = fColumnRef;
				return Result;
			}
		}

	}
    

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public abstract partial class TBoldSQLWCFBinary : TBoldSqlWCF 
	{
		/// <summary>
		/// Operands and operator text shared by binary nodes; the layout of the output is left to
		/// subclasses.
		/// </summary>
		protected TBoldSqlWCF fArg1;
		protected TBoldSqlWCF fArg2;
		protected string fSymbol;
		public TBoldSQLWCFBinary(TBoldSqlWCF arg1, TBoldSqlWCF arg2, string Symbol)
		{
			fArg1 = arg1;
			fArg2 = arg2;
			fSymbol = Symbol;
		}
	}
    

	/// <summary>
	/// Renders "arg1 symbol arg2", wrapped in parentheses unless told otherwise.
	/// </summary>
	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public class TBoldSQLWCFBinaryInfix : TBoldSQLWCFBinary 
	{
		/// <summary>
		/// Set to true by the three-argument constructor.
		/// </summary>
		internal bool fNeedsParenthesis;
		public TBoldSQLWCFBinaryInfix(TBoldSqlWCF arg1, TBoldSqlWCF arg2, string Symbol):this (arg1, arg2, Symbol, true)
		{
		}
		public TBoldSQLWCFBinaryInfix(TBoldSqlWCF arg1, TBoldSqlWCF arg2, string Symbol, bool NeedsParenthesis):base (arg1, arg2, Symbol)
		{
			fNeedsParenthesis = NeedsParenthesis;
		}
		/// <summary>
		/// Puts ", " only before the second and later keys, so an empty collection yields an empty
		/// string. The enumerator is disposed if it implements IDisposable.
		/// </summary>
		public static string CommaSeparatedIdList(ObjectIdCollection IdList, SqlDatabaseConfig Config)
		{
			var Result = default(string);
			var Sb = new StringBuilder();
			var enumerator = IdList.GetEnumerator();
			var disposable = enumerator as IDisposable;
			try
			{
				while (enumerator.MoveNext())
				{
					ObjectId Id = (ObjectId)enumerator.Current;
					if (Sb.Length != 0)
						Sb.Append(", ");
					Sb.Append(GetStringRep(Id.Key, Config));
				}
			}
			finally
			{
				if (disposable != null)
					disposable.Dispose();
			}
			Result = Sb.ToString();
			return Result;
		}

		/// <summary>
		/// Both ToString and GetType dereference value, so it must not be null. DateTime uses the
		/// config's DateTimeFormat, and Guid uses format "N" (32 hex digits with no hyphens).
		/// </summary>
		public static string GetStringRep(object value, SqlDatabaseConfig Config)
		{
			var Result = default(string);
			string tempValStr;
			if (value is DateTime)
				tempValStr = ((DateTime)value).ToString(Config.DateTimeFormat);
			else if (value is Guid)
				tempValStr = ((Guid)value).ToString("N");
			else
				tempValStr = value.ToString();
			// When a single-column mapper exists for the runtime type, its DefaultDbValue turns
			// the string into the database's literal form. Otherwise the string is used as it is.
			var mapper = Config.PersistenceMappers.GetMapperDictionary().FindSingleColumnMappingByType(value.GetType());
			if (mapper != null)
				Result = mapper.DefaultDbValue(tempValStr, Config);
			else
				Result = tempValStr;
			return Result;
		}

		
		/// <summary>
		/// Copies the list into an ObjectIdCollection and hands off, so both entry points share the
		/// same count rules.
		/// </summary>
		public static TBoldSQLWCFBinaryInfix CreateWCFForIdList(TBoldSQLColumnReference ColumnRef, ObjectIdList IdList)
		{
			var IdCollection = new ObjectIdCollection();
			var enumerator = IdList.GetEnumerator();
			var disposable = enumerator as IDisposable;
			try
			{
				while (enumerator.MoveNext())
				{
					ObjectId Id = (ObjectId)enumerator.Current;
					IdCollection.Add(Id);
				}
			}
			finally
			{
				if (disposable != null)
					disposable.Dispose();
			}
			return CreateWCFForIdCollection(ColumnRef, IdCollection);
		}
		/// <summary>
		/// One id yields "column = key". Two or more yield "column in (k1, k2, ...)". An empty
		/// collection returns null, which callers have to handle. For example, keys 5 and 7, with
		/// no mapper changes, render as "(alias.col in (5, 7))" with quoted names, and the outer
		/// parentheses come from the default constructor.
		/// </summary>
		public static TBoldSQLWCFBinaryInfix CreateWCFForIdCollection(TBoldSQLColumnReference ColumnRef, ObjectIdCollection IdList)
		{
			var Result = default(TBoldSQLWCFBinaryInfix);
			if (IdList.Count == 1)
			{
				TBoldSqlWCF AttrWCF = new TBoldSQLWCFColumnRef(ColumnRef);
				TBoldSqlWCF IdWCF = new TBoldSQLWCFGenericExpression(CommaSeparatedIdList(IdList, ColumnRef.AliasReference.Query.SQLDatabaseConfig));
				Result = new TBoldSQLWCFBinaryInfix(AttrWCF, IdWCF, "=");
			}
			else if (IdList.Count > 1)
			{
				TBoldSqlWCF AttrWCF = new TBoldSQLWCFColumnRef(ColumnRef);
				TBoldSqlWCF IdWCF = new TBoldSQLWCFGenericExpression("(" + CommaSeparatedIdList(IdList, ColumnRef.AliasReference.Query.SQLDatabaseConfig) + ")");
				Result = new TBoldSQLWCFBinaryInfix(AttrWCF, IdWCF, "in");
			}
			else
				Result = null;
			return Result;
		}

		/// <summary>
		/// Renders both operands recursively with the same query, separated from the symbol by
		/// single spaces.
		/// </summary>
		public override string GetAsString(TBoldSQLQuery Query)
		{
			var Result = "";
			StringBuilder Sb = new StringBuilder();
			if (fNeedsParenthesis)
				Sb.Append('(');
			Sb.Append(fArg1.GetAsString(Query));
			Sb.Append(' ');
			Sb.Append(fSymbol);
			Sb.Append(' ');
			Sb.Append(fArg2.GetAsString(Query));
			if (fNeedsParenthesis)
				Sb.Append(')');
			Result = Sb.ToString();
			return Result;
		}
	}
    

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public class TBoldSQLWCFColumnRef : TBoldSqlWCF 
	{
		private TBoldSQLColumnReference fColumnref;
		public TBoldSQLWCFColumnRef(TBoldSQLColumnReference ColumnRef)
		{
			fColumnref = ColumnRef;
		}
		/// <summary>
		/// Ignores Query and uses the column reference's own alias and config.
		/// </summary>
		public override string GetAsString(TBoldSQLQuery Query)
		{
			var Result = "";
			Result = fColumnref.PrefixedColumnName;
			return Result;
		}

		public TBoldSQLColumnReference ColumnRef
		{
			[DebuggerStepThrough][System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
			get
			{
				var Result = default(TBoldSQLColumnReference);
				Result = fColumnref;
				return Result;
			}
		}

	}
    

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public class TBoldSQLWCFGenericExpression : TBoldSqlWCF 
	{
		private string fExpr;
		public TBoldSQLWCFGenericExpression(string Expr)
		{
			fExpr = Expr;
		}
		/// <summary>
		/// Returns the stored text verbatim; nothing is quoted or escaped here.
		/// </summary>
		public override string GetAsString(TBoldSQLQuery Query)
		{
			var Result = "";
			Result = fExpr;
			return Result;
		}
	}
}
