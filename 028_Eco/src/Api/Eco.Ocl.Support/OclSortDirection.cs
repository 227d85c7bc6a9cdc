namespace Eco.Ocl.Support
{
	/// <summary>The order of an OCL orderBy; both spellings name the same two values.</summary>
	public enum OclSortDirection
	{
		osdAscending = 0,
		osdDescending = 1,
		Ascending = osdAscending,
		Descending = osdDescending
	}
}
