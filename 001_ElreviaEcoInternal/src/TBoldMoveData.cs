/*
 * Copies column values into rows of a target table, either within one table or from another table
 * matched on a common key, with one UPDATE statement. Each instance is a source-to-target column
 * pair and links to further pairs through AlsoMoveData; Execute collects every pair in the chain
 * but takes the tables from the head only. A signature built from the tables and the sorted column
 * pairs gives each chain an identity that CompareTo orders by. Updated rows are limited to the
 * target class through its type conditions.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
  [TUnitName("Elrevia.Eco.Internal.BoldDbEvolutorScript")]
  public class TBoldMoveData: TBoldTwoColumnOperation, IComparable
  {
    /// <summary>
    /// Class whose type conditions restrict the updated target rows and whose name appears in the
    /// log.
    /// </summary>
    private ClassDefinition fTargetClassDef;

    /// <summary>
    /// Next pair in the chain, or null at its end; its own aliases appear only in the log, while
    /// the statement uses the head's tables.
    /// </summary>
    private TBoldMoveData fAlsoMoveData;

    /// <summary>
    /// Builds the table names, then ":" and StringCollectionToCommatext of the sorted "src-&gt;tgt"
    /// pairs from this link onward; sorting makes the result independent of chain order, so A-&gt;B
    /// then C-&gt;D equals C-&gt;D then A-&gt;B. ArrayList sorts with its default comparer.
    /// </summary>
    private string CalculateSignatureString()
    {
      string result;
      TBoldMoveData tmpMoveData;
      ArrayList List;
      StringCollection StringCollection;
      System.Collections.IEnumerator tmpEnumerator;

      result = "";
      tmpMoveData = this;
      if (tmpMoveData != null)
      {
        List = new ArrayList();
        do
        {
          List.Add(tmpMoveData.SourceColumn + "->" + tmpMoveData.TargetColumn);
          tmpMoveData = tmpMoveData.AlsoMoveData;
        } while (tmpMoveData != null);
        List.Sort();
        StringCollection = new StringCollection();
        tmpEnumerator = ((IEnumerable)List).GetEnumerator();
        while (tmpEnumerator.MoveNext())
          StringCollection.Add(tmpEnumerator.Current.ToString());
        result = SourceAlias.Table + "->" + TargetAlias.Table + ":" + BoldUtils.StringCollectionToCommatext(StringCollection);
      }
      return result;
    }

    public TBoldMoveData(TBoldDataBaseEvolutorScript Script, AliasDefinition SourceAlias, AliasDefinition TargetAlias, [System.Runtime.InteropServices.In] string SourceColumn, [System.Runtime.InteropServices.In] string TargetColumn, ClassDefinition TargetClassDef) : base(Script, SourceAlias, TargetAlias, SourceColumn, TargetColumn)
    {
      fTargetClassDef = TargetClassDef;
    }
    public void Execute()
    {
      TBoldMoveData MoveData;
      int __for1, __for2, i;
      TypeDiscriminatorImplementation TargetDiscriminator;

      StringCollection SourceColumnCollection, TargetColumnCollection, SourceStringCollection, TargetStringCollection;

      StringCollection FromCollection, WhereCollection;
      KeyDefinition CommonKey;
      StringCollection SourceKeyColumns, TargetKeyColumns;
      int __for3, __for4, i_2;
      int __for5, __for6;

      SourceColumnCollection = new StringCollection();
      TargetColumnCollection = new StringCollection();
      TargetStringCollection = new StringCollection();
      SourceStringCollection = new StringCollection();
      FromCollection = new StringCollection();
      WhereCollection = new StringCollection();

      {
        // Walks the chain to fill the two column lists in step, so index n of each belongs to the
        // same pair.
        MoveData = this;
        if (MoveData != null)
        {
          do
          {
            Script.Log(DBEvolutorConst.sLogMoveData, new object[]{MoveData.SourceAlias.Table, MoveData.SourceColumn, MoveData.TargetAlias.Table, MoveData.TargetColumn, MoveData.TargetClassDef.Name});
            SourceColumnCollection.Add(MoveData.SourceColumn);
            TargetColumnCollection.Add(MoveData.TargetColumn);
            MoveData = MoveData.AlsoMoveData;
          } while (MoveData != null);
        }
      }
      
      {
        // Each target discriminator needs a type condition of the same name in TargetClassDef; its
        // value becomes an unqualified WHERE term such as BOLD_TYPE=3, which refers to the updated
        // table.
        System.Collections.IEnumerator tmpEnumerator = TargetAlias.TypeDiscriminators.GetEnumerator();
        while (tmpEnumerator.MoveNext())
        {
          TargetDiscriminator = (TypeDiscriminatorImplementation)tmpEnumerator.Current;
          WhereCollection.Add(TargetDiscriminator.ColumnName + "=" + TargetClassDef.TypeConditions[TargetDiscriminator.Name].Value);
        }
      }
      
      string FieldName;
      // Same table, as judged by AnsiSameText: a plain UPDATE T SET NewCol = OldCol, ... copies
      // values within each row.
      if (BoldUtils.AnsiSameText(SourceAlias.Table, TargetAlias.Table))
      {
        __for1 = 0;
        __for2 = SourceColumnCollection.Count - 1;
        i = __for1;
        if (i <= __for2)
        {
          do
          {
            {
              TargetStringCollection.Add(BoldUtils.Format("%s = %s", new object[]{TargetColumnCollection[i], SourceColumnCollection[i]}));
              i = i + 1;
            }
          } while (i != __for2 + 1);
        }
        FieldName = "UPDATE %s SET %s";
        FieldName = BoldUtils.Format(FieldName, new object[]{
                                                              TargetAlias.Table,
                                                              BoldUtils.BoldSeparateStringCollection(TargetStringCollection,
                                                              ", ",
                                                              "",
                                                              "")
                                                            }
        );
      }
      else
      {
        // Different tables: rows are paired on the common key; with key ID each pair becomes
        // NewCol = (SELECT OldCol FROM S Source WHERE Source.ID = Target.ID).
        CommonKey = SourceAlias.FindCommonKey(TargetAlias);
        SourceKeyColumns = SourceAlias.Keys[CommonKey.Name].KeyColumns;
        TargetKeyColumns = TargetAlias.Keys[CommonKey.Name].KeyColumns;
        __for3 = 0;
        __for4 = SourceKeyColumns.Count - 1;
        i_2 = __for3;
        if (i_2 <= __for4)
        {
          do
          {
            {
              FromCollection.Add(BoldUtils.Format("Source.%s = Target.%s", new object[]{SourceKeyColumns[i_2], TargetKeyColumns[i_2]}));
              i_2 = i_2 + 1;
            }
          } while (i_2 != __for4 + 1);
        }
        __for5 = 0;
        __for6 = SourceColumnCollection.Count - 1;
        i = __for5;
        if (i <= __for6)
        {
          do
          {
            {
              SourceStringCollection.Add(BoldUtils.Format("%s = (SELECT %s FROM %s Source WHERE %s)", new object[]{
                                                                                                                     TargetColumnCollection[i],
                                                                                                                     SourceColumnCollection[i],
                                                                                                                     SourceAlias.Table,
                                                                                                                     BoldUtils.BoldSeparateStringCollection(FromCollection,
                                                                                                                     " AND ",
                                                                                                                     "",
                                                                                                                     "")}
              )
              );
              i = i + 1;
            }
          } while (i != __for6 + 1);
        }
        // The target table is aliased Target so the subqueries can refer to its key columns.
        FieldName = "UPDATE %s Target SET %s";
        FieldName = BoldUtils.Format(FieldName, new object[]{TargetAlias.Table, BoldUtils.BoldSeparateStringCollection(SourceStringCollection, ", ", "", "")});
      }
      // Full example: UPDATE T Target SET C2 = (SELECT C1 FROM S Source WHERE Source.ID =
      // Target.ID) WHERE BOLD_TYPE=3.
      if (WhereCollection.Count > 0)
        FieldName = FieldName + " WHERE " + BoldUtils.BoldSeparateStringCollection(WhereCollection, " AND ", "", "");
      Script.ExecuteQuery(FieldName);
    }

    /// <summary>
    /// Compares signatures ordinally, so chains with the same tables and column pairs compare as 0;
    /// any other argument, null included, raises ArgumentException.
    /// </summary>
    public int CompareTo(object o)
    {
      int result;
      if (o is TBoldMoveData)
      {
        result = String.CompareOrdinal(Signature, (o as TBoldMoveData).Signature);
      }
      else
      {
        throw new System.ArgumentException(DBEvolutorConst.sCannotCompareTypes);
      }
      return result;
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
    /// Recomputed on every read, so changes to the chain show up at once.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public string Signature
    {
      get
      {
        return CalculateSignatureString();
      }
    }

    /// <summary>
    /// Settable after construction; pairs are chained by assigning the next one here.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TBoldMoveData AlsoMoveData
    {
      get
      {
        return fAlsoMoveData;
      }
      set
      {
        fAlsoMoveData = value;
      }
    }
  }
}
