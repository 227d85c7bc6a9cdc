using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using Eco.Persistence.Connection;
using Eco.Internal.DefaultImpl;

namespace Eco.Persistence
{
  [Transaction(TransactionOption.Required)]
    [ComVisible(true)]
    [Guid("26AFFDE6-6851-4FC4-8901-D32932933AD6")]
  public class TransactionUtil : ServicedComponent
  {
    public TransactionUtil()
    {
    }

    /// <summary>
    /// Every database must implement IDistributedTransactionParticipant. The first one that does
    /// not aborts enlistment with an exception, leaving earlier ones already enlisted. Passing null
    /// for tx is used to release databases from the transaction.
    /// </summary>
    public void EnlistDatabases(IDatabaseCollection databases, ITransaction tx)
    {
      foreach (IDatabase db in databases)
      {
        IDistributedTransactionParticipant participant = db as IDistributedTransactionParticipant;
        if (participant != null)
        {
          participant.EnlistInTransaction(tx);
        }
        else
        {
          throw new InvalidOperationException(Eco.Persistence.Multi.MultiStringRes.sConnectionDoesntSupportInterface);
        }
      }
    }

    //Invoke transaction callback to perform operation
    /// <summary>
    /// Invokes the ITransactionable.PerformUpdate method. Either SetComplete or SetAbort is invoked on the Enterprise Services
    /// ContextUtil object to signal success/failure of the operation.
    /// The databases are enlisted in the current transaction before the update and released afterwards.
    /// </summary>
    /// <param name="operationParams">The parameters passed on to the callback.</param>
    /// <param name="callback">The callback object invoked.</param>
    /// <param name="databases">The databases to be part of the transaction.</param>
    public void PerformUpdateInTransaction(object operationParams, ITransactionable callback, IDatabaseCollection databases)
    {
      // The Transaction(Required) attribute makes COM+ supply a transaction for this call. A false
      // result or any exception votes to abort, and exceptions are rethrown.
      try 
      {
        EnlistDatabases(databases, (ITransaction)ContextUtil.Transaction);
        if (callback.PerformUpdate(operationParams))
          ContextUtil.SetComplete();
        else
          ContextUtil.SetAbort();
      }
      catch 
      {
        ContextUtil.SetAbort();
        throw;
      }
      finally
      {
        // Databases are released on every path, including after an exception.
        EnlistDatabases(databases, null);
      }
    }
  }
}
