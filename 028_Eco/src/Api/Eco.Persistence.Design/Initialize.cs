namespace Eco.Persistence.Design
{
	/// <summary>
	/// The persistence design-time start. Its registrations (what the IDE offered for persistence at start-up) are not in these sources, so it registers nothing.
	/// </summary>
	public sealed class Initialize
	{
		private Initialize()
		{
		}

		public static void IDERegister()
		{
		}
	}
}
