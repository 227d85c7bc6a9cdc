using System;
using System.Collections;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>
  /// A read-only list made from values: elements are taken as they are, other values become
  /// primitive constants of the list's element type; null values are left out.
  /// </summary>
  public class ElementCollectionConstantImpl : ElementCollectionVariableImpl {
    public ElementCollectionConstantImpl(ICollectionType collectionType, object[] values) : base(collectionType, true) {
      if (values != null) {
        foreach (object value in values) {
          if (value == null)
            continue;
          IElement element = value as IElement;
          InitialAdd(element != null ? element : new PrimitiveConstantImpl(collectionType.ElementType, value));
        }
      }
    }
  }
}
