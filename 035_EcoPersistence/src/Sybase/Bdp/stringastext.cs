using Elrevia.Data.Common;
using System;
using System.Data;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;

namespace Eco.Persistence.Sybase.Bdp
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
		/// The modeled default is passed through unchanged.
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
			// Only a string or null is accepted.
			EnsureType(value,typeof(System.String));

			// The value is sent as a string. The read side still expects a char array.
			if (value == null)
				parameter.Value=DBNull.Value;
			else
				parameter.Value=value;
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
			// String input needs no conversion and reuses the typed path.
			ValueToParameter(value,parameter);
		}
		
		/// <summary>
		/// Replaces null the the correct default value.
		/// </summary>
		/// <param name="columnValue">The column value.</param>
		/// <returns>System.String</returns>
		public override object ColumnToValue(object columnValue)
		{
			// Reads must yield a char array or DBNull.
			EnsureType(columnValue,typeof(System.Char[]));

			// DBNull becomes null. Otherwise a string is built from the chars.
			if (DBNull.Value.Equals(columnValue))
				return null;
			else
				return new string((char[])columnValue);
		}
	}
}
