namespace Eco.Persistence.Design
{
	/// <summary>
	/// Registers the persistence mappers' design-time parts with the IDE. The mappers' designers register their own verbs and validators when the IDE first designs one (see BdpPersistenceMapperDesigner), so nothing is left to register here.
	/// </summary>
	public sealed class Registration
	{
		private Registration()
		{
		}

		public static void IDERegister()
		{
		}
	}
}
