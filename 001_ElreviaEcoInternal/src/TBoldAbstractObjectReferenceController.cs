/*
 * Abstract base for a controller that serves one object reference member, kept in fOwner and
 * reported as the owning member. Subclasses supply the cache locator and proxy values. The helpers
 * here find sibling reference controllers on a link object or owning object by a member index
 * taken from the role's runtime info. Order-number hooks do nothing by default.
 */
using Eco.DataRepresentation;
namespace Eco.Internal
{
	using System.ComponentModel;
	using Eco.Internal.CoreGate;
	using Eco.Internal.Units;
	using Eco.Exceptions;

	using Elrevia.Delphi.System;


[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem")]
public abstract partial class TBoldAbstractObjectReferenceController : TBoldAbstractController {
  internal TBoldObjectReference fOwner;
  protected internal abstract IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode);
  public abstract IDefaultCacheLocatorInternal GetLocator(TBoldObject OwningObject);

  public abstract void SetLocator_fcache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject);

  protected internal override TBoldMember GetOwningMember() {
    return OwningReference;
  }

  // Gets the controller for the objectreference at the other end of the link object
  protected internal TBoldAbstractObjectReferenceController OtherEndControllerForLinkObject(TBoldObject Obj, TBoldObject OwningObject) {
    TBoldMember otherEndMember;
    // The index comes from the owning reference's role info, so Obj must be a link-class instance;
    // the cast below throws if that member is not an object reference.
    otherEndMember = Obj.get_BoldMembers(OwningReference.BoldRoleRTInfo.OtherIndexInLinkClass);
    return ((TBoldObjectReference)(otherEndMember)).get_Controller();
  }

  // Gets the controller for the link role.
  protected internal TBoldAbstractObjectReferenceController ControllerForLinkRole(TBoldObject OwningObject) {
    TBoldMember linkRoleMember;
    // The link role is expected at the member index right after this role, e.g. role index 4 reads
    // member 5.
    linkRoleMember = OwningObject.get_BoldMembers((OwningReference.BoldRoleRTInfo.index + 1));
    return ((TBoldObjectReference)(linkRoleMember)).get_Controller();
  }

  // Gets the controller for the main role.
  protected internal TBoldAbstractObjectReferenceController ControllerForMainRole(TBoldObject OwningObject) {
    TBoldMember mainRoleMember;
    mainRoleMember = OwningObject.get_BoldMembers(OwningReference.BoldRoleRTInfo.IndexOfMainRole);
    return ((TBoldObjectReference)(mainRoleMember)).get_Controller();
  }

  public TBoldAbstractObjectReferenceController(TBoldObjectReference Owner) : base() {
    fOwner = Owner;
  }

  public virtual void SetOrderNo_fcache(int orderNo, TBoldObject OwningObject) {
    // default is to do nothing
  }

  public virtual void SetOrderNo_cache(int orderNo, TBoldObject OwningObject) {
    // default is to do nothing
  }

  /// <summary>
  /// Returns -1 when no override keeps an order number.
  /// </summary>
  public virtual int GetOrderNo_fcache(TBoldObject OwningObject) {
    return -1;
  }

  [BrowsableAttribute(false)]
  public TBoldObjectReference OwningReference { get {
    return fOwner;
  } }

  /// <summary>
  /// Runs the unit's class constructor so its static setup is done before this class is used.
  /// </summary>
  static TBoldAbstractObjectReferenceController() {
    // Force the unit's static constructor to run.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
  }
}
}
