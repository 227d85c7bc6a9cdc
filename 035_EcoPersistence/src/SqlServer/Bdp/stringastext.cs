using System;
using System.Data;
using Elrevia.Data.Common;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;

namespace Eco.Persistence.SqlServer.Bdp
{
	///<summary>
	/// Attribute to an TEXT database column.
	///</summary>
	public sealed class StringAsText: AbstractSingleColumnAttribute, ISingleColumnAttributemapping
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
		/// <returns>Text</returns>
		public string ColumnType(int length)
			{ return "TEXT"; }

		/// <summary>
		/// The modeled default is returned as is, with no quoting or conversion for TEXT.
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
			// Only strings or null are accepted here.
			EnsureType(value,typeof(System.String));

			// The string is sent as a char array rather than a string, and the read side expects a
			// char array in return. Null becomes DBNull.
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
			// String input needs no parsing, so it takes the same path as a typed value.
			ValueToParameter(value,parameter);
		}
		
		/// <summary>
		/// Replaces null the the correct default value.
		/// </summary>
		/// <param name="columnValue">The column value.</param>
		/// <returns>System.String</returns>
		public override object ColumnToValue(object columnValue)
		{
			// Reads must yield a char array or DBNull, matching the char array that
			// ValueToParameter writes.
			EnsureType(columnValue,typeof(System.Char[]));

			// DBNull maps to null. Otherwise a new string is built from the chars, so an empty
			// array gives an empty string.
			if (DBNull.Value.Equals(columnValue))
				return null;
			else
				// Needed for Sql Server databases (Bug in SqlClient)
				return new string((char[])columnValue);
		}
	}
}
