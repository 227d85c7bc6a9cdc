using System;
using System.Collections;

namespace Eco.Internal {

  /// <summary>Orders sort pairs by their keys, greatest first.</summary>
  public class DescendingComparer : AscendingComparer {
    public override int Compare(object x, object y) {
      return -base.Compare(x, y);
    }
  }
}
