/*
 * Builds pieces of an SQL condition as node objects, and each node turns itself into text through
 * GetAsString when given the outer TBoldSQLQuery. Integer nodes, literal strings and joins between
 * two columns write their text directly. String, float, date and time nodes add a parameter to the
 * outer query the first time they render and return ":" plus that parameter's name. Subquery nodes
 * generate the SQL of their own inner query and wrap it in parentheses, EXISTS or IN, then copy
 * the inner query's parameters into the outer query. The constructors of subquery nodes change
 * which columns the inner query retrieves, so the node must be built before it renders.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Specialized;
using Elrevia.Delphi;
using Eco.Support;

namespace Eco.Internal
{
	//Unit BoldSQLQuery

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFBinaryPrefix : TBoldSQLWCFBinary
	{
		/// <summary>
		/// Writes the symbol in function-call form around both operands; for example, symbol "MOD"
		/// with operands rendering as "a" and "3" gives "(MOD(a, 3))".
		/// </summary>
		public override string GetAsString(TBoldSQLQuery Query)
		{
			return "(" + fSymbol + "(" + fArg1.GetAsString(Query) + ", " + fArg2.GetAsString(Query) + "))";
		}
		static TBoldSQLWCFBinaryPrefix()
		{
			// Makes the BoldSQLQuery unit's class initializer run before this type is first used;
			// every static constructor below does the same.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
		public TBoldSQLWCFBinaryPrefix(Eco.Internal.TBoldSqlWCF arg1 ,Eco.Internal.TBoldSqlWCF arg2 ,string Symbol):base(arg1, arg2, Symbol) 
		{
		}
	}

	/// <summary>
	/// Holds a single operand and a symbol, but defines no rendering of its own.
	/// </summary>
	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	abstract class 	TBoldSQLWCFUnary : TBoldSqlWCF
	{
		internal	TBoldSqlWCF	fArg1;
		internal	string	fSymbol;
		public TBoldSQLWCFUnary(Eco.Internal.TBoldSqlWCF arg1 ,string Symbol)
		{
			fArg1 = arg1;
			fSymbol = Symbol;
		}
		static TBoldSQLWCFUnary()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFString : TBoldSqlWCF
	{
		private		string	fStr;
		private		TBoldSqlQueryParameter	fParam;
		public TBoldSQLWCFString(string Value)
		{
			fStr = Value;
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			// The parameter is created only on the first call and kept afterwards; later calls
			// just refresh its Value. AddParam gets an empty name, and the placeholder uses
			// whatever Name the returned parameter carries.
			if(fParam == null)
					fParam = Query.AddParam("", System.Data.DbType.String);
			fParam.Value = fStr;
			return ":" + fParam.Name;
		}

		[BrowsableAttribute(false)]
		public		string	Str
		{
			get
			{
				return fStr;
			}
		}
		static TBoldSQLWCFString()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFLiteralString : TBoldSqlWCF
	{
		private		string	fStr;
		public TBoldSQLWCFLiteralString(string Value)
		{
			fStr = Value;
		}

		public override string GetAsString(TBoldSQLQuery Query)
		{
			return fStr;
		}
		static TBoldSQLWCFLiteralString()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFInteger : TBoldSqlWCF
	{
		private		int	fInt;
		public TBoldSQLWCFInteger(int Value)
		{
			fInt = Value;
		}

		public override string GetAsString(TBoldSQLQuery Query)
		{
			// Formats with the invariant culture, so the minus sign and digits written into the
			// SQL do not change with the current thread culture.
			return fInt.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		static TBoldSQLWCFInteger()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFFloat : TBoldSqlWCF
	{
		private		double	fFloat;
		private		TBoldSqlQueryParameter	fParam;
		public TBoldSQLWCFFloat(double Value)
		{
			fFloat = Value;
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			// Uses the same create-once, refresh-value approach as the string node, with a Double
			// parameter type.
			if(fParam == null)
					fParam = Query.AddParam("", System.Data.DbType.Double);
			fParam.Value = fFloat;
			return ":" + fParam.Name;
		}
		static TBoldSQLWCFFloat()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFDate : TBoldSqlWCF
	{
		private		DateTime	fDate;
		private		TBoldSqlQueryParameter	fParam;
		public TBoldSQLWCFDate(DateTime Value)
		{
			fDate = Value;
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			// Uses the same create-once pattern, with a DateTime parameter type.
			if(fParam == null)
					fParam = Query.AddParam("", System.Data.DbType.DateTime);
			fParam.Value = fDate;
			return ":" + fParam.Name;
		}
		static TBoldSQLWCFDate()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFTime : TBoldSqlWCF
	{
		private		System.TimeSpan	fTime;
		private		TBoldSqlQueryParameter	fParam;
		public TBoldSQLWCFTime(System.TimeSpan Value)
		{
			fTime = Value;
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			// Uses the same create-once pattern, with a Time parameter type holding the TimeSpan.
			if(fParam == null)
					fParam = Query.AddParam("", System.Data.DbType.Time);
			fParam.Value = fTime;
			return ":" + fParam.Name;
		}
		static TBoldSQLWCFTime()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFJoin : TBoldSqlWCF
	{
		private		TBoldSQLColumnReference	fColumnref1;
		private		TBoldSQLColumnReference	fColumnref2;
		public TBoldSQLWCFJoin(TBoldSQLColumnReference ColumnRef1, TBoldSQLColumnReference ColumnRef2)
		{
			fColumnref1 = ColumnRef1;
			fColumnref2 = ColumnRef2;
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			// Writes a bare equality without spaces or parentheses; for example, "T1.ID" and
			// "T2.OWNER" give "T1.ID=T2.OWNER".
			return fColumnref1.PrefixedColumnName + "=" + fColumnref2.PrefixedColumnName;
		}
		static TBoldSQLWCFJoin()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFWithQuery : TBoldSqlWCF
	{
		internal		TBoldSQLQuery	fQuery;
		/// <summary>
		/// Has the inner query write its SQL as a collection of lines, then joins those lines into
		/// one string.
		/// </summary>
		protected string QueryAsString()
		{
			StringCollection lines = new StringCollection();
			Query.GenerateSQL(lines);
			return EcoSupport.StringsToLines(lines);
		}
		/// <summary>
		/// The parameter named Query is the outer query, while this.Query is the inner one. For
		/// each inner parameter, the method looks for an outer parameter with the same name and
		/// adds one of the same type if none exists, then copies the value. If the name already
		/// exists, the outer value is overwritten. When the inner query has no parameters, the
		/// guard before the loop skips it entirely.
		/// </summary>
		protected void CopyParams(TBoldSQLQuery Query)
		{
			int i;
			TBoldSqlQueryParameter Param, Param2;
			{
				int _i_to = this.Query.Params.Count - 1;
				i = 0;
				if(_i_to >= i)
					for (;;++i)
					{
						Param = this.Query.Params[i];
						Param2 = Query.Params.FindParam(Param.Name);
						if(Param2 == null)
							Param2 = Query.AddParam(Param.Name, Param.FieldType);
						Param2.Value = Param.Value;
						if( i == _i_to )
							break;
					}
			}
		}
		/// <summary>
		/// Adds every key column of the alias's IdKey to the columns the given query retrieves, in
		/// key order. An alias without an IdKey raises an internal error instead.
		/// </summary>
		protected void AddIdKeyColumns(TBoldSQLAliasReference Alias, TBoldSQLQuery Query)
		{
			int i;
			if(Alias.AliasDefinition.HasIdKey)
			{
				int _i_to =  Alias.AliasDefinition.IdKey.KeyColumns.Count - 1;
				i = 0;
				if(_i_to >= i)
					for (;;++i)
					{
						Query.AddColumnToRetrieve(Alias.GetColumnReference(((Eco.Persistence.ORMapping.NamedDefinition)Alias.AliasDefinition.IdKey.KeyColumns[i].Column).Name));
						if( i == _i_to )
							break;
					}
			}
			else
				throw new Eco.Exceptions.EcoInternalErrorException(string.Format("Alias {0} does not implement an IdKey.", Alias.AliasName));
		}

		public TBoldSQLWCFWithQuery(TBoldSQLQuery query)
		{
			fQuery = query;
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			// The inner SQL is generated before CopyParams runs, so the copy sees the inner
			// parameter list as it stands after generation.
			string sql = "(" + QueryAsString() + ")";
			CopyParams(Query);
			return sql;
		}

		[BrowsableAttribute(false)]
		public 		TBoldSQLQuery		Query
		{
			get
			{
				return fQuery;
			}
		}
		static TBoldSQLWCFWithQuery()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFExists : TBoldSQLWCFWithQuery
	{
		/// <summary>
		/// Replaces whatever the inner query retrieved with only the main alias's IdKey columns
		/// before wrapping it in EXISTS.
		/// </summary>
		public TBoldSQLWCFExists(TBoldSQLQuery query, TBoldSQLAliasReference MainAlias):base(query)
		{
			query.ClearColumnsToRetrieve();
			AddIdKeyColumns(MainAlias, query);
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			string sql = "EXISTS (" + QueryAsString() + ")";
			CopyParams(Query);
			return sql;
		}
		static TBoldSQLWCFExists()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFInQuery : TBoldSQLWCFWithQuery , IDisposable
	{
		/// <summary>
		/// Set by Dispose, so that repeated calls do nothing; disposing only drops the reference to
		/// the inner query.
		/// </summary>
		protected internal 	bool	Disposed_;
		private		TBoldSqlWCF	fArg1;
		public TBoldSQLWCFInQuery(TBoldSqlWCF Arg1, TBoldSQLQuery Query, TBoldSQLAliasReference MainAlias):base(Query)
		{
			fArg1 = Arg1;
			// Narrows the inner query to the main alias's IdKey columns, so its result can be
			// compared against Arg1.
			Query.ClearColumnsToRetrieve();
			AddIdKeyColumns(MainAlias, Query);
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				fQuery = null;
				Disposed_ = true;
			}
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			// Produces text of the form "(X IN (SELECT ...))". Arg1 renders against the outer
			// query first, so any parameters it adds come before the inner ones are copied in.
			string sql = "(" + Arg1.GetAsString(Query) + " IN (" + QueryAsString() + "))";
			CopyParams(Query);
			return sql;
		}

		[BrowsableAttribute(false)]
		public 		TBoldSqlWCF		Arg1
		{
			get
			{
				return fArg1;
			}
		}
		static TBoldSQLWCFInQuery()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFGroupFunction : TBoldSQLWCFWithQuery
	{
		/// <summary>
		/// Hook that runs just before the inner SQL is generated; it does nothing by default.
		/// </summary>
		protected virtual void PreGetAsString()
		{}
		public TBoldSQLWCFGroupFunction(TBoldSQLQuery query):base(query)
		{
			// Clears the inner query's retrieved columns; the derived constructors or
			// PreGetAsString then decide what the subquery returns.
			query.ClearColumnsToRetrieve();
		}
		public override string GetAsString(TBoldSQLQuery Query)
		{
			PreGetAsString();
			string sql = "(" + QueryAsString() + ")";
			CopyParams(Query);
			return sql;
		}
		static TBoldSQLWCFGroupFunction()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFSize : TBoldSQLWCFGroupFunction
	{
		protected override void PreGetAsString()
		{
			// Sets the inner query to retrieve a count, immediately before its SQL is generated.
			fQuery.RetrieveCountStar();
		}
		static TBoldSQLWCFSize()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
		public TBoldSQLWCFSize(TBoldSQLQuery query):base(query)
		{
		}
	}

	[TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
	public	class 	TBoldSQLWCFGroupFunctionWithColumn : TBoldSQLWCFGroupFunction
	{
		public TBoldSQLWCFGroupFunctionWithColumn(TBoldSQLQuery query, TBoldSQLColumnReference ColumnRef, string Operation):base(query)
		{
			// Runs after the base constructor has cleared the columns, so ColumnRef becomes the
			// only retrieved column, and Operation is stored in the inner query's fGroupOperation.
			query.AddColumnToRetrieve(ColumnRef);
			query.fGroupOperation = Operation;
		}
		static TBoldSQLWCFGroupFunctionWithColumn()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}
	}
}
