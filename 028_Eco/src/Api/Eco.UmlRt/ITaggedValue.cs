using System.Collections;

namespace Eco.UmlRt
{
	public interface ITaggedValue
	{
		string Tag { get; }
		string Value { get; }
	}

	/// <summary>
	/// The collection is non-generic, so foreach needs a cast to ITaggedValue.
	/// </summary>
	public interface ITaggedValueCollection : IEnumerable
	{
		int Count { get; }
		ITaggedValue this[int index] { get; }
		ITaggedValue GetItemByTag(string tag);
	}
}
