/*
 * Exposes an object's multi-link as a boxed MultiAssociationEnd of object ids via the direct
 * multi-link controller, converting each locator to its id on read and passing the id list back to
 * the controller on write.
 */
namespace Eco.Internal {
using Eco.Persistence;

  internal class ProxiedLinkValue : ProxiedObjectValue {
    public override object BoxedContent { get {
      object O;
      Eco.DataRepresentation.ObjectIdList L;
      int T, I;
      L = new Eco.DataRepresentation.ObjectIdList();
      I = 0;
      {
        T = DirectMultiLinkController.GetCount(OwningObject) - 1;
        if (I <= T) {
          T = T + 1;
          do {
            L.Add(TLocatorHelper.GetBoldObjectId(DirectMultiLinkController.LocatorList()[I]));
            I = I + 1;
          } while (!(I == T));
        }
      }
      O = new Eco.DataRepresentation.MultiAssociationEnd(L);
      return O;
    }
    set {
      {
        TBoldDomainElementProxyMode V = Mode;
        if (V == TBoldDomainElementProxyMode.bdepContents) {
          DirectMultiLinkController.SetFromIdList(((Eco.DataRepresentation.MultiAssociationEnd)(value)).List, Mode, OwningObject);
        } else {
          // In other modes the value is passed to UnsupportedMode rather than stored.
          UnsupportedMode(Mode, "SetFromIdList");
        }
      }
    } }
    public override System.Type BoxedType { get {
      return typeof(Eco.DataRepresentation.MultiAssociationEnd);
    } }
    private TBoldDirectMultiLinkController GetDirectMultiLinkController() {
      // The cast requires the proxied controller to be a TBoldDirectMultiLinkController.
      return ((TBoldDirectMultiLinkController)(this.ProxedController));
    }
    protected internal TBoldDirectMultiLinkController DirectMultiLinkController {
      get {
        return GetDirectMultiLinkController();
      }
    }
    static ProxiedLinkValue() {
      // Forces the static constructor of BoldLinks to run before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLinks).TypeHandle);
    }
    public ProxiedLinkValue(TBoldObject OwningObject, TBoldObjectList ProxedObjectList, TBoldDomainElementProxyMode Mode)
       : base(OwningObject, ProxedObjectList, Mode) {
    }
  }
}
