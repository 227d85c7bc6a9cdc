namespace Eco.Persistence.Design
{
	/// <summary>
	/// The IDE's handler that makes database connections for a persistence mapper. Its handler is not in these sources, so it registers nothing.
	/// </summary>
	public sealed class ConnectionsCreatorHandler
	{
		private ConnectionsCreatorHandler()
		{
		}

		public static void IDERegister()
		{
		}
	}
}
