using Elrevia.Data.Common;
using System;
using System.Data;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;

namespace Eco.Persistence.SqlServer.Bdp
{
	///<summary>
	/// Attribute to an NTEXT database column.
	///</summary>
	public sealed class StringAsNText: AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{	
		/// <summary>
		/// Gets the underlying type for the attribute
		/// </summary>
		/// <returns>System.String</returns>
		public System.Type ValueType()
			{ return typeof(String); }
		
		/// <summary>
		/// Gets the name of the column type.
		/// </summary>
		/// <returns>NText</returns>
		public string ColumnType(int length)
		{ return "NTEXT"; }

		/// <summary>
		/// NTEXT defaults pass through unchanged, with no Unicode prefix added.
		/// </summary>
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}

		/// <summary>
		/// Puts the attribute value into an IDataParameter for database calls. Uses the correct subtype for the specific server.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="parameter">The parameter.</param>
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			// Only a string or null may be written to an NTEXT column.
			EnsureType(value,typeof(System.String));

			// The value is sent as a char array, and the parameter is typed with the same memo
			// subtype as TEXT.
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				// Needed for Sql Server databases (Bug in SqlClient)
				parameter.Value = ((string)value).ToCharArray();
			((BdpParameter)parameter).BdpType = BdpType.Blob;
			((BdpParameter)parameter).BdpSubType = BdpType.stHMemo;
		}

		/// <summary>
		/// Converts a string value into an IDataParameter for database calls. 
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="parameter">The parameter.</param>
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// String input is stored as it is given, through the typed path.
			ValueToParameter(value,parameter);
		}
		
		/// <summary>
		/// Replaces null the the correct default value.
		/// </summary>
		/// <param name="columnValue">The column value.</param>
		/// <returns>System.String</returns>
		public override object ColumnToValue(object columnValue)
		{
			// Values read back are expected as char arrays. Any other type is rejected before the
			// cast below.
			EnsureType(columnValue,typeof(System.Char[]));

			// DBNull becomes null, and a char array becomes a new string.
			if (DBNull.Value.Equals(columnValue))
				return null;
			else
				return new string((char[])columnValue);
		}
	}
}
