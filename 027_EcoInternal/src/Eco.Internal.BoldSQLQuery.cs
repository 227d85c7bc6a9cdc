/*
 * Factory objects for the SQL query building types. Each nested factory records the runtime type
 * it stands for and keeps one shared prototype of itself in a static field. It creates objects of
 * its outer class through a virtual CreateInstance whose parameters match that class's
 * constructor. A factory's static constructor stores the prototype first and then forces the outer
 * class's static constructor, so the outer class is set up whenever its factory is. The two
 * factories for the abstract WCF classes return null from CreateInstance, and the binary one names
 * the plain WCF prototype as its class parent.
 */
using Eco.Ocl.Support;
using System;
using Elrevia.Delphi;
namespace Eco.Internal
{
  using BoldPMDefs=Eco.Internal.Units.BoldPMDefs;
  using BoldSqlSymbols=Eco.Internal.Units.BoldSqlSymbols;
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSqlQueryParameter
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class QueryParameterFactory : Elrevia.Delphi.DelphiClassType
    {
      /// <summary>
      /// Ties this factory instance to TBoldSqlQueryParameter. Every factory below sets
      /// FInstanceTypeHandle the same way for its own outer class, so the handle always matches the
      /// type that CreateInstance returns.
      /// </summary>
      public QueryParameterFactory()
      {
        this.FInstanceTypeHandle = typeof(TBoldSqlQueryParameter).TypeHandle;
      }
      /// <summary>
      /// Runs once, before the first use of this factory type. The prototype is assigned before the
      /// outer class's static constructor is forced, so that constructor already finds
      /// QueryParameterPrototype set.
      /// </summary>
      static QueryParameterFactory()
      {
        QueryParameterPrototype = new TBoldSqlQueryParameter.QueryParameterFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSqlQueryParameter).TypeHandle);
      }
      /// <summary>
      /// Virtual, so a derived factory can override it to build another class. Here the name and
      /// DbType go straight to the constructor, and the result is typed as object, so callers must
      /// cast it.
      /// </summary>
      public virtual object CreateInstance(string Name, System.Data.DbType FieldType)
      {
        return new TBoldSqlQueryParameter(Name, FieldType);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSqlQueryParameterList
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ParameterListClassRef : Elrevia.Delphi.DelphiClassType
    {
      /// <summary>
      /// This constructor sets no class parent, unlike WcfBinaryFactory further down; only the
      /// instance type is recorded.
      /// </summary>
      public ParameterListClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSqlQueryParameterList).TypeHandle;
      }
      /// <summary>
      /// The order is the same as in every factory here: first ParameterListPrototype, then the
      /// static initialization of TBoldSqlQueryParameterList.
      /// </summary>
      static ParameterListClassRef()
      {
        ParameterListPrototype = new TBoldSqlQueryParameterList.ParameterListClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSqlQueryParameterList).TypeHandle);
      }
      /// <summary>
      /// The new list is bound to the query passed in. A null Query is not checked here and is
      /// handed on as is.
      /// </summary>
      public virtual object CreateInstance(TBoldSQLQuery Query)
      {
        return new TBoldSqlQueryParameterList(Query);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSQLQuery
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class QueryClassRef : Elrevia.Delphi.DelphiClassType
    {
      public QueryClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSQLQuery).TypeHandle;
      }
      /// <summary>
      /// Each read of QueryPrototype reaches the single factory built here. Creating further
      /// QueryClassRef instances with new does not replace it.
      /// </summary>
      static QueryClassRef()
      {
        QueryPrototype = new TBoldSQLQuery.QueryClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSQLQuery).TypeHandle);
      }
      /// <summary>
      /// Mode, database configuration and name space are forwarded unchanged and in the same order
      /// to the TBoldSQLQuery constructor; none of them is validated at this level.
      /// </summary>
      public virtual object CreateInstance(TBoldSQLQueryMode Mode, Eco.Persistence.Configuration.SqlDatabaseConfig SQLDatabaseConfig, TBoldSQLNameSpace NameSpace)
      {
        return new TBoldSQLQuery(Mode, SQLDatabaseConfig, NameSpace);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSQLNameSpace
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class NameSpaceClassRef : Elrevia.Delphi.DelphiClassType
    {
      public NameSpaceClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSQLNameSpace).TypeHandle;
      }
      static NameSpaceClassRef()
      {
        NameSpacePrototype = new TBoldSQLNameSpace.NameSpaceClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSQLNameSpace).TypeHandle);
      }
      /// <summary>
      /// One factory serves any number of databases; each call builds a separate name space around
      /// the database given.
      /// </summary>
      public virtual object CreateInstance(Eco.Persistence.Connection.IDatabase Database)
      {
        return new TBoldSQLNameSpace(Database);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSqlAliasReferenceList : System.Collections.ArrayList
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class AliasReferenceListFactory : Elrevia.Delphi.DelphiClassType
    {
      public AliasReferenceListFactory()
      {
        this.FInstanceTypeHandle = typeof(TBoldSqlAliasReferenceList).TypeHandle;
      }
      static AliasReferenceListFactory()
      {
        AliasReferenceListPrototype = new TBoldSqlAliasReferenceList.AliasReferenceListFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSqlAliasReferenceList).TypeHandle);
      }
      /// <summary>
      /// The three overloads follow the three ArrayList constructor shapes: empty, with an initial
      /// capacity, and filled from an existing collection. Each returns a new
      /// TBoldSqlAliasReferenceList.
      /// </summary>
      public virtual object CreateInstance()
      {
        return new TBoldSqlAliasReferenceList();
      }
      public virtual object CreateInstance(int capacity)
      {
        return new TBoldSqlAliasReferenceList(capacity);
      }
      public virtual object CreateInstance(System.Collections.ICollection c)
      {
        return new TBoldSqlAliasReferenceList(c);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSQLAliasReference
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class AliasReferenceClassRef : Elrevia.Delphi.DelphiClassType
    {
      public AliasReferenceClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSQLAliasReference).TypeHandle;
      }
      static AliasReferenceClassRef()
      {
        AliasReferencePrototype = new TBoldSQLAliasReference.AliasReferenceClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSQLAliasReference).TypeHandle);
      }
      /// <summary>
      /// The alias reference is created for the query passed in, the same way the parameter list
      /// is.
      /// </summary>
      public virtual object CreateInstance(TBoldSQLQuery Query)
      {
        return new TBoldSQLAliasReference(Query);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSQLColumnReference
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ColumnReferenceClassRef : Elrevia.Delphi.DelphiClassType
    {
      public ColumnReferenceClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSQLColumnReference).TypeHandle;
      }
      static ColumnReferenceClassRef()
      {
        ColumnReferencePrototype = new TBoldSQLColumnReference.ColumnReferenceClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSQLColumnReference).TypeHandle);
      }
      /// <summary>
      /// Pairs an alias reference with a column definition. Both are passed through without checks.
      /// </summary>
      public virtual object CreateInstance(TBoldSQLAliasReference AliasReference, Eco.Persistence.ORMapping.ColumnDefinition ColumnDescription)
      {
        return new TBoldSQLColumnReference(AliasReference, ColumnDescription);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSQLJoin
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class JoinClassRef : Elrevia.Delphi.DelphiClassType
    {
      public JoinClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSQLJoin).TypeHandle;
      }
      static JoinClassRef()
      {
        JoinPrototype = new TBoldSQLJoin.JoinClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSQLJoin).TypeHandle);
      }
      /// <summary>
      /// The two column references keep their order: ColumnRef1 is the first constructor argument
      /// and ColumnRef2 the second.
      /// </summary>
      public virtual object CreateInstance(TBoldSQLColumnReference ColumnRef1, TBoldSQLColumnReference ColumnRef2)
      {
        return new TBoldSQLJoin(ColumnRef1, ColumnRef2);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public abstract partial class TBoldSqlWCF
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class SqlWcfClassRef : Elrevia.Delphi.DelphiClassType
    {
      public SqlWcfClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSqlWCF).TypeHandle;
      }
      static SqlWcfClassRef()
      {
        SqlWcfPrototype = new TBoldSqlWCF.SqlWcfClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSqlWCF).TypeHandle);
      }
      /// <summary>
      /// TBoldSqlWCF is abstract, so this factory cannot build one, and this overload returns null
      /// on every call.
      /// </summary>
      public virtual object CreateInstance()
      {
        return null;
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public partial class TBoldSqlOrderByColumn
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OrderByColumnClassRef : Elrevia.Delphi.DelphiClassType
    {
      public OrderByColumnClassRef()
      {
        this.FInstanceTypeHandle = typeof(TBoldSqlOrderByColumn).TypeHandle;
      }
      static OrderByColumnClassRef()
      {
        OrderByColumnPrototype = new TBoldSqlOrderByColumn.OrderByColumnClassRef();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSqlOrderByColumn).TypeHandle);
      }
      /// <summary>
      /// The sort direction comes first and the column second, matching the TBoldSqlOrderByColumn
      /// constructor.
      /// </summary>
      public virtual object CreateInstance(Eco.Ocl.Support.OclSortDirection Direction, TBoldSQLColumnReference ColumnRef)
      {
        return new TBoldSqlOrderByColumn(Direction, ColumnRef);
      }
    }
  }
  [Elrevia.Delphi.TUnitName("Eco.Internal.BoldSQLQuery")]
  public abstract partial class TBoldSQLWCFBinary : TBoldSqlWCF
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class WcfBinaryFactory : TBoldSqlWCF.SqlWcfClassRef
    {
      /// <summary>
      /// This is the only factory in this file that also sets FClassParent. It points at the
      /// TBoldSqlWCF prototype, so the factory chain follows the class chain TBoldSQLWCFBinary :
      /// TBoldSqlWCF. Reading SqlWcfPrototype first runs SqlWcfClassRef's static constructor if it
      /// has not run yet.
      /// </summary>
      public WcfBinaryFactory()
      {
        this.FInstanceTypeHandle = typeof(TBoldSQLWCFBinary).TypeHandle;
        this.FClassParent = TBoldSqlWCF.SqlWcfClassRef.SqlWcfPrototype;
      }
      static WcfBinaryFactory()
      {
        WcfBinaryPrototype = new TBoldSQLWCFBinary.WcfBinaryFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldSQLWCFBinary).TypeHandle);
      }
      /// <summary>
      /// TBoldSQLWCFBinary is abstract too. This overload takes two operand conditions and an
      /// operator symbol, but it returns null for every input.
      /// </summary>
      public virtual object CreateInstance(TBoldSqlWCF arg1, TBoldSqlWCF arg2, string Symbol)
      {
        return null;
      }
    }
  }
}
