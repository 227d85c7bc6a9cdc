/*
 * Base for script operations that act on one table. It holds the alias that gives the table and
 * its discriminator columns, and passes the script to TBoldScriptOperation.
 */
namespace Eco.Internal
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Eco.Persistence.ORMapping;
    
    
    public  class TBoldTableOperation : TBoldScriptOperation
    {
        private AliasDefinition fAlias;

        public TBoldTableOperation(TBoldDataBaseEvolutorScript Script, AliasDefinition Alias):
                base(Script)
        {
            fAlias = Alias;
        }

        [Browsable(false)]
        public AliasDefinition Alias
        {
            get
            {
                return fAlias;
            }
        }

        /// <summary>
        /// Forces the Units.BoldDbEvolutorScript class constructor to run first.
        /// </summary>
        static TBoldTableOperation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
