/*
 * Defines a model element whose constructor passes its expression name and system type info
 * unchanged to TModelElementWithSystem.
 */
namespace Eco.Internal
{
  using Eco.Internal.Units;
  using System.Runtime.CompilerServices;
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystemRT")]
public class TBoldMemberTypeInfo : TModelElementWithSystem {
  public TBoldMemberTypeInfo(string ExpressionName, TBoldSystemTypeInfo SystemTypeInfo) : 
      base(ExpressionName, SystemTypeInfo) {
  }
}
}
