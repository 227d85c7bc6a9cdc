/*
 * Provides a persistence mapper for this engine. Its static constructor adds the byte-array and
 * StringAsText mappers to the shared AttributeMapperList once per process. Each instance
 * constructor loads the engine's default settings into SqlDatabaseConfig. Each database request is
 * served by a new BlackfishIDatabaseImpl wrapping the given connection. The concrete subclass
 * names DataStoreConnection as its connection type and carries the toolbox and designer
 * attributes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Common;

using Elrevia.Data.DataStore;

using Eco.Globalization;
using Eco.Persistence;
using Eco.Persistence.Configuration;

namespace Eco.Persistence
{
	/// <summary>
	/// Abstract base holding the engine-specific setup; PersistenceMapperBlackfish adds the
	/// connection type.
	/// </summary>
	public abstract class AbstractPersistenceMapperBlackfish : PersistenceMapperAdo2, IAutoHookable
	{
		/// <summary>
		/// Runs once, before the type is first used, so the mappers are registered before any
		/// instance is built.
		/// </summary>
		static AbstractPersistenceMapperBlackfish()
		{
			attributeMappersRegistered = false;
			RegisterAttributeMappers();
		}

		/// <summary>
		/// Guards the shared list against duplicate entries.
		/// </summary>
		private static bool attributeMappersRegistered;
		
		/// <summary>
		/// Public so it can be called directly; calls after the first add nothing.
		/// </summary>
		public static void RegisterAttributeMappers()
		{
			if (!attributeMappersRegistered)
			{
				// Each definition pairs the engine with a name string and the mapper type to use
				// for it.
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.BlackfishSql,"System.Byte[]", typeof(Blackfish.ByteArrayAsVarBinary)));
				DatabaseEngineInitializer.AttributeMapperList.Add(new MapperDefinition(DataBaseEngine.BlackfishSql,"StringAsText", typeof(Blackfish.StringAsText )));
				attributeMappersRegistered = true;
			}
		}
		
		
		/// <include file="XmlDocumentationFiles/Eco.Persistence.PersistenceMapperBlackfish.xml" path="class/method[@name='InitializeSqlDatabaseConfig']/*"/>
		public void InitializeSqlDatabaseConfig()
		{
			// Called from the constructor, so a new mapper starts with this engine's settings.
			DatabaseEngineInitializer.InitializeDbEngineSettings(DataBaseEngine.BlackfishSql, SqlDatabaseConfig);
		}
		
		
		/// <summary>
		/// Typed view of DbConnection: the getter uses as, so it returns null when the stored
		/// connection is of another type.
		/// </summary>
		[LocalizableDescription(typeof(PersistenceStringRes), "sPropertyConnection")]
		[LocalizableCategory(typeof(PersistenceStringRes), "sCategoryPersistence")]
		[DefaultValue(null)]
		public DataStoreConnection Connection
		{
			get {return DbConnection as DataStoreConnection;}
			set {DbConnection = value;}
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.PersistenceMapperBlackfish.xml" path="class/method[@name='PersistenceMapperBlackfish(1)']/*"/>
		protected override Eco.Persistence.Connection.IDatabase InternalCreateIDatabase(DbConnection connection, SqlDatabaseConfig config)
		{
			// A new implementation is created on each call, wrapping the connection and config
			// passed in.
			return new Blackfish.BlackfishIDatabaseImpl(connection, config);
		}

		/// <include file="XmlDocumentationFiles/Eco.Persistence.PersistenceMapperBlackfish.xml" path="class/constructor[@name='PersistenceMapperBlackfish(2)']/*"/>
		public AbstractPersistenceMapperBlackfish()
		{
			InitializeSqlDatabaseConfig();
		}
	}

	/// <summary>
	/// Design-time metadata; the designer type is loaded by name from its assembly.
	/// </summary>
	[ToolboxBitmap(typeof(PersistenceMapperBlackfish))]	
	[ToolboxItem(true)]
	[Designer("Eco.Persistence.Design.BlackfishPersistenceMapperDesigner, Eco.Persistence.Blackfish.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=46a833be9e90de8c", typeof(IDesigner))]
	public class PersistenceMapperBlackfish : AbstractPersistenceMapperBlackfish, Persistence.IAutoHookable
	{
		/// <include file="XmlDocumentationFiles/Eco.Persistence.PersistenceMapperBlackfish.xml" path="class/method[@name='ConnectionType']/*"/>
		protected override Type ConnectionType()
		{
			// The base class uses this to know which connection type the mapper works with.
			return typeof(DataStoreConnection);
		}	
	}
}
