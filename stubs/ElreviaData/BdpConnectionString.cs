// Stands in for the Elrevia Data Provider's (BDP) connection string parser (Elrevia.Data.Common.BdpConnectionString).
using System;
using System.Data.Common;
using MySqlConnector;

namespace Elrevia.Data.Common
{
	/// <summary>
	/// A provider connection string: "provider=...;hostname=...;database=...;username=...;password=..."
	/// (the provider's own keys) or the served MariaDB provider's keys (Server, Port, User ID, ...).
	/// </summary>
	public class BdpConnectionString
	{
		private readonly DbConnectionStringBuilder m_Values = new DbConnectionStringBuilder();

		public BdpConnectionString(string name, string connectionString)
		{
			m_Values.ConnectionString = connectionString ?? string.Empty;
		}

		private string Value(string key)
		{
			object value;
			return m_Values.TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
		}

		/// <summary>The provider the string names (e.g. "MySQL"); empty when it names none.</summary>
		public string Provider
		{
			get { return Value("provider"); }
		}

		/// <summary>
		/// The connection string for the served provider: the provider's own keys are translated, keys
		/// that only select the provider's client libraries are dropped, other keys pass on as they are.
		/// </summary>
		public string ToServedConnectionString()
		{
			MySqlConnectionStringBuilder served = new MySqlConnectionStringBuilder();
			// Like the provider, a command runs in the connection's transaction whether or not it names it.
			served.IgnoreCommandTransaction = true;
			foreach (string key in m_Values.Keys)
			{
				string value = Value(key);
				switch (key.ToLowerInvariant())
				{
					case "provider":
					case "assembly":
					case "vendorclient":
					case "providertype":
					case "transaction isolation":
					case "blobsize":
					case "logintimeout":
					case "quoteobjects":
						break;
					case "hostname":
						string host = value;
						int colon = host.LastIndexOf(':');
						if (colon > 0)
						{
							served.Port = uint.Parse(host.Substring(colon + 1));
							host = host.Substring(0, colon);
						}
						served.Server = host;
						break;
					case "username":
						served.UserID = value;
						break;
					default:
						served[key] = value;
						break;
				}
			}
			return served.ConnectionString;
		}
	}
}
