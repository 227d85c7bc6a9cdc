using System;
using System.Collections;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>
  /// A list of objects copied from a list of front-side values (objects, or values that provide
  /// one); the copy does not follow later changes of the source.
  /// </summary>
  public class ObjectCollectionVariableImpl : ObjectListVariableImpl {
    public ObjectCollectionVariableImpl(ICollectionType collectionType, object values) : this(collectionType, values, false) {
    }

    protected ObjectCollectionVariableImpl(ICollectionType collectionType, object values, bool readOnly) : base(collectionType, readOnly, true) {
      IEnumerable items = values as IEnumerable;
      if (items != null) {
        foreach (object value in items) {
          IObject obj = AsIObject(value);
          if (obj != null)
            InitialAdd(obj);
        }
      }
    }

    internal static IObject AsIObject(object value) {
      IObject result = value as IObject;
      if (result == null && value is IObjectProvider)
        result = ((IObjectProvider) value).AsIObject();
      return result;
    }
  }
}
