using System;
using System.Collections;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>
  /// A free-standing list of elements: the list results of OCL operations and the list variables of
  /// the variable factory. A read-only list (a constant) refuses changes.
  /// </summary>
  public class ElementCollectionVariableImpl : IElementCollection, IVariable {
    /// <summary>
    /// Entries are IElement or null. Every public change runs CheckWritable first and Changed last.
    /// </summary>
    protected readonly ArrayList Items = new ArrayList();
    private readonly ICollectionType collectionType;
    private readonly bool readOnly;
    private Publisher publisher;

    public ElementCollectionVariableImpl(ICollectionType collectionType) : this(collectionType, false) {
    }

    public ElementCollectionVariableImpl(ICollectionType collectionType, bool readOnly) {
      this.collectionType = collectionType;
      this.readOnly = readOnly;
    }

    /// <summary>Fills a new list without the read-only check (used to build constants).</summary>
    internal void InitialAdd(IElement value) {
      // Raises no change event either, since nobody can have subscribed to a list still being
      // built.
      Items.Add(value);
    }

    private void CheckWritable() {
      if (readOnly)
        throw new InvalidOperationException("The list is read-only");
    }

    /// <summary>
    /// No publisher exists until the first subscription, so a list nobody watches sends nothing.
    /// </summary>
    protected void Changed() {
      if (publisher != null)
        publisher.Send(this, EventArgs.Empty);
    }

    public IElement this[int index] {
      get { return (IElement) Items[index]; }
      set {
        CheckWritable();
        Items[index] = value;
        Changed();
      }
    }

    public ICollectionType UmlCollectionType {
      get { return collectionType; }
    }

    /// <summary>
    /// Matches AddNew, which always throws.
    /// </summary>
    public bool SupportsAddNew {
      get { return false; }
    }

    public bool SupportsRemoveAt {
      get { return !readOnly; }
    }

    public virtual void Add(IElement value) {
      CheckWritable();
      Items.Add(value);
      Changed();
    }

    public IElement AddNew() {
      throw new NotSupportedException();
    }

    public void Clear() {
      CheckWritable();
      Items.Clear();
      Changed();
    }

    public bool Contains(IElement value) {
      return IndexOf(value) != -1;
    }

    /// <summary>The position of the first element equal to the value (IsEqual), or -1.</summary>
    public int IndexOf(IElement value) {
      for (int i = 0; i < Items.Count; i++) {
        IElement item = (IElement) Items[i];
        // Compares references first, so a null value finds a null entry. After that a null on
        // either side never matches.
        if (ReferenceEquals(item, value))
          return i;
        if ((item == null) || (value == null))
          continue;
        if (item.IsEqual(value))
          return i;
      }
      return -1;
    }

    public void Insert(int index, IElement value) {
      CheckWritable();
      Items.Insert(index, value);
      Changed();
    }

    public void Remove(IElement value) {
      // Only the first equal element goes. A value that is not held does nothing, with no
      // read-only check.
      int index = IndexOf(value);
      if (index != -1)
        RemoveAt(index);
    }

    public void RemoveAt(int index) {
      CheckWritable();
      Items.RemoveAt(index);
      Changed();
    }

    /// <summary>
    /// The elements are already held in Items, so there is nothing to load.
    /// </summary>
    public void EnsureRange(int fromIndex, int toIndex) {
    }

    public int Count {
      get { return Items.Count; }
    }

    public bool IsSynchronized {
      get { return false; }
    }

    public object SyncRoot {
      get { return this; }
    }

    public void CopyTo(Array array, int index) {
      Items.CopyTo(array, index);
    }

    public IEnumerator GetEnumerator() {
      // This is the ArrayList enumerator, so changing the list while enumerating makes it throw.
      return Items.GetEnumerator();
    }

    /// <summary>An array of the values of the elements.</summary>
    public object AsObject {
      get {
        // One entry per element, and a null element gives a null entry; elements [1, null] give
        // {1, null}.
        object[] values = new object[Items.Count];
        for (int i = 0; i < Items.Count; i++)
          values[i] = Items[i] == null ? null : ((IElement) Items[i]).AsObject;
        return values;
      }
      set {
        // The list takes the given values (objects as the program holds them, or elements).
        CheckWritable();
        Items.Clear();
        // A null value leaves the list empty, but Changed still fires. Items that provide an
        // object are kept as that object. Anything else is wrapped as a constant of the element
        // type, or with no type when there is no collection type.
        if (value != null)
          foreach (object item in (IEnumerable) value) {
            IElement element = item as IElement;
            if (element == null && item is IObjectProvider)
              element = ((IObjectProvider) item).AsIObject();
            Items.Add(element ?? new PrimitiveConstantImpl(collectionType == null ? null : collectionType.ElementType, item));
          }
        Changed();
      }
    }

    public virtual ContentType ContentType {
      get { return ContentType.List; }
    }

    public IClassifier UmlType {
      get { return collectionType; }
    }

    public IClassifier StaticUmlType {
      get { return collectionType; }
    }

    public bool Mutable {
      get { return !readOnly; }
    }

    public bool ReadOnly {
      get { return readOnly; }
    }

    public bool IsProperty {
      get { return false; }
    }

    protected virtual ElementCollectionVariableImpl CreateEmpty(bool readOnly) {
      return new ElementCollectionVariableImpl(collectionType, readOnly);
    }

    /// <summary>A copy of the list; the elements themselves are shared.</summary>
    public IElement CloneValue(bool readOnly) {
      // CreateEmpty is virtual, so a subclass's copy keeps its own kind. InitialAdd lets a
      // read-only copy be filled.
      ElementCollectionVariableImpl copy = CreateEmpty(readOnly);
      foreach (object item in Items)
        copy.InitialAdd((IElement) item);
      return copy;
    }

    /// <summary>Ordered, element-wise equality.</summary>
    public bool IsEqual(IElement element) {
      IElementCollection other = element as IElementCollection;
      if ((other == null) || (other.Count != Count))
        return false;
      for (int i = 0; i < Count; i++) {
        IElement a = this[i];
        IElement b = other[i];
        // A null position equals only a null position.
        if (a == null ? b != null : !a.IsEqual(b))
          return false;
      }
      return true;
    }

    public int GetIsEqualHashCode() {
      // XOR ignores order, so lists that are equal in order get the same hash. Equal hashes
      // cancel: [x, x] hashes to 0, as does an empty list.
      int result = 0;
      foreach (object item in Items)
        if (item != null)
          result ^= ((IElement) item).GetIsEqualHashCode();
      return result;
    }

    public void Assign(IElement element) {
      CheckWritable();
      Items.Clear();
      IElementCollection other = element as IElementCollection;
      // The other list's elements are shared, not cloned. A single element becomes a one-element
      // list, and null leaves the list empty.
      if (other != null) {
        foreach (object item in other)
          Items.Add(item);
      }
      else if (element != null) {
        Items.Add(element);
      }
      Changed();
    }

    /// <summary>A read-only list may still change under its owner (an extent), so it takes subscribers too.</summary>
    public void SubscribeToValue(ISubscriber subscriber) {
      // A null subscriber is ignored and creates no publisher.
      if (subscriber == null)
        return;
      if (publisher == null)
        publisher = new Publisher();
      publisher.AddSubscription(subscriber);
    }

    public IElementCollection GetAsCollection() {
      return this;
    }
  }
}
