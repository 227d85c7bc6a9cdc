namespace Eco.Persistence.Connection {
	using System.EnterpriseServices;

	/// <summary>
	/// A database whose connection can take part in a distributed (COM+) transaction; null leaves
	/// the transaction it was enlisted in.
	/// </summary>
	public interface IDistributedTransactionParticipant {
		void EnlistInTransaction(ITransaction transaction);
	}
}
