using System.Collections;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation
{
	/// <summary>A value of the object space: a primitive, an object, a list or a tuple.</summary>
	public interface IElement
	{
		object AsObject { get; set; }
		ContentType ContentType { get; }
		IClassifier UmlType { get; }
		bool Mutable { get; }
		bool ReadOnly { get; }
		bool IsProperty { get; }
		IElement CloneValue(bool readOnly);
		bool IsEqual(IElement element);
		int GetIsEqualHashCode();
		void Assign(IElement element);
		void SubscribeToValue(ISubscriber subscriber);
		IElementCollection GetAsCollection();
	}

	public interface IElementCollection : IElement, ICollection
	{
		IElement this[int index] { get; }
		ICollectionType UmlCollectionType { get; }
		bool SupportsAddNew { get; }
		bool SupportsRemoveAt { get; }
		void Add(IElement value);
		IElement AddNew();
		void Clear();
		bool Contains(IElement value);
		int IndexOf(IElement value);
		void Insert(int index, IElement value);
		void Remove(IElement value);
		void RemoveAt(int index);
		void EnsureRange(int fromIndex, int toIndex);
	}

	public interface IPrimitive : IElement
	{
		IDataType UmlDataType { get; }
	}

	/// <summary>An element with a statically known type (a variable of the OCL service).</summary>
	public interface IVariable : IElement
	{
		IClassifier StaticUmlType { get; }
	}
}
