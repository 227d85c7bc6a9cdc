using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// A parsed expression, kept by the OCL service for reuse: its text, its tree, the context its
  /// semantics pass ran for, and its self binding. An entry owned by the dictionary is lent to one
  /// evaluation at a time (UsedByOtherEvaluation); a second, overlapping evaluation gets a private
  /// entry that is freed afterwards.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclEntry {
    public string OclString;
    public TBoldOclNode Ocl;
    public IClassifier Context;
    public IEcoTypeSystem Model;
    public TBoldOclVariableBinding SelfVar;
    /// <summary>True until a semantics pass has succeeded for the entry.</summary>
    public bool firstSemanticPass = true;
    public bool EvaluatedOnce;
    public bool OwnedByDictionary;
    public bool UsedByOtherEvaluation;

    public TBoldOclEntry(string OclString) {
      this.OclString = OclString;
      SelfVar = new TBoldOclVariableBinding();
      SelfVar.VariableName = "self";
    }

    public void ClearReferencedValues() {
      if (Ocl != null)
        Ocl.ClearReferencedValues();
      if (SelfVar != null)
        SelfVar.ClearReferencedValues();
    }

    public void Free() {
      TObjectHelper.Free(this);
    }
  }
}
