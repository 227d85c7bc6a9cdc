/*
 * Serves the link objects of an owning object as a list, without storing any locators itself.
 * Every call finds the main-role member of the owning object through the role info of the owning
 * list. It takes that member's indirect multi-link controller and reads that controller's locator
 * list. Count, indexed access and membership all come from that list. Direct proxy access throws
 * EBoldInternal, and qualifier lookup and boxed content throw NotImplementedException.
 */
using Eco.DataRepresentation;
namespace Eco.Internal {
using System;
using Elrevia.Delphi;
using Eco.Internal.CoreGate;
using System.Runtime.CompilerServices;
using Eco.Subscription;
using Eco.ObjectRepresentation;
using Eco.Internal.Units;

[TUnitNameAttribute("Elrevia.Eco.Internal.BoldLinks")]
public class TBoldLinkObjectListController : TBoldAbstractObjectListController
 {
  TBoldObjectLocatorList GetLocatorList(TBoldObject ASelf)
  {
    TBoldObjectLocatorList Result = null;
    // The list is looked up again on every call and never cached, so it always reflects the link
    // controller's current state.
    Result = GetLinkController(ASelf).LinkLocatorList();
    return Result;
  }

  TBoldIndirectMultiLinkController GetLinkController(TBoldObject ASelf)
  {
    TBoldIndirectMultiLinkController Result = null;
    TBoldMember member = null;
    // IndexOfMainRole picks the member that owns the links; its controller must be a
    // TBoldIndirectMultiLinkController, otherwise the cast throws InvalidCastException.
    member = ASelf.get_BoldMembers(OwningObjectList.BoldRoleRTInfo.IndexOfMainRole);
    Result = ((TBoldIndirectMultiLinkController) TBoldAbstractController.GetControllerForMember(member));
    return Result;
  }

  protected internal override IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode)
  {
    // Link object lists are reached only through their locators, so any request for a proxy fails.
    throw new EBoldInternal("Can\'t access Link Object List directly");
  }

  public override int GetCount(TBoldObject OwningObject)
  {
    int Result = 0;
    Result = GetLocatorList(OwningObject).Count;
    return Result;
  }

  public override IDefaultCacheLocatorInternal GetLocator(int index, TBoldObject OwningObject)
  {
    IDefaultCacheLocatorInternal Result = null;
    Result = GetLocatorList(OwningObject)[index];
    return Result;
  }

  public override IObject GetLocatorByQualifiersAndSubscribe(IElement[] MemberList, SubscriberPair SubscriberBlock, 
    TBoldObject OwningObject)
  {
    throw new NotImplementedException(BoldUtils.Format("%s.GetLocatorByQualifiersAndSubscribe", new object[] { GetType().Name }));
  }

  public override bool IncludesLocator(IDefaultCacheLocatorInternal Locator, TBoldObject OwningObject)
  {
    bool Result = false;
    // Membership uses IndexOf, a linear scan of the locator list; a result of -1 means the locator
    // is absent.
    Result = GetLocatorList(OwningObject).IndexOf(Locator) != -1;
    return Result;
  }

  public override int IndexOfLocator(IDefaultCacheLocatorInternal Locator, TBoldObject OwningObject)
  {
    int Result = 0;
    Result = GetLocatorList(OwningObject).IndexOf(Locator);
    return Result;
  }

  public override object GetBoxedContent(TBoldObject OwningObject)
  {
    throw new NotImplementedException(BoldUtils.Format("%s.GetBoxedContent", new object[] { GetType().Name }));
  }

  static TBoldLinkObjectListController()
  {
    // Forces the class constructor of BoldLinks to run before this controller type is first used.
    RuntimeHelpers.RunClassConstructor(typeof(BoldLinks).TypeHandle);
  }

  public TBoldLinkObjectListController(TBoldObjectList OwningList) : base(OwningList)
  {
  }
}

}
