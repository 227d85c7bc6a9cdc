/*
 * Holds SQL text for checks on persisted object tables. Each check query returns the rows that
 * break a rule, such as an id missing from a parent table, a type mismatch, a dangling reference
 * or duplicate link rows. RemedyInsertTypes builds an insert that adds a row. Nothing here runs
 * the queries, and TouchDataValidator is empty.
 */
namespace Eco.Internal.Units
{
	public sealed class BoldDbDataValidator
	{
		/// <summary>
		/// {0} is the own table and {1} is the parent table. The query returns own rows whose
		/// BOLD_ID has no row in the parent.
		/// </summary>
		internal static readonly string ExistenceInParentTest = "SELECT OWN.BOLD_ID, OWN.BOLD_TYPE \r\nFROM {0} OWN \r\nWHERE NOT EXISTS(\r\n  SELECT PARENT.BOLD_ID \r\n  FROM {1} PARENT \r\n  WHERE PARENT.BOLD_ID = OWN.BOLD_ID)";
		/// <summary>
		/// Uses Delphi-style %s placeholders, not the {n} composite placeholders used by
		/// ExistenceInParentTest.
		/// </summary>
		internal static readonly string ExistenceInChildTest = "SELECT PARENT.BOLD_ID, PARENT.BOLD_TYPE \r\nFROM %s PARENT\r\nWHERE PARENT.BOLD_TYPE IN (%s) AND\r\n      NOT EXISTS(\r\n          SELECT BOLD_ID\r\n          FROM %s OWN \r\n          WHERE OWN.BOLD_ID = PARENT.BOLD_ID)";
		internal static readonly string TypeTest = "SELECT PARENT.BOLD_ID, PARENT.BOLD_TYPE, OWN.BOLD_TYPE\r\nFROM {0} PARENT, {1} OWN\r\nWHERE (PARENT.BOLD_ID = OWN.BOLD_ID) AND\r\n      (PARENT.BOLD_TYPE <> OWN.BOLD_TYPE)";
		/// <summary>
		/// %0:s reuses the first argument, the reference column. A value of -1 counts as no
		/// reference, so only references that are set but have no target row are returned.
		/// </summary>
		internal static readonly string RelationTest = "SELECT OWN.%s, OWN.BOLD_ID\r\nFROM %s OWN\r\nWHERE OWN.%0:s <> -1 AND NOT EXISTS (\r\n  SELECT RELATED.BOLD_ID\r\n  FROM %2:s RELATED\r\n  WHERE RELATED.BOLD_ID = OWN.%0:s)";
		internal static readonly string LinkObjectDupesTest = "SELECT LINKTABLE.BOLD_ID, LINKTABLE.%s, LINKTABLE.%s, COUNT(*)\r\nFROM %s LINKTABLE\r\nGROUP BY LINKTABLE.%0:s, LINKTABLE.%1:s\r\nHAVING COUNT(*) >= 2\r\nORDER BY %0:s, %1:s";
		internal static readonly string LinkObjectTest = "SELECT BOLD_ID\r\nFROM %s\r\nWHERE %s = -1 or %s = -1";
		internal static readonly string LinkObjectTest2 = "SELECT LT.BOLD_ID\r\nFROM %s LT\r\nWHERE NOT EXISTS (SELECT T.BOLD_ID FROM %s T WHERE LT.%s = T.BOLD_ID)";
		internal static readonly string StrayObjectsTest = "SELECT BOLD_ID, BOLD_TYPE \r\nFROM %s\r\nWHERE NOT BOLD_TYPE IN (%s)";
		internal static readonly string SingleSingleEmbeddInconsistencyTest = "SELECT T1.BOLD_ID, T1.BOLD_TYPE \r\nFROM %s T1, %s T2 \r\nWHERE (T1.%s = T2.BOLD_ID) and (T2.%s <> T1.BOLD_ID)";
		internal static readonly string RemedyInsertTypes = "INSERT INTO {0} (BOLD_ID, BOLD_TYPE{1}) VALUES ({2}, {3}{4})";

		public static void TouchDataValidator ()
		{
		}
	}
}
