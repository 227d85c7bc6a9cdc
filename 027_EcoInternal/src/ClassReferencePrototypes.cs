using Elrevia.Delphi;

namespace Eco.Internal
{
	// The prototypes (class reference objects) that the class references' static constructors store,
	// one static field per class reference, as the Delphi units declare them.
	partial class GroupFunctionSymbol
	{
		partial class GroupFunctionFactory
		{
			/// <summary>
			/// The field is typed as this nested factory, so only an instance of it or of a derived
			/// type can be stored. It holds null until something assigns it, and any read before
			/// that gets null.
			/// </summary>
			public static GroupFunctionFactory GroupFunctionPrototype;
		}
	}

	partial class MaxSymbol
	{
		partial class MaxSymbolFactory
		{
			/// <summary>
			/// Reading a static field first runs the static constructor of its declaring type, if
			/// that type declares one, so a read through MaxSymbolFactory sees whatever that
			/// constructor stored.
			/// </summary>
			public static MaxSymbolFactory MaxSymbolPrototype;
		}
	}

	partial class UnaryPrefixSymbol
	{
		partial class UnaryPrefixFactory
		{
			public static UnaryPrefixFactory UnaryPrefixPrototype;
		}
	}

	partial class LengthSymbol
	{
		partial class LengthSymbolFactory
		{
			/// <summary>
			/// The Prototype suffix is required. C# forbids a member named like its enclosing type,
			/// so this field cannot be called LengthSymbolFactory.
			/// </summary>
			public static LengthSymbolFactory LengthSymbolPrototype;
		}
	}

	partial class IterationBaseSymbol
	{
		partial class IterationBaseFactory
		{
			public static IterationBaseFactory IterationBasePrototype;
		}
	}

	partial class ExistsLoopSymbol
	{
		partial class ExistsLoopSymbolFactory
		{
			public static ExistsLoopSymbolFactory ExistsLoopSymbolPrototype;
		}
	}

	partial class NotExistsLoopSymbol
	{
		partial class NotExistsLoopSymbolFactory
		{
			public static NotExistsLoopSymbolFactory NotExistsLoopSymbolPrototype;
		}
	}

	partial class TBSS_Symbol
	{
		partial class SymbolFactory
		{
			/// <summary>
			/// Not readonly: any code can replace the shared prototype, and every later reader of
			/// this field gets the replacement.
			/// </summary>
			public static SymbolFactory SymbolPrototype;
		}
	}

	partial class ExistsSymbol
	{
		partial class ExistsSymbolFactory
		{
			public static ExistsSymbolFactory ExistsSymbolPrototype;
		}
	}

	partial class NotExistsSymbol
	{
		partial class NotExistsSymbolFactory
		{
			public static NotExistsSymbolFactory NotExistsSymbolPrototype;
		}
	}

	partial class UpperCaseSymbol
	{
		partial class UpperCaseSymbolFactory
		{
			public static UpperCaseSymbolFactory UpperCaseSymbolPrototype;
		}
	}

	partial class LowerCaseSymbol
	{
		partial class LowerCaseSymbolFactory
		{
			public static LowerCaseSymbolFactory LowerCaseSymbolPrototype;
		}
	}

	partial class IdMatchSymbolBase
	{
		partial class IdMatchSymbolBaseFactory
		{
			public static IdMatchSymbolBaseFactory IdMatchSymbolBasePrototype;
		}
	}

	partial class IdMatchOrSymbol
	{
		partial class IdMatchOrSymbolFactory
		{
			public static IdMatchOrSymbolFactory IdMatchOrSymbolPrototype;
		}
	}

	partial class IdMatchAndSymbol
	{
		partial class IdMatchAndSymbolFactory
		{
			public static IdMatchAndSymbolFactory IdMatchAndSymbolPrototype;
		}
	}

	partial class IdMatchAndNotSymbol
	{
		partial class IdMatchAndNotSymbolFactory
		{
			public static IdMatchAndNotSymbolFactory IdMatchAndNotSymbolPrototype;
		}
	}

	partial class BinarySymbol
	{
		partial class BinarySymbolFactory
		{
			public static BinarySymbolFactory BinarySymbolPrototype;
		}
	}

	partial class VersionedRangeSymbol
	{
		partial class VersionedRangeSymbolFactory
		{
			public static VersionedRangeSymbolFactory VersionedRangeSymbolPrototype;
		}
	}

	partial class LoopVarJoinSymbol
	{
		partial class LoopVarJoinSymbolFactory
		{
			public static LoopVarJoinSymbolFactory LoopVarJoinSymbolPrototype;
		}
	}

	partial class TBoldSqlQueryParameter
	{
		partial class QueryParameterFactory
		{
			public static QueryParameterFactory QueryParameterPrototype;
		}
	}

	partial class TBoldSqlQueryParameterList
	{
		partial class ParameterListClassRef
		{
			/// <summary>
			/// There is one field per nested type, not per instance, so every user of
			/// ParameterListClassRef shares the same stored object.
			/// </summary>
			public static ParameterListClassRef ParameterListPrototype;
		}
	}

	partial class TBoldSQLQuery
	{
		partial class QueryClassRef
		{
			public static QueryClassRef QueryPrototype;
		}
	}

	partial class TBoldSQLNameSpace
	{
		partial class NameSpaceClassRef
		{
			public static NameSpaceClassRef NameSpacePrototype;
		}
	}

	partial class TBoldSqlAliasReferenceList
	{
		partial class AliasReferenceListFactory
		{
			public static AliasReferenceListFactory AliasReferenceListPrototype;
		}
	}

	partial class TBoldSQLAliasReference
	{
		partial class AliasReferenceClassRef
		{
			public static AliasReferenceClassRef AliasReferencePrototype;
		}
	}

	partial class TBoldSQLColumnReference
	{
		partial class ColumnReferenceClassRef
		{
			public static ColumnReferenceClassRef ColumnReferencePrototype;
		}
	}

	partial class TBoldSQLJoin
	{
		partial class JoinClassRef
		{
			public static JoinClassRef JoinPrototype;
		}
	}

	partial class TBoldSqlWCF
	{
		partial class SqlWcfClassRef
		{
			/// <summary>
			/// Storing a reference is atomic, so a concurrent reader sees either the old object or
			/// the new one, never a mix.
			/// </summary>
			public static SqlWcfClassRef SqlWcfPrototype;
		}
	}

	partial class TBoldSqlOrderByColumn
	{
		partial class OrderByColumnClassRef
		{
			public static OrderByColumnClassRef OrderByColumnPrototype;
		}
	}

	partial class TBoldSQLWCFBinary
	{
		partial class WcfBinaryFactory
		{
			public static WcfBinaryFactory WcfBinaryPrototype;
		}
	}

	partial class TBoldCreateDatabaseSupport
	{
		partial class CreateDatabaseSupportFactory
		{
			public static CreateDatabaseSupportFactory CreateDatabaseSupportPrototype;
		}
	}

	partial class BinaryPrefixSymbol
	{
		partial class BinaryPrefixFactory
		{
			public static BinaryPrefixFactory BinaryPrefixPrototype;
		}
	}

	partial class ExtendedBinaryPrefixSymbol
	{
		partial class ExtendedBinaryPrefixFactory
		{
			public static ExtendedBinaryPrefixFactory ExtendedBinaryPrefixPrototype;
		}
	}

	partial class PlaceholderSymbol
	{
		partial class PlaceholderFactory
		{
			public static PlaceholderFactory PlaceholderPrototype;
		}
	}

	partial class PlaceholderSymbolB
	{
		partial class PlaceholderFactoryB
		{
			/// <summary>
			/// Each factory keeps its own field, so storing into PlaceholderPrototypeB leaves
			/// PlaceholderPrototype and PlaceholderPrototypeC unchanged.
			/// </summary>
			public static PlaceholderFactoryB PlaceholderPrototypeB;
		}
	}

	partial class PlaceholderSymbolC
	{
		partial class PlaceholderFactoryC
		{
			public static PlaceholderFactoryC PlaceholderPrototypeC;
		}
	}

	partial class NotOrSymbol
	{
		partial class NotOrFactory
		{
			public static NotOrFactory NotOrPrototype;
		}
	}

	partial class UnaryPrefixVariantSymbol
	{
		partial class UnaryPrefixVariantFactory
		{
			public static UnaryPrefixVariantFactory UnaryPrefixVariantPrototype;
		}
	}

	partial class NegationSymbol
	{
		partial class NegationFactory
		{
			public static NegationFactory NegationPrototype;
		}
	}

	partial class IsNullSymbol
	{
		partial class IsNullFactory
		{
			public static IsNullFactory IsNullPrototype;
		}
	}

	partial class SizeSymbol
	{
		partial class SizeFactory
		{
			public static SizeFactory SizePrototype;
		}
	}

	partial class IterationSymbol
	{
		partial class IterationFactory
		{
			public static IterationFactory IterationPrototype;
		}
	}

	partial class IterationNotSymbol
	{
		partial class IterationNotFactory
		{
			public static IterationNotFactory IterationNotPrototype;
		}
	}

	partial class OrderByBaseSymbol
	{
		partial class OrderByBaseFactory
		{
			public static OrderByBaseFactory OrderByBasePrototype;
		}
	}

	partial class OrderByFixedSymbol
	{
		partial class OrderByFixedFactory
		{
			public static OrderByFixedFactory OrderByFixedPrototype;
		}
	}

	partial class OrderByFixedOneSymbol
	{
		partial class OrderByFixedOneFactory
		{
			public static OrderByFixedOneFactory OrderByFixedOnePrototype;
		}
	}

	partial class OrderByLiteralSymbol
	{
		partial class OrderByLiteralFactory
		{
			public static OrderByLiteralFactory OrderByLiteralPrototype;
		}
	}

	partial class NewQuerySymbol
	{
		partial class NewQueryFactory
		{
			public static NewQueryFactory NewQueryPrototype;
		}
	}

	partial class LikeSymbol
	{
		partial class LikeFactory
		{
			public static LikeFactory LikePrototype;
		}
	}

	partial class UpperCaseLikeSymbol
	{
		partial class UpperCaseLikeFactory
		{
			public static UpperCaseLikeFactory UpperCaseLikePrototype;
		}
	}

	partial class IncludesSymbol
	{
		partial class IncludesFactory
		{
			public static IncludesFactory IncludesPrototype;
		}
	}

	partial class GroupFunctionVariantSymbol
	{
		partial class GroupFunctionVariantFactory
		{
			public static GroupFunctionVariantFactory GroupFunctionVariantPrototype;
		}
	}

	partial class AverageSymbol
	{
		partial class AverageFactory
		{
			public static AverageFactory AveragePrototype;
		}
	}

	partial class MinimumSymbol
	{
		partial class MinimumFactory
		{
			public static MinimumFactory MinimumPrototype;
		}
	}

	partial class AddSymbol
	{
		partial class AddSymbolFactory
		{
			public static AddSymbolFactory AddSymbolPrototype;
		}
	}

	partial class ComparisonSymbol
	{
		partial class ComparisonSymbolFactory
		{
			public static ComparisonSymbolFactory ComparisonSymbolPrototype;
		}
	}

	partial class EqualSymbol
	{
		partial class EqualSymbolFactory
		{
			public static EqualSymbolFactory EqualSymbolPrototype;
		}
	}

	partial class NotEqualSymbol
	{
		partial class NotEqualSymbolFactory
		{
			public static NotEqualSymbolFactory NotEqualSymbolPrototype;
		}
	}

	partial class MinusSymbol
	{
		partial class MinusSymbolFactory
		{
			public static MinusSymbolFactory MinusSymbolPrototype;
		}
	}

	partial class MultiplySymbol
	{
		partial class MultiplySymbolFactory
		{
			public static MultiplySymbolFactory MultiplySymbolPrototype;
		}
	}

	partial class DivideSymbol
	{
		partial class DivideSymbolFactory
		{
			public static DivideSymbolFactory DivideSymbolPrototype;
		}
	}

	partial class LessThanSymbol
	{
		partial class LessThanSymbolFactory
		{
			public static LessThanSymbolFactory LessThanSymbolPrototype;
		}
	}

	partial class GreaterThanSymbol
	{
		partial class GreaterThanSymbolFactory
		{
			public static GreaterThanSymbolFactory GreaterThanSymbolPrototype;
		}
	}

	partial class LessOrEqualSymbol
	{
		partial class LessOrEqualSymbolFactory
		{
			public static LessOrEqualSymbolFactory LessOrEqualSymbolPrototype;
		}
	}

	partial class GreaterOrEqualSymbol
	{
		partial class GreaterOrEqualSymbolFactory
		{
			public static GreaterOrEqualSymbolFactory GreaterOrEqualSymbolPrototype;
		}
	}

	partial class LogicalSymbol
	{
		partial class LogicalSymbolFactory
		{
			public static LogicalSymbolFactory LogicalSymbolPrototype;
		}
	}
}
