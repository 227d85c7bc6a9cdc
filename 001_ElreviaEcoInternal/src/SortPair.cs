using System;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;

namespace Eco.Internal {

  /// <summary>An element of a list being sorted by orderby/orderdescending, with its sort key.</summary>
  [TUnitNameAttribute("Elrevia.Eco.Internal.BoldOclEvaluator")]
  public class SortPair {
    public IElement SortArg;
    public IElement SortObj;

    public void Free() {
      TObjectHelper.Free(this);
    }
  }
}
