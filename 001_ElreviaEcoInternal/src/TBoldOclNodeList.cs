using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>The arguments of an operation (or the qualifiers of a member), in order.</summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclNodeList {
    private readonly List<TBoldOclNode> items = new List<TBoldOclNode>();

    public TBoldOclNode this[int index] {
      get { return items[index]; }
      set { items[index] = value; }
    }

    /// <summary>
    /// Count is a method here, not a property.
    /// </summary>
    public int Count() {
      return items.Count;
    }

    public void Add(TBoldOclNode node) {
      items.Add(node);
    }

    public void Insert(int index, TBoldOclNode node) {
      items.Insert(index, node);
    }

    public void ClearReferencedValues() {
      // A slot can hold null, for example through the index setter, so null entries are skipped.
      foreach (TBoldOclNode node in items)
        if (node != null)
          node.ClearReferencedValues();
    }
  }
}
