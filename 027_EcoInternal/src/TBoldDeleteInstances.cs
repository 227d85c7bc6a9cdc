/*
 * Deletes one class's rows from the alias's table with a single DELETE statement. Its WHERE clause
 * matches each discriminator column of the alias against the class's value for that discriminator.
 * With no discriminators there is no WHERE clause, so every row of the table is removed. When no
 * discriminator value reports IsFinal, a warning is logged before the statement still runs.
 */
namespace Eco.Internal
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Eco.Persistence.ORMapping;
    
    
    public  class TBoldDeleteInstances : TBoldTableOperation
    {
        private ClassDefinition fClassDef;

        public TBoldDeleteInstances(TBoldDataBaseEvolutorScript Script, ClassDefinition ClassDef, AliasDefinition Alias):
                base(Script, Alias)
        {
            fClassDef = ClassDef;
        }

        public void Execute()
        {
            Script.Comment(Units.DBEvolutorConst.sLogDeleteInstances, new object[]{ClassDef.Name, Alias.Table.Name});
            string SQLQuery = "DELETE FROM " + QuoteName(Alias.Table.Name);
            bool HaveFinalValue = false;
            // Conditions follow a leading WHERE and are joined by AND; two discriminators give
            // DELETE FROM T WHERE K=1 AND S=2.
            if (Alias.Discriminators.Count > 0)
            {
                string ConditionSeparator = " WHERE ";
                IEnumerator tempEnumerator1 = ((IEnumerable)Alias.Discriminators).GetEnumerator();
                try
                {
                    DiscriminatorImplementation DiscriminatorImp;
                    DiscriminatorValue Value;
                    while (tempEnumerator1.MoveNext())
                    {
                        {
                            DiscriminatorImp = tempEnumerator1.Current as DiscriminatorImplementation;
                            SQLQuery = SQLQuery + ConditionSeparator;
                            // Every discriminator of the alias is expected to have a value in
                            // ClassDef, because its Value and IsFinal are read directly.
                            Value = ClassDef.GetValueForDiscriminator(DiscriminatorImp.Discriminator);
                            // Turns true once any value reports IsFinal and then stays true.
                            HaveFinalValue = (HaveFinalValue) || (Value.IsFinal);
                            SQLQuery = SQLQuery + QuoteName(DiscriminatorImp.ColumnRef.Column.Name) + "=" + Value.Value;
                            ConditionSeparator = " AND ";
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
            }
            // Also reached when the alias has no discriminators, because the flag then stays
            // false.
            if (! HaveFinalValue)
            {
                Script.Comment(Units.DBEvolutorConst.sLogWarning_UnsafeDelete, new object[]{ClassDef.Name, Alias.Table.Name});
            }
            Script.ExecuteSQL(SQLQuery);
        }

        [Browsable(false)]
        public ClassDefinition ClassDef
        {
            get
            {
                return fClassDef;
            }
        }

        static TBoldDeleteInstances()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
