// Stands in for the Elrevia Data Provider's (BDP) command (Elrevia.Data.Provider.BdpCommand); the work goes to MySqlConnector.
using System;
using System.ComponentModel;
using System.Data;
using Elrevia.Data.Common;
using MySqlConnector;

namespace Elrevia.Data.Provider
{
	/// <summary>
	/// A command of the provider. Parameters are positional ("?" in the text, bound in the order of the
	/// collection) or named ("@name"); the command runs as a MySqlCommand.
	/// </summary>
	public class BdpCommand : Component, IDbCommand
	{
		private readonly BdpParameterCollection m_Parameters = new BdpParameterCollection();
		private BdpConnection m_Connection;
		private IDbTransaction m_Transaction;
		private MySqlDataReader m_Reader;

		public BdpCommand()
		{
			CommandText = string.Empty;
			CommandType = CommandType.Text;
			CommandTimeout = 30;
			UpdatedRowSource = UpdateRowSource.None;
		}

		public BdpCommand(string commandText, BdpConnection connection) : this()
		{
			CommandText = commandText;
			Connection = connection;
		}

		public string CommandText { get; set; }

		public int CommandTimeout { get; set; }

		public CommandType CommandType { get; set; }

		/// <summary>The number of parameters the provider binds (set by callers before running).</summary>
		public short ParameterCount { get; set; }

		public UpdateRowSource UpdatedRowSource { get; set; }

		public BdpConnection Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}

		IDbConnection IDbCommand.Connection
		{
			get { return m_Connection; }
			set { m_Connection = (BdpConnection)value; }
		}

		public IDbTransaction Transaction
		{
			get { return m_Transaction; }
			set { m_Transaction = value; }
		}

		public BdpParameterCollection Parameters
		{
			get { return m_Parameters; }
		}

		IDataParameterCollection IDbCommand.Parameters
		{
			get { return m_Parameters; }
		}

		public IDbDataParameter CreateParameter()
		{
			return new BdpParameter();
		}

		/// <summary>
		/// The served command: each "?" outside quotes becomes "@bdpN" bound to the N-th parameter;
		/// a text without them binds the parameters by name.
		/// </summary>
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

		public int ExecuteNonQuery()
		{
			using (MySqlCommand command = MakeServedCommand())
				return command.ExecuteNonQuery();
		}

		public IDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public IDataReader ExecuteReader(CommandBehavior behavior)
		{
			MySqlCommand command = MakeServedCommand();
			m_Reader = command.ExecuteReader(behavior);
			return m_Reader;
		}

		public object ExecuteScalar()
		{
			using (MySqlCommand command = MakeServedCommand())
				return command.ExecuteScalar();
		}

		public void Prepare()
		{
		}

		public void Cancel()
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

		/// <summary>Ends the reading of the last reader the command returned.</summary>
		public void Close()
		{
			CloseReader();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				CloseReader();
			base.Dispose(disposing);
		}
	}
}
