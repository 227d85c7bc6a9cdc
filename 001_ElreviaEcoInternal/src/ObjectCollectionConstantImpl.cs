using System;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>
  /// A read-only list of objects copied from a list of front-side values.
  /// </summary>
  public class ObjectCollectionConstantImpl : ObjectCollectionVariableImpl {
    public ObjectCollectionConstantImpl(ICollectionType collectionType, object values) : base(collectionType, values, true) {
    }
  }
}
