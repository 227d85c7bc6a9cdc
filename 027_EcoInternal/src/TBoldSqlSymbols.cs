using System;
using System.Collections;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>
	/// The symbols of the OCL operations that can be evaluated in the database, by their OCL
	/// name. An operation that has none is refused.
	/// </summary>
	[TUnitName("Eco.Internal.BoldSqlSymbols")]
	public sealed class TBoldSqlSymbols
	{
		/// <summary>
		/// Names are matched ordinally, so "Size" does not find "size".
		/// </summary>
		private static readonly Hashtable symbols = new Hashtable(StringComparer.Ordinal);

		private TBoldSqlSymbols()
		{
		}

		static TBoldSqlSymbols()
		{
			// The static constructor fills the table once, before the first lookup.
			Add(new EqualSymbol(), "=", "=");
			Add(new NotEqualSymbol(), "<>", "<>");
			Add(new LessThanSymbol(), "<", "<");
			Add(new GreaterThanSymbol(), ">", ">");
			Add(new LessOrEqualSymbol(), "<=", "<=");
			Add(new GreaterOrEqualSymbol(), ">=", ">=");
			Add(new AddSymbol(), "+", "+");
			Add(new MinusSymbol(), "-", "-");
			Add(new MultiplySymbol(), "*", "*");
			Add(new DivideSymbol(), "/", "/");
			Add(new BinarySymbol(), "and", "AND");
			Add(new BinarySymbol(), "or", "OR");
			// implies shares OR as its SQL name with or, but uses a different symbol class.
			Add(new NotOrSymbol(), "implies", "OR");
			Add(new UnaryPrefixSymbol(), "not", "NOT");
			Add(new NegationSymbol(), "unary-", "-");
			Add(new BinaryPrefixSymbol(), "mod", "MOD");
			Add(new IsNullSymbol(), "isNull", "IS NULL");
			Add(new SizeSymbol(), "size", "COUNT");
			// size and count are two names for the same kind of symbol and the same SQL name.
			Add(new SizeSymbol(), "count", "COUNT");
			Add(new LengthSymbol(), "length", "");
			Add(new UpperCaseSymbol(), "toUpper", "");
			Add(new LowerCaseSymbol(), "toLower", "");
			Add(new IterationSymbol(), "select", "");
			Add(new IterationNotSymbol(), "reject", "");
			Add(new ExistsLoopSymbol(), "exists", "");
			Add(new NotExistsLoopSymbol(), "forAll", "");
			Add(new ExistsSymbol(), "notEmpty", "");
			Add(new NotExistsSymbol(), "isEmpty", "");
			Add(new IncludesSymbol(), "includes", "");
			Add(new NewQuerySymbol(), "allInstances", "");
			Add(new OrderByFixedSymbol(), "orderby", "");
			Add(new OrderByFixedOneSymbol(), "orderdescending", "");
			Add(new GroupFunctionSymbol(), "sum", "SUM");
			Add(new MaxSymbol(), "maxValue", "MAX");
			Add(new MinimumSymbol(), "minValue", "MIN");
			Add(new AverageSymbol(), "average", "AVG");
			Add(new LikeSymbol(), "sqlLike", "LIKE");
			Add(new UpperCaseLikeSymbol(), "sqlLikeCaseInsensitive", "LIKE");
			Add(new VersionedRangeSymbol(), "atTime", "");
		}

		private static void Add(TBoldSqlSymbol symbol, string name, string sqlName)
		{
			symbol.Init(name, sqlName);
			// A later Add under an existing name replaces the earlier symbol.
			symbols[name] = symbol;
		}

		/// <summary>The symbol of the OCL operation; throws when the database cannot evaluate it.</summary>
		public static TBoldSqlSymbol FindSymbolByName(string name)
		{
			// A null name is looked up as "" because Hashtable rejects null keys. No symbol is
			// registered under "", so null ends in NotSupportedException.
			TBoldSqlSymbol result = (TBoldSqlSymbol)symbols[name ?? ""];
			if (result == null)
				throw new NotSupportedException(string.Format("The operation {0} cannot be evaluated in the database", name));
			return result;
		}
	}
}
