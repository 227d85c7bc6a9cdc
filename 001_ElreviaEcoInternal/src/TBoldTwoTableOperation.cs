/*
 * Base for operations that read from one table and write to another: keeps the source and target
 * aliases given at construction and exposes both read-only. TBoldCopyInstances and
 * TBoldTwoColumnOperation derive from it.
 */
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldTwoTableOperation: TBoldScriptOperation
  {
    private AliasDefinition fSourceAlias;
    private AliasDefinition fTargetAlias;
    
    public TBoldTwoTableOperation(TBoldDataBaseEvolutorScript Script, AliasDefinition SourceAlias, AliasDefinition TargetAlias) : base(Script)
    {
      fSourceAlias = SourceAlias;
      fTargetAlias = TargetAlias;
    }

    [Browsable(false)]
    public AliasDefinition SourceAlias
    {
      get
      {
        return fSourceAlias;
      }
    }

    [Browsable(false)]
    public AliasDefinition TargetAlias
    {
      get
      {
        return fTargetAlias;
      }
    }
  }
}
