// Stands in for the remote client `Elrevia.Data.BlackfishSQL.RemoteClient`: a connection to a database server, handed on like the local one to MariaDB/MySQL through MySqlConnector.
using Elrevia.Data.DataStore;

namespace Elrevia.Data.BlackfishSQL.RemoteClient
{
	public class RemoteDataStoreConnection : DataStoreConnection
	{
		public RemoteDataStoreConnection()
		{
		}

		public RemoteDataStoreConnection(string connectionString) : base(connectionString)
		{
		}
	}
}
