namespace Eco.Collections
{
	/// <summary>The base of the framework's typed lists: a list of objects that can tell an item's position.</summary>
	public abstract class CollectionBase : System.Collections.CollectionBase
	{
		/// <summary>The position of the item, or -1.</summary>
		public int IndexOf(object item)
		{
			return InnerList.IndexOf(item);
		}
	}
}
