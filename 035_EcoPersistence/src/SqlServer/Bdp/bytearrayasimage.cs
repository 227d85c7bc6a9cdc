using System;
using System.Data;
using Elrevia.Data.Common;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;

namespace Eco.Persistence.SqlServer.Bdp
{
	///<summary>
	/// Attribute to an IMAGE database column.
	///</summary>
	public sealed class ByteArrayAsImage: AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{	
		/// <summary>
		/// Gets the underlying type for the attribute
		/// </summary>
		/// <returns>System.Byte[]</returns>
		public System.Type ValueType()
			{ return typeof(System.Byte[]); }

		/// <summary>
		/// Gets the name of the column type.
		/// </summary>
		/// <returns>Image</returns>
		public string ColumnType(int length)
			{ return "IMAGE"; }

		/// <summary>
		/// The modeled default is passed through unchanged as the column default; the server
		/// configuration is not consulted.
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
			// The DbType and both BdpParameter fields are set on every call, so a reused parameter
			// always leaves here typed as a binary blob. The cast throws if the parameter is not a
			// BdpParameter.
			parameter.DbType=DbType.Binary;
			((BdpParameter)parameter).BdpType=BdpType.Blob;
			((BdpParameter)parameter).BdpSubType = BdpType.stHBinary;
			// A null value is sent as DBNull so the column is written as SQL NULL.
			if (value == null)
				parameter.Value=DBNull.Value;
			else
				parameter.Value=value;
		}
		
		/// <summary>
		/// Converts a string value into an IDataParameter for database calls. 
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="parameter">The parameter.</param>
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// Image data has no string form, so string input is always rejected.
			throw new System.InvalidOperationException(PersistenceStringRes.sCannotConvertImageToString);
		}
		
		/// <summary>
		/// Replaces null the the correct default value.
		/// </summary>
		/// <param name="columnValue">The column value.</param>
		/// <returns>System.Byte[]</returns>
		public override object ColumnToValue(object columnValue)
		{
			// A database NULL comes back as null rather than DBNull.
			EnsureType(columnValue,typeof(System.Byte[]));
			if (DBNull.Value.Equals(columnValue))
				return null;
			else
				return columnValue;
		}

		///<summary>
		/// Equality test utility for abstract attributes
		///</summary>
		public override bool IsEqual(object value, object columnValue)
		{
			// The column value is normalized before comparing, so DBNull and null count as the
			// same empty value.
			return MappingUtils.ByteArraysAreEqual(value,ColumnToValue(columnValue));
		}
	}
}
