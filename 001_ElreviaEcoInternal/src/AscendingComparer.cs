using System;
using System.Collections;
using Eco.ObjectRepresentation;

namespace Eco.Internal {

  /// <summary>Orders sort pairs by their keys, smallest first; a null key comes before any other.</summary>
  public class AscendingComparer : IComparer {
    public virtual int Compare(object x, object y) {
      return CompareKeys(((SortPair) x).SortArg, ((SortPair) y).SortArg);
    }

    /// <summary>
    /// Both keys count as null when missing or when their value is null; two such keys compare
    /// equal.
    /// </summary>
    internal static int CompareKeys(IElement left, IElement right) {
      bool leftNull = (left == null) || (left.AsObject == null);
      bool rightNull = (right == null) || (right.AsObject == null);
      if (leftNull || rightNull)
        return leftNull == rightNull ? 0 : (leftNull ? -1 : 1);
      object l = left.AsObject;
      object r = right.AsObject;
      // Numbers of different types are compared as doubles, so 2 and 2.0 compare equal. Values of
      // the same type go to the evaluator's comparison.
      if ((l.GetType() != r.GetType()) && TOclType.IsNumericType(l.GetType()) && TOclType.IsNumericType(r.GetType()))
        return Convert.ToDouble(l).CompareTo(Convert.ToDouble(r));
      return Eco.Internal.Units.BoldOclEvaluator.CompareElements(left, right);
    }
  }
}
