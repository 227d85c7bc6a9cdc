/*
 * Writes byte arrays as long variable-binary parameters, with null sent as DBNull. Both methods
 * hide the base versions with new. Because the class restates ISingleColumnAttributemapping, calls
 * made through that interface reach these versions. Calls made through a base-class reference
 * still reach the base ones.
 */
using System;
using System.Data;

using Elrevia.Data.DataStore;

using Eco.Persistence;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Blackfish
{
	
	/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.ByteArrayAsVarBinary.xml" path="class/*"/>
	public sealed class ByteArrayAsVarBinary : GenericByteArrayAsVarBinary, ISingleColumnAttributemapping 
	{
		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.ByteArrayAsVarBinary.xml" path="class/method[@name='ValueType']/*"/>
		public new Type ValueType()
		{
			return typeof(byte[]);
		}
				
		/// <include file="XmlDocumentationFiles/Eco.Persistence.Blackfish.ByteArrayAsVarBinary.xml" path="class/method[@name='ValueToParameter']/*"/>
		public new void ValueToParameter(object value, IDataParameter parameter)
		{
			((DataStoreParameter) parameter).JDSType = JDSType.LongVarBinary;
			// The cast above throws InvalidCastException for any parameter that is not a
			// DataStoreParameter. It runs before this check, so a null value is also typed
			// LongVarBinary.
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}
	}
}
