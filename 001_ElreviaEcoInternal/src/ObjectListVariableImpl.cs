using System;
using System.Collections;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>A free-standing list of objects (the object-list results of OCL operations, object-list variables).</summary>
  public class ObjectListVariableImpl : ElementCollectionVariableImpl, IObjectList {
    /// <summary>
    /// Only Add consults this; Insert and the indexer place the value as given.
    /// </summary>
    private readonly bool allowDuplicates;
    private bool removeDeletedObjects;

    public ObjectListVariableImpl(ICollectionType collectionType, bool readOnly, bool allowDuplicates) : base(collectionType, readOnly) {
      this.allowDuplicates = allowDuplicates;
    }

    public ObjectListVariableImpl(ICollectionType collectionType) : this(collectionType, false, true) {
    }

    protected override ElementCollectionVariableImpl CreateEmpty(bool readOnly) {
      // Copies keep the duplicate rule.
      return new ObjectListVariableImpl(UmlCollectionType, readOnly, allowDuplicates);
    }

    public override ContentType ContentType {
      get { return ContentType.ObjectList; }
    }

    /// <summary>A list that does not allow duplicates ignores an element it already holds.</summary>
    public override void Add(IElement value) {
      // Contains uses IsEqual, so a distinct but equal element also counts as held.
      if (!allowDuplicates && Contains(value))
        return;
      base.Add(value);
    }

    public new IObject this[int index] {
      get { return (IObject) base[index]; }
      set { base[index] = value; }
    }

    IElement IElementCollection.this[int index] {
      get { return base[index]; }
    }

    public IClass UmlClass {
      get { return UmlCollectionType == null ? null : UmlCollectionType.ElementType as IClass; }
    }

    public bool RemoveDeletedObjects {
      get { return removeDeletedObjects; }
      set { removeDeletedObjects = value; }
    }

    public void Add(IObject value) {
      Add((IElement) value);
    }

    public bool Contains(IObject value) {
      return Contains((IElement) value);
    }

    public int IndexOf(IObject value) {
      return IndexOf((IElement) value);
    }

    public void Insert(int index, IObject value) {
      Insert(index, (IElement) value);
    }

    public void Remove(IObject value) {
      Remove((IElement) value);
    }

    /// <summary>
    /// The list holds its elements directly, so there is nothing to fetch.
    /// </summary>
    public void EnsureObjects() {
    }

    public void EnsureRelatedObjects(string memberName) {
    }
  }
}
