namespace Eco.Persistence
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.ComponentModel.Design;
	using System.Drawing;
	using Eco.DataRepresentation;
	using Eco.DesignTimeAttributes;
	using Eco.Globalization;
	using Eco.Persistence.Connection;
	using Eco.Services;

	/// <summary>
	///    Component that stores datablock in a relational datastore.
	/// </summary>
	/// <remarks>
	///     This class is a descendant of <a href="Elrevia.Eco.Persistence.PersistenceMapperDb.html">PersistenceMapperDb</a>,
	///     and the documentation for this class includes a more thorough description of the overridden Db methods. 
	/// </remarks>
	[ToolboxBitmap(typeof(PersistenceMapperSqlServer), "Elrevia.Eco.Persistence.PersistenceMapperSqlServer.bmp")]
	[ToolboxItem(true)]
	[Designer("Elrevia.Eco.Persistence.Design.SqlServerPersistenceHandleDesigner, Elrevia.Eco.Handles.Design", typeof(IDesigner))]
	[ComponentHelp("Elrevia.Eco.Persistence.Design.PersistenceMapperSqlInspector", "Elrevia.Eco.Handles.Design")]
	public sealed class PersistenceMapperSqlServer : PersistenceMapperDb
	{
		private SqlConnection connection = null;
		private bool destroyingConnection = false;
		private bool databaseCreated = false;

		/// <summary>
		/// Initializes an instance of PersistenceMapperSqlServer.
		/// </summary>
		public PersistenceMapperSqlServer()
		{
		}

		/// <summary>
		///    The database connection object. 
		/// </summary>
		/// <value>
		///     An open or closed connection object.
		/// </value>
		/// <remarks>
		///     The connection is owned by the program, not
		///     by the component.
		/// </remarks>
		/// <exception cref="InvalidOperationException">if component is in active state</exception>
		[DefaultValue(null)]
		[LocalizableCategory("sCategoryPersistence")]
		[LocalizableDescription("sPropertyConnection")]
		public SqlConnection Connection
		{
			get
			{
				return this.connection;
			}
			
			set
			{
				// The connection cannot be swapped while the component is active.
				this.EnsureNotActive();
				if (this.connection != null)
				{
					// The old connection is unhooked so that disposing it later does not mark this
					// component's new connection as being destroyed.
					this.connection.Disposed -= new EventHandler(this.CloseConnection);
				}
				this.connection = value;
				if (this.connection != null)
				{
					this.connection.Disposed += new EventHandler(this.CloseConnection);
				}
				// A newly set connection is not being disposed, whatever happened to the previous
				// one.
				this.destroyingConnection = false;
			}
		}

		/// <summary>Whether a connection is set.</summary>
		[Browsable(false)]
		public override bool HasConnection
		{
			get
			{
				return this.connection != null;
			}
		}

		/// <summary>
		///     Listens for the Disposed event of the connection and notes
		///     that the connection is being destroyed.
		/// </summary>
		private void CloseConnection(object sender, EventArgs ea)
		{
			// Events from a connection that is no longer set are ignored.
			if (sender == this.Connection)
			{
				this.destroyingConnection = true;
			}
		}

		/// <summary>
		///     Retrieves a connection to the database. If exists returns it else it
		///     is created.
		/// </summary>
		/// <returns>IDatabase instance based on a open connection.</returns>
		/// <remarks>Checks if connection was created and creates it if not.</remarks>
		/// <exception cref="System.InvalidOperationException">Connection was not set.</exception>
		protected override IDatabase MakeDatabase()
		{
			if (this.Connection == null)
			{
				throw new System.InvalidOperationException(ResManager.GetString(this, "sConnectionNotSet"));
			}
			// The check and the flag change happen under one lock, so two concurrent callers
			// cannot both receive the set connection.
			lock (this.Connection)
			{
				if (this.databaseCreated)
				{
					// While the set connection is in use, further callers get their own clone
					// instead of sharing it.
					return new SqlIDatabaseImpl((SqlConnection)((ICloneable)this.Connection).Clone());
				}
				else
				{
					this.databaseCreated = true;
					return new SqlIDatabaseImpl(this.Connection);
				}
			}
		}

		/// <summary>
		/// Handles the returning of the active connection upon which the server operated.
		/// </summary>
		/// <param name="database">Database to return.</param>
		/// <remarks>
		/// Disposes the database connection if it is not the one set. 
		/// Otherwise, unless the connection is being disposed, closes it and resets the databaseCreated flag.
		/// </remarks>
		protected override void ReturnDatabase(IDatabase database)
		{
			// Clones belong to this component and are disposed; the set connection belongs to the
			// program and is only closed.
			if (database.DbConnection != this.Connection)
			{
				database.DisposeConnection();
				return;
			}

			// A connection that is being disposed is not closed again, and databaseCreated is then
			// left as it is.
			if (!this.destroyingConnection)
			{
				this.Connection.Close();
				this.databaseCreated = false;
			}
		}
	}
}
