namespace Eco.Handles
{
	/// <summary>Whether a handle's list starts with a row that has no element (ElementHandle.NullRowMode).</summary>
	public enum NullRowMode
	{
		None,
		Enabled
	}
}
