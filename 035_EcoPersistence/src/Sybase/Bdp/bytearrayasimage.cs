using System;
using System.Data;
using Elrevia.Data.Common;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;

namespace Eco.Persistence.Sybase.Bdp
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
		/// The modeled default is returned unchanged.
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
			// Only a byte array or null is accepted. This check runs before any parameter field is
			// touched.
			EnsureType(value,typeof(System.Byte[]));
			// The parameter is always typed as a binary blob, whatever its previous settings.
			parameter.DbType=DbType.Binary;
			((BdpParameter)parameter).BdpType=BdpType.Blob;
			((BdpParameter)parameter).BdpSubType = BdpType.stHBinary;
			// Null is written as DBNull, so the column is set to SQL NULL.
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
			// Binary image data cannot be built from text, so this always throws.
			throw new System.InvalidOperationException(PersistenceStringRes.sCannotConvertImageToString);
		}
		
		/// <summary>
		/// Replaces null the the correct default value.
		/// </summary>
		/// <param name="columnValue">The column value.</param>
		/// <returns>System.Byte[]</returns>
		public override object ColumnToValue(object columnValue)
		{
			// A read must produce a byte array or DBNull.
			EnsureType(columnValue,typeof(System.Byte[]));
			// DBNull becomes null. Otherwise the array is returned as is.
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
			// The column value goes through ColumnToValue first, so DBNull compares as null.
			return MappingUtils.ByteArraysAreEqual(value,ColumnToValue(columnValue));
		}
	}
}
