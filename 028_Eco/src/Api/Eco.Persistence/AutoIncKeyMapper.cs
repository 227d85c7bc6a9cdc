using System;
using System.Globalization;
using Eco.Persistence.Connection;

namespace Eco.Persistence
{
	/// <summary>
	/// A key of one column that the database numbers when the row is written (an auto-increment
	/// or identity column); the id of a new object is read back after its row is inserted.
	/// </summary>
	public class AutoIncKeyMapper : AttributeKeyMapper, IAutoIncIdMapper
	{
		public override IdAllocationMode GetIdAllocationMode()
		{
			return IdAllocationMode.amPreAllocated;
		}

		/// <summary>Lets the key column's mapping make the column number itself, where its type alone does not.</summary>
		public virtual void InitializeAutoIncField(string tableName, string columnName, IDatabase database)
		{
			IAutoIncAttributemapping mapping = MappingOf(0) as IAutoIncAttributemapping;
			if (mapping != null)
				mapping.MakeColumnAutoInc(tableName, columnName, database);
		}

		/// <summary>
		/// The highest key of the table, read in the transaction that has just inserted the row
		/// (tableName and columnName come quoted).
		/// </summary>
		public virtual string GetAutoIncValueRetrievalQuery(string tableName, string columnName)
		{
			return string.Format(CultureInfo.InvariantCulture, "SELECT MAX({1}) FROM {0}", tableName, columnName);
		}
	}
}
