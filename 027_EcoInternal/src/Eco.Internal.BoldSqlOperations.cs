/*
 * Turns single OCL operations into SQL parts. Each symbol's BuildWCFOrQuery reads the operation
 * node's argument nodes in Args, then sets the node's WCF, its Query, or both. Arguments hand over
 * their parts through RelinquishQuery and RelinquishWCF, so a query or condition passes to the
 * node being built instead of being shared. The exists-style symbols wrap an argument's query in a
 * TBoldSQLWCFExists condition. The IdMatch symbols open a fresh query and combine primary-key
 * joins of both arguments with AND, OR or AND NOT. Every symbol class and factory forces
 * BoldSqlSymbols to initialize before it is used.
 */
using Eco.Ocl.Support;
using System;
using Eco.Internal.Units;
using Eco.Persistence;
using Elrevia.Delphi;

namespace Eco.Internal
{
  internal partial class MaxSymbol : GroupFunctionSymbol
  {
    /// <summary>
    /// The fixed SQL aggregate name for this group function. Unlike the case functions, it is not
    /// taken from the database configuration.
    /// </summary>
    public override string SQLName
    {
      get
      {
        return "MAX";
      }
    }
    /// <summary>
    /// Forces the static initialization of BoldSqlSymbols before MaxSymbol is used. Each symbol
    /// class in this file does the same.
    /// </summary>
    static MaxSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MaxSymbolFactory : GroupFunctionSymbol.GroupFunctionFactory
    {
      public MaxSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(MaxSymbol).TypeHandle;
        // Links this factory to the group function factory's prototype, so the factory chain
        // follows MaxSymbol : GroupFunctionSymbol. Each factory below points at its own base
        // symbol's prototype in the same way.
        this.FClassParent = GroupFunctionSymbol.GroupFunctionFactory.GroupFunctionPrototype;
      }
      static MaxSymbolFactory()
      {
        MaxSymbolPrototype = new MaxSymbol.MaxSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(MaxSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new MaxSymbol();
      }
    }
  }
  internal partial class LengthSymbol : UnaryPrefixSymbol
  {
    /// <summary>
    /// Builds a length call around the single argument. If that argument has its own query, the
    /// query moves to this node, so the wrapped condition stays inside the query that defines its
    /// columns.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      // Without a query, only the argument's WCF is taken, and this node's Query is left as it
      // was.
      if (OperationNode.Args[0].HasQuery)
      {
        OperationNode.Query = OperationNode.Args[0].RelinquishQuery();
      }
      // The function name comes from the database configuration, so each database can use its own
      // spelling of the length function.
      OperationNode.WCF = new TBoldSQLWCFUnaryPrefix(OperationNode.Args[0].RelinquishWCF(),
                                                                  NameSpace.Database.Config.LengthFunctionName);
    }

    static LengthSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class LengthSymbolFactory : UnaryPrefixSymbol.UnaryPrefixFactory
    {
      public LengthSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(LengthSymbol).TypeHandle;
        this.FClassParent = UnaryPrefixSymbol.UnaryPrefixFactory.UnaryPrefixPrototype;
      }
      static LengthSymbolFactory()
      {
        LengthSymbolPrototype = new LengthSymbol.LengthSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(LengthSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new LengthSymbol();
      }
    }
  }
  internal partial class ExistsLoopSymbol : IterationBaseSymbol
  {
    /// <summary>
    /// Handles an iteration whose loop variable already has a query built for it. The loop body's
    /// condition (Args[1]) goes into that query, and the query becomes an exists subcondition
    /// correlated through the main alias of the iterated collection (Args[0]).
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      // The cast assumes this node is a TBoldSqlIteration. If it is not, the cast throws
      // InvalidCastException before anything is taken from the arguments.
      TBoldSQLQuery LoopVarQuery = ((TBoldSqlIteration)(OperationNode)).LoopVar.RelinquishQuery();
      // The body condition must be added before the exists condition is built, so the subquery
      // already filters on it when it is wrapped.
      LoopVarQuery.AddWCF(OperationNode.Args[1].RelinquishWCF());
      // MainAliasRef is looked up against LoopVarQuery, which ties the subquery to the
      // collection's alias within that same query.
      OperationNode.WCF = new TBoldSQLWCFExists(LoopVarQuery,
                                                             OperationNode.Args[0].MainAliasRef(LoopVarQuery));
    }

    static ExistsLoopSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ExistsLoopSymbolFactory : IterationBaseSymbol.IterationBaseFactory
    {
      public ExistsLoopSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(ExistsLoopSymbol).TypeHandle;
        this.FClassParent = IterationBaseSymbol.IterationBaseFactory.IterationBasePrototype;
      }
      static ExistsLoopSymbolFactory()
      {
        ExistsLoopSymbolPrototype = new ExistsLoopSymbol.ExistsLoopSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(ExistsLoopSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new ExistsLoopSymbol();
      }
    }
  }
  internal partial class NotExistsLoopSymbol : IterationBaseSymbol
  {
    /// <summary>
    /// Builds NOT EXISTS (loop query WHERE NOT condition). This holds only when no element of the
    /// collection fails the body condition. With an empty collection the inner query finds nothing,
    /// so the whole condition is true.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      TBoldSQLQuery LoopVarQuery = ((TBoldSqlIteration)(OperationNode)).LoopVar.RelinquishQuery();
      // The body condition is negated first, so the subquery selects only the elements that break
      // it.
      TBoldSqlWCF LocalWCF = new TBoldSQLWCFUnaryPrefix(OperationNode.Args[1].RelinquishWCF(), "NOT");
      LoopVarQuery.AddWCF(LocalWCF);
      // The same correlation as in ExistsLoopSymbol: the collection's main alias is resolved
      // inside the loop variable's query.
      LocalWCF = new TBoldSQLWCFExists(LoopVarQuery,
                                    OperationNode.Args[0].MainAliasRef(LoopVarQuery));
      // The outer NOT turns "some element fails" into "no element fails".
      OperationNode.WCF = new TBoldSQLWCFUnaryPrefix(LocalWCF, "NOT");
    }

    static NotExistsLoopSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class NotExistsLoopSymbolFactory : IterationBaseSymbol.IterationBaseFactory
    {
      public NotExistsLoopSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(NotExistsLoopSymbol).TypeHandle;
        this.FClassParent = IterationBaseSymbol.IterationBaseFactory.IterationBasePrototype;
      }
      static NotExistsLoopSymbolFactory()
      {
        NotExistsLoopSymbolPrototype = new NotExistsLoopSymbol.NotExistsLoopSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(NotExistsLoopSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new NotExistsLoopSymbol();
      }
    }
  }
  internal partial class ExistsSymbol : TBSS_Symbol
  {
    /// <summary>
    /// Takes the whole query of the single argument and tests whether it yields any row. The
    /// condition is tied to that query's own MainAlias, and this node keeps no query of its own.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      TBoldSQLQuery LocalQuery = OperationNode.Args[0].RelinquishQuery();
      OperationNode.WCF = new TBoldSQLWCFExists(LocalQuery, LocalQuery.MainAlias);
    }

    static ExistsSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ExistsSymbolFactory : TBSS_Symbol.SymbolFactory
    {
      public ExistsSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(ExistsSymbol).TypeHandle;
        this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype;
      }
      static ExistsSymbolFactory()
      {
        ExistsSymbolPrototype = new ExistsSymbol.ExistsSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(ExistsSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new ExistsSymbol();
      }
    }
  }
  internal partial class NotExistsSymbol : TBSS_Symbol
  {
    /// <summary>
    /// The same as ExistsSymbol, but the exists condition is wrapped in NOT, so it holds only when
    /// the argument's query yields no rows.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      TBoldSQLQuery LocalQuery = OperationNode.Args[0].RelinquishQuery();
      TBoldSqlWCF LocalWCF = new TBoldSQLWCFExists(LocalQuery, LocalQuery.MainAlias);
      OperationNode.WCF = new TBoldSQLWCFUnaryPrefix(LocalWCF, "NOT");
    }

    static NotExistsSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class NotExistsSymbolFactory : TBSS_Symbol.SymbolFactory
    {
      public NotExistsSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(NotExistsSymbol).TypeHandle;
        this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype;
      }
      static NotExistsSymbolFactory()
      {
        NotExistsSymbolPrototype = new NotExistsSymbol.NotExistsSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(NotExistsSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new NotExistsSymbol();
      }
    }
  }
  internal partial class UpperCaseSymbol : TBSS_Symbol
  {
    /// <summary>
    /// Follows the same pattern as LengthSymbol: an argument query moves over to this node when
    /// there is one, and the argument's condition is wrapped in a function call.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      if (OperationNode.Args[0].HasQuery)
      {
        OperationNode.Query = OperationNode.Args[0].RelinquishQuery();
      }
      // The function name is read from the database configuration, so the SQL spelling of the
      // upper-case function can differ between databases.
      OperationNode.WCF = new TBoldSQLWCFUnaryPrefix(OperationNode.Args[0].RelinquishWCF(),
                                                                  NameSpace.Database.Config.UpperCaseFunctionName);
    }

    static UpperCaseSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class UpperCaseSymbolFactory : TBSS_Symbol.SymbolFactory
    {
      public UpperCaseSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(UpperCaseSymbol).TypeHandle;
        this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype;
      }
      static UpperCaseSymbolFactory()
      {
        UpperCaseSymbolPrototype = new UpperCaseSymbol.UpperCaseSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(UpperCaseSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new UpperCaseSymbol();
      }
    }
  }
  internal partial class LowerCaseSymbol : TBSS_Symbol
  {
    /// <summary>
    /// LOWER is fixed here, and BuildWCFOrQuery below uses this property rather than a configured
    /// name, unlike UpperCaseSymbol.
    /// </summary>
    public override string SQLName
    {
      get
      {
        return "LOWER";
      }
    }
    /// <summary>
    /// Takes the argument's query when it has one, then wraps the argument's condition in a call
    /// named by SQLName.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      if (OperationNode.Args[0].HasQuery)
      {
        OperationNode.Query = OperationNode.Args[0].RelinquishQuery();
      }
      OperationNode.WCF = new TBoldSQLWCFUnaryPrefix(OperationNode.Args[0].RelinquishWCF(),
                                                                  SQLName);
    }

    static LowerCaseSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class LowerCaseSymbolFactory : TBSS_Symbol.SymbolFactory
    {
      public LowerCaseSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(LowerCaseSymbol).TypeHandle;
        this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype;
      }
      static LowerCaseSymbolFactory()
      {
        LowerCaseSymbolPrototype = new LowerCaseSymbol.LowerCaseSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(LowerCaseSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new LowerCaseSymbol();
      }
    }
  }
  internal partial class IdMatchOrSymbol : IdMatchSymbolBase
  {
    /// <summary>
    /// Starts a new query for this node and fills it with one condition: the primary-key join to
    /// the first argument OR the one to the second. A row passes if its id matches either argument.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      // NewQuery must come first, because the joins built by CreateBoldIdMatchWCF and the AddWCF
      // call below both work on OperationNode.Query.
      OperationNode.NewQuery(NameSpace);
      OperationNode.Query.AddWCF(new TBoldSQLWCFBinaryInfix(CreateBoldIdMatchWCF(OperationNode,
                                                                                  OperationNode.Args[0]),
                                                                          CreateBoldIdMatchWCF(OperationNode,
                                                                                                    OperationNode.Args[1]),
                                                                          "OR"));
    }

    static IdMatchOrSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class IdMatchOrSymbolFactory : IdMatchSymbolBase.IdMatchSymbolBaseFactory
    {
      public IdMatchOrSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(IdMatchOrSymbol).TypeHandle;
        this.FClassParent = IdMatchSymbolBase.IdMatchSymbolBaseFactory.IdMatchSymbolBasePrototype;
      }
      static IdMatchOrSymbolFactory()
      {
        IdMatchOrSymbolPrototype = new IdMatchOrSymbol.IdMatchOrSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(IdMatchOrSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new IdMatchOrSymbol();
      }
    }
  }
  internal partial class IdMatchSymbolBase : TBSS_Symbol
  {
    /// <summary>
    /// Delegates to BoldSqlSymbols.JoinNodesOnPrimaryKey, which receives the operation node and one
    /// argument node. The And, Or and AndNot symbols each call it once per argument.
    /// </summary>
    protected TBoldSqlWCF CreateBoldIdMatchWCF(TBoldSqlOperation MainNode, TBoldSqlNode ArgNode)
    {
      return BoldSqlSymbols.JoinNodesOnPrimaryKey(MainNode, ArgNode);
    }
    
    /// <summary>
    /// Finds the nearest mapper that both arguments share by walking up from the deeper side. For
    /// example, with C at index 4 under B at 2 under A at 1, and D at 3 under A: C (4 &gt; 3) moves
    /// to B. Then B (2 &lt; 3) leaves D to move to A. Then B (2 &gt; 1) moves to A. Both are now A,
    /// and A is returned.
    /// </summary>
    public override TBoldObjectPersistenceMapper ResolveObjectMapper(TBoldSqlOperation OperationNode)
    {
      TBoldObjectPersistenceMapper Result = OperationNode.Args[0].ObjectMapper;
      TBoldObjectPersistenceMapper ComparisonObjectMapper = OperationNode.Args[1].ObjectMapper;
      
      // The loop ends only when the two chains meet. This relies on each superclass having a lower
      // TopSortedIndex than its subclasses and on both arguments sharing an ancestor. Equal
      // mappers return at once.
      while (!object.Equals(Result, ComparisonObjectMapper))
      {
        // At equal indexes with different mappers, the comparison side is the one that climbs.
        if (Result.TopSortedIndex > ComparisonObjectMapper.TopSortedIndex)
        {
          Result = Result.SuperClass;
        }
        else
        {
          ComparisonObjectMapper = ComparisonObjectMapper.SuperClass;
        }
      }
      return Result;
    }

    static IdMatchSymbolBase()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class IdMatchSymbolBaseFactory : TBSS_Symbol.SymbolFactory
    {
      public IdMatchSymbolBaseFactory()
      {
        this.FInstanceTypeHandle = typeof(IdMatchSymbolBase).TypeHandle;
        this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype;
      }
      static IdMatchSymbolBaseFactory()
      {
        IdMatchSymbolBasePrototype = new IdMatchSymbolBase.IdMatchSymbolBaseFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(IdMatchSymbolBase).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new IdMatchSymbolBase();
      }
    }
  }
  internal partial class IdMatchAndSymbol : IdMatchSymbolBase
  {
    /// <summary>
    /// Like IdMatchOrSymbol, but the two primary-key joins are combined with AND, so a row must
    /// match the ids of both arguments.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      OperationNode.NewQuery(NameSpace);
      OperationNode.Query.AddWCF(new TBoldSQLWCFBinaryInfix(CreateBoldIdMatchWCF(OperationNode, OperationNode.Args[0]),
                                                                          CreateBoldIdMatchWCF(OperationNode,
                                                                                                    OperationNode.Args[1]),
                                                                          "AND"));
    }

    static IdMatchAndSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class IdMatchAndSymbolFactory : IdMatchSymbolBase.IdMatchSymbolBaseFactory
    {
      public IdMatchAndSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(IdMatchAndSymbol).TypeHandle;
        this.FClassParent = IdMatchSymbolBase.IdMatchSymbolBaseFactory.IdMatchSymbolBasePrototype;
      }
      static IdMatchAndSymbolFactory()
      {
        IdMatchAndSymbolPrototype = new IdMatchAndSymbol.IdMatchAndSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(IdMatchAndSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new IdMatchAndSymbol();
      }
    }
  }
  internal partial class IdMatchAndNotSymbol : IdMatchSymbolBase
  {
    /// <summary>
    /// Keeps rows whose id matches the first argument but not the second. The second join is
    /// negated before the AND.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      OperationNode.NewQuery(NameSpace);
      // NOT wraps only the second join's condition. The first join stays as built.
      OperationNode.Query.AddWCF(new TBoldSQLWCFBinaryInfix(CreateBoldIdMatchWCF(OperationNode, OperationNode.Args[0]),
                                                                          new TBoldSQLWCFUnaryPrefix(CreateBoldIdMatchWCF(OperationNode,
                                                                                                                                    OperationNode.Args[1]),
                                                                                                            "NOT"),
                                                                          "AND"));
    }

    static IdMatchAndNotSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class IdMatchAndNotSymbolFactory : IdMatchSymbolBase.IdMatchSymbolBaseFactory
    {
      public IdMatchAndNotSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(IdMatchAndNotSymbol).TypeHandle;
        this.FClassParent = IdMatchSymbolBase.IdMatchSymbolBaseFactory.IdMatchSymbolBasePrototype;
      }
      static IdMatchAndNotSymbolFactory()
      {
        IdMatchAndNotSymbolPrototype = new IdMatchAndNotSymbol.IdMatchAndNotSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(IdMatchAndNotSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new IdMatchAndNotSymbol();
      }
    }
  }
  internal partial class VersionedRangeSymbol : BinarySymbol
  {
    /// <summary>
    /// Limits an object to the versions whose timestamp column is at or above the value given by
    /// Args[1]. For versioned mappers it also requires the stop-time column to equal int.MaxValue.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      TBoldObjectPersistenceMapper ObjectMapper = OperationNode.Args[0].ObjectMapper;
      // The timestamp member is found through its member index, and that index is then turned into
      // the mapper's own position in MemberPersistenceMappers.
      TBoldMemberPersistenceMapper TimeMapper = ObjectMapper.MemberPersistenceMappers[ObjectMapper.GetMemberMapperIndexByMemberIndex(BoldPMappers.TIMESTAMPMEMBERINDEX)];
      // Only the first column reference of the timestamp mapper is used for the column name.
      string ColumnName = TimeMapper.ColumnReferences[0].Column.SqlName;
      // The argument's query becomes this node's query before any alias is looked up, because the
      // alias references below are resolved against ArgQuery.
      TBoldSQLQuery ArgQuery = OperationNode.Args[0].RelinquishQuery();
      OperationNode.Query = ArgQuery;
      TBoldSQLAliasReference AliasRef = OperationNode.Args[0].AliasReferenceForAlias(TimeMapper.ColumnReferences[0].Alias, ArgQuery, false);
      // Example: if Args[1] gives 42, the condition reads timestamp >= 42. The right-hand side is
      // taken with RelinquishWCF, so Args[1] gives up its condition.
      OperationNode.WCF = new TBoldSQLWCFBinaryInfix(new TBoldSQLWCFColumnRef(AliasRef.GetColumnReference(ColumnName)),
                                                     OperationNode.Args[1].RelinquishWCF(),
                                                     ">=");
      // Non-versioned mappers keep the single comparison as it is.
      if (ObjectMapper.Versioned)
      {
        AliasRef = OperationNode.Args[0].AliasReferenceForAlias(ObjectMapper.StopTimeAlias, ArgQuery, false);
        // The stop-time column sits under StopTimeAlias, which may be a different alias from the
        // timestamp column's. That is why a second alias reference is fetched here.
        TBoldSqlWCF StopTimeWCF = new TBoldSQLWCFBinaryInfix(new TBoldSQLWCFColumnRef(AliasRef.GetColumnReference(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME)),
                                                             new TBoldSQLWCFInteger(int.MaxValue),
                                                             "=");
        // The stop-time test is the left operand of the final AND, and the timestamp range is the
        // right.
        OperationNode.WCF = new TBoldSQLWCFBinaryInfix(StopTimeWCF, OperationNode.WCF, "AND");
      }
    }

    static VersionedRangeSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class VersionedRangeSymbolFactory : BinarySymbol.BinarySymbolFactory
    {
      public VersionedRangeSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(VersionedRangeSymbol).TypeHandle;
        this.FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype;
      }
      static VersionedRangeSymbolFactory()
      {
        VersionedRangeSymbolPrototype = new VersionedRangeSymbol.VersionedRangeSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(VersionedRangeSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new VersionedRangeSymbol();
      }
    }
  }
  internal partial class LoopVarJoinSymbol : TBSS_Symbol
  {
    /// <summary>
    /// The result's mapper is always the second argument's, whatever the first argument is.
    /// </summary>
    public override TBoldObjectPersistenceMapper ResolveObjectMapper(TBoldSqlOperation OperationNode)
    {
      return OperationNode.Args[1].ObjectMapper;
    }

    /// <summary>
    /// When the first argument is a reference to a loop variable, this node gets a new query joined
    /// to that variable's main alias on the id key columns. Otherwise the first argument's query is
    /// simply taken over.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      // The is check comes first, so the cast and the VariableBinding lookup run only on a
      // TBoldSqlVariableReference.
      if ((OperationNode.Args[0]) is TBoldSqlVariableReference && (((TBoldSqlVariableReference)OperationNode.Args[0]).VariableBinding.IsLoopVar))
      {
        OperationNode.NewQuery(NameSpace);
        // The main columns must be part of the query before the main alias is used for the join
        // below.
        OperationNode.EnsureRetrievalOfMainColumns();
        TBoldSQLAliasReference MyMainAliasRef = OperationNode.MainAliasRef(null);
        TBoldSQLAliasReference LoopVarMainAliasRef = OperationNode.Args[0].MainAliasRef(null);

        // Looks up the key pair that links this node's alias definition to the loop variable's.
        // Key1 belongs to this node's alias and Key2 to the loop variable's.
        TKeyJoinPair aKeyPair = TKeyJoinPair.FindJoinKey(TKeyJoinPair.KeyJoinPairFactory.KeyJoinPairPrototype,
                                                                   MyMainAliasRef.AliasDefinition,
                                                                   LoopVarMainAliasRef.AliasDefinition);
        // Only an id key may join the two aliases. Any other shared key throws
        // InvalidOperationException, with a message filled in with both alias names.
        if (!(aKeyPair.Key1.Key.IsId))
        {
          throw new System.InvalidOperationException(string.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldPMConsts), "Eco.Internal.BoldPMConsts:sAliasesDoesNotShareIdKey"),
                                                                                  MyMainAliasRef.AliasName,
                                                                                  LoopVarMainAliasRef.AliasName));
        }
        // The columns are joined by position, so Key2 needs at least as many key columns as Key1.
        // With no Key1 columns, no join is added.
        int i = 0;
        for (int stop=aKeyPair.Key1.KeyColumns.Count-1; i <= stop; i++)
        {
          // For example, a two-column id key adds two joins: column 0 to column 0 and column 1 to
          // column 1.
          OperationNode.Query.AddJoin(MyMainAliasRef.GetColumnReference(aKeyPair.Key1.KeyColumns[i].Column.SqlName),
                                                  LoopVarMainAliasRef.GetColumnReference(aKeyPair.Key2.KeyColumns[i].Column.SqlName));
        }
      }
      else
      {
        // When the first argument is not a loop variable, this node reuses that argument's query,
        // and its WCF is left untouched.
        OperationNode.Query = OperationNode.Args[0].RelinquishQuery();
      }
    }

    static LoopVarJoinSymbol()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(BoldSqlSymbols).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class LoopVarJoinSymbolFactory : TBSS_Symbol.SymbolFactory
    {
      public LoopVarJoinSymbolFactory()
      {
        this.FInstanceTypeHandle = typeof(LoopVarJoinSymbol).TypeHandle;
        this.FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype;
      }
      static LoopVarJoinSymbolFactory()
      {
        LoopVarJoinSymbolPrototype = new LoopVarJoinSymbol.LoopVarJoinSymbolFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(LoopVarJoinSymbol).TypeHandle);
      }
      public virtual object NewInstance()
      {
        return new LoopVarJoinSymbol();
      }
    }
  }
}
