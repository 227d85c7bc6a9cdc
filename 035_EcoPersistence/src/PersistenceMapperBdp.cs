/*
 * Component that gives the persistence framework BDP database access through one assignable
 * BdpConnection. MakeDatabase hands out the assigned connection while it is free and a clone of it
 * while it is busy. ReturnDatabase disposes clones, and closes and frees the shared connection
 * unless that connection was disposed in the meantime. A designer can hook the mapper to a
 * BdpConnection automatically, and the static constructor registers once per process which
 * attribute mapper each database engine uses for byte arrays and large strings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using Elrevia.Data.Provider;
using Eco.Persistence;
using Eco.Persistence.Connection;
using Eco.Persistence.Configuration;
namespace Eco.Persistence
{
	[ToolboxItem(true), ToolboxBitmap(typeof(Eco.Persistence.PersistenceMapperBdp), "Eco.Persistence.PersistenceMapperBdp.bmp"), Designer("Eco.Persistence.Design.BdpPersistenceMapperDesigner, Eco.Persistence.Bdp.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=46a833be9e90de8c", typeof(IDesigner))]
	public sealed class PersistenceMapperBdp : PersistenceMapperDb, IAutoHookable
	{
		private BdpConnection m_Connection;
		/// <summary>
		/// Set when the assigned connection raises Disposed, and cleared whenever a connection is
		/// assigned.
		/// </summary>
		private bool m_ConnectionDisposed;
		/// <summary>
		/// True while a database built on the assigned connection is out; MakeDatabase reads and
		/// sets it under a lock on the connection, and ReturnDatabase clears it.
		/// </summary>
		private bool m_ConnectionBusy;
		/// <summary>
		/// Guards RegisterAttributeMappers so that the mapper list receives each definition only
		/// once.
		/// </summary>
		private static bool attributeMappersRegistered;
		[Browsable(false)]
		public override bool HasConnection
		{
			get
			{
				return !(Connection == null);
			}
		}
		[DefaultValue(null), Eco.Globalization.LocalizableCategory(typeof(PersistenceStringRes), "sCategoryPersistence"), Eco.Globalization.LocalizableDescription(typeof(PersistenceStringRes), "sPropertyConnection")]
		public BdpConnection Connection
		{
			get
			{
				return m_Connection;
			}
			set
			{
				// EnsureNotActive is checked before anything changes. The Disposed handler then
				// moves from the old connection to the new one, so only the current connection can
				// mark itself as disposed.
				EnsureNotActive();
				if (m_Connection != null)
				{
					m_Connection.Disposed -= new EventHandler(ConnectionDisposedEventHandler);
				}
				m_Connection = value;
				if (m_Connection != null)
				{
					m_Connection.Disposed += new EventHandler(ConnectionDisposedEventHandler);
				}
				m_ConnectionDisposed = false;
			}
		}
		bool IAutoHookable.CanHookup(Component component)
		{
			// Hooks up only when no connection is set yet, so an existing assignment is never
			// replaced automatically.
			return Connection == null && component is BdpConnection;
		}
		void IAutoHookable.AutoHookup(Component component)
		{
			Connection = component as BdpConnection;
		}
		bool IAutoHookable.IsHookedUpTo(Component component)
		{
			return component != null && component.Equals(Connection);
		}
		private void ConnectionDisposedEventHandler(object sender, EventArgs e)
		{
			// A Disposed event from any other connection is ignored; only the current one matters.
			if (sender == Connection)
			{
				m_ConnectionDisposed = true;
			}
		}
		protected override IDatabase MakeDatabase()
		{
			if (Connection == null)
			{
				throw new InvalidOperationException(PersistenceStringRes.sConnectionNotSetInPMapper);
			}
			// The lock makes checking and setting m_ConnectionBusy a single step for concurrent
			// callers. The first caller gets the assigned connection and sets the flag, and any
			// caller while it is busy gets a clone through ICloneable instead.
			lock (Connection)
			{
				if (m_ConnectionBusy)
				{
					return new BdpIDatabaseImpl((BdpConnection)(((ICloneable)Connection).Clone()), SqlDatabaseConfig);
				}
				m_ConnectionBusy = true;
				return new BdpIDatabaseImpl(Connection, SqlDatabaseConfig);
			}
		}
		protected override void ReturnDatabase(IDatabase database)
		{
			if (database == null)
			{
				throw new ArgumentNullException("database");
			}
			// A connection other than the assigned one came from the clone branch of MakeDatabase,
			// so it is disposed rather than kept.
			if (database.DbConnection != Connection)
			{
				database.DisposeConnection();
				return;
			}
			// If the assigned connection was disposed, it is not closed and m_ConnectionBusy stays
			// true, so later MakeDatabase calls take the clone branch.
			if (!m_ConnectionDisposed)
			{
				database.Close();
				m_ConnectionBusy = false;
			}
		}
		static PersistenceMapperBdp()
		{
			attributeMappersRegistered = false;
			
			// Runs once before the type is first used, so the mappers are in the list before any
			// instance is created.
			RegisterAttributeMappers();
		}
		public static void RegisterAttributeMappers()
		{
			// After the first call, the flag makes any further public call do nothing.
			if (!attributeMappersRegistered)
			{
				// Blackfish and MsSql get the same four SQL Server mappers: for byte arrays,
				// single bytes, text strings and ntext strings.
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Blackfish, "System.Byte[]", typeof(Eco.Persistence.SqlServer.Bdp.ByteArrayAsImage)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Blackfish, "System.Byte", typeof(Eco.Persistence.SqlServer.Bdp.ByteAsTinyInt)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Blackfish, "StringAsText", typeof(Eco.Persistence.SqlServer.Bdp.StringAsText)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Blackfish, "StringAsNText", typeof(Eco.Persistence.SqlServer.Bdp.StringAsNText)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.MsSql, "System.Byte[]", typeof(Eco.Persistence.SqlServer.Bdp.ByteArrayAsImage)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.MsSql, "System.Byte", typeof(Eco.Persistence.SqlServer.Bdp.ByteAsTinyInt)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.MsSql, "StringAsText", typeof(Eco.Persistence.SqlServer.Bdp.StringAsText)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.MsSql, "StringAsNText", typeof(Eco.Persistence.SqlServer.Bdp.StringAsNText)));
				// One mapper class can serve several names; InterbaseXE maps both StringAsBlob and
				// StringAsText to StringAsBdpBlob.
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.InterbaseXE, "System.Byte[]", typeof(Eco.Persistence.Interbase.ByteArrayAsBdpBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.InterbaseXE, "StringAsBlob", typeof(Eco.Persistence.Interbase.StringAsBdpBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.InterbaseXE, "StringAsText", typeof(Eco.Persistence.Interbase.StringAsBdpBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Interbase, "StringAsText", typeof(Eco.Persistence.Interbase.StringAsBdpBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Interbase, "System.Char", typeof(Eco.Persistence.Interbase.CharAsNCharUnicode)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Firebird, "System.Byte[]", typeof(Eco.Persistence.Interbase.ByteArrayAsBdpBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Firebird, "StringAsBlob", typeof(Eco.Persistence.Interbase.StringAsBdpBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Sybase, "System.Byte[]", typeof(Eco.Persistence.Sybase.Bdp.ByteArrayAsImage)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Sybase, "StringAsText", typeof(Eco.Persistence.Sybase.Bdp.StringAsText)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Oracle9i, "System.Byte[]", typeof(Eco.Persistence.Oracle.ByteArrayAsBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Oracle9i, "StringAsClob", typeof(Eco.Persistence.Oracle.StringAsClob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Oracle9i, "StringAsText", typeof(Eco.Persistence.Oracle.StringAsClob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Oracle9i, "StringAsNClob", typeof(Eco.Persistence.Oracle.StringAsNClob)));
				// Plain Oracle maps StringAsText to the NClob mapping, while Oracle9i maps it to
				// the Clob mapping above.
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Oracle, "StringAsText", typeof(Eco.Persistence.Oracle.StringAsNClob)));
				// DB2 reuses the Blackfish varbinary mapping for byte arrays.
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.DB2, "System.Byte[]", typeof(Eco.Persistence.Blackfish.ByteArrayAsBdpVarBinary)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Mysql, "System.Int64", typeof(Eco.Persistence.MySql.Int64AsBigInt)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Mysql, "System.Byte[]", typeof(Eco.Persistence.MySql.Bdp.ByteArrayAsBdpBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Mysql, "StringAsText", typeof(Eco.Persistence.MySql.Bdp.StringAsLongText)));
				// Db2Udb9 reuses the Oracle BLOB and CLOB mappings and adds the DB2 DBCLOB mapping
				// under the name StringAsDBClob.
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Db2Udb9, "System.Byte[]", typeof(Eco.Persistence.Oracle.ByteArrayAsBlob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Db2Udb9, "StringAsClob", typeof(Eco.Persistence.Oracle.StringAsClob)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.Db2Udb9, "StringAsDBClob", typeof(Eco.Persistence.Db2.StringAsDbClob)));
			}
			attributeMappersRegistered = true;
		}
	}
}
