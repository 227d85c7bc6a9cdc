using Eco.UmlRt;

namespace Eco.ObjectRepresentation
{
	/// <summary>What holds objects: a single object (or link) or an object list.</summary>
	public interface IObjectContainer : IElement
	{
		int Count { get; }
		IClass UmlClass { get; }
		void Clear();
	}

	public interface IFeatured
	{
		IPropertyCollection Properties { get; }
	}

	public interface IObjectProvider
	{
		IObject AsIObject();
	}

	public interface IObject : IObjectContainer, IFeatured
	{
		IObjectInstance ObjectInstance { get; }
		IEcoServiceProvider ServiceProvider { get; }
		bool Deleted { get; }
		bool IsDeletable { get; }
		string DefaultStringRepresentation { get; }
		void Delete();
	}

	/// <summary>The object itself (what a generated class hands out from AsIObject).</summary>
	public interface IObjectInstance : IObject
	{
	}

	/// <summary>A single-valued association end of an object.</summary>
	public interface IObjectReference : IProperty
	{
		IObjectInstance ObjectInstance { get; set; }
		IObjectList GetAsList();
	}

	public interface IObjectList : IObjectContainer, IElementCollection
	{
		new IObject this[int index] { get; set; }
		new int Count { get; }
		new void Clear();
		bool RemoveDeletedObjects { get; set; }
		void Add(IObject value);
		bool Contains(IObject value);
		int IndexOf(IObject value);
		void Insert(int index, IObject value);
		void Remove(IObject value);
		new void RemoveAt(int index);
		new IElement AddNew();
		void EnsureObjects();
		void EnsureRelatedObjects(string memberName);
	}
}
