using System.EnterpriseServices;
using Eco.Persistence.Connection;
using Eco.Internal.DefaultImpl;

namespace Eco.Persistence
{
  /// <summary>
  /// An ITransactionManager that uses Enterprise Services (COM+) distributed transactions to coordinate 
  /// operations over several database mappings.
  /// At installation, it is necessary that Eco.Persistence.Multi.dll has been registered as a service component
  /// in Enterprise Services. This can be done through the regsvcs.exe utility provided from .NET SDK.
  /// </summary>
  public class DistributedTransactionManager : ITransactionManager
  {
    /// <summary>
    /// Creating the ServicedComponent requires the assembly to be registered with COM+.
    /// </summary>
    TransactionUtil transactionUtil = new TransactionUtil();
    public DistributedTransactionManager()
    {
    }
    #region ITransactionManager Members
    /// <summary>
    /// When a COM+ transaction is already active, the databases join it and the outcome is left to
    /// the caller's transaction. The callback's result is ignored in that case. Otherwise
    /// TransactionUtil starts a transaction of its own.
    /// </summary>
    void ITransactionManager.PerformOperationInTransaction(object operationParams, ITransactionable callback, IDatabaseCollection databases)
    {
      if (ContextUtil.IsInTransaction)
      {
        transactionUtil.EnlistDatabases(databases, (ITransaction)ContextUtil.Transaction);
        try
        {
          callback.PerformUpdate(operationParams);
        }
        finally
        {
          transactionUtil.EnlistDatabases(databases, null);
        }
      }
      else
        transactionUtil.PerformUpdateInTransaction(operationParams, callback, databases);
    } 
    #endregion
    
  }
}
