using System;
using Eco.Internal.DefaultImpl;
using Eco.Persistence.Connection;

namespace Eco.Persistence
{
  /// <summary>
  /// An ITransactionManager that runs the operation in one local transaction on each database of
  /// the collection: all are committed when the operation succeeds, all are rolled back when it
  /// fails or throws. Databases already in a transaction are left to their owner.
  /// </summary>
  public class LocalTransactionManager : ITransactionManager
  {
    public LocalTransactionManager()
    {
    }

    #region ITransactionManager Members
    void ITransactionManager.PerformOperationInTransaction(object operationParams, ITransactionable callback, IDatabaseCollection databases)
    {
      System.Collections.ArrayList started = new System.Collections.ArrayList();
      bool success = false;
      try
      {
        foreach (IDatabase db in databases)
        {
          if (!db.InTransaction)
          {
            db.StartTransaction();
            started.Add(db);
          }
        }
        success = callback.PerformUpdate(operationParams);
      }
      finally
      {
        foreach (IDatabase db in started)
        {
          if (success)
            db.Commit();
          else
            db.RollBack();
        }
      }
    }
    #endregion
  }
}
