/*
 * Adds a source and a target column name to the two-table base, fixed at construction and exposed
 * read-only; TBoldMoveData builds on it to describe one column copy.
 */
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldTwoColumnOperation: TBoldTwoTableOperation
  {
    private string fSourceColumn;
    private string fTargetColumn;
    
    public TBoldTwoColumnOperation(TBoldDataBaseEvolutorScript Script, AliasDefinition SourceAlias, AliasDefinition TargetAlias, [System.Runtime.InteropServices.In] string SourceColumn, [System.Runtime.InteropServices.In] string TargetColumn) : base(Script, SourceAlias, TargetAlias)
    {
      fSourceColumn = SourceColumn;
      fTargetColumn = TargetColumn;
    }

    /// <summary>
    /// Browsable(false) keeps these properties out of designer property grids.
    /// </summary>
    [Browsable(false)]
    public string SourceColumn
    {
      get
      {
        return fSourceColumn;
      }
    }

    [Browsable(false)]
    public string TargetColumn
    {
      get
      {
        return fTargetColumn;
      }
    }
  }
}
