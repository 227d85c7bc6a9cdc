using System;
using Eco.UmlRt;

namespace Eco.ObjectRepresentation.Impl {

  /// <summary>A free-standing value that cannot be changed (the constants true, false, literals ...).</summary>
  public class PrimitiveConstantImpl : PrimitiveVariableImpl {
    public PrimitiveConstantImpl(IDataType umlDataType, object value) : base(umlDataType, value) {
    }

    public PrimitiveConstantImpl(IClassifier umlType, object value) : base(umlType, value) {
    }

    public override bool ReadOnly {
      get { return true; }
    }
  }
}
