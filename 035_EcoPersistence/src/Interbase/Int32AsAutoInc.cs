using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Interbase
{
	/// <summary>
	/// An int in an INTEGER column that a generator and a trigger number.
	/// </summary>
	public sealed class Int32AsAutoInc : AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping, IAutoIncAttributemapping
	{
		public string ColumnType(int length)
		{
			return "INTEGER";
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(Int32));
			parameter.DbType = DbType.Int32;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToInt32(value), parameter);
		}

		/// <summary>
		/// A generator named after the table, and a trigger that takes the next value from it
		/// for each row inserted without one.
		/// </summary>
		public void MakeColumnAutoInc(string tableName, string columnName, IDatabase database)
		{
			string generatorName = "GEN_" + tableName;
			IExecQuery query = database.GetExecQuery();
			try
			{
				query.AssignSqlText(string.Format(CultureInfo.InvariantCulture, "CREATE GENERATOR {0}", generatorName));
				query.ExecSql();
				query.AssignSqlText(string.Format(CultureInfo.InvariantCulture,
					"CREATE TRIGGER TRG_{0} FOR {0} ACTIVE BEFORE INSERT POSITION 0 AS BEGIN IF (NEW.{1} IS NULL) THEN NEW.{1} = GEN_ID({2}, 1); END",
					tableName, columnName, generatorName));
				query.ExecSql();
			}
			finally
			{
				database.ReleaseExecQuery(query);
			}
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return Convert.ToInt32(columnValue, CultureInfo.InvariantCulture);
		}
	}
}
