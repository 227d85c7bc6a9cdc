/*
 * Drops one index: Execute logs the index name, then runs the statement that Script.MappingInfo
 * builds from the table and index names.
 */
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldDropIndex: TBoldScriptOperation
  {
    private string fIndexName;
    private string fTableName;
    
    public TBoldDropIndex(TBoldDataBaseEvolutorScript Script, [System.Runtime.InteropServices.In] string IndexName, string TableName) : base(Script)
    {
      fIndexName = IndexName;
      fTableName = TableName;
    }
    public void Execute()
    {
      Script.Log(DBEvolutorConst.sLogDropIndex, new object[]{IndexName});
      // The statement text is not built here; both names go to GetDropIndexQuery, table name
      // first.
      Script.ExecuteQuery(Script.MappingInfo.GetDropIndexQuery(TableName, IndexName));
    }

    [Browsable(false)]
    public string IndexName
    {
      get
      {
        return fIndexName;
      }
    }

    [Browsable(false)]
    public string TableName
    {
      get
      {
        return fTableName;
      }
    }
  }
}
