namespace Eco.Handles
{
	public abstract partial class EcoSpace
	{
		private static IEcoSpaceTypeLookupService ecoSpaceTypeLookupService;

		/// <summary>
		/// Finds EcoSpace classes by name for the handles that name theirs (the IDE's design-time
		/// package puts its lookup over the open projects here); null when none is set.
		/// </summary>
		public static IEcoSpaceTypeLookupService EcoSpaceTypeLookupService
		{
			get { return ecoSpaceTypeLookupService; }
			set { ecoSpaceTypeLookupService = value; }
		}
	}
}
