// Stands in for the ADO.NET provider `NexusDB.ADOProvider`; no registry serves it, so its statements go to MariaDB/MySQL through MySqlConnector.
using System.Data.Common;
using Elrevia.Data.Common;

namespace NexusDB.ADOProvider
{
	/// <summary>The provider's column types that parameters can name (values as the provider numbers them).</summary>
	public enum NxDataTypes
	{
	}

	public class NxConnection : ServedDbConnection
	{
		public NxConnection()
		{
		}

		public NxConnection(string connectionString) : base(connectionString)
		{
		}

		protected override DbCommand CreateDbCommand()
		{
			NxCommand command = new NxCommand();
			command.Connection = this;
			return command;
		}
	}

	public class NxCommand : ServedDbCommand
	{
		protected override DbParameter CreateDbParameter()
		{
			return new NxParameter();
		}
	}

	/// <summary>A parameter; NXType names the provider's column type (the served provider goes by DbType).</summary>
	public class NxParameter : BdpParameter
	{
		public NxDataTypes NXType { get; set; }
	}
}
