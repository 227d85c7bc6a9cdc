using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  // The shared class references that the factories' class constructors publish.
  internal partial class DefaultObject
  {
    protected internal partial class DefaultObjectFactory
    {
      /// <summary>
      /// Each Instance is null until assigned, so reading one before its class constructor runs
      /// gives null.
      /// </summary>
      public static DefaultObjectFactory Instance;
    }
  }

  internal partial class DbErrorInfo
  {
    protected internal partial class PlainObjectFactory
    {
      public static PlainObjectFactory Instance;
    }
  }

  public partial class TSessionFinalizer
  {
    public partial class SessionFinalizerFactory
    {
      public static SessionFinalizerFactory Instance;
    }
  }

  public partial class TSessionList
  {
    public partial class SessionListFactory
    {
      public static SessionListFactory Instance;
    }
  }

  public partial class TDBError
  {
    public partial class DbErrorFactory
    {
      public static DbErrorFactory Instance;
    }
  }

  public partial class EDBEngineError
  {
    public partial class EngineErrorFactory
    {
      /// <summary>
      /// new hides the base factory's Instance. Static fields are not virtual, so reading through
      /// the base class name gets the base's reference.
      /// </summary>
      public static new EngineErrorFactory Instance;
    }
  }

  public partial class TDatabase
  {
    public partial class DatabaseFactory
    {
      public static new DatabaseFactory Instance;
    }
  }

  public partial class TDatabaseFinalizer
  {
    public partial class DatabaseFinalizerFactory
    {
      public static DatabaseFinalizerFactory Instance;
    }
  }

  public partial class TBatchMove
  {
    public partial class BatchMoveFactory
    {
      public static BatchMoveFactory Instance;
    }
  }

  public partial class TSession
  {
    public partial class SessionClass
    {
      public static SessionClass SharedInstance;
    }
  }

  public abstract partial class TDataSetUpdateObject
  {
    public partial class DataSetUpdateObjectClassInfo
    {
      public static DataSetUpdateObjectClassInfo DataSetUpdateObjectInfo;
    }
  }

  public abstract partial class TSQLUpdateObject
  {
    public partial class SQLUpdateObjectClassInfo
    {
      public static SQLUpdateObjectClassInfo SQLUpdateObjectInfo;
    }
  }

  public partial class TUpdateSQL
  {
    public partial class UpdateSQLClassInfo
    {
      public static UpdateSQLClassInfo UpdateSQLInfo;
    }
  }
}
