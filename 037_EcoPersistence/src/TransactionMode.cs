namespace Eco.Persistence
{
	public enum TransactionMode
	{
		/// <summary>
		/// Connections will be retrieved to a mapping as they are required and are returned automatically.
		/// </summary>
		Disabled,
		/// <summary>
		/// Local uses a LocalTransactionManager. Distributed uses COM+ and is the default.
		/// </summary>
		Local,
		Distributed
	}
}
