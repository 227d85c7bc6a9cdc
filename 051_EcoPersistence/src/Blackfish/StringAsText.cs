/*
 * Maps string attributes to a VARCHAR column declared without a length. Values pass through
 * unchanged in both directions, with null written as DBNull and DBNull read back as null.
 * StringToParameter simply delegates to ValueToParameter.
 */
using System;
using System.Data;

using Eco.Persistence;
using Eco.Persistence.Default;

namespace Eco.Persistence.Blackfish
{
	
	/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.StringAsText.xml" path="class/*"/>
	public sealed class StringAsText : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping
	{
		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.StringAsText.xml" path="class/method[@name='ValueType']/*"/>
		public Type ValueType()
		{
			return typeof(string);
		}				

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.StringAsText.xml" path="class/method[@name='ColumnType']/*"/>
		public string ColumnType(int length)
		{
			// The length argument is ignored, so no size is declared for the column.
			return "VARCHAR";
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.StringAsText.xml" path="class/method[@name='ValueToParameter']/*"/>
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			// Checked before anything else, so a missing parameter fails with an
			// ArgumentNullException naming "parameter".
			if (parameter == null)
				throw new ArgumentNullException("parameter");
			EnsureType(value, typeof(string));
			parameter.DbType = DbType.String;
			// Only null becomes DBNull; an empty string is stored as an empty string.
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.StringAsText.xml" path="class/method[@name='StringToParameter']/*"/>
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// The input is already a string, so no conversion step is needed.
			ValueToParameter(value, parameter);
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.StringAsText.xml" path="class/method[@name='ColumnToValue']/*"/>
		public override object ColumnToValue(object columnValue)
		{
			EnsureType(columnValue, typeof(string));
			// DBNull maps back to null; any other value is returned as the same object.
			if (DBNull.Value.Equals(columnValue))
				return null;
			else
				return columnValue;
		}		
	}
}
