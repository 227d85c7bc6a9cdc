using System;
using Elrevia.Delphi;

namespace Eco.Internal {

  /// <summary>
  /// The base of literal nodes (strings, numbers, enumeration literals, dates and times). The
  /// semantics pass marks them constant when it types them.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public abstract class TBoldOclLiteral : TBoldOclNode {
  }
}
