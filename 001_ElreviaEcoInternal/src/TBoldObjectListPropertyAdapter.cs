/*
 * Presents a multi-valued member of a cached object as a live, ordered list of objects,
 * implementing both IObjectList and the generic IElementCollection view. Every read and write goes
 * through GetList(), the member's current value cast to IList. That list holds raw frontend
 * objects, so incoming IObject values are unwrapped with AsObject and outgoing items are converted
 * back to locators through the owning locator's policy. EnsureObjects, EnsureRange and
 * EnsureRelatedObjects read the member's cached locators and ask the persistence handler to fetch
 * them in one batch. The nested factory lets the member adapter infrastructure build one adapter
 * per locator and structural feature.
 */
using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.Cache;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.ObjectListPropertyAdapter")]
  public class TBoldObjectListPropertyAdapter : TBoldMemberPropertyAdapter, IObjectList
  {
    #region ICollection methods
    public IEnumerator GetEnumerator()
    {
      return new ElementCollectionEnumerator(this);
    }

    public int Count {
        get {
      return GetList().Count;
    }
    }

    public bool IsSynchronized {
        get {
      // Reports false, so callers that need thread safety must lock SyncRoot themselves.
      bool result = false;
      return result;
    }
    }

    public object SyncRoot {
        get {
      // Hands out the underlying IList, so locking on SyncRoot and mutating through this adapter
      // use the same object.
      object result = GetList();
      return result;
    }
    }

    public void CopyTo(Array array_, int index)
    {
      int i;

      // Writes Count items into array_ from position index onward, each converted to a locator by
      // the indexer; for example, three items with index 2 fill slots 2, 3 and 4.
      for (i = 0; i < Count; i++)
        array_.SetValue(this[i], index + i);
    }
    #endregion

    #region IElementCollection methods
    public override IElement CloneValue(bool ReadOnly)
    {
      // Both branches build a new collection from the current AsObject and the member's collection
      // type; ReadOnly only picks the constant or the variable implementation.
      if (ReadOnly)
        return new global::Eco.ObjectRepresentation.Impl.ObjectCollectionConstantImpl(get_UMLCollectionType(), AsObject);
      else
        return new global::Eco.ObjectRepresentation.Impl.ObjectCollectionVariableImpl(get_UMLCollectionType(), AsObject);
    }

    public override ContentType ContentType {
        get {
      return global::Eco.ObjectRepresentation.ContentType.List;
    }
    }

    public override IElementCollection GetAsCollection()
    {
      return this;
    }

    public override bool IsEqual(IElement Element)
    {
      // Always throws EBoldInternal, so list-valued members cannot be compared through IsEqual.
      throw new EBoldInternal(global::Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sNotImplementedYet"));
    }

    public override int GetIsEqualHashCode()
    {
      int i;
      int result = 0;

      // XORs the element hashes, so the result does not depend on order: hashes 5 and 3 give 6 in
      // either order. An empty list gives 0, and two equal hashes cancel each other out.
      for (i = 0; i <= Count - 1; i++)
      {
        result ^= this[i].GetIsEqualHashCode();

      }
      return result;
    }

    public override void Assign(IElement Element)
    {
    }

    public override IClassifier UMLType {
        get {
      return get_UMLCollectionType();
    }
    }

    IClass Eco.ObjectRepresentation.IObjectContainer.UmlClass
    {
      get
      {
        // The element type of the collection type is cast to IClass, which assumes the list's
        // elements are class instances.
        return (IClass)get_UMLCollectionType().ElementType;
      }
    }

    /// <summary>
    /// Hides the base Clear; both explicit interface Clear methods below route here, so every
    /// caller empties the same underlying list.
    /// </summary>
    public new void Clear()
    {
      GetList().Clear();
    }

    void IElementCollection.Clear()
    {
      this.Clear();
    }

    void IObjectContainer.Clear()
    {
      this.Clear();
    }
    #endregion

    #region IObjectList members
    public IObject this[int index]
    {
      // Converts the stored frontend object into its locator, so callers see an IObject and never
      // the raw stored value.
      get { return fBoldObjectLocator.Policy.GetLocatorFromFrontendObject(GetList()[index]); }
      // Stores value.AsObject and not the IObject itself, which keeps the list's contents
      // consistent with Add and Insert. A null value throws before anything is stored.
      set { GetList()[index] = value.AsObject; }
    }

    public bool RemoveDeletedObjects {
        get {
      // The getter always reports true, and setting false throws InvalidOperationException, so
      // deleted objects cannot be kept in the list.
      bool result = true;
      return result;
    }
        set {
      if (!value)
        throw new InvalidOperationException();
    }
    }


    public void Add(IObject value)
    {
      GetList().Add(value.AsObject);
    }

    public bool Contains(IObject value)
    {
      return GetList().Contains(value.AsObject);
    }

    public int IndexOf(IObject value)
    {
      return GetList().IndexOf(value.AsObject);
    }

    public void Insert(int index, IObject value)
    {
      GetList().Insert(index, value.AsObject);
    }

    public void Remove(IObject value)
    {
      GetList().Remove(value.AsObject);
    }

    public void RemoveAt(int index)
    {
      GetList().RemoveAt(index);
    }

    void IObjectList.RemoveAt(int index)
    {
      this.RemoveAt(index);
    }

    void IElementCollection.RemoveAt(int index)
    {
      this.RemoveAt(index);
    }

    public void EnsureRelatedObjects(string MemberName)
    {
      int i;
      int count = Count;

      if (count > 0)
      {
        // Vals is read directly from the cache for this member and must hold at least count
        // entries, because each of the first count entries is cast to a Locator.
        global::Eco.Cache.Locator[] Prototypes = new global::Eco.Cache.Locator[count];
        IList Vals;

        Vals = (IList)fBoldObjectLocator.Policy.Cache.GetCurrentValue(fBoldObjectLocator, fRtInfo.EcoStructuralFeature.IndexInAllStructuralFeatures);
        for (i = 0; i < count; i++)
          Prototypes[i] = (global::Eco.Cache.Locator)(Vals[i]);

        // Fetches the objects together with the links named by MemberName in one call, instead of
        // one load per element.
        fBoldObjectLocator.Policy.PersistenceHandler.FetchLinksWithObjects(Prototypes, MemberName);
      }
    }
    #endregion

    #region IElementCollection
    public bool SupportsAddNew {
        get {
      bool result;

      // Adding new items is refused when the member is read-only or when the element class is
      // abstract, because an abstract class cannot be instantiated by AddNew.
      if (ReadOnly || get_UMLCollectionType().ElementType.EcoClassifier.IsAbstract)
        result = false;
      else
        result = true; ;
      return result;
    }
    }

    public bool SupportsRemoveAt {
        get {
      bool result;

      result = !ReadOnly;
      return result;
    }
    }

    public IElement AddNew()
    {
      global::Eco.ObjectRepresentation.IObject obj;
      IElement result;

      // Creates the object through the policy before adding it, so the new object exists in the
      // cache before it becomes a list member.
      obj = fBoldObjectLocator.Policy.CreateNewObject(get_UMLClass());
      Add(obj);
      result = obj;
      return result;
    }
    #endregion

    IElement IObjectList.AddNew()
    {
      return AddNew();
    }

    IElement IElementCollection.AddNew()
    {
      return AddNew();
    }

    #region IElementCollection
    IElement IElementCollection.this[int index]
    {
      get
      {
        IElement value = this[index];
      return value;
      }
    }

    public void IElementCollection_Add(IElement value)
    {
      // Throws for any element that is not an object, so only object elements reach the unwrapping
      // Add.
      EnsureObjectElement(value);
      Add((IObject)value);
    }

    void IElementCollection.Add(IElement value)
    {
      IElementCollection_Add(value);
    }

    public bool IElementCollection_Contains(IElement value)
    {
      // Tests for non-object content first, so a non-object element returns false without an
      // invalid cast.
      return value.ContentType == ContentType.Object && Contains((IObject)value);
    }

    bool IElementCollection.Contains(IElement value)
    {
      return IElementCollection_Contains(value);
    }

    public int IElementCollection_IndexOf(IElement value)
    {
      int result;

      // A null or non-object element gives -1, the same value IndexOf gives when an object is not
      // in the list.
      if (value != null && value.ContentType == ContentType.Object)
        result = IndexOf((IObject)value);
      else
        result = -1; ;
      return result;
    }

    int IElementCollection.IndexOf(IElement value)
    {
      return IElementCollection_IndexOf(value);
    }

    public void IElementCollection_Insert(int index, IElement value)
    {
      EnsureObjectElement(value);
      Insert(index, (IObject)value);
    }

    void IElementCollection.Insert(int index, IElement value)
    {
      IElementCollection_Insert(index, value);
    }

    public void IElementCollection_Remove(IElement value)
    {
      // Unlike Add and Insert, a non-object element is ignored here and causes no exception.
      if (value.ContentType == ContentType.Object)
        Remove((IObject)value);
    }

    void IElementCollection.Remove(IElement value)
    {
      IElementCollection_Remove(value);
    }

    ICollectionType IElementCollection.UmlCollectionType
    {
      get
      {
        return fRtInfo.Type_.CollectionType;
      }
    }
    #endregion

    public void EnsureObjects()
    {
      // On an empty list this calls EnsureRange(0, -1), which gives length 0 and fetches an empty
      // array.
      EnsureRange(0, Count - 1);
    }

    public void EnsureRange(int FromIndex, int ToIndex)
    {
      int i;
      // Inclusive range: FromIndex 2 and ToIndex 5 give length 4. A reversed range is clamped to
      // 0, and the loop below then does not run.
      int Length = ToIndex - FromIndex + 1;

      if (Length < 0)
        Length = 0;
      global::Eco.Cache.Locator[] Prototypes = new global::Eco.Cache.Locator[Length];
      IList Vals;

      Vals = (IList)fBoldObjectLocator.Policy.Cache.GetCurrentValue(fBoldObjectLocator, fRtInfo.EcoStructuralFeature.IndexInAllStructuralFeatures);
      // Indexes are offset by FromIndex so that Prototypes is filled from slot 0.
      for (i = FromIndex; i <= ToIndex; i++)
        Prototypes[i - FromIndex] = (global::Eco.Cache.Locator)(Vals[i]);

      fBoldObjectLocator.Policy.PersistenceHandler.Fetch(Prototypes);
    }

    #region Internal methods

    internal IList GetList()
    {
      // The member value is assumed to be an IList; every list operation in this class depends on
      // this cast.
      IList result = (IList)AsObject;
      return result;
    }

    internal void EnsureObjectElement(IElement b)
    {
      if (b.ContentType != ContentType.Object)
        throw new EcoException(global::Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sElementNotObject"));
    }
    #endregion
    static TBoldObjectListPropertyAdapter()
    {
      // Forces the class constructor of the Units.ObjectListPropertyAdapter type to run before
      // this adapter is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.ObjectListPropertyAdapter).TypeHandle);
    }

    public TBoldObjectListPropertyAdapter(Locator Locator, IStructuralFeature RtInfo)
      : base(Locator, RtInfo)
    {
    }

    public new void SubscribeToValue(ISubscriber Subscriber)
    {
      base.SubscribeToValue(Subscriber);
    }

    public new bool Mutable {
        get {
      return base.Mutable;
    }
    }

    public new bool ReadOnly {
        get {
      return base.ReadOnly;
    }
    }

    public new bool IsProperty {
        get {
      return base.IsProperty;
    }
    }

    public override object AsObject {
        get {
      return base.AsObject;
    }
        set {
      base.AsObject = value;
    }
    }


    /// <summary>
    /// The factory for TBoldObjectListPropertyAdapter.
    /// </summary>
    [global::System.CLSCompliantAttribute(false)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ObjectListAdapterFactory : TBoldMemberPropertyAdapter.MemberAdapterFactoryBase
    {
      public static ObjectListAdapterFactory Instance;

      public ObjectListAdapterFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TBoldObjectListPropertyAdapter).TypeHandle;
        FClassParent = TBoldMemberPropertyAdapter.MemberAdapterFactoryBase.ClassObject;
      }

      static ObjectListAdapterFactory()
      {
        // The shared Instance is created once per process, and the adapter's static constructor is
        // then run explicitly so that its setup happens before any CreateInstance call.
        Instance = new ObjectListAdapterFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoldObjectListPropertyAdapter).TypeHandle);
      }

      public override object CreateInstance(global::Eco.Cache.Locator Locator, global::Eco.UmlRt.IStructuralFeature RtInfo)
      {
        // Each call builds a new adapter bound to the given locator and structural feature.
        return new TBoldObjectListPropertyAdapter(Locator, RtInfo);
      }
    }
  }
}
