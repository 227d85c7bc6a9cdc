/*
 * Holds a join condition between two column references and renders it as SQL text that equates
 * their prefixed column names.
 */
namespace Eco.Internal {
	using System;
	using Elrevia.Delphi;
	using Eco.Internal.Units ;

	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldSQLQuery")]
	public class TBoldSQLWCFJoin : TBoldSqlWCF {
		static TBoldSQLWCFJoin() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
		}

		internal TBoldSQLColumnReference LeftColumn;
		internal TBoldSQLColumnReference RightColumn;
		public TBoldSQLWCFJoin(TBoldSQLColumnReference ColumnRef1, TBoldSQLColumnReference ColumnRef2) {
			LeftColumn = ColumnRef1;
			RightColumn = ColumnRef2;
		}
		public override String GetAsString(TBoldSQLQuery Query) {
			// For example, the prefixed names A.x and B.y give A.x=B.y, with no spaces or
			// parentheses added.
			return LeftColumn.PrefixedColumnName+"=" + RightColumn.PrefixedColumnName;
		}
	}
}
