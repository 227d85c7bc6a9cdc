using Eco.Persistence.Connection;

namespace Eco.Internal.DefaultImpl
{
	/// <summary>An update that a transaction manager runs inside the transaction it opens over the databases.</summary>
	public interface ITransactionable
	{
		/// <summary>Writes; false when a precondition failed and nothing was written.</summary>
		bool PerformUpdate(object operationParams);
	}
}
