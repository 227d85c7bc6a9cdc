/*
 * Stores a single char attribute in a one-character VARCHAR column. On write, the char becomes a
 * one-character string, and string input is first converted to a char, then takes the same path.
 * On read, DBNull becomes null, an empty string becomes a space, and otherwise the first character
 * is returned.
 */
using System;
using System.Data;

using Eco.Persistence;
using Eco.Persistence.Default;

namespace Eco.Persistence.Blackfish
{
	
	/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.CharAsVarChar1.xml" path="class/*"/>
	public sealed class CharAsVarChar1 : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping
	{
		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.CharAsVarChar1.xml" path="class/method[@name='ValueType']/*"/>
		public Type ValueType()
		{
			return typeof(char);
		}				

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.CharAsVarChar1.xml" path="class/method[@name='ColumnType']/*"/>
		public string ColumnType(int length)
		{
			// The length argument is ignored; the column is always one character wide.
			return "VARCHAR(1)";
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.CharAsVarChar1.xml" path="class/method[@name='ValueToParameter']/*"/>
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(char));
			parameter.DbType = DbType.String;
			// For example, 'A' is sent as the string "A", and null is sent as DBNull.
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = new string((char) value, 1);
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.CharAsVarChar1.xml" path="class/method[@name='StringToParameter']/*"/>
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// Reusing ValueToParameter gives string input the same DbType and null handling as
			// char input.
			ValueToParameter(MappingUtils.ConvertStringToChar(value), parameter);
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.CharAsVarChar1.xml" path="class/method[@name='ColumnToValue']/*"/>
		public override object ColumnToValue(object columnValue)
		{
			EnsureType(columnValue, typeof(string));
			// DBNull is tested first because the string cast below would throw on it.
			if (DBNull.Value.Equals(columnValue))
				return null;
			else if (((string) columnValue).Length == 0)
				return ' ';
			else
			{
				// Extra characters are dropped: "XY" reads back as 'X'.
				char c;
				c = ((string) columnValue)[0];
				return c;
			}
		}		
	}
}
