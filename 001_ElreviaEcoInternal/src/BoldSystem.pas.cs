/*
 * Provides the base for controllers of object lists. It declares the abstract locator members that
 * each concrete controller implements for an owning object, and it gives access to the owning list
 * as a TBoldObjectList. Time-based access is off by default. HandlesAtTime returns false, and
 * AtTime and GetTimeStamp throw EBoldInternal naming the concrete class unless a subclass
 * overrides them.
 */
using Eco.DataRepresentation;
using Eco.Exceptions;
namespace Eco.Internal {
using System.Runtime.CompilerServices;
using Eco.Internal.CoreGate;
using Elrevia.Delphi;
using Eco.Subscription;
using Eco.ObjectRepresentation;
using Eco.Internal.Units;

[TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem")]
public abstract class TBoldAbstractObjectListController : TBoldListController
 {
  protected internal abstract IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode);

  public abstract IDefaultCacheLocatorInternal GetLocator(int index, TBoldObject OwningObject);

  public abstract IObject GetLocatorByQualifiersAndSubscribe(IElement[] MemberList, SubscriberPair SubscriberBlock, 
    TBoldObject OwningObject);

  public abstract bool IncludesLocator(IDefaultCacheLocatorInternal Item, TBoldObject OwningObject);

  public abstract int IndexOfLocator(IDefaultCacheLocatorInternal Item, TBoldObject OwningObject);

  protected internal TBoldObjectList GetObjectList()
  {
    TBoldObjectList Result = null;
    // OwningList comes from TBoldListController; here it is exposed with the object-list type for
    // subclasses.
    Result = OwningList;
    return Result;
  }

  protected internal TBoldObjectList OwningObjectList
  {
    get
    {
      TBoldObjectList Result = null;
      Result = GetObjectList();
      return Result;
    }
  }

  public virtual TBoldMember AtTime(int Time)
  {
    // The message is formatted with the concrete type name, so the error shows which controller
    // lacks time support.
    throw new EBoldInternal(BORepresentationConst.sAtTimeNotHandled, new object[] { GetType().Name }, default(EcoExceptionFlags));
  }

  public virtual int GetTimeStamp()
  {
    throw new EBoldInternal(BORepresentationConst.sAtTimeNotHandled, new object[] { GetType().Name }, default(EcoExceptionFlags));
  }

  public virtual bool HandlesAtTime()
  {
    bool Result = false;
    Result = false;
    return Result;
  }

  /// <summary>
  /// An empty hook; subclasses that own content override it to release that content.
  /// </summary>
  public virtual void FreeContent()
  {
  }

  static TBoldAbstractObjectListController()
  {
    // Forces the class constructor of BoldSystem to run before this type is first used.
    RuntimeHelpers.RunClassConstructor(typeof(BoldSystem).TypeHandle);
  }

  public TBoldAbstractObjectListController(TBoldObjectList OwningList) : base(OwningList)
  {
  }
}

}
