/*
 * Turns operation nodes of a query expression tree into SQL pieces. Each symbol's BuildWCFOrQuery
 * takes the WCF fragments and queries already built for the node's arguments and combines them
 * into the node's own WCF, its Query, or both. Arguments are taken through RelinquishWCF and
 * RelinquishQuery, and the ResolveObjectMapper overrides give the result the object mapper of the
 * first argument. Each symbol class has a nested factory: its constructor records the type to
 * build and the parent prototype, and NewInstance builds the symbol. Static constructors create
 * the prototypes and force the BoldSqlSymbols type to initialize. The order-by symbols share one
 * loop and differ only in where they find sort keys and directions in the argument list.
 */
namespace Eco.Internal
{
	using System;
	using Elrevia.Delphi;
	using Eco.Collections;
	using Eco.Exceptions;
	using Eco.Internal.Units;

	internal partial class BinaryPrefixSymbol : TBSS_Symbol
	{
		/// <summary>
		/// Puts both argument WCFs under one prefix fragment whose text is SQLName. Args[0] is
		/// taken before Args[1], so the fragment keeps the argument order. The node needs at least
		/// two arguments, or the index fails. Queries carried by the arguments are not touched
		/// here.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			OperationNode.WCF = new TBoldSQLWCFBinaryPrefix(OperationNode.Args[0].RelinquishWCF(), OperationNode.Args[1].RelinquishWCF(), this.@SQLName);
		}

		/// <summary>
		/// RuntimeHelpers.RunClassConstructor makes sure the BoldSqlSymbols type initializer has
		/// run before this symbol type is used. Every symbol class below starts with the same call.
		/// </summary>
		static BinaryPrefixSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public BinaryPrefixSymbol() { }

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class BinaryPrefixFactory : TBSS_Symbol.SymbolFactory
		{
			/// <summary>
			/// Sets the type this factory builds and links it to the generic symbol prototype as
			/// its parent, so the factory chain follows the class hierarchy.
			/// </summary>
			public BinaryPrefixFactory() { this.FInstanceTypeHandle = typeof(BinaryPrefixSymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			/// <summary>
			/// Stores a new factory in BinaryPrefixPrototype, then runs BinaryPrefixSymbol's static
			/// constructor so the shared setup happens even before any symbol exists.
			/// </summary>
			static BinaryPrefixFactory() { BinaryPrefixPrototype = new BinaryPrefixSymbol.BinaryPrefixFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BinaryPrefixSymbol).TypeHandle); }

			/// <summary>
			/// The class built here must match the type handle set in the constructor; both name
			/// BinaryPrefixSymbol.
			/// </summary>
			public override object NewInstance()
			{
				return new BinaryPrefixSymbol();
			}
		}
	}

	internal partial class ExtendedBinaryPrefixSymbol : BinaryPrefixSymbol
	{
		/// <summary>
		/// Keeps BinaryPrefixSymbol's translation unchanged, so it emits the same two-argument
		/// prefix fragment using whatever SQLName the instance reports.
		/// </summary>
		static ExtendedBinaryPrefixSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public ExtendedBinaryPrefixSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class ExtendedBinaryPrefixFactory : BinaryPrefixSymbol.BinaryPrefixFactory
		{
			/// <summary>
			/// The base BinaryPrefixFactory constructor runs first and sets the type handle and
			/// parent to its own values. This body then overwrites both, so this factory builds
			/// ExtendedBinaryPrefixSymbol and points at the BinaryPrefix prototype.
			/// </summary>
			public ExtendedBinaryPrefixFactory() { this.FInstanceTypeHandle = typeof(ExtendedBinaryPrefixSymbol).TypeHandle; this.FClassParent = BinaryPrefixSymbol.BinaryPrefixFactory.BinaryPrefixPrototype; }
			/// <summary>
			/// Same pattern as the base factory: the prototype is created first, then the symbol
			/// type's static setup is forced.
			/// </summary>
			static ExtendedBinaryPrefixFactory() { ExtendedBinaryPrefixPrototype = new ExtendedBinaryPrefixSymbol.ExtendedBinaryPrefixFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtendedBinaryPrefixSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new ExtendedBinaryPrefixSymbol();
			}
		}
	}

	internal partial class PlaceholderSymbol : BinarySymbol
	{
		/// <summary>
		/// PlaceholderSymbol adds no behaviour. Translation, name and SQLName all come from
		/// BinarySymbol; only the type, and so the factory that builds it, differ.
		/// </summary>
		static PlaceholderSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public PlaceholderSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class PlaceholderFactory : BinarySymbol.BinarySymbolFactory
		{
			/// <summary>
			/// Overrides the BinarySymbol values set by the base factory constructor, so this
			/// factory creates PlaceholderSymbol.
			/// </summary>
			public PlaceholderFactory() { this.FInstanceTypeHandle = typeof(PlaceholderSymbol).TypeHandle; this.FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype; }
			static PlaceholderFactory() { PlaceholderPrototype = new PlaceholderSymbol.PlaceholderFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PlaceholderSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new PlaceholderSymbol();
			}
		}
	}

	internal partial class PlaceholderSymbolB : BinarySymbol
	{
		/// <summary>
		/// Like PlaceholderSymbol, this is a separate type whose behaviour is inherited entirely
		/// from BinarySymbol.
		/// </summary>
		static PlaceholderSymbolB() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public PlaceholderSymbolB() { }

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class PlaceholderFactoryB : BinarySymbol.BinarySymbolFactory
		{
			/// <summary>
			/// The parent is still the BinarySymbol prototype, not PlaceholderSymbol's, so the
			/// three placeholder factories are siblings.
			/// </summary>
			public PlaceholderFactoryB() { this.FInstanceTypeHandle = typeof(PlaceholderSymbolB).TypeHandle; this.FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype; }
			static PlaceholderFactoryB() { PlaceholderPrototypeB = new PlaceholderSymbolB.PlaceholderFactoryB(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PlaceholderSymbolB).TypeHandle); }

			public override object NewInstance()
			{
				return new PlaceholderSymbolB();
			}
		}
	}

	internal partial class PlaceholderSymbolC : BinarySymbol
	{
		/// <summary>
		/// A third type with no members of its own; it differs from the other placeholders only in
		/// the type its factory reports.
		/// </summary>
		static PlaceholderSymbolC() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public PlaceholderSymbolC() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class PlaceholderFactoryC : BinarySymbol.BinarySymbolFactory
		{
			public PlaceholderFactoryC() { this.FInstanceTypeHandle = typeof(PlaceholderSymbolC).TypeHandle; this.FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype; }
			static PlaceholderFactoryC() { PlaceholderPrototypeC = new PlaceholderSymbolC.PlaceholderFactoryC(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PlaceholderSymbolC).TypeHandle); }

			public override object NewInstance()
			{
				return new PlaceholderSymbolC();
			}
		}
	}

	internal partial class NotOrSymbol : BinarySymbol
	{
		/// <summary>
		/// Builds (NOT a) OR b from the two argument WCFs, which is logically "a implies b". For
		/// example, a false and b false gives true, while a true and b false gives false. Args[0]
		/// is wrapped before Args[1] is taken, and argument queries are left alone.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			OperationNode.WCF = new TBoldSQLWCFBinaryInfix(new TBoldSQLWCFUnaryPrefix(OperationNode.Args[0].RelinquishWCF(), "NOT"), OperationNode.Args[1].RelinquishWCF(), "OR");
		}

		static NotOrSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public NotOrSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class NotOrFactory : BinarySymbol.BinarySymbolFactory
		{
			/// <summary>
			/// Registers NotOrSymbol under the BinarySymbol prototype, even though it replaces the
			/// binary translation with its own.
			/// </summary>
			public NotOrFactory() { this.FInstanceTypeHandle = typeof(NotOrSymbol).TypeHandle; this.FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype; }
			static NotOrFactory() { NotOrPrototype = new NotOrSymbol.NotOrFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NotOrSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new NotOrSymbol();
			}
		}
	}

	internal partial class UnaryPrefixVariantSymbol : UnaryPrefixSymbol
	{
		/// <summary>
		/// Adds nothing to UnaryPrefixSymbol, so it translates exactly the same way.
		/// </summary>
		static UnaryPrefixVariantSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public UnaryPrefixVariantSymbol() { }

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class UnaryPrefixVariantFactory : UnaryPrefixSymbol.UnaryPrefixFactory
		{
			/// <summary>
			/// Links to the UnaryPrefix prototype, the parent class of this symbol.
			/// </summary>
			public UnaryPrefixVariantFactory() { this.FInstanceTypeHandle = typeof(UnaryPrefixVariantSymbol).TypeHandle; this.FClassParent = UnaryPrefixSymbol.UnaryPrefixFactory.UnaryPrefixPrototype; }
			static UnaryPrefixVariantFactory() { UnaryPrefixVariantPrototype = new UnaryPrefixVariantSymbol.UnaryPrefixVariantFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UnaryPrefixVariantSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new UnaryPrefixVariantSymbol();
			}
		}
	}

	internal partial class UnaryPrefixSymbol : TBSS_Symbol
	{
		/// <summary>
		/// If the single argument brings a query, that query is moved up to this node first, so a
		/// parent still finds it here. The argument's WCF is then wrapped in a prefix whose text is
		/// SQLName. When the argument has no query, the node's Query is not assigned.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			if (OperationNode.Args[0].HasQuery)
				OperationNode.Query = OperationNode.Args[0].RelinquishQuery();
			OperationNode.WCF = new TBoldSQLWCFUnaryPrefix(OperationNode.Args[0].RelinquishWCF(), this.@SQLName);
		}

		static UnaryPrefixSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public UnaryPrefixSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class UnaryPrefixFactory : TBSS_Symbol.SymbolFactory
		{
			/// <summary>
			/// Base factory for the unary prefix family; subclasses such as NegationFactory
			/// overwrite these values in their own constructors.
			/// </summary>
			public UnaryPrefixFactory() { this.FInstanceTypeHandle = typeof(UnaryPrefixSymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			static UnaryPrefixFactory() { UnaryPrefixPrototype = new UnaryPrefixSymbol.UnaryPrefixFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UnaryPrefixSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new UnaryPrefixSymbol();
			}
		}
	}

	internal partial class NegationSymbol : UnaryPrefixSymbol
	{
		/// <summary>
		/// Fixes the prefix text, so the inherited BuildWCFOrQuery puts "-" in front of the
		/// argument's fragment. An argument x becomes the negation of x.
		/// </summary>
		public override string SQLName { get
		{
			return "-";
		} }

		/// <summary>
		/// The symbol's name, "unary-", differs from the SQL text it emits, "-".
		/// </summary>
		public override string get_Name()
		{
			return "unary-";
		}

		static NegationSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public NegationSymbol() { }

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class NegationFactory : UnaryPrefixSymbol.UnaryPrefixFactory
		{
			/// <summary>
			/// Derived from UnaryPrefixFactory, so the base constructor runs first and its values
			/// are then replaced with NegationSymbol's.
			/// </summary>
			public NegationFactory() { this.FInstanceTypeHandle = typeof(NegationSymbol).TypeHandle; this.FClassParent = UnaryPrefixSymbol.UnaryPrefixFactory.UnaryPrefixPrototype; }
			static NegationFactory() { NegationPrototype = new NegationSymbol.NegationFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NegationSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new NegationSymbol();
			}
		}
	}

	internal partial class IsNullSymbol : TBSS_Symbol
	{
		/// <summary>
		/// Builds "arg IS NULL". If the argument is a plain value, that fragment is the result. If
		/// the argument carries a query, the test is added to that query instead, and the node
		/// becomes an EXISTS over it, true when some row of that query satisfies the test.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			TBoldSqlWCF wcf = new TBoldSQLWCFUnaryPostfix(OperationNode.Args[0].RelinquishWCF(), "IS NULL");
			if (OperationNode.Args[0].HasQuery)
			{
				// The condition is added while the query still belongs to the argument; the query
				// taken on the next line carries it into the EXISTS.
				OperationNode.Args[0].Query.AddWCF(wcf);
				TBoldSQLQuery query = OperationNode.Args[0].RelinquishQuery();
				// The EXISTS fragment is tied to the query's main alias. In this branch the node's
				// Query stays unset, because the query now lives inside the fragment.
				wcf = new TBoldSQLWCFExists(query, query.MainAlias);
			}

			OperationNode.WCF = wcf;
		}

		static IsNullSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public IsNullSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class IsNullFactory : TBSS_Symbol.SymbolFactory
		{
			/// <summary>
			/// IsNullFactory derives straight from SymbolFactory, so its parent is the generic
			/// prototype.
			/// </summary>
			public IsNullFactory() { this.FInstanceTypeHandle = typeof(IsNullSymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			static IsNullFactory() { IsNullPrototype = new IsNullSymbol.IsNullFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IsNullSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new IsNullSymbol();
			}
		}
	}

	internal partial class SizeSymbol : TBSS_Symbol
	{
		/// <summary>
		/// The node ends with a WCF and no Query of its own. Args[0] is expected to carry the query
		/// that the count fragment is built from.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			// The argument's query becomes the count subquery; unlike the unary prefix case it does
			// not also move up to this node, since the count fragment holds it whole.
			OperationNode.WCF = new TBoldSQLWCFSize(OperationNode.Args[0].RelinquishQuery());
		}

		static SizeSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public SizeSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class SizeFactory : TBSS_Symbol.SymbolFactory
		{
			/// <summary>
			/// Builds SizeSymbol and sits directly under the generic symbol prototype.
			/// </summary>
			public SizeFactory() { this.FInstanceTypeHandle = typeof(SizeSymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			static SizeFactory() { SizePrototype = new SizeSymbol.SizeFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SizeSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new SizeSymbol();
			}
		}
	}

	internal partial class IterationSymbol : IterationBaseSymbol
	{
		/// <summary>
		/// The cast requires the node to be a TBoldSqlIteration; any other node throws
		/// InvalidCastException. The loop variable's query becomes this node's Query, and the
		/// body's WCF in Args[1] is added to it, so the result is the source rows narrowed by the
		/// body. No WCF is set on the node itself.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			TBoldSqlIteration iteration = (TBoldSqlIteration)OperationNode;
			iteration.Query = iteration.LoopVar.RelinquishQuery();
			iteration.Query.AddWCF(OperationNode.Args[1].RelinquishWCF());
		}

		static IterationSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public IterationSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class IterationFactory : IterationBaseSymbol.IterationBaseFactory
		{
			/// <summary>
			/// Links to the IterationBase prototype, which supplies the shared ResolveObjectMapper.
			/// </summary>
			public IterationFactory() { this.FInstanceTypeHandle = typeof(IterationSymbol).TypeHandle; this.FClassParent = IterationBaseSymbol.IterationBaseFactory.IterationBasePrototype; }
			static IterationFactory() { IterationPrototype = new IterationSymbol.IterationFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IterationSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new IterationSymbol();
			}
		}
	}

	internal partial class IterationBaseSymbol : TBSS_Symbol
	{
		/// <summary>
		/// An iteration's result is mapped like its source collection in Args[0], so the element
		/// type carries through. Every iteration and order-by subclass inherits this.
		/// </summary>
		public override TBoldObjectPersistenceMapper ResolveObjectMapper(TBoldSqlOperation OperationNode)
		{
			return OperationNode.Args[0].ObjectMapper;
		}

		static IterationBaseSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public IterationBaseSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class IterationBaseFactory : TBSS_Symbol.SymbolFactory
		{
			/// <summary>
			/// Root factory of the iteration family; the other iteration and order-by factories
			/// point at the prototype created by its static constructor.
			/// </summary>
			public IterationBaseFactory() { this.FInstanceTypeHandle = typeof(IterationBaseSymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			static IterationBaseFactory() { IterationBasePrototype = new IterationBaseSymbol.IterationBaseFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IterationBaseSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new IterationBaseSymbol();
			}
		}
	}

	internal partial class IterationNotSymbol : IterationBaseSymbol
	{
		/// <summary>
		/// Same steps as IterationSymbol, but the body is wrapped in NOT before it is added, so
		/// rows where the body holds are left out. For example, a body "x &gt; 5" becomes "NOT x
		/// &gt; 5".
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			TBoldSqlIteration iteration = (TBoldSqlIteration)OperationNode;
			iteration.Query = iteration.LoopVar.RelinquishQuery();
			iteration.Query.AddWCF(new TBoldSQLWCFUnaryPrefix(OperationNode.Args[1].RelinquishWCF(), "NOT"));
		}

		static IterationNotSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public IterationNotSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class IterationNotFactory : IterationBaseSymbol.IterationBaseFactory
		{
			public IterationNotFactory() { this.FInstanceTypeHandle = typeof(IterationNotSymbol).TypeHandle; this.FClassParent = IterationBaseSymbol.IterationBaseFactory.IterationBasePrototype; }
			static IterationNotFactory() { IterationNotPrototype = new IterationNotSymbol.IterationNotFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IterationNotSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new IterationNotSymbol();
			}
		}
	}

	internal partial class OrderByFixedSymbol : OrderByBaseSymbol
	{
		/// <summary>
		/// Every key sorts ascending; index is not used.
		/// </summary>
		public override Eco.Ocl.Support.OclSortDirection GetDirection(TBoldSqlNodeList Args, int index)
		{
			return Eco.Ocl.Support.OclSortDirection.osdAscending;
		}

		/// <summary>
		/// Args[0] is the source being iterated, so key i is at Args[i + 1]. Index 0 reads Args[1].
		/// </summary>
		public override TBoldSqlNode GetNode(TBoldSqlNodeList Args, int index)
		{
			return Args[index + 1];
		}

		/// <summary>
		/// Every argument after the source is a sort key. Args.Count 3 gives 2 keys, Args[1] and
		/// Args[2]. Args.Count 1 gives 0, so the query gets no ORDER BY column.
		/// </summary>
		public override int GetArgCount(TBoldSqlNodeList Args)
		{
			return Args.Count - 1;
		}

		static OrderByFixedSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public OrderByFixedSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class OrderByFixedFactory : OrderByBaseSymbol.OrderByBaseFactory
		{
			public OrderByFixedFactory() { this.FInstanceTypeHandle = typeof(OrderByFixedSymbol).TypeHandle; this.FClassParent = OrderByBaseSymbol.OrderByBaseFactory.OrderByBasePrototype; }
			static OrderByFixedFactory() { OrderByFixedPrototype = new OrderByFixedSymbol.OrderByFixedFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OrderByFixedSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new OrderByFixedSymbol();
			}
		}
	}

	internal abstract partial class OrderByBaseSymbol : IterationBaseSymbol
	{
		/// <summary>
		/// Shared order-by translation. The loop variable's query is taken first, then receives one
		/// ORDER BY column per key in key order, so the first key is the main sort. The subclass
		/// methods GetArgCount, GetNode and GetDirection decide where keys and directions sit. A
		/// bad key throws before the node's WCF or Query is set.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			TBoldSqlVariableBinding loopVar = ((TBoldSqlIteration)OperationNode).LoopVar;
			TBoldSQLQuery query = loopVar.RelinquishQuery();
			int argCount = this.GetArgCount(OperationNode.Args);

			for (int index = 0; index < argCount; index++)
			{
				TBoldSqlNode node = this.GetNode(OperationNode.Args, index);
				// Only member nodes can be sorted on; a literal or an operation raises an
				// EcoException.
				if (!(node is TBoldSqlMember))
					throw new Eco.Exceptions.EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sOrderByArgumentMustBeMember"));
				TBoldSqlMember member = (TBoldSqlMember)node;

				// A member mapped to anything but exactly one column is rejected, because each key
				// becomes a single ORDER BY column.
				if (member.MemberMapper.ColumnReferences.Count != 1)
					throw new Eco.Exceptions.EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sOrderByArgumentMustHaveOneColumn"));
				// Finds the reference for the member's alias inside the query being ordered, so
				// the column is qualified the way that query names it.
				TBoldSQLAliasReference aliasReference = OperationNode.AliasReferenceForAlias(member.MemberMapper.Alias, query, false);
				// Uses the one column allowed by the earlier check.
				string columnName = member.MemberMapper.ColumnReferences[0].Column.SqlName;
				TBoldSQLColumnReference columnReference = aliasReference.GetColumnReference(columnName);
				Eco.Ocl.Support.OclSortDirection direction = this.GetDirection(OperationNode.Args, index);
				query.AddColumnToOrderBy(columnReference, direction);
			}

			// Both assignments come after the loop, so the ordering is already in the query when
			// it is handed on.
			OperationNode.WCF = loopVar.RelinquishWCF();
			OperationNode.Query = query;
		}

		static OrderByBaseSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public OrderByBaseSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class OrderByBaseFactory : IterationBaseSymbol.IterationBaseFactory
		{
			public OrderByBaseFactory() { this.FInstanceTypeHandle = typeof(OrderByBaseSymbol).TypeHandle; this.FClassParent = IterationBaseSymbol.IterationBaseFactory.IterationBasePrototype; }
			static OrderByBaseFactory() { OrderByBasePrototype = new OrderByBaseSymbol.OrderByBaseFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OrderByBaseSymbol).TypeHandle); }

			/// <summary>
			/// The class is abstract and cannot be created, so its factory returns null; only the
			/// concrete subclass factories produce symbols.
			/// </summary>
			public override object NewInstance()
			{
				return null;
			}
		}
	}

	internal partial class OrderByFixedOneSymbol : OrderByBaseSymbol
	{
		/// <summary>
		/// Every key sorts descending. The argument layout is the same as OrderByFixedSymbol's.
		/// </summary>
		public override Eco.Ocl.Support.OclSortDirection GetDirection(TBoldSqlNodeList Args, int index)
		{
			return Eco.Ocl.Support.OclSortDirection.osdDescending;
		}

		public override TBoldSqlNode GetNode(TBoldSqlNodeList Args, int index)
		{
			// Key i is again at Args[i + 1], just after the source.
			return Args[index + 1];
		}

		public override int GetArgCount(TBoldSqlNodeList Args)
		{
			// All arguments after the source are keys: Args.Count 4 gives 3 keys.
			return Args.Count - 1;
		}

		static OrderByFixedOneSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public OrderByFixedOneSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class OrderByFixedOneFactory : OrderByBaseSymbol.OrderByBaseFactory
		{
			/// <summary>
			/// Shares the OrderByBase prototype as parent with the other order-by factories.
			/// </summary>
			public OrderByFixedOneFactory() { this.FInstanceTypeHandle = typeof(OrderByFixedOneSymbol).TypeHandle; this.FClassParent = OrderByBaseSymbol.OrderByBaseFactory.OrderByBasePrototype; }
			static OrderByFixedOneFactory() { OrderByFixedOnePrototype = new OrderByFixedOneSymbol.OrderByFixedOneFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OrderByFixedOneSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new OrderByFixedOneSymbol();
			}
		}
	}

	internal partial class OrderByLiteralSymbol : OrderByBaseSymbol
	{
		/// <summary>
		/// After the source, arguments alternate between key and direction, so key i's direction is
		/// at Args[2i + 2]. With Args = [src, a, dirA, b, dirB], index 1 reads Args[4]. The
		/// direction node must be a TBoldSqlEnumLiteral.
		/// </summary>
		public override Eco.Ocl.Support.OclSortDirection GetDirection(TBoldSqlNodeList Args, int index)
		{
			TBoldSqlNode node = Args[(index << 1) + 2];
			int direction = (node as TBoldSqlEnumLiteral).Intvalue;

			// A value of -1 raises InvalidOperationException, with this symbol's name put into the
			// formatted message; any other integer is cast straight to OclSortDirection.
			if (direction == -1)
			{
				string message = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sUnknownSortDirection");
				throw new System.InvalidOperationException(string.Format((IFormatProvider)System.Globalization.CultureInfo.CurrentCulture, message, this.get_Name()));
			}

			return (Eco.Ocl.Support.OclSortDirection)direction;
		}

		public override TBoldSqlNode GetNode(TBoldSqlNodeList Args, int index)
		{
			// Key i is at Args[2i + 1]: index 0 gives Args[1], and index 1 gives Args[3].
			return Args[(index << 1) + 1];
		}

		public override int GetArgCount(TBoldSqlNodeList Args)
		{
			// Counts key/direction pairs after the source. Count 5 gives (5 - 1) / 2 = 2. Count 4
			// gives 1 by integer division, so an unpaired argument at the end is ignored.
			return (Args.Count - 1) / 2;
		}

		static OrderByLiteralSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public OrderByLiteralSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class OrderByLiteralFactory : OrderByBaseSymbol.OrderByBaseFactory
		{
			public OrderByLiteralFactory() { this.FInstanceTypeHandle = typeof(OrderByLiteralSymbol).TypeHandle; this.FClassParent = OrderByBaseSymbol.OrderByBaseFactory.OrderByBasePrototype; }
			static OrderByLiteralFactory() { OrderByLiteralPrototype = new OrderByLiteralSymbol.OrderByLiteralFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OrderByLiteralSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new OrderByLiteralSymbol();
			}
		}
	}

	internal partial class NewQuerySymbol : TBSS_Symbol
	{
		/// <summary>
		/// The new query takes the object mapper of its first argument.
		/// </summary>
		public override TBoldObjectPersistenceMapper ResolveObjectMapper(TBoldSqlOperation OperationNode)
		{
			return OperationNode.Args[0].ObjectMapper;
		}

		/// <summary>
		/// All the work is done by the node's NewQuery with the current namespace; no argument WCF
		/// or query is taken here.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			OperationNode.NewQuery(NameSpace);
		}

		static NewQuerySymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public NewQuerySymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class NewQueryFactory : TBSS_Symbol.SymbolFactory
		{
			public NewQueryFactory() { this.FInstanceTypeHandle = typeof(NewQuerySymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			static NewQueryFactory() { NewQueryPrototype = new NewQuerySymbol.NewQueryFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NewQuerySymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new NewQuerySymbol();
			}
		}
	}

	internal partial class LikeSymbol : BinarySymbol
	{
		/// <summary>
		/// LIKE keeps BinarySymbol's translation; only the SQL text is set here.
		/// </summary>
		public override string SQLName { get
		{
			return "LIKE";
		} }

		static LikeSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public LikeSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class LikeFactory : BinarySymbol.BinarySymbolFactory
		{
			public LikeFactory() { this.FInstanceTypeHandle = typeof(LikeSymbol).TypeHandle; this.FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype; }
			static LikeFactory() { LikePrototype = new LikeSymbol.LikeFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LikeSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new LikeSymbol();
			}
		}
	}

	internal partial class UpperCaseLikeSymbol : LikeSymbol
	{
		/// <summary>
		/// Upper-cases both sides before the LIKE, so the match ignores case. The holder passes the
		/// namespace to the helper so it can reach the database configuration. Args[0] is converted
		/// before Args[1], and CollectArgWCFs is then called with the node.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			NameSpaceHolder holder;
			holder.NameSpace = NameSpace;
			OperationNode.WCF = new TBoldSQLWCFBinaryInfix(UpperCaseWCF(ref holder, OperationNode.Args[0]), UpperCaseWCF(ref holder, OperationNode.Args[1]), SQLName);
			CollectArgWCFs(OperationNode);
		}

		static UpperCaseLikeSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public UpperCaseLikeSymbol() { }

		/// <summary>
		/// A string literal is upper-cased at translation time with ToUpper, which uses the current
		/// culture; 'ab%' becomes 'AB%'. Any other fragment, such as a column, is wrapped in a
		/// prefix using the database's configured upper-case function, so the database does the
		/// conversion. The argument's WCF is taken either way.
		/// </summary>
		private static TBoldSqlWCF UpperCaseWCF([System.Runtime.InteropServices.In] ref NameSpaceHolder holder, TBoldSqlNode Node)
		{
			TBoldSqlWCF wcf = Node.RelinquishWCF();
			TBoldSqlWCF result;
			if (wcf is TBoldSQLWCFString)
				result = new TBoldSQLWCFString(((TBoldSQLWCFString)wcf).Str.ToUpper());

			else
				result = new TBoldSQLWCFUnaryPrefix(wcf, holder.NameSpace.Database.Config.@UpperCaseFunctionName);
			return result;
		}

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class UpperCaseLikeFactory : LikeSymbol.LikeFactory
		{
			/// <summary>
			/// Its parent is the LIKE prototype, matching the class hierarchy.
			/// </summary>
			public UpperCaseLikeFactory() { this.FInstanceTypeHandle = typeof(UpperCaseLikeSymbol).TypeHandle; this.FClassParent = LikeSymbol.LikeFactory.LikePrototype; }
			static UpperCaseLikeFactory() { UpperCaseLikePrototype = new UpperCaseLikeSymbol.UpperCaseLikeFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UpperCaseLikeSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new UpperCaseLikeSymbol();
			}
		}
	}

	internal partial class IncludesSymbol : TBSS_Symbol
	{
		/// <summary>
		/// Args[0], the collection, must carry a query, or an EcoInternalErrorException is thrown.
		/// The condition from JoinNodesOnPrimaryKey for both arguments is added to that query. The
		/// query is then taken and wrapped in EXISTS, so the result is true when a row of the
		/// collection joins the value in Args[1].
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			if (!OperationNode.Args[0].HasQuery)
				throw new Eco.Exceptions.EcoInternalErrorException("Arg 0 for Includes has no Query");
			TBoldSQLQuery query;
			TBoldSqlWCF joinWCF = Eco.Internal.Units.BoldSqlSymbols.JoinNodesOnPrimaryKey(OperationNode.Args[0], OperationNode.Args[1]);
			// The join is added before the query is taken, so the EXISTS fragment contains it.
			OperationNode.Args[0].Query.AddWCF(joinWCF);
			query = OperationNode.Args[0].RelinquishQuery();
			// MainAliasRef is asked of Args[0] even after its query was taken, with that query
			// passed in explicitly.
			OperationNode.WCF = new TBoldSQLWCFExists(query, OperationNode.Args[0].MainAliasRef(query));
		}

		static IncludesSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public IncludesSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class IncludesFactory : TBSS_Symbol.SymbolFactory
		{
			public IncludesFactory() { this.FInstanceTypeHandle = typeof(IncludesSymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			static IncludesFactory() { IncludesPrototype = new IncludesSymbol.IncludesFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IncludesSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new IncludesSymbol();
			}
		}
	}

	internal partial class GroupFunctionVariantSymbol : GroupFunctionSymbol
	{
		/// <summary>
		/// Inherits the aggregate translation unchanged; the function text comes from whatever
		/// SQLName the instance reports.
		/// </summary>
		static GroupFunctionVariantSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public GroupFunctionVariantSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class GroupFunctionVariantFactory : GroupFunctionSymbol.GroupFunctionFactory
		{
			public GroupFunctionVariantFactory() { this.FInstanceTypeHandle = typeof(GroupFunctionVariantSymbol).TypeHandle; this.FClassParent = GroupFunctionSymbol.GroupFunctionFactory.GroupFunctionPrototype; }
			static GroupFunctionVariantFactory() { GroupFunctionVariantPrototype = new GroupFunctionVariantSymbol.GroupFunctionVariantFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GroupFunctionVariantSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new GroupFunctionVariantSymbol();
			}
		}
	}

	internal partial class GroupFunctionSymbol : TBSS_Symbol
	{
		/// <summary>
		/// Turns a collection column into an aggregate. Args[0] must carry a query, and its WCF
		/// must be a plain column reference; otherwise an EcoInternalErrorException naming this
		/// symbol is thrown. The result combines that query, the column and SQLName.
		/// </summary>
		public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
		{
			if (!OperationNode.Args[0].HasQuery)
				throw new Eco.Exceptions.EcoInternalErrorException(string.Format("Argument to {0} has no Query", this.get_Name()));

			// The WCF is taken before the type test, and the test only checks its class.
			TBoldSqlWCF wcf = OperationNode.Args[0].RelinquishWCF();
			if (!(wcf is TBoldSQLWCFColumnRef))
				throw new Eco.Exceptions.EcoInternalErrorException(string.Format("Argument to {0} has has no ColumnRef WCF", this.get_Name()));

			// The query is taken only after both checks pass, and it ends up inside the aggregate
			// fragment rather than on the node.
			OperationNode.WCF = new TBoldSQLWCFGroupFunctionWithColumn(OperationNode.Args[0].RelinquishQuery(), ((TBoldSQLWCFColumnRef)wcf).ColumnRef, this.@SQLName);
		}

		static GroupFunctionSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public GroupFunctionSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class GroupFunctionFactory : TBSS_Symbol.SymbolFactory
		{
			/// <summary>
			/// Base factory for the aggregate symbols; the AVG and MIN factories point at the
			/// prototype it creates.
			/// </summary>
			public GroupFunctionFactory() { this.FInstanceTypeHandle = typeof(GroupFunctionSymbol).TypeHandle; this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype; }
			static GroupFunctionFactory() { GroupFunctionPrototype = new GroupFunctionSymbol.GroupFunctionFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GroupFunctionSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new GroupFunctionSymbol();
			}
		}
	}

	internal partial class AverageSymbol : GroupFunctionSymbol
	{
		/// <summary>
		/// Gives the inherited aggregate translation the AVG function, applied to the column from
		/// Args[0].
		/// </summary>
		public override string SQLName { get
		{
			return "AVG";
		} }

		static AverageSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public AverageSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class AverageFactory : GroupFunctionSymbol.GroupFunctionFactory
		{
			public AverageFactory() { this.FInstanceTypeHandle = typeof(AverageSymbol).TypeHandle; this.FClassParent = GroupFunctionSymbol.GroupFunctionFactory.GroupFunctionPrototype; }
			static AverageFactory() { AveragePrototype = new AverageSymbol.AverageFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AverageSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new AverageSymbol();
			}
		}
	}

	internal partial class MinimumSymbol : GroupFunctionSymbol
	{
		/// <summary>
		/// Gives the inherited aggregate translation the MIN function; the checks on query and
		/// column reference still apply.
		/// </summary>
		public override string SQLName { get
		{
			return "MIN";
		} }

		static MinimumSymbol() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSqlSymbols).TypeHandle); }
		public MinimumSymbol() { }

		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class MinimumFactory : GroupFunctionSymbol.GroupFunctionFactory
		{
			/// <summary>
			/// Overwrites the GroupFunction values set by the base factory constructor, so
			/// MinimumSymbol is what gets built.
			/// </summary>
			public MinimumFactory() { this.FInstanceTypeHandle = typeof(MinimumSymbol).TypeHandle; this.FClassParent = GroupFunctionSymbol.GroupFunctionFactory.GroupFunctionPrototype; }
			static MinimumFactory() { MinimumPrototype = new MinimumSymbol.MinimumFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MinimumSymbol).TypeHandle); }

			public override object NewInstance()
			{
				return new MinimumSymbol();
			}
		}
	}
}
