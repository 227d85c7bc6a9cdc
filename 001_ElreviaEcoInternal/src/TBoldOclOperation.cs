using System;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// A call of an OCL operation: an infix or prefix operator, a "->op(...)" or ".op(...)" call, or
  /// if-then-else. The first argument of a postfix call is its receiver. The semantics pass binds
  /// the symbol that implements it.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclOperation : TBoldOclNode {
    public string OperationName;
    public TBoldOclSymbol Symbol;
    public TBoldOclNodeList Args = new TBoldOclNodeList();

    public TBoldOclOperation() {
    }

    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclOperation(this);
    }

    /// <summary>An operation is read-only unless its symbol says the result can be written through.</summary>
    public override bool IsReadOnly {
      get {
        if (Symbol != null)
          return Symbol.IsReadOnly(this);
        return true;
      }
    }

    public override void ClearReferencedValues() {
      base.ClearReferencedValues();
      Args.ClearReferencedValues();
    }
  }
}
