/*
 * Presents a single-valued association member as an IObject and IObjectReference. Each member
 * resolves the current value through GetLocator(), which converts the stored frontend object into
 * a locator, and treats a null locator as an empty reference. An empty reference behaves like an
 * empty container: Count is 0, Deleted and IsDeletable are false, the string form is empty, and
 * collection views are empty. Writes pass through the AsObject setter, which sends association
 * ends that point to link objects to the member policy and stores all other values in the base
 * member directly.
 */
using Eco.Exceptions;
using System;
using Elrevia.Delphi;
using Eco;
using Eco.Cache;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.ObjectReferencePropertyAdapter")]
  public class TBoldObjectReferencePropertyAdapter : TBoldMemberPropertyAdapter, IObject, IObjectReference
  {

    public override Eco.ObjectRepresentation.ContentType ContentType {
        get {
      return global::Eco.ObjectRepresentation.ContentType.Object;
    }
    }

    public override IClassifier UMLType {
        get {
      return get_UMLClass();
    }
    }

    public override IElementCollection GetAsCollection()
    {
      global::Eco.ObjectRepresentation.IObject instance;
      // Zero-length array used as the contents of the empty collection returned when the reference
      // is empty.
      object[] dynamicInstance = new object[0];

      instance = GetLocator();
      if (instance != null)
        return instance.GetAsCollection();
      else
        return new global::Eco.ObjectRepresentation.Impl.ObjectCollectionConstantImpl(fRtInfo.Type_.CollectionType.CollectionKinds.OrderedSetType, dynamicInstance);
    }

    public override bool IsEqual(IElement Element)
    {
      DefaultFrontsideLocator Locator;

      Locator = GetLocator();
      if (Locator != null)
        return Locator.IsEqual(Element);
      else if (Element is IObject)
        return ((IObjectContainer)Element).Count == 0;
      else
        return false;
    }

    public override int GetIsEqualHashCode()
    {
      DefaultFrontsideLocator Locator;

      Locator = GetLocator();
      if (Locator != null)
        return Locator.GetHashCode();
      else
        return 0;
    }

    public override void Assign(IElement Element)
    {
    }

    public override IElement CloneValue(bool ReadOnly)
    {
      IObject instance;

      instance = GetLocator();
      if (instance == null)
        instance = new global::Eco.ObjectRepresentation.Impl.ObjectRefNullImpl(((global::Eco.UmlRt.IClassifier)get_UMLClass()).EcoClassifier.TypeSystem);
      if (ReadOnly)
        return instance;
      else
        return new global::Eco.ObjectRepresentation.Impl.ObjectRefVariableImpl(get_UMLClass(), instance);
    }

    // IObject
    public IObjectInstance ObjectInstance
    {
      get { return GetLocator(); }
    }

    IObjectInstance IObjectReference.ObjectInstance
    {
      get { return GetLocator(); }
      // Assigning an instance goes through the AsObject setter, so a link-object association end
      // is handled by the member policy here as well.
      set { AsObject = value; }
    }

    /// <summary>
    /// The referenced object as a list of one, or an empty list when the reference is empty.
    /// </summary>
    public IObjectList GetAsList()
    {
      global::Eco.ObjectRepresentation.Impl.ObjectListVariableImpl result = new global::Eco.ObjectRepresentation.Impl.ObjectListVariableImpl(get_UMLClass().CollectionType);
      DefaultFrontsideLocator Locator = GetLocator();
      if (Locator != null)
        result.Add(Locator);
      return result;
    }

    public string DefaultStringRepresentation
    {
      get
      {
        DefaultFrontsideLocator Locator = GetLocator();
        return Locator != null ? Locator.DefaultStringRepresentation : string.Empty;
      }
    }

    public IPropertyCollection Properties {
        get {
      global::Eco.ObjectRepresentation.IPropertyCollection result = GetLocator();
      if (result == null)
      {
        string message = global::Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sObjectNotAssigned");
        object[] dynamicInstance = new object[1];

        dynamicInstance[0] = base.GetType().Name;
        throw new EcoException(message, dynamicInstance, default(EcoExceptionFlags));
      }
      return result;
    }
    }

    IClass Eco.ObjectRepresentation.IObjectContainer.UmlClass
    {
      get
      {
        DefaultFrontsideLocator Locator;

        Locator = GetLocator();
        if (Locator != null)
          return Locator.get_UMLClass();
        else
          return (IClass)fBoldObjectLocator.Policy.TypeSystem.PredefinedTypes.NullType;
      }
    }

    public int Count {
        get {
      DefaultFrontsideLocator result = GetLocator();
      if (result != null)
        return 1;
      else
        return 0;
    }
    }

    public IEcoServiceProvider ServiceProvider {
        get {
      return fBoldObjectLocator.Policy.ServiceProvider;
    }
    }

    public bool Deleted {
        get {
      DefaultFrontsideLocator Locator;

      Locator = GetLocator();
      if (Locator != null)
        return Locator.get_Deleted();
      else
        return false;
    }
    }

    public bool IsDeletable {
        get {
      DefaultFrontsideLocator Locator;

      Locator = GetLocator();
      if (Locator != null)
        return Locator.get_IsDeletable();
      else
        return false;
    }
    }

    public void Clear()
    {
      // Setting null goes through the overridden setter, so clearing follows the same path as any
      // other assignment.
      AsObject = null;
    }

    public void Delete()
    {
      DefaultFrontsideLocator Locator;

      Locator = GetLocator();
      if (Locator != null)
        Locator.Delete();
    }

    internal DefaultFrontsideLocator GetLocator()
    {
      // AsObject holds the raw stored value. The policy turns it into a locator, and the callers
      // above treat a null result as "nothing referenced".
      return fBoldObjectLocator.Policy.GetLocatorFromFrontendObject(AsObject);
    }

    static TBoldObjectReferencePropertyAdapter()
    {
      // Forces the class constructor of the Units.ObjectReferencePropertyAdapter type to run
      // before this adapter is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.ObjectReferencePropertyAdapter).TypeHandle);
    }

    public TBoldObjectReferencePropertyAdapter(Locator Locator, IStructuralFeature RtInfo)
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
      // For an end that leads to a link object, the value is applied through the class's member
      // policy for this feature index, not written directly to the base member.
      if (((IAssociationEnd)fRtInfo).AssociationEndKind == AssociationEndKind.ToLinkObject)
        fBoldObjectLocator.GetClassFrontsidePolicy().GetMemberPolicy(fRtInfo.EcoStructuralFeature.IndexInAllStructuralFeatures).ApplyMemberValue(fBoldObjectLocator, value);
      else
        base.AsObject = value;
    }
    }

    /// <summary>
    /// The factory for TBoldObjectReferencePropertyAdapter.
    /// </summary>
    [global::System.CLSCompliantAttribute(false)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ObjectReferenceAdapterFactory : TBoldMemberPropertyAdapter.MemberAdapterFactoryBase
    {
      public static ObjectReferenceAdapterFactory Instance;

      public ObjectReferenceAdapterFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TBoldObjectReferencePropertyAdapter).TypeHandle;
        FClassParent = TBoldMemberPropertyAdapter.MemberAdapterFactoryBase.ClassObject;
      }

      static ObjectReferenceAdapterFactory()
      {
        // The shared Instance is created once, and the adapter's static constructor is then
        // triggered so that its setup runs before CreateInstance is used.
        Instance = new ObjectReferenceAdapterFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoldObjectReferencePropertyAdapter).TypeHandle);
      }

      public override object CreateInstance(global::Eco.Cache.Locator Locator, global::Eco.UmlRt.IStructuralFeature RtInfo)
      {
        return new TBoldObjectReferencePropertyAdapter(Locator, RtInfo);
      }
    }
  }
}
