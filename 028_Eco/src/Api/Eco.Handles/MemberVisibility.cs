namespace Eco.Handles
{
	/// <summary>
	/// Which members of a class a handle shows as its default properties: all of them, the public
	/// and protected ones (Subclasses), or the public ones only.
	/// </summary>
	public enum MemberVisibility
	{
		AllMembers,
		Subclasses,
		Public
	}
}
