/*
 * Copies values from source columns into target columns with one UPDATE statement. The copy stays
 * within one table or crosses two tables joined on their common key. Instances form a singly
 * linked chain through AlsoMoveData. Execute, called on the head, logs every link and then sets
 * every target column of the chain in the same statement. Only target rows whose discriminators
 * hold the target class's values are updated. CompareTo orders instances by Signature, which sorts
 * the column pairs, so chains that move the same columns between the same tables compare equal
 * whatever their order.
 */
namespace Eco.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using Eco.Persistence.ORMapping;
    using Eco.Support;
    
    
    public  class TBoldMoveData : TBoldTwoColumnOperation, IComparable
    {
        /// <summary>
        /// Each target discriminator needs a value in this class, because Execute reads Value from
        /// the entry it finds.
        /// </summary>
        private ClassDefinition fTargetClassDef;

        /// <summary>
        /// Next link; null ends the chain. Execute and Signature use this head's table aliases for
        /// every link and read only the columns of later links.
        /// </summary>
        private TBoldMoveData fAlsoMoveData;

        /// <summary>
        /// For example, a chain moving B-&gt;Y then A-&gt;X from table S to table T yields S-&gt;T:
        /// followed by the comma text of the sorted pairs A-&gt;X, B-&gt;Y. Sorting makes the
        /// result independent of chain order.
        /// </summary>
        private string GetSignature()
        {
            string result = "";
            ArrayList List = new ArrayList();
            TBoldMoveData MoveData = this;
            if (MoveData != null)
            {
                do
                {
                    List.Add(MoveData.SourceColumn + "->" + MoveData.TargetColumn);
                    MoveData = MoveData.AlsoMoveData;
                }
                while (MoveData != null);
            }
            List.Sort();
            StringCollection SortedCollection = new StringCollection();
            IEnumerator tempEnumerator1 = List.GetEnumerator();
            while (tempEnumerator1.MoveNext())
            {
                SortedCollection.Add(tempEnumerator1.Current.ToString());
            }
            result = SourceAlias.Table.Name + "->" + TargetAlias.Table.Name + ":" + CommaTextSupport.StringCollectionToCommaText(SortedCollection);
            return result;
        }

        public TBoldMoveData(TBoldDataBaseEvolutorScript Script, AliasDefinition SourceAlias, AliasDefinition TargetAlias, string SourceColumn, string TargetColumn, ClassDefinition TargetClassDef):
                base(Script, SourceAlias, TargetAlias, SourceColumn, TargetColumn)
        {
            fTargetClassDef = TargetClassDef;
        }

        public void Execute()
        {
            // This first pass only logs, so every move is listed before the single statement runs.
            TBoldMoveData MoveData = this;
            if (MoveData != null)
            {
                do
                {
                    Script.Comment(Units.DBEvolutorConst.sLogMoveData, new object[]{MoveData.SourceAlias.Table.Name, MoveData.SourceColumn, MoveData.TargetAlias.Table.Name, MoveData.TargetColumn, MoveData.TargetClassDef.Name});
                    MoveData = MoveData.AlsoMoveData;
                }
                while (MoveData != null);
            }
            StringCollection SourceFields = new StringCollection();
            StringCollection TargetFields = new StringCollection();
            StringCollection EqualConds = new StringCollection();
            StringCollection UpdateFields = new StringCollection();
            StringCollection FromClause = new StringCollection();
            StringCollection WhereConds = new StringCollection();
            MoveData = this;
            if (MoveData != null)
            {
                do
                {
                    SourceFields.Add(MoveData.SourceColumn);
                    TargetFields.Add(MoveData.TargetColumn);
                    MoveData = MoveData.AlsoMoveData;
                }
                while (MoveData != null);
            }
            IEnumerator tempEnumerator1 = ((IEnumerable)TargetAlias.Discriminators).GetEnumerator();
            try
            {
                DiscriminatorImplementation DiscImp;
                while (tempEnumerator1.MoveNext())
                {
                    {
                        DiscImp = tempEnumerator1.Current as DiscriminatorImplementation;
                        // Each target discriminator becomes Column=value, which limits the update
                        // to rows of the target class.
                        WhereConds.Add(QuoteName(DiscImp.ColumnRef.Column.Name) + "=" + TargetClassDef.DiscriminatorValues.FindByName(DiscImp.Discriminator.Name).Value);
                    }
                }
            }
            finally
            {
                IDisposable tempDisposable1 = tempEnumerator1 as IDisposable;
                if (tempDisposable1 != null)
                {
                    tempDisposable1.Dispose();
                }
            }
            string SQLQuery;
            // Table names that match, ignoring case, mean a copy within each row, such as SET X =
            // A, Y = B, with no subquery.
            if (string.Compare(SourceAlias.Table.Name, TargetAlias.Table.Name, true, CultureInfo.InvariantCulture) == 0)
            {
                int tempForVar1 = SourceFields.Count - 1;
                for (int I = 0; I <= tempForVar1; I++)
                {
                    UpdateFields.Add(String.Format("{0} = {1}", new object[]{QuoteName(TargetFields[I]), QuoteName(SourceFields[I])}));
                }
                SQLQuery = "UPDATE " + QuoteName(TargetAlias.Table.Name) + " SET " + EcoSupport.SeparateStringCollection(UpdateFields, ", ", "", "");
            }
            else
            {
                // Otherwise each target column gets a correlated subquery on the source table,
                // aliased Source and matched on every shared key column. For example: X = (SELECT
                // A FROM S Source WHERE Source.ID = T.ID).
                KeyDefinition CommonKey = SourceAlias.FindCommonKey(TargetAlias);
                ColumnReferenceCollection SourceCollumnRefs = SourceAlias.Keys[CommonKey.Name].KeyColumns;
                ColumnReferenceCollection TargetCollumnRefs = TargetAlias.Keys[CommonKey.Name].KeyColumns;
                int tempForVar2 = SourceCollumnRefs.Count - 1;
                for (int I = 0; I <= tempForVar2; I++)
                {
                    EqualConds.Add(String.Format("Source.{0} = {1}.{2}", new object[]{QuoteName(SourceCollumnRefs[I].Column.Name), TargetAlias.Table.Name, QuoteName(TargetCollumnRefs[I].Column.Name)}));
                }
                int tempForVar3 = SourceFields.Count - 1;
                for (int I = 0; I <= tempForVar3; I++)
                {
                    UpdateFields.Add(String.Format("{0} = (SELECT {1} FROM {2} Source WHERE {3})", new object[]{QuoteName(TargetFields[I]), QuoteName(SourceFields[I]), QuoteName(SourceAlias.Table.Name), EcoSupport.SeparateStringCollection(EqualConds, " AND ", "", "")}));
                }
                SQLQuery = "UPDATE " + TargetAlias.Table.Name + " SET " + EcoSupport.SeparateStringCollection(UpdateFields, ", ", "", "");
            }
            // The discriminator filter applies to both forms; with no discriminators every row of
            // the target table is updated.
            if (WhereConds.Count > 0)
            {
                SQLQuery = SQLQuery + " WHERE " + EcoSupport.SeparateStringCollection(WhereConds, " AND ", "", "");
            }
            Script.ExecuteSQL(SQLQuery);
        }

        /// <summary>
        /// Compares Signature strings. Any argument that is not a TBoldMoveData, null included,
        /// throws ArgumentException.
        /// </summary>
        public int CompareTo(object o)
        {
            int result = 0;
            if (o is TBoldMoveData)
            {
                result = Signature.CompareTo((o as TBoldMoveData).Signature);
            }
            else
            {
                throw new ArgumentException(Units.DBEvolutorConst.sCannotCompareTypes);
            }
            return result;
        }

        [Browsable(false)]
        public ClassDefinition TargetClassDef
        {
            get
            {
                return fTargetClassDef;
            }
        }

        /// <summary>
        /// Rebuilt on every read by walking the whole chain.
        /// </summary>
        [Browsable(false)]
        public string Signature
        {
            get
            {
                return GetSignature();
            }
        }

        [Browsable(false)]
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

        /// <summary>
        /// Forces the Units.BoldDbEvolutorScript class constructor to run first.
        /// </summary>
        static TBoldMoveData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
