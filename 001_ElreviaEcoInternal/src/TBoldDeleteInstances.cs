/*
 * Deletes the rows of one class from a table with a single DELETE statement whose WHERE clause
 * matches each type discriminator column of the alias to the class's type condition value. A
 * warning is logged before running when none of those conditions is final.
 */
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Collections;
using Eco.Internal.Units;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldDeleteInstances: TBoldTableOperation
  {
    private ClassDefinition fClassDef;

    public TBoldDeleteInstances(TBoldDataBaseEvolutorScript Script, ClassDefinition ClassDef, AliasDefinition Alias) : base(Script, Alias)
    {
      fClassDef = ClassDef;
    }
    public void Execute()
    {
      string tmpQuery;
      string tmpDivider;

      TypeDiscriminatorImplementation tmpIndependentDiscriminator;

      TypeCondition TypeCondition;
      bool FinalClassFound;
      Script.Log(DBEvolutorConst.sLogDeleteInstances, new object[]{ClassDef.Name, Alias.Table});
      tmpQuery = BoldUtils.Format("DELETE FROM %s", new object[]{Alias.Table});
      // Stays false when the alias has no discriminators, so that case logs the warning and the
      // statement has no WHERE clause at all.
      FinalClassFound = false;
      if (Alias.TypeDiscriminators.Count > 0)
      {
        // The first condition is led by WHERE and each later one by AND; two discriminators give
        // "DELETE FROM T WHERE C1=v1 AND C2=v2".
        tmpDivider = " WHERE ";
        System.Collections.IEnumerator tmpEnumerator = Alias.TypeDiscriminators.GetEnumerator();
        while (tmpEnumerator.MoveNext())
        {
          tmpQuery = tmpQuery + tmpDivider;
          tmpIndependentDiscriminator = (TypeDiscriminatorImplementation)tmpEnumerator.Current;
          // Find typeCondition for this declared type compared to defined one
          TypeCondition = ClassDef.GetTypeConditionForDiscriminator(tmpIndependentDiscriminator.Discriminator);
          FinalClassFound = FinalClassFound || TypeCondition.IsFinal;
          tmpQuery = tmpQuery + tmpIndependentDiscriminator.ColumnName + "=" + TypeCondition.Value;
          tmpDivider = " AND ";
        }
      }
      if (!FinalClassFound)
        Script.Log(DBEvolutorConst.sLogWarning_UnsafeDelete, new object[]{ClassDef.Name, Alias.Table});
      Script.ExecuteQuery(tmpQuery);
    }

    [Browsable(false)]
    public ClassDefinition ClassDef
    {
      get
      {
        return fClassDef;
      }
    }
  }
}
