// Stands in for the local ADO.NET provider `Elrevia.Data.DataStore`; no registry serves it, so its statements go to MariaDB/MySQL through MySqlConnector.
using System.Data.Common;
using Elrevia.Data.Common;

namespace Elrevia.Data.DataStore
{
	/// <summary>The provider's column types that parameters can name.</summary>
	public enum JDSType
	{
		Unknown = 0,
		LongVarBinary,
	}

	public class DataStoreConnection : ServedDbConnection
	{
		public DataStoreConnection()
		{
		}

		public DataStoreConnection(string connectionString) : base(connectionString)
		{
		}

		protected override DbCommand CreateDbCommand()
		{
			DataStoreCommand command = new DataStoreCommand();
			command.Connection = this;
			return command;
		}
	}

	public class DataStoreCommand : ServedDbCommand
	{
		protected override DbParameter CreateDbParameter()
		{
			return new DataStoreParameter();
		}
	}

	/// <summary>A parameter; JDSType names the provider's column type (the served provider goes by DbType).</summary>
	public class DataStoreParameter : BdpParameter
	{
		public JDSType JDSType { get; set; }
	}
}
