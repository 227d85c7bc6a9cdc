namespace Eco.Persistence.Design
{
	/// <summary>
	/// The IDE's handler that makes a persistence mapper provider for a project. Its handler is not in these sources, so it registers nothing.
	/// </summary>
	public sealed class PMapperCreatorHandlerPMP
	{
		private PMapperCreatorHandlerPMP()
		{
		}

		public static void IDERegister()
		{
		}
	}
}
