/*
 * Wraps a column reference as a TBoldSqlWCF node whose SQL text is that column's prefixed name,
 * and exposes the reference through a read-only property.
 */
namespace Eco.Internal {
    using Elrevia.Delphi;
    using System.ComponentModel;
    
    
    [TUnitNameAttribute("Elrevia.Eco.Internal.BoldSQLQuery")]
    public class TBoldSQLWCFColumnRef : TBoldSqlWCF {
        
        internal TBoldSQLColumnReference ColumnReference;
        
        public TBoldSQLWCFColumnRef(TBoldSQLColumnReference ColumnRef) {
            this.ColumnReference = ColumnRef;
        }
        
        /// <summary>
        /// The query argument is not used, so the text depends only on the wrapped reference.
        /// </summary>
        public override string GetAsString(TBoldSQLQuery Query) {
            return this.ColumnReference.PrefixedColumnName;
        }
        
        [BrowsableAttribute(false)]
        public TBoldSQLColumnReference ColumnRef {
            get {
                return this.ColumnReference;
            }
        }
        /// <summary>
        /// Runs the BoldSQLQuery unit's static constructor first, so that unit is initialized
        /// before this class is used.
        /// </summary>
        static TBoldSQLWCFColumnRef() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
        }
    }
}
