namespace Eco.AutoContainers
{
	/// <summary>Which members of a class an auto container shows, by their visibility in the model.</summary>
	public enum AutoContainerMemberVisibility
	{
		AllMembers,
		ProtectedOrHigher,
		PublicOnly
	}
}
