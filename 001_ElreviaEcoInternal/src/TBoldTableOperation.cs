/*
 * Base for operations on one table: keeps the alias given at construction, passes Script to its
 * base class and exposes the alias read-only.
 */
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldTableOperation: TBoldScriptOperation
  {
    private AliasDefinition fAlias;
    
    public TBoldTableOperation(TBoldDataBaseEvolutorScript Script, AliasDefinition Alias) : base(Script)
    {
      fAlias = Alias;
    }

    [Browsable(false)]
    public AliasDefinition Alias
    {
      get
      {
        return fAlias;
      }
    }
  }
}
