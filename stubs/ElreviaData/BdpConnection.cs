// Stands in for the Elrevia Data Provider's (BDP) connection (Elrevia.Data.Provider.BdpConnection); the work goes to MySqlConnector (MariaDB/MySQL).
using System;
using System.ComponentModel;
using System.Data;
using Elrevia.Data.Common;
using Elrevia.Data.Schema;
using MySqlConnector;

namespace Elrevia.Data.Provider
{
	/// <summary>
	/// A connection of the provider. The connection string is the provider's own
	/// ("provider=MySQL;hostname=...;database=...;username=...;password=...") or the served provider's;
	/// every statement runs on a MySqlConnection.
	/// </summary>
	public class BdpConnection : Component, IDbConnection, ICloneable
	{
		private string m_ConnectionString = string.Empty;
		private MySqlConnection m_Connection;

		public BdpConnection()
		{
		}

		public BdpConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>The served provider's connection (made on first use).</summary>
		internal MySqlConnection ServedConnection
		{
			get
			{
				if (m_Connection == null)
					m_Connection = new MySqlConnection(new BdpConnectionString(string.Empty, m_ConnectionString).ToServedConnectionString());
				return m_Connection;
			}
		}

		[DefaultValue("")]
		public string ConnectionString
		{
			get { return m_ConnectionString; }
			set
			{
				if (m_Connection != null && m_Connection.State != ConnectionState.Closed)
					throw new InvalidOperationException("The connection string cannot change while the connection is open.");
				m_ConnectionString = value ?? string.Empty;
				if (m_Connection != null)
				{
					m_Connection.Dispose();
					m_Connection = null;
				}
			}
		}

		public int ConnectionTimeout
		{
			get { return ServedConnection.ConnectionTimeout; }
		}

		public string Database
		{
			get { return ServedConnection.Database; }
		}

		public ConnectionState State
		{
			get { return m_Connection == null ? ConnectionState.Closed : m_Connection.State; }
		}

		/// <summary>
		/// Opens the served connection. For the SQL Server engine (provider=MSSQL) the served database
		/// runs in its MSSQL mode, which takes that engine's [bracket] quoting.
		/// </summary>
		public void Open()
		{
			if (State != ConnectionState.Open)
			{
				ServedConnection.Open();
				if (string.Equals(new BdpConnectionString(string.Empty, m_ConnectionString).Provider, "MSSQL", StringComparison.OrdinalIgnoreCase))
					using (MySqlCommand mode = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',MSSQL')", m_Connection))
						mode.ExecuteNonQuery();
			}
		}

		public void Close()
		{
			if (m_Connection != null)
				m_Connection.Close();
		}

		public IDbTransaction BeginTransaction()
		{
			return ServedConnection.BeginTransaction();
		}

		public IDbTransaction BeginTransaction(IsolationLevel il)
		{
			return ServedConnection.BeginTransaction(il);
		}

		public void ChangeDatabase(string databaseName)
		{
			ServedConnection.ChangeDatabase(databaseName);
		}

		IDbCommand IDbConnection.CreateCommand()
		{
			return CreateCommand();
		}

		public BdpCommand CreateCommand()
		{
			BdpCommand command = new BdpCommand();
			command.Connection = this;
			return command;
		}

		/// <summary>What the database tells of its tables and indices.</summary>
		public ISQLMetaData GetMetaData()
		{
			return new MySqlMetaData(this);
		}

		/// <summary>A new, closed connection with the same connection string.</summary>
		public object Clone()
		{
			return new BdpConnection(m_ConnectionString);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Connection != null)
			{
				m_Connection.Dispose();
				m_Connection = null;
			}
			base.Dispose(disposing);
		}
	}
}
