/*
 * Drops one table: Execute logs the table name, then runs the statement produced by
 * Script.MappingInfo.GetDropTableQuery for it.
 */
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldDropTable: TBoldScriptOperation
  {
    private string fTableName;
    
    public TBoldDropTable(TBoldDataBaseEvolutorScript Script, string TableName) : base(Script)
    {
      fTableName = TableName;
    }
    public void Execute()
    {
      Script.Log(DBEvolutorConst.sLogDropTable, new object[]{TableName});
      Script.ExecuteQuery(Script.MappingInfo.GetDropTableQuery(TableName));
    }

    [System.ComponentModel.Browsable(false)]
    public string TableName
    {
      get
      {
        return fTableName;
      }
    }
  }
}
