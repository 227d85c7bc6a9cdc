/*
 * Copies the rows of one class from a source table into a target table with a single INSERT ...
 * SELECT statement built from string collections. Execute pairs the key columns and the shared
 * type discriminator columns, limits the source rows to the target class's type conditions, then
 * walks the MoveData chain to pull extra columns, possibly from other tables joined on a common
 * key. The target column list and the select list are filled in step, so entry n of one belongs
 * with entry n of the other. The statement is logged and then run through Script.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Collections;
using Eco.Internal.Units;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldCopyInstances: TBoldTwoTableOperation
  {
    /// <summary>
    /// Passed to the log message that Execute writes first.
    /// </summary>
    private string fExpressionName;
    /// <summary>
    /// Class whose type conditions decide which source rows are copied, through
    /// CreateClassTypeConditions.
    /// </summary>
    private ClassDefinition fTargetClassDef;

    /// <summary>
    /// Head of a chain of extra column copies linked through AlsoMoveData; while null, Execute
    /// copies only keys and discriminators.
    /// </summary>
    private TBoldMoveData fMoveData;

    /// <summary>
    /// Adds one "Table.Column=Value" condition for each discriminator of AAlias that TargetClassDef
    /// has a type condition for, and nothing for the others; e.g. discriminator column BOLD_TYPE on
    /// table OldT with condition value 3 adds "OldT.BOLD_TYPE=3".
    /// </summary>
    private static void CreateClassTypeConditions([System.Runtime.InteropServices.In] TBoldCopyInstances Self, AliasDefinition AAlias, StringCollection StringCollection)
    {
      System.Collections.IEnumerator tmpEnumerator;
      TypeDiscriminatorImplementation tmpTypeDiscriminator;
      TypeCondition tmpTypeCondition;

      tmpEnumerator = AAlias.TypeDiscriminators.GetEnumerator();
      while (tmpEnumerator.MoveNext())
      {
        tmpTypeDiscriminator = (TypeDiscriminatorImplementation)tmpEnumerator.Current;
        tmpTypeCondition = Self.TargetClassDef.GetTypeConditionForDiscriminator(tmpTypeDiscriminator.Discriminator);
        if (tmpTypeCondition != null)
          StringCollection.Add(AAlias.Table + "." + tmpTypeDiscriminator.ColumnName + "=" + tmpTypeCondition.Value);
      }
    }

    public TBoldCopyInstances(TBoldDataBaseEvolutorScript Script, [System.Runtime.InteropServices.In] string ExpressionName, AliasDefinition SourceAlias, AliasDefinition TargetAlias, ClassDefinition TargetClassDef) : base(Script, SourceAlias, TargetAlias)
    {
      fExpressionName = ExpressionName;
      fTargetClassDef = TargetClassDef;
    }
    public void Execute()
    {
      TBoldMoveData MoveData;
      StringCollection SourceCommaString;
      int __for1, __for2, i;
      KeyDefinition SourceKeyDef;
      StringCollection SourceKeyColumns, TargetKeyColumns;
      string S;
      int i_2;
      StringCollection TargetCommaString, TablenameCollection, WhereCollection;
      string FieldName;
      System.Collections.IEnumerator tmpEnumerator;
      TypeDiscriminatorImplementation SourceDiscriminator, TargetDiscriminator;
      int __for3, __for4;

      Script.Log(DBEvolutorConst.sLogAddInstances, new object[]{ExpressionName, TargetAlias.Table});

      SourceCommaString = new StringCollection();
      TargetCommaString = new StringCollection();
      TablenameCollection = new StringCollection();
      WhereCollection = new StringCollection();

      // The source table heads the FROM list; tables reached through MoveData are appended later,
      // each once.
      TablenameCollection.Add(SourceAlias.Table);
      SourceKeyDef = SourceAlias.FindCommonKey(TargetAlias);

      // Both sides look up the same key name, so source and target key columns line up by
      // position.
      SourceKeyColumns = SourceAlias.Keys[SourceKeyDef.Name].KeyColumns;
      TargetKeyColumns = TargetAlias.Keys[SourceKeyDef.Name].KeyColumns;
      __for1 = 0;
      __for2 = SourceKeyColumns.Count - 1;
      i = __for1;
      if (i <= __for2)
      {
        do
        {
          {
            // Source columns are qualified with the table name because more tables may join the
            // FROM list later; target columns stay bare since INSERT INTO names a single table.
            SourceCommaString.Add(SourceAlias.Table + "." + SourceKeyColumns[i]);
            i = i + 1;
          }
        } while (i != __for2 + 1);
      }
      
      __for3 = 0;
      __for4 = TargetKeyColumns.Count - 1;
      i_2 = __for3;
      if (i_2 <= __for4)
      {
        do
        {
          {
            TargetCommaString.Add(TargetKeyColumns[i_2]);
            i_2 = i_2 + 1;
          }
        } while (i_2 != __for4 + 1);
      }
      
      // And then discriminators
      tmpEnumerator = TargetAlias.TypeDiscriminators.GetEnumerator();
      while (tmpEnumerator.MoveNext())
      {
        TargetDiscriminator = (TypeDiscriminatorImplementation)tmpEnumerator.Current;
        // Only discriminators present under the same name in both aliases are copied; each row
        // keeps its source value, renamed with AS when the column names differ.
        SourceDiscriminator = SourceAlias.TypeDiscriminators[TargetDiscriminator.Name];
        if (SourceDiscriminator != null)
        {
          TargetCommaString.Add(TargetDiscriminator.ColumnName);
          S = SourceAlias.Table + "." + SourceDiscriminator.ColumnName;
          if (SourceDiscriminator.ColumnName != TargetDiscriminator.ColumnName)
            S = S + " AS " + TargetDiscriminator.ColumnName;
          SourceCommaString.Add(S);
        }
      }

      // Optionally create class conditions for the source table.
      CreateClassTypeConditions(this, SourceAlias, WhereCollection);
      
      {
        // Each link adds one select entry, renamed with AS when AnsiSameText reports the column
        // names differ, and the matching target column.
        MoveData = this.MoveData;
        if (MoveData != null)
        {
          do
          {
            Script.Log(DBEvolutorConst.sLogMoveData, new object[]{MoveData.SourceAlias.Table, MoveData.SourceColumn, MoveData.TargetAlias.Table, MoveData.TargetColumn, MoveData.TargetClassDef.Name});
            // A table already in the FROM list is not joined again, so several links reading one
            // table share a single join; the check compares the table strings exactly.
            if (TablenameCollection.IndexOf(MoveData.SourceAlias.Table) == -1)
            {
              CreateClassTypeConditions(this, MoveData.SourceAlias, WhereCollection);
              TablenameCollection.Add(MoveData.SourceAlias.Table);
              // The join uses the key common to the main source alias and this link's alias; with
              // key BOLD_ID it adds "OldT.BOLD_ID = Other.BOLD_ID", and the joined table is also
              // filtered by TargetClassDef's conditions.
              SourceKeyDef = SourceAlias.FindCommonKey(MoveData.SourceAlias);
              SourceKeyColumns = SourceAlias.Keys[SourceKeyDef.Name].KeyColumns;
              TargetKeyColumns = MoveData.SourceAlias.Keys[SourceKeyDef.Name].KeyColumns;
              __for1 = 0;
              __for2 = SourceKeyColumns.Count - 1;
              i = __for1;
              if (i <= __for2)
              {
                do
                {
                  {
                    WhereCollection.Add(BoldUtils.Format("%s.%s = %s.%s", new object[]{SourceAlias.Table, SourceKeyColumns[i], MoveData.SourceAlias.Table, TargetKeyColumns[i]}));
                    i = i + 1;
                  }
                } while (i != __for2 + 1);
              }
              
            }
            S = MoveData.SourceAlias.Table + "." + MoveData.SourceColumn;
            if (!BoldUtils.AnsiSameText(MoveData.SourceColumn, MoveData.TargetColumn))
              S = S + " AS " + MoveData.TargetColumn;
            SourceCommaString.Add(S);
            TargetCommaString.Add(MoveData.TargetColumn);
            MoveData = MoveData.AlsoMoveData;
          } while (MoveData != null);
        }
      }
      
      // Example result: INSERT INTO NewT (BOLD_ID, BOLD_TYPE) SELECT OldT.BOLD_ID, OldT.BOLD_TYPE
      // FROM OldT WHERE OldT.BOLD_TYPE=3; with no conditions, " WHERE " is passed as leading text
      // only when the list is non-empty, so the clause is left out.
      FieldName = "INSERT INTO %s (%s) SELECT %s FROM %s";
      FieldName = BoldUtils.Format(FieldName, new object[]{TargetAlias.Table, BoldUtils.BoldSeparateStringCollection(TargetCommaString, ", ", "", ""), BoldUtils.BoldSeparateStringCollection(SourceCommaString, ", ", "", ""), BoldUtils.BoldSeparateStringCollection(TablenameCollection, ", ", "", "")});
      if (WhereCollection.Count > 0)
        FieldName = FieldName + BoldUtils.BoldSeparateStringCollection(WhereCollection, " AND ", " WHERE ", "");
      Script.ExecuteQuery(FieldName);
    }

    [System.ComponentModel.Browsable(false)]
    public string ExpressionName
    {
      get
      {
        return fExpressionName;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public ClassDefinition TargetClassDef
    {
      get
      {
        return fTargetClassDef;
      }
    }

    /// <summary>
    /// Must be set before Execute for extra columns to be included; Execute reads it once and
    /// follows AlsoMoveData from there.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TBoldMoveData MoveData
    {
      get
      {
        return fMoveData;
      }
      set
      {
        fMoveData = value;
      }
    }
  }
}
