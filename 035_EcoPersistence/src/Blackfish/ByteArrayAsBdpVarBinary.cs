/*
 * Adapts byte arrays to BDP parameters typed as binary blobs, and sends null as DBNull; because
 * the class lists the interface again, interface calls reach these new methods instead of the
 * hidden base ones.
 */
using System;
using System.Data;
using Elrevia.Data.Common;
namespace Eco.Persistence.Blackfish
{
	public sealed class ByteArrayAsBdpVarBinary : GenericByteArrayAsVarBinary, ISingleColumnAttributemapping
	{
		public new Type ValueType()
		{
			return typeof(byte[]);
		}
		public new void ValueToParameter(object value, IDataParameter parameter)
		{
			parameter.DbType = System.Data.DbType.Binary;
			((BdpParameter)parameter).BdpType = BdpType.String;
			((BdpParameter)parameter).BdpSubType = BdpType.Blob;
			if (value == null)
			{
				parameter.Value = DBNull.Value;
				return;
			}
			parameter.Value = value;
		}
	}
}
