namespace Eco.Framework
{
	/// <summary>How much a fetch reads besides the objects asked for.</summary>
	public enum FetchStrategy
	{
		/// <summary>The objects' members of the default fetch.</summary>
		Shallow,
		/// <summary>Also the members fetched one by one (e.g. the links stored with other objects).</summary>
		Eager,
		/// <summary>Also the objects the links lead to.</summary>
		Deep,
		/// <summary>Only what a modification needs (the keys of linked objects).</summary>
		fsModifiedOnly
	}
}
