using System;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// A named variable: self, a loop variable, a let variable or an external or global variable.
  /// Its value is held as the node's element; references to it (TBoldOclVariableReference) read it.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclVariableBinding : TBoldOclNode {
    public string VariableName;
    /// <summary>The value expression of a let variable; null for other variables.</summary>
    public TBoldOclNode Value;
    /// <summary>Set for the variables of the global environment (true, false, nil, timeStampNow ...).</summary>
    public bool IsGlobal;

    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclVariableBinding(this);
    }

    public override void ClearReferencedValues() {
      // A global variable (true, false, nil ...) keeps its value: it is not set per evaluation.
      if (!IsGlobal)
        base.ClearReferencedValues();
      if (Value != null)
        Value.ClearReferencedValues();
    }
  }
}
