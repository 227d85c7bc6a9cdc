/*
 * Keeps one end of a two-way link between objects. Each controller stores the locator of the
 * object its reference points to, plus an order number for that link inside the other end's list.
 * Values are set through three families of methods (plain, _cache and _fcache). They differ in how
 * the change is recorded (PreChange/Changed or the system's OldValueHandler) and in how the other
 * end's controller is found. Most setters unlink the opposite end from the old target, store the
 * new locator, then link the opposite end to the new target, so both ends agree. A nested factory
 * builds these controllers, and ObjectReferenceProxy wraps a reference for proxy access.
 */
namespace Eco.Internal {
  using System;
  using Eco.Internal.Units;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Eco.ObjectRepresentation;
  using Elrevia.Delphi.Classes;
  using Eco.Cache;
  using Eco.Persistence;
  using Elrevia.Delphi.ComponentModel;
  using Eco.DataRepresentation;
  using Eco.Internal.CoreGate;
  using Eco.UmlRt;
  using __System =
    Elrevia.Delphi.System;
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldLinks")]
  public partial class TBoldDirectSingleLinkController : TBoldAbstractObjectReferenceController {
    /// <summary>
    /// Locator of the object this link points to; null means the link is unassigned, and several
    /// methods branch on that.
    /// </summary>
    internal IDefaultCacheLocatorInternal FLocator;
    /// <summary>
    /// Position of this link within the other end's multi-link; -1 means no position, which
    /// Unlink_cache and SetLocator_fcache restore when the link is cleared.
    /// </summary>
    internal int _OrderNo = -1;
    /// <summary>
    /// Asks the controller at the other end, found through FLocator, to point back at
    /// OwningObject's locator; does nothing when GetOtherEndController yields null.
    /// </summary>
    private void LinkOtherEnd (TBoldObject OwningObject) {
      TBoldAbstractController OtherController;
      TBoldObject OtherEndObject;
      OtherController = GetOtherEndController(this.FLocator, OwningObject, out OtherEndObject);
      if (OtherController != null) {
        OtherController.LinkTo(OwningObject.BoldObjectLocator, OtherEndObject);
      }
    }
    /// <summary>
    /// Cache variant: skips only when FLocator is null, finds the other end without persistence
    /// checks and calls LinkTo_cache on it.
    /// </summary>
    private void LinkOtherEnd_cache (TBoldObject OwningObject) {
      if (this.FLocator != null) {
        TBoldAbstractController OtherController;
        TBoldObject OtherEndObject;
        OtherController = GetOtherEndController_cache(this.FLocator, OwningObject, out OtherEndObject);
        OtherController.LinkTo_cache(OwningObject.BoldObjectLocator, OtherEndObject);
      }
    }
    /// <summary>
    /// Like LinkOtherEnd_cache but uses LinkTo_fcache, which throws if that other end is already
    /// linked.
    /// </summary>
    private void LinkOtherEnd_fcache (TBoldObject OwningObject) {
      if (this.FLocator != null) {
        TBoldAbstractController OtherController;
        TBoldObject OtherEndObject;
        OtherController = GetOtherEndController_cache(this.FLocator, OwningObject, out OtherEndObject);
        OtherController.LinkTo_fcache(OwningObject.BoldObjectLocator, OtherEndObject);
      }
    }
    private void UnlinkOtherEnd (TBoldObject OwningObject) {
      bool needsUnlink;
      // An invalid member with no old values has no reliable previous target, so the other end is
      // then left alone.
      needsUnlink = OwningMember.GetBoldPersistenceState(OwningObject) != Eco.Cache.PersistenceState.psInvalid || OwningReference.HasOldValues;
      if (needsUnlink) {
        TBoldAbstractController OtherController;
        TBoldObject OtherEndObject;
        OtherController = GetOtherEndController(this.FLocator, OwningObject, out OtherEndObject);
        if (OtherController != null) {
          OtherController.Unlink(OwningObject.BoldObjectLocator, OtherEndObject);
        }
      }
    }
    /// <summary>
    /// The opposite Unlink_cache clears that end's locator and resets its order number to -1.
    /// </summary>
    private void UnlinkOtherEnd_cache (TBoldObject OwningObject) {
      if (this.FLocator != null) {
        TBoldAbstractController OtherController;
        TBoldObject OtherEndObject;
        OtherController = GetOtherEndController_cache(this.FLocator, OwningObject, out OtherEndObject);
        OtherController.Unlink_cache(OwningObject.BoldObjectLocator, OtherEndObject);
      }
    }
    /// <summary>
    /// The opposite Unlink_fcache records its old value through OldValueHandler instead of
    /// PreChange.
    /// </summary>
    private void UnlinkOtherEnd_fcache (TBoldObject OwningObject) {
      if (this.FLocator != null) {
        TBoldAbstractController OtherController;
        TBoldObject OtherEndObject;
        OtherController = GetOtherEndController_cache(this.FLocator, OwningObject, out OtherEndObject);
        OtherController.Unlink_fcache(OwningObject.BoldObjectLocator, OtherEndObject);
      }
    }
    /// <summary>
    /// Stores a new locator inside a PreChange/Changed pair only if it differs, so assigning the
    /// same locator raises no notifications; the other end is not touched here.
    /// </summary>
    private void AssignLocator (IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject) {
      if (FLocator != NewLocator) {
        PreChange(OwningObject);
        FLocator = NewLocator;
        Changed(OwningObject);
      }
    }
    /// <summary>
    /// Within one PreChange/Changed pair: unlink the old target's opposite end, store the new
    /// locator, link the new target's opposite end. Unlike SetFromId, this runs even when the
    /// locator is unchanged.
    /// </summary>
    protected internal virtual void SetFromId_cache (ObjectId Id, TBoldObject OwningObject) {
      {
        IDefaultCacheLocatorInternal NewLocator;
        // The id is resolved before PreChange so the lookup happens outside the recorded change.
        NewLocator = LocatorForID(OwningObject.BoldSystem, Id);
        PreChange(OwningObject);
        this.UnlinkOtherEnd_cache(OwningObject);
        FLocator = NewLocator;
        this.LinkOtherEnd_cache(OwningObject);
        Changed(OwningObject);
      }
    }
    protected internal virtual void SetFromId (ObjectId Id, TBoldDomainElementProxyMode Mode, TBoldObject OwningObject) {
      LinkUpdateState run;
      run = new LinkUpdateState();
      run.OwningObject = OwningObject;
      run.Id = Id;
      run.NewLocator = LocatorForID(run.OwningObject.BoldSystem, run.Id);
      // Proceeds when the member is invalid without old values, or when the target differs.
      // Example: invalid state, no old values, and FLocator already equal to the new locator still
      // reaches Changed, so a first load is always published.
      if (OwningMember.GetBoldPersistenceState(run.OwningObject) == Eco.Cache.PersistenceState.psInvalid && !OwningReference.HasOldValues || FLocator != run.NewLocator) {
        // Internal initialization skips PreChange, so no old value is recorded for it.
        if (__System.Delphi.IntegerFromEnum(Mode) != __System.Delphi.IntegerFromEnum(TBoldDomainElementProxyMode.bdepInternalInitialize)) {
          PreChange(run.OwningObject);
        }
        // Only undo mode also rewires the other ends; other modes change this end alone.
        if (__System.Delphi.IntegerFromEnum(Mode) == __System.Delphi.IntegerFromEnum(TBoldDomainElementProxyMode.bdepUnDo)) {
          this.UnlinkOtherEnd(run.OwningObject);
        }
        FLocator = run.NewLocator;
        if (__System.Delphi.IntegerFromEnum(Mode) == __System.Delphi.IntegerFromEnum(TBoldDomainElementProxyMode.bdepUnDo)) {
          this.LinkOtherEnd(run.OwningObject);
        }
        Changed(run.OwningObject);
      }
    }
    /// <summary>
    /// An equal number does nothing. Otherwise the number is stored and, if the other end is a
    /// multi-link, its list is marked possibly out of order so it can re-sort.
    /// </summary>
    protected internal void SetOrderNo (int NewORderNo, TBoldDomainElementProxyMode Mode, TBoldObject OwningObject) {
      if (NewORderNo != _OrderNo) {
        _OrderNo = NewORderNo;
        {
          TBoldAbstractController OtherController;
          TBoldObject OtherEndObject;
          OtherController = GetOtherEndController(this.FLocator, OwningObject, out OtherEndObject);
          // A single-link other end has no ordering to maintain, so only multi-link controllers
          // are told.
          if (OtherController != null && OtherController is TBoldMultiLinkController) {
            ((OtherController) as TBoldMultiLinkController).MarkPossiblyOutOfOrder(OtherEndObject);
          }
        }
      }
    }
    /// <summary>
    /// Each call builds a new SingleLinkProxy over the owner's reference in the given mode.
    /// </summary>
    protected internal override IBoldValue GetProxyObject (TBoldObject OwningObject, TBoldDomainElementProxyMode Mode) {
      return new SingleLinkProxy(OwningObject, OwningReference, Mode);
    }
    /// <summary>
    /// Returns null and a null OtherEndObject when there is no locator, the role has no opposite
    /// end (index -1), the locator has no loaded object, or the opposite member's state is invalid.
    /// </summary>
    public TBoldAbstractController GetOtherEndController (IDefaultCacheLocatorInternal aLocator, TBoldObject OwningObject, out TBoldObject OtherEndObject) {
      TBoldAbstractController result;
      TBoldMember OtherEndMember;
      result = null;
      OtherEndObject = null;
      if (aLocator != null && OwningReference.BoldRoleRTInfo.IndexOfOtherEnd != -1 && TLocatorHelper.GetBoldObject(aLocator) != null) {
        OtherEndObject = TLocatorHelper.GetBoldObject(aLocator);
        OtherEndMember = OtherEndObject.get_BoldMembers(OwningReference.BoldRoleRTInfo.IndexOfOtherEnd);
        // The opposite member's state is queried with OwningObject as the argument.
        if (OtherEndMember.GetBoldPersistenceState(OwningObject) != Eco.Cache.PersistenceState.psInvalid) {
          result = TBoldAbstractController.GetControllerForMember(OtherEndMember);
        }
      }
      return result;
    }
    /// <summary>
    /// No checks: the target is ensured from the locator without fetching, and its opposite
    /// member's controller is returned; callers test FLocator for null before calling.
    /// </summary>
    public TBoldAbstractController GetOtherEndController_cache (IDefaultCacheLocatorInternal aLocator, TBoldObject OwningObject, out TBoldObject OtherEndObject) {
      TBoldAbstractController result;
      TBoldMember OtherEndMember;
      OtherEndObject = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(aLocator);
      OtherEndMember = OtherEndObject.get_BoldMembers(OwningReference.BoldRoleRTInfo.IndexOfOtherEnd);
      result = TBoldAbstractController.GetControllerForMember(OtherEndMember);
      return result;
    }
    /// <summary>
    /// Called by the opposite end when it leaves this object; clears the locator with notifications
    /// and drops the old-values flag.
    /// </summary>
    public override void Unlink (IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject) {
      this.AssignLocator(null, OwningObject);
      OwningReference.HasOldValues = false;
    }
    /// <summary>
    /// Also resets the order number to -1; SetOrderNo_cache with a null locator just stores it.
    /// </summary>
    public override void Unlink_cache (IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject) {
      this.AssignLocator(null, OwningObject);
      OwningReference.HasOldValues = false;
      SetOrderNo_cache(-1, OwningObject);
    }
    /// <summary>
    /// Records the old value through OldValueHandler, then clears the locator and calls Changed
    /// even if it was already null.
    /// </summary>
    public override void Unlink_fcache (IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject) {
      OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
      this.FLocator = null;
      Changed(OwningObject);
    }
    /// <summary>
    /// Called by the opposite end. Example: A points at B and C links A; B's end is unlinked from A
    /// first, then A is set to point at C.
    /// </summary>
    public override void LinkTo (IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject) {
      if (FLocator != NewLocator) {
        this.UnlinkOtherEnd(OwningObject);
        this.AssignLocator(NewLocator, OwningObject);
        // Flagging old values on an invalid member lets a later UnlinkOtherEnd see that this end
        // needs unlinking.
        if (OwningMember.GetBoldPersistenceState(OwningObject) == Eco.Cache.PersistenceState.psInvalid) {
          OwningReference.HasOldValues = true;
        }
      }
    }
    /// <summary>
    /// Same steps as LinkTo, with the cache lookups that skip the persistence checks.
    /// </summary>
    public override void LinkTo_cache (IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject) {
      if (FLocator != NewLocator) {
        this.UnlinkOtherEnd_cache(OwningObject);
        this.AssignLocator(NewLocator, OwningObject);
        if (OwningMember.GetBoldPersistenceState(OwningObject) == Eco.Cache.PersistenceState.psInvalid) {
          OwningReference.HasOldValues = true;
        }
      }
    }
    /// <summary>
    /// Only links an empty end; a linked end throws the sCannotLinkLinkedSingleLink resource
    /// message instead of unlinking first.
    /// </summary>
    public override void LinkTo_fcache (IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject) {
      if (FLocator != null) {
        throw new System.InvalidOperationException(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sCannotLinkLinkedSingleLink"));
      }
      OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
      this.FLocator = NewLocator;
      Changed(OwningObject);
    }
    public override IDefaultCacheLocatorInternal GetLocator (TBoldObject OwningObject) {
      return FLocator;
    }
    /// <summary>
    /// Only links stored in the object may be set here. Order: record the old value, unlink the old
    /// target's opposite end, store the locator (Changed only if it differs), link the new target's
    /// opposite end, and reset the order number when cleared.
    /// </summary>
    public override void SetLocator_fcache (IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject) {
      if (!OwningMember.StructuralFeature.EcoStructuralFeature.IsStoredInObject) {
        throw new System.InvalidOperationException("Cannot set value of nonembedded link in cache");
      }
      OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
      this.UnlinkOtherEnd_fcache(OwningObject);
      // Even an unchanged locator was unlinked on the other side above, so the LinkOtherEnd_fcache
      // below re-links it; LinkTo_fcache then does not throw, because Unlink_fcache has just
      // emptied that end.
      if (this.FLocator != NewLocator) {
        this.FLocator = NewLocator;
        Changed(OwningObject);
      }
      this.LinkOtherEnd_fcache(OwningObject);
      if (this.FLocator == null) {
        _OrderNo = -1;
      }
    }
    /// <summary>
    /// Unlike SetOrderNo_cache, a changed number on an unassigned link throws; an unchanged number
    /// never throws.
    /// </summary>
    public override void SetOrderNo_fcache (int orderNo, TBoldObject OwningObject) {
      if (orderNo != _OrderNo) {
        if (this.FLocator == null) {
          throw new System.InvalidOperationException(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sCannotSetOrderNumOnUnassignedLink"));
        }
        _OrderNo = orderNo;
        {
          TBoldAbstractController OtherController;
          TBoldObject OtherEndObject;
          OtherController = GetOtherEndController_cache(this.FLocator, OwningObject, out OtherEndObject);
          if (OtherController != null && OtherController is TBoldMultiLinkController) {
            ((OtherController) as TBoldMultiLinkController).MarkPossiblyOutOfOrder(OtherEndObject);
          }
        }
      }
    }
    public override int GetOrderNo_fcache (TBoldObject OwningObject) {
      return OrderNo;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public int OrderNo {
      get {
        return _OrderNo;
      }
    }
    /// <summary>
    /// Stores the number even when the link is unassigned; the other end is told only when FLocator
    /// is set.
    /// </summary>
    public override void SetOrderNo_cache (int NewOrderNo, TBoldObject OwningObject) {
      if (NewOrderNo != _OrderNo) {
        _OrderNo = NewOrderNo;
        if (this.FLocator != null) {
          TBoldAbstractController OtherController;
          TBoldObject OtherEndObject;
          OtherController = GetOtherEndController_cache(this.FLocator, OwningObject, out OtherEndObject);
          if (OtherController != null && OtherController is TBoldMultiLinkController) {
            ((OtherController) as TBoldMultiLinkController).MarkPossiblyOutOfOrder(OtherEndObject);
          }
        }
      }
    }
    /// <summary>
    /// value must be a SingleAssociationEnd, or the cast throws. The target is set first so the
    /// order number marks the new target's list.
    /// </summary>
    public override void SetBoxedContent (object value, TBoldObject OwningObject) {
      SingleAssociationEnd aSingleAssociationEnd;
      aSingleAssociationEnd = (SingleAssociationEnd) value;
      SetFromId_cache(aSingleAssociationEnd.Id, OwningObject);
      SetOrderNo_cache(aSingleAssociationEnd.OrderNo, OwningObject);
    }
    /// <summary>
    /// Packs the target's id (null when unassigned) with OrderNo; SetBoxedContent accepts the same
    /// shape.
    /// </summary>
    public override object GetBoxedContent (TBoldObject OwningObject) {
      ObjectId id;
      object result;
      if (this.FLocator != null) {
        id = TLocatorHelper.GetBoldObjectId(this.FLocator);
      }
      else {
        id = null;
      }
      result = new SingleAssociationEnd(id, OrderNo);
      return result;
    }
    /// <summary>
    /// value must be a locator or null. With null, LinkOtherEnd_cache skips itself on its FLocator
    /// check. Unlike SetLocator_fcache, this records the change through PreChange and calls Changed
    /// even when the locator is unchanged.
    /// </summary>
    public override void SetCurrentAndFetchedValue (object value, TBoldObject OwningObject) {
      IDefaultCacheLocatorInternal aLocator;
      if (!OwningMember.StructuralFeature.EcoStructuralFeature.IsStoredInObject) {
        throw new System.InvalidOperationException("Cannot set value of nonembedded link in cache");
      }
      aLocator = (IDefaultCacheLocatorInternal) value;
      PreChange(OwningObject);
      this.UnlinkOtherEnd_cache(OwningObject);
      this.FLocator = aLocator;
      this.LinkOtherEnd_cache(OwningObject);
      Changed(OwningObject);
    }
    /// <summary>
    /// Runs the BoldLinks unit's class constructor before this class is used.
    /// </summary>
    static TBoldDirectSingleLinkController() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Eco.Internal.Units.BoldLinks).TypeHandle);
    }
    public TBoldDirectSingleLinkController (TBoldObjectReference Owner) : base(Owner) {
    }
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    public class SingleLinkControllerFactory : TBoldAbstractObjectReferenceController.AbstractObjectReferenceControllerFactory {
      /// <summary>
      /// Shared factory, created once by the static constructor below.
      /// </summary>
      internal static new readonly TBoldDirectSingleLinkController.SingleLinkControllerFactory Instance;
      public SingleLinkControllerFactory () : base() {
        FInstanceTypeHandle = typeof (TBoldDirectSingleLinkController).TypeHandle;
        // Links this factory to the parent reference-controller factory.
        FClassParent = TBoldAbstractObjectReferenceController.AbstractObjectReferenceControllerFactory.Instance;
      }
      static SingleLinkControllerFactory() {
        Instance = new TBoldDirectSingleLinkController.SingleLinkControllerFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TBoldDirectSingleLinkController).TypeHandle);
      }
      /// <summary>
      /// Builds a controller for the given reference.
      /// </summary>
      public override object Create (TBoldObjectReference Owner) {
        return new TBoldDirectSingleLinkController(Owner);
      }
    }
  }
  internal abstract partial class ObjectReferenceProxy : ProxiedValue {
    /// <summary>
    /// Reference this proxy reads through; set once by the constructor.
    /// </summary>
    internal TBoldObjectReference FProxedObjectReference;
    protected TBoldObjectReference ProxedObjectReference {
      get {
        return FProxedObjectReference;
      }
    }
    protected override TBoldMember GetProxedMember () {
      return ProxedObjectReference;
    }
    /// <summary>
    /// Asks the reference for its controller on every access; nothing is cached here.
    /// </summary>
    protected TBoldAbstractController GetProxedController () {
      return ProxedObjectReference.GetController();
    }
    protected TBoldAbstractController ProxedController {
      get {
        return GetProxedController();
      }
    }
    public ObjectReferenceProxy (TBoldObject OwningObject, TBoldObjectReference ProxedObjectReference, TBoldDomainElementProxyMode Mode) : base(Mode, OwningObject) {
      this.FProxedObjectReference = ProxedObjectReference;
    }
    static ObjectReferenceProxy() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Eco.Internal.Units.BoldLinks).TypeHandle);
    }
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    protected internal class ObjectReferenceProxyFactory : ProxiedValue.ProxiedValueFactory {
      internal static new readonly ObjectReferenceProxy.ObjectReferenceProxyFactory Instance;
      internal static ObjectReferenceProxy.ObjectReferenceProxyFactory paramClassObject;
      /// <summary>
      /// Returns the same shared Instance created by the static constructor.
      /// </summary>
      internal static ObjectReferenceProxy.ObjectReferenceProxyFactory ClassObject { get { return Instance; } }
      public ObjectReferenceProxyFactory () : base() {
        FInstanceTypeHandle = typeof (ObjectReferenceProxy).TypeHandle;
        FClassParent = ProxiedValue.ProxiedValueFactory.Instance;
      }
      static ObjectReferenceProxyFactory() {
        Instance = new ObjectReferenceProxy.ObjectReferenceProxyFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ObjectReferenceProxy).TypeHandle);
      }
      public virtual object CreateInstance (TBoldObject OwningObject, TBoldObjectReference ProxedObjectReference, TBoldDomainElementProxyMode Mode) {
        return System.Activator.CreateInstance(typeof (ObjectReferenceProxy), new object [] {OwningObject, ProxedObjectReference, Mode});
      }
    }
  }
}
