using System;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// "let v = value in body": Variable (whose Value is the value expression) is bound while the
  /// body is checked and evaluated; the node's value is the body's.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclLet : TBoldOclNode {
    public TBoldOclVariableBinding Variable;
    public TBoldOclNode Body;

    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclLet(this);
    }

    public override void ClearReferencedValues() {
      base.ClearReferencedValues();
      Variable.ClearReferencedValues();
      Body.ClearReferencedValues();
    }
  }
}
