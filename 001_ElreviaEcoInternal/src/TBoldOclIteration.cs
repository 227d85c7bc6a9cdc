using System;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// An iterating operation such as "list->select(x | body)": Args[0] is the source collection,
  /// Args[1] the body, evaluated once per element with LoopVar bound to the element.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclIteration : TBoldOclOperation {
    public TBoldOclVariableBinding LoopVar;
    public TBoldOCLIteratorSpecifier Specifier;
    /// <summary>ordergeneric: the sort keys after the first (Args[1]) and the direction literal after each key.</summary>
    public System.Collections.Generic.List<TBoldOclNode> SortArgs = new System.Collections.Generic.List<TBoldOclNode>();

    public override void AcceptVisitor(TBoldOclVisitor V) {
      V.VisitTBoldOclIteration(this);
    }

    public override void ClearReferencedValues() {
      base.ClearReferencedValues();
      if (LoopVar != null)
        LoopVar.ClearReferencedValues();
    }
  }
}
