/*
 * Base for operations that read from one table alias and write to another, such as copying
 * instances or moving column data. Both aliases are fixed at construction and exposed read-only.
 */
namespace Eco.Internal
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Eco.Persistence.ORMapping;
    
    
    public  class TBoldTwoTableOperation : TBoldScriptOperation
    {
        private AliasDefinition fSourceAlias;

        private AliasDefinition fTargetAlias;

        public TBoldTwoTableOperation(TBoldDataBaseEvolutorScript Script, AliasDefinition SourceAlias, AliasDefinition TargetAlias):
                base(Script)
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

        /// <summary>
        /// Forces the Units.BoldDbEvolutorScript class constructor to run before this class is
        /// first used.
        /// </summary>
        static TBoldTwoTableOperation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
