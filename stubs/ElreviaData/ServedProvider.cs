// Common part of the stand-ins for the database providers that no registry serves (`Elrevia.Data`, `Elrevia.Data.DataStore`, `NexusDB.ADOProvider`): their statements go to MySqlConnector (MariaDB/MySQL).
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using MySqlConnector;

namespace Elrevia.Data.Common
{
	/// <summary>
	/// A provider's connection whose work a MySqlConnection does. The connection string is the
	/// provider's own (translated by BdpConnectionString) or the served provider's.
	/// </summary>
	public abstract class ServedDbConnection : DbConnection, ICloneable
	{
		private string m_ConnectionString = string.Empty;
		private MySqlConnection m_Connection;

		protected ServedDbConnection()
		{
		}

		protected ServedDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		internal MySqlConnection ServedConnection
		{
			get
			{
				if (m_Connection == null)
					m_Connection = new MySqlConnection(new BdpConnectionString(string.Empty, m_ConnectionString).ToServedConnectionString());
				return m_Connection;
			}
		}

		public override string ConnectionString
		{
			get { return m_ConnectionString; }
			set
			{
				if (State != ConnectionState.Closed)
					throw new InvalidOperationException("The connection string cannot change while the connection is open.");
				m_ConnectionString = value ?? string.Empty;
				if (m_Connection != null)
				{
					m_Connection.Dispose();
					m_Connection = null;
				}
			}
		}

		public override string Database
		{
			get { return ServedConnection.Database; }
		}

		public override string DataSource
		{
			get { return ServedConnection.DataSource; }
		}

		public override string ServerVersion
		{
			get { return ServedConnection.ServerVersion; }
		}

		public override ConnectionState State
		{
			get { return m_Connection == null ? ConnectionState.Closed : m_Connection.State; }
		}

		public override void Open()
		{
			if (State != ConnectionState.Open)
				ServedConnection.Open();
		}

		public override void Close()
		{
			if (m_Connection != null)
				m_Connection.Close();
		}

		public override void ChangeDatabase(string databaseName)
		{
			ServedConnection.ChangeDatabase(databaseName);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return ServedConnection.BeginTransaction(isolationLevel);
		}

		/// <summary>The served provider's schema collections (Tables, Columns, Indexes, IndexColumns, ...).</summary>
		public override DataTable GetSchema()
		{
			Open();
			return ServedConnection.GetSchema();
		}

		public override DataTable GetSchema(string collectionName)
		{
			Open();
			return ServedConnection.GetSchema(collectionName);
		}

		public override DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			Open();
			return ServedConnection.GetSchema(collectionName, restrictionValues);
		}

		/// <summary>A new, closed connection of the same type and connection string.</summary>
		public object Clone()
		{
			ServedDbConnection clone = (ServedDbConnection)Activator.CreateInstance(GetType());
			clone.ConnectionString = m_ConnectionString;
			return clone;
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

	/// <summary>
	/// A provider's command run as a MySqlCommand. Parameters are positional ("?" in the text, bound in
	/// the order of the collection) or named ("@name" or ":name").
	/// </summary>
	public abstract class ServedDbCommand : DbCommand
	{
		private readonly ServedParameterCollection m_Parameters = new ServedParameterCollection();
		private ServedDbConnection m_Connection;
		private DbTransaction m_Transaction;
		private MySqlDataReader m_Reader;

		protected ServedDbCommand()
		{
			CommandText = string.Empty;
			CommandType = CommandType.Text;
			CommandTimeout = 30;
			UpdatedRowSource = UpdateRowSource.None;
		}

		public override string CommandText { get; set; }

		public override int CommandTimeout { get; set; }

		public override CommandType CommandType { get; set; }

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		protected override DbConnection DbConnection
		{
			get { return m_Connection; }
			set { m_Connection = (ServedDbConnection)value; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return m_Transaction; }
			set { m_Transaction = value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return m_Parameters; }
		}

		/// <summary>A new parameter of the provider's type.</summary>
		protected abstract override DbParameter CreateDbParameter();

		private MySqlCommand MakeServedCommand()
		{
			if (m_Connection == null)
				throw new InvalidOperationException("The command has no connection.");
			CloseReader();
			MySqlCommand command = m_Connection.ServedConnection.CreateCommand();
			command.CommandType = CommandType;
			command.CommandTimeout = CommandTimeout;
			command.Transaction = m_Transaction as MySqlTransaction;
			ServedCommandText.Fill(command, CommandText, CommandType, m_Parameters);
			return command;
		}

		public override int ExecuteNonQuery()
		{
			using (MySqlCommand command = MakeServedCommand())
				return command.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			using (MySqlCommand command = MakeServedCommand())
				return command.ExecuteScalar();
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			m_Reader = MakeServedCommand().ExecuteReader(behavior);
			return m_Reader;
		}

		public override void Prepare()
		{
		}

		public override void Cancel()
		{
		}

		private void CloseReader()
		{
			if (m_Reader != null)
			{
				if (!m_Reader.IsClosed)
					m_Reader.Close();
				m_Reader = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				CloseReader();
			base.Dispose(disposing);
		}
	}

	/// <summary>The parameters of a served command, found by name (with or without a leading marker) or position.</summary>
	public class ServedParameterCollection : DbParameterCollection
	{
		private readonly System.Collections.Generic.List<DbParameter> m_Items = new System.Collections.Generic.List<DbParameter>();

		private static DbParameter Cast(object value)
		{
			DbParameter parameter = value as DbParameter;
			if (parameter == null)
				throw new InvalidCastException("Only DbParameter objects can be added.");
			return parameter;
		}

		internal static string Bare(string name)
		{
			return name != null && name.Length > 0 && (name[0] == '@' || name[0] == ':' || name[0] == '?') ? name.Substring(1) : name;
		}

		public override int Count { get { return m_Items.Count; } }
		public override object SyncRoot { get { return ((System.Collections.ICollection)m_Items).SyncRoot; } }
		public override int Add(object value) { m_Items.Add(Cast(value)); return m_Items.Count - 1; }
		public override void AddRange(Array values) { foreach (object value in values) Add(value); }
		public override void Clear() { m_Items.Clear(); }
		public override bool Contains(object value) { return m_Items.Contains(value as DbParameter); }
		public override bool Contains(string value) { return IndexOf(value) != -1; }
		public override void CopyTo(Array array, int index) { ((System.Collections.ICollection)m_Items).CopyTo(array, index); }
		public override System.Collections.IEnumerator GetEnumerator() { return m_Items.GetEnumerator(); }
		protected override DbParameter GetParameter(int index) { return m_Items[index]; }

		protected override DbParameter GetParameter(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index == -1)
				throw new IndexOutOfRangeException(parameterName);
			return m_Items[index];
		}

		public override int IndexOf(object value) { return m_Items.IndexOf(value as DbParameter); }

		public override int IndexOf(string parameterName)
		{
			string bare = Bare(parameterName);
			for (int i = 0; i < m_Items.Count; i++)
				if (string.Equals(Bare(m_Items[i].ParameterName), bare, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		public override void Insert(int index, object value) { m_Items.Insert(index, Cast(value)); }
		public override void Remove(object value) { m_Items.Remove(value as DbParameter); }
		public override void RemoveAt(int index) { m_Items.RemoveAt(index); }

		public override void RemoveAt(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index != -1)
				m_Items.RemoveAt(index);
		}

		protected override void SetParameter(int index, DbParameter value) { m_Items[index] = Cast(value); }

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			int index = IndexOf(parameterName);
			if (index == -1)
				throw new IndexOutOfRangeException(parameterName);
			m_Items[index] = Cast(value);
		}
	}

	/// <summary>Puts a provider command's text and parameters into a MySqlCommand.</summary>
	internal static class ServedCommandText
	{
		/// <summary>
		/// Each "?" outside quotes becomes "@bdpN", bound to the N-th parameter; a text without them
		/// binds the parameters by name.
		/// </summary>
		public static void Fill(MySqlCommand command, string commandText, CommandType commandType, System.Collections.IEnumerable parameters)
		{
			StringBuilder text = new StringBuilder();
			int position = 0;
			char quote = '\0';
			foreach (char c in commandText ?? string.Empty)
			{
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
					text.Append(c);
				}
				else if (c == '\'' || c == '"' || c == '`')
				{
					quote = c;
					text.Append(c);
				}
				else if (c == '?' && commandType == CommandType.Text)
				{
					text.Append("@bdp").Append(position);
					position++;
				}
				else
					text.Append(c);
			}
			command.CommandText = text.ToString();
			int i = 0;
			foreach (IDataParameter parameter in parameters)
			{
				string name;
				if (position > 0)
				{
					if (i >= position)
						break;
					name = "@bdp" + i;
				}
				else
					name = "@" + ServedParameterCollection.Bare(parameter.ParameterName ?? string.Empty);
				i++;
				MySqlParameter served = new MySqlParameter();
				served.ParameterName = name;
				BdpParameter bdpParameter = parameter as BdpParameter;
				if (bdpParameter == null || bdpParameter.DbTypeSet)
					served.DbType = parameter.DbType;
				served.Direction = parameter.Direction;
				served.Value = parameter.Value ?? DBNull.Value;
				IDbDataParameter sized = parameter as IDbDataParameter;
				if (sized != null && sized.Size > 0)
					served.Size = sized.Size;
				command.Parameters.Add(served);
			}
		}
	}
}
