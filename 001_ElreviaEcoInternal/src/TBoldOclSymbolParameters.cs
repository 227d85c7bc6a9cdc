using System;
using Elrevia.Delphi;
using Eco.Subscription;

namespace Eco.Internal {

  /// <summary>
  /// What a symbol's Evaluate works on: the evaluated argument nodes, the node the result goes to,
  /// and the subscribers the evaluation reports to.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public class TBoldOclSymbolParameters {
    public TBoldOclNode[] Nodes = new TBoldOclNode[11];
    public TBoldOclNode Result;
    public SubscriberPair SubscriberBlock;
  }
}
