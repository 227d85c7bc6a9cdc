using System;
using Elrevia.Data.Common;
using System.Data;
using Eco.Persistence.Default;

namespace Eco.Persistence.SqlServer.Bdp
{
	/// <summary>
	/// Maps a Byte attribute to a TINYINT column, with the value passed to the provider as Int16.
	/// </summary>
	public sealed class ByteAsTinyInt: AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{	
		/// <summary>
		/// Gets the underlying type for the attribute
		/// </summary>
		/// <returns>System.Byte</returns>
		public System.Type ValueType()
			{ return typeof(Byte); }

		/// <summary>
		/// Gets the name of the column type.
		/// </summary>
		/// <returns>TinyInt</returns>
		public string ColumnType(int length)
			{ return "TINYINT"; }
		
		/// <summary>
		/// Puts the attribute value a IDataParameter for database calls. 
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="parameter">The parameter.</param>
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			// Only a Byte or null is accepted, even though the parameter type is Int16.
			EnsureType(value,typeof(Byte));

			// The parameter is declared as Int16 and the Byte value is widened to Int16.
			parameter.DbType=DbType.Int16;
			if (value == null)
				parameter.Value=DBNull.Value;
			else
				parameter.Value=(Int16)(Byte)value;
		}
		
		/// <summary>
		/// Converts a string value into an IDataParameter for database calls. 
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="parameter">The parameter.</param>
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// The text is parsed to a byte first, and parse failures come from MappingUtils.
			ValueToParameter(MappingUtils.ConvertStringToByte( value),parameter);
		}
		

		/// <summary>
		/// Replaces null the the correct default value.
		/// </summary>
		/// <param name="columnValue">The column value.</param>
		/// <returns>System.Byte</returns>
		public override object ColumnToValue(object columnValue)
		{
			// The column arrives as Int16, so it is unboxed as Int16 before narrowing. Unboxing
			// straight to Byte would throw.
			EnsureType(columnValue,typeof(System.Int16));

			// DBNull becomes null. Otherwise the Int16 is cast to Byte, for example 200 stays 200.
			if (DBNull.Value.Equals(columnValue))
				return null;
			else
				return (Byte)(Int16)columnValue;
		}
	}
}
