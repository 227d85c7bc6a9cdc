/*
 * Fills a SqlDatabaseConfig with the limits, SQL templates, formats and persistence mappers for
 * one database engine. InitializeDbEngineSettings first resets the config and installs generic
 * defaults, then a switch runs one engine-specific initializer, and last it applies the mappers
 * that outside code registered for that engine. Many initializers call a broader one first and
 * then set a few mapper names again, so the layers build from generic to specific and the most
 * specific setting is written last. The static attributeMapperList is the only state shared
 * between calls, and it is read under a lock on itself.
 */
using System;

using Eco.Persistence;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;
using Eco.Persistence.Interbase;
using Eco.Persistence.Oracle;
using Eco.Persistence.SqlServer;
using Eco.Persistence.SqlServer.Bdp;
using Eco.Persistence.SqlServer.SqlClient;
using Eco.Persistence.Db2;


namespace Eco.Persistence.Configuration
{	
	/// <summary>
	/// Has only static members and a private constructor, so it is used only through
	/// InitializeDbEngineSettings and AttributeMapperList.
	/// </summary>
	public sealed class DatabaseEngineInitializer {
		private DatabaseEngineInitializer() {
		}

		/// <summary>
		/// Initializes the SqlDatabaseConfig to work with the specified DataBaseEngine.
		/// </summary>
		public static void InitializeDbEngineSettings(DataBaseEngine engine, SqlDatabaseConfig sqlDatabaseConfig) {
			// This must run before the switch. It resets the basic properties and clears every
			// persistence mapper, so running it later would wipe out the engine-specific settings.
			SetCommonDbSettings(sqlDatabaseConfig);
			// An engine value with no case here gets only the common defaults and whatever mappers
			// are registered for it. Several values share an initializer; for example, SqlServer7
			// takes the Bdp variant and Oracle9i takes the common Oracle settings.
			switch (engine) {
				case DataBaseEngine.SqlServerBdp:
					InitializeCommonSqlServerSettingsBdp(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServerSqlClient:
					InitializeCommonSqlServerSettingsSqlClient(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServer7Bdp:
					InitializeSqlServer7BdpSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServer7SqlClient:
					InitializeSqlServer7SqlClientSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServerMBCSBdp:
					InitializeSqlServerMBCSBdpSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServerMBCSSqlClient:
					InitializeSqlServerMBCSSqlClientSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServer7MBCSBdp:
					InitializeSqlServer7MBCSBdpSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServer7MBCSSqlClient:
					InitializeSqlServer7MBCSSqlClientSettings(sqlDatabaseConfig);
					break;
				// This initializer is empty, so these engines run on the defaults from
				// SetCommonDbSettings alone.
				case DataBaseEngine.GenericANSISQL92:
					InitializeGenericAnsiSQL92Settings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.InterbaseSqlDialect3:
					InitializeInterbaseCommon(sqlDatabaseConfig);
					break;
				case DataBaseEngine.InterbaseSqlDialect3MBCS:
					InitializeInterbaseCommonMBCS(sqlDatabaseConfig);
					break;
				case DataBaseEngine.InterbaseSqlDialect1:
					InitializeInterbaseDBASDialect1Settings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.DBISAM:
					InitializeDbisamSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.Advantage:
					InitializeAdvantageSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.Oracle:
					InitializeCommonOracleSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.OracleMBCS:
					InitializeOracleMBCSSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.Informix:
					InitializeInformixSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.DB2:
					InitializeCommonDb2Settings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.DB2MBCS:
					InitializeCommonDb2MBCSSettings(sqlDatabaseConfig);
					break;
				// These engines get the shared SQL Server mappers but none of the Bdp or SqlClient
				// byte-array and text mappers. As a result, names such as "StringAsNText" are not
				// set for them.
				case DataBaseEngine.SqlServer:
				case DataBaseEngine.MsSql:
				case DataBaseEngine.Sybase:
				case DataBaseEngine.Blackfish:
				case DataBaseEngine.BlackfishSql:
					InitializeCommonSqlServerSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.SqlServer7:
					InitializeSqlServer7BdpSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.Oracle9i:
					InitializeCommonOracleSettings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.Interbase:
				case DataBaseEngine.InterbaseXE:
				case DataBaseEngine.Firebird:
					InitializeInterbaseCommon(sqlDatabaseConfig);
					break;
				case DataBaseEngine.Db2Udb9:
					InitializeCommonDb2Settings(sqlDatabaseConfig);
					break;
				case DataBaseEngine.Ansi92:
				case DataBaseEngine.Access:
				case DataBaseEngine.NEXUSDB:
					InitializeGenericAnsiSQL92Settings(sqlDatabaseConfig);
					break;
				// All three MySQL values run the same setup. When engine is Mysql itself, both
				// ApplyAttributeMappers calls pick the same definitions.
				case DataBaseEngine.Mysql:
				case DataBaseEngine.MySql4:
				case DataBaseEngine.MySql5:
					InitializeMySqlSettings(sqlDatabaseConfig);
					// The mappers registered for MySQL serve every MySQL version.
					ApplyAttributeMappers(DataBaseEngine.Mysql, sqlDatabaseConfig);
					break;
			}
			// The mappers that the provider assemblies registered for this engine come last, so
			// they replace the settings above by name.
			ApplyAttributeMappers(engine, sqlDatabaseConfig);
		}

		/// <summary>
		/// Holds the registrations for all engines in one static list, shared by every config and
		/// thread. The property below hands out this same instance, and ApplyAttributeMappers locks
		/// on it while reading.
		/// </summary>
		private static readonly System.Collections.Generic.List<MapperDefinition> attributeMapperList = new System.Collections.Generic.List<MapperDefinition>();

		/// <summary>
		/// The attribute mappers that provider assemblies add for an engine (PersistenceMapperBdp's
		/// RegisterAttributeMappers, ...); InitializeDbEngineSettings applies those of its engine.
		/// </summary>
		public static System.Collections.Generic.List<MapperDefinition> AttributeMapperList {
			get {
				return attributeMapperList;
			}
		}

		/// <summary>
		/// Walks the list in insertion order and sets only the definitions whose Engine equals the
		/// given value. If two definitions for one engine share a name, the later one is set last.
		/// </summary>
		private static void ApplyAttributeMappers(DataBaseEngine engine, SqlDatabaseConfig sqlDatabaseConfig) {
			lock (attributeMapperList) {
				foreach (MapperDefinition definition in attributeMapperList) {
					if (definition.Engine == engine)
						sqlDatabaseConfig.SetPMapper(definition.Name, definition.MapperType);
				}
			}
		}

		#region Some initialization for MySQL and MariaDB

		/// <summary>
		/// Names take up to 64 characters; DDL statements commit on their own, so metadata changes
		/// cannot share a transaction; date and time go into DATETIME columns (TIMESTAMP columns
		/// only hold 1970 to 2038 and may update themselves).
		/// </summary>
		private static void InitializeMySqlSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			sqlDatabaseConfig.MaxDbIdentifierLength = 64;
			sqlDatabaseConfig.MaxIndexNameLength = 64;
			sqlDatabaseConfig.AllowMetadataChangesInTransaction = false;
			// Each quoted "'" in the format is a literal apostrophe, so a value comes out as
			// yyyy-MM-dd HH:mm:ss wrapped in single quotes.
			sqlDatabaseConfig.DateTimeFormat = "\"'\"yyyy-MM-dd HH:mm:ss\"'\"";
			sqlDatabaseConfig.DropColumnTemplate = "ALTER TABLE <TableName> DROP COLUMN <ColumnName>";
			// MySQL needs the ON <TableName> form here; the SQL Server template uses
			// <TableName>.<IndexName> instead.
			sqlDatabaseConfig.DropIndexTemplate = "DROP INDEX <IndexName> ON <TableName>";
			// Names are quoted with backticks (a double quote starts a string literal here).
			sqlDatabaseConfig.QuoteLeftBracket = "`";
			sqlDatabaseConfig.QuoteRightBracket = "`";

			// MySQL reuses the SQL Server DATETIME mapper in place of the default
			// DateTimeAsTimeStamp.
			sqlDatabaseConfig.SetPMapper("System.DateTime", typeof(Eco.Persistence.SqlServer.DateTimeAsDateTime));
			sqlDatabaseConfig.SetPMapper("System.Int64", typeof(Eco.Persistence.MySql.Int64AsBigInt));
			sqlDatabaseConfig.SetPMapper("System.Byte[]", typeof(Eco.Persistence.MySql.Bdp.ByteArrayAsBdpBlob));
			sqlDatabaseConfig.SetPMapper("StringAsText", typeof(Eco.Persistence.MySql.Bdp.StringAsLongText));
		}

		#endregion

		/// <summary>
		/// Builds the baseline that every engine starts from. The mappers set here are what an
		/// engine gets for any name its initializer does not set again.
		/// </summary>
		private static void SetCommonDbSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			sqlDatabaseConfig.SetInitialValuesForBasicProperties();

			// Clearing stops mappers from a previous engine, such as "StringAsClob" from Oracle,
			// from surviving when the same config is initialized for another engine.
			sqlDatabaseConfig.PersistenceMappers.Clear();
			// We set defaults for the most common simple singlecolumnattributemapping classes 
			// for all databases
			sqlDatabaseConfig.SetPMapper("System.String", typeof(Eco.Persistence.Default.StringAsVarChar));
			sqlDatabaseConfig.SetPMapper("System.Boolean", typeof(Eco.Persistence.Default.BooleanAsInteger));
			sqlDatabaseConfig.SetPMapper("BooleanAsYN", typeof(Eco.Persistence.Default.BooleanAsYNChar));
			sqlDatabaseConfig.SetPMapper("System.Int32", typeof(Eco.Persistence.Default.Int32AsInteger));
			sqlDatabaseConfig.SetPMapper("System.Int64", typeof(Eco.Persistence.Default.Int64AsLongInteger));
			sqlDatabaseConfig.SetPMapper("System.Int16", typeof(Eco.Persistence.Default.Int16AsSmallint));
			sqlDatabaseConfig.SetPMapper("System.Byte", typeof(Eco.Persistence.Default.ByteAsSmallInt));
			sqlDatabaseConfig.SetPMapper("System.Double", typeof(Eco.Persistence.Default.DoubleAsDouble));
			sqlDatabaseConfig.SetPMapper("System.Single", typeof(Eco.Persistence.Default.SingleAsSingle));
			sqlDatabaseConfig.SetPMapper("System.Char", typeof(Eco.Persistence.Default.CharAsChar));
			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.Default.DecimalAsDecimal));
			sqlDatabaseConfig.SetPMapper("System.DateTime", typeof(Eco.Persistence.Default.DateTimeAsTimeStamp));
			sqlDatabaseConfig.SetPMapper("System.Guid", typeof(Eco.Persistence.Default.GuidAsVarChar32));
			
			// For object references we normally want to have integer columns
			sqlDatabaseConfig.SetKeyMapper(Eco.Persistence.DefaultEcoIdMapper.DefaultKeyMapperName, typeof(DefaultEcoIdMapper));
			sqlDatabaseConfig.SetKeyMapper("Attribute", typeof(AttributeKeyMapper));
			sqlDatabaseConfig.SetKeyMapper("AutoInc", typeof(AutoIncKeyMapper));
			sqlDatabaseConfig.SetKeyMapper("Guid", typeof(GuidKeyMapper));
		}

		#region Some initialization for Microsoft SqlServer

		private static void InitializeCommonSqlServerSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			// The pattern holds only a date, wrapped in single quotes with no separators, which is
			// eight digits such as yyyyMMdd.
			sqlDatabaseConfig.DateTimeFormat = "\"'\"yyyyMMdd\"'\"";
			
			// Defined in SqlDatabaseConfig:
			sqlDatabaseConfig.DropColumnTemplate = "ALTER TABLE <TableName> DROP COLUMN <ColumnName>";
			sqlDatabaseConfig.DropIndexTemplate = "DROP INDEX <TableName>.<IndexName>";
			
			sqlDatabaseConfig.SetPMapper("System.DateTime", typeof(Eco.Persistence.SqlServer.DateTimeAsDateTime));
			sqlDatabaseConfig.SetPMapper("System.TimeSpan", typeof(Eco.Persistence.SqlServer.TimeSpanAsDateTime));
			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.SqlServer.DecimalAsDecimal));
			sqlDatabaseConfig.SetPMapper("System.Single", typeof(Eco.Persistence.SqlServer.SingleAsReal));
			sqlDatabaseConfig.SetPMapper("System.Int64", typeof(Eco.Persistence.SqlServer.Int64AsLongInteger));
			// "AutoInc" is set only as a named persistence mapper, alongside the "AutoInc" key
			// mapper from SetCommonDbSettings.
			sqlDatabaseConfig.SetPMapper("AutoInc", typeof(Eco.Persistence.SqlServer.Int32AsAutoInc));
			sqlDatabaseConfig.SetPMapper("System.Byte", typeof(Eco.Persistence.SqlServer.ByteAsTinyInt));
			sqlDatabaseConfig.SetPMapper("System.Boolean", typeof(Eco.Persistence.SqlServer.BooleanAsBit));
			// System.Boolean now maps to a BIT column, so the default integer mapping stays
			// reachable under this explicit name.
			sqlDatabaseConfig.SetPMapper("BooleanAsInteger", typeof(Eco.Persistence.Default.BooleanAsInteger));
		}

		/// <summary>
		/// Runs the shared SQL Server setup first, then adds Bdp-specific blob and text mappers. It
		/// also replaces the System.Byte mapper set there with the Bdp type.
		/// </summary>
		private static void InitializeCommonSqlServerSettingsBdp(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonSqlServerSettings(sqlDatabaseConfig);

			sqlDatabaseConfig.SetPMapper("System.Byte[]", typeof(Eco.Persistence.SqlServer.Bdp.ByteArrayAsImage));
			sqlDatabaseConfig.SetPMapper("System.Byte", typeof(Eco.Persistence.SqlServer.Bdp.ByteAsTinyInt));
			sqlDatabaseConfig.SetPMapper("StringAsText", typeof(Eco.Persistence.SqlServer.Bdp.StringAsText));
			sqlDatabaseConfig.SetPMapper("StringAsNText", typeof(Eco.Persistence.SqlServer.Bdp.StringAsNText));
		}

		/// <summary>
		/// Same layering as the Bdp variant, but it keeps the shared SqlServer.ByteAsTinyInt for
		/// System.Byte.
		/// </summary>
		private static void InitializeCommonSqlServerSettingsSqlClient(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonSqlServerSettings(sqlDatabaseConfig);

			sqlDatabaseConfig.SetPMapper("System.Byte[]", typeof(Eco.Persistence.SqlServer.SqlClient.ByteArrayAsImage));
			sqlDatabaseConfig.SetPMapper("StringAsText", typeof(Eco.Persistence.SqlServer.SqlClient.StringAsText));
			sqlDatabaseConfig.SetPMapper("StringAsNText", typeof(Eco.Persistence.SqlServer.SqlClient.StringAsNText));
		}

		/// <summary>
		/// MBCS means strings and chars go into NVARCHAR and NCHAR columns. All other mappers come
		/// from the Bdp chain.
		/// </summary>
		private static void InitializeSqlServerMBCSBdpSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonSqlServerSettingsBdp(sqlDatabaseConfig);
			
			sqlDatabaseConfig.SetPMapper("System.String", typeof(Eco.Persistence.Default.StringAsNVarChar));
			sqlDatabaseConfig.SetPMapper("System.Char", typeof(Eco.Persistence.Default.CharAsNChar));
		}

		private static void InitializeSqlServerMBCSSqlClientSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonSqlServerSettingsSqlClient(sqlDatabaseConfig);
			
			sqlDatabaseConfig.SetPMapper("System.String", typeof(Eco.Persistence.Default.StringAsNVarChar));
			sqlDatabaseConfig.SetPMapper("System.Char", typeof(Eco.Persistence.Default.CharAsNChar));
		}

		/// <summary>
		/// SqlServer 7 differs from its base only in the Decimal mapper, which is replaced after
		/// the full Bdp setup.
		/// </summary>
		private static void InitializeSqlServer7BdpSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonSqlServerSettingsBdp(sqlDatabaseConfig);

			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.SqlServer.DecimalAsDecimal28));
		}

		private static void InitializeSqlServer7SqlClientSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonSqlServerSettingsSqlClient(sqlDatabaseConfig);

			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.SqlServer.DecimalAsDecimal28));
		}

		/// <summary>
		/// The chain runs common, then Bdp, then MBCS Bdp, then the SqlServer 7 Decimal mapper.
		/// Each step writes last for the names it sets.
		/// </summary>
		private static void InitializeSqlServer7MBCSBdpSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeSqlServerMBCSBdpSettings(sqlDatabaseConfig);

			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.SqlServer.DecimalAsDecimal28));
		}
		
		private static void InitializeSqlServer7MBCSSqlClientSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeSqlServerMBCSSqlClientSettings(sqlDatabaseConfig);

			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.SqlServer.DecimalAsDecimal28));
		}

		private static void InitializeGenericAnsiSQL92Settings(SqlDatabaseConfig sqlDatabaseConfig) {
		}

		#endregion

		#region Some initialization for Interbase

		/// <summary>
		/// Names are limited to 31 characters, schema changes may run inside a transaction, and the
		/// date format is a quoted yyyy-MM-dd with no time part.
		/// </summary>
		private static void InitializeInterbaseCommon(SqlDatabaseConfig sqlDatabaseConfig) {
			sqlDatabaseConfig.MaxIndexNameLength = 31;
			sqlDatabaseConfig.MaxDbIdentifierLength = 31;
			sqlDatabaseConfig.AllowMetadataChangesInTransaction = true;
			sqlDatabaseConfig.DateTimeFormat = "\"'\"yyyy-MM-dd\"'\"";

			sqlDatabaseConfig.SetPMapper("System.Byte[]", typeof(Eco.Persistence.Interbase.ByteArrayAsBdpBlob));
			sqlDatabaseConfig.SetPMapper("StringAsBlob", typeof(Eco.Persistence.Interbase.StringAsBdpBlob));
			sqlDatabaseConfig.SetPMapper("System.TimeSpan", typeof(Eco.Persistence.Default.TimeSpanAsTimeStamp));
			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.Interbase.DecimalAsDecimal));
			sqlDatabaseConfig.SetPMapper("System.Int64", typeof(Eco.Persistence.Interbase.Int64AsLongInteger));
			sqlDatabaseConfig.SetPMapper("AutoInc", typeof(Eco.Persistence.Interbase.Int32AsAutoInc));
			sqlDatabaseConfig.SetPMapper("AutoInc16", typeof(Eco.Persistence.Interbase.Int16AsAutoInc));
			
			
			// Only the Interbase setups register this 16-bit auto-increment key mapper, to match
			// the "AutoInc16" persistence mapper above.
			sqlDatabaseConfig.SetKeyMapper("AutoInc16", typeof(AutoInc16KeyMapper));
		}

		/// <summary>
		/// Applies the full dialect 3 setup, then switches String and Char to the Unicode NCHAR
		/// mappers.
		/// </summary>
		private static void InitializeInterbaseCommonMBCS(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeInterbaseCommon(sqlDatabaseConfig);

			sqlDatabaseConfig.SetPMapper("System.String", typeof(Eco.Persistence.Interbase.StringAsNCharUnicode));
			sqlDatabaseConfig.SetPMapper("System.Char", typeof(Eco.Persistence.Interbase.CharAsNCharUnicode));
		}

		/// <summary>
		/// Does not call InitializeInterbaseCommon. Dialect 1 therefore keeps the default
		/// DateTimeFormat and the default Decimal, Int64 and TimeSpan mappers, and gets no
		/// "AutoInc" mappers.
		/// </summary>
		private static void InitializeInterbaseDBASDialect1Settings(SqlDatabaseConfig sqlDatabaseConfig) {
			sqlDatabaseConfig.MaxIndexNameLength = 31;
			sqlDatabaseConfig.MaxDbIdentifierLength = 31;
			sqlDatabaseConfig.AllowMetadataChangesInTransaction = true;
			
			sqlDatabaseConfig.SetPMapper("System.Byte[]", typeof(Eco.Persistence.Interbase.ByteArrayAsBdpBlob));
			sqlDatabaseConfig.SetPMapper("StringAsBlob", typeof(Eco.Persistence.Interbase.StringAsBdpBlob));
		}

		#endregion

		#region Some initialization for Dbisam

		private static void InitializeDbisamSettings( SqlDatabaseConfig sqlDatabaseConfig ) {
			// Sets only a default string length of 250; every mapper stays at the common defaults.
			sqlDatabaseConfig.DefaultStringLength = 250;
		}

		#endregion

		#region Some initialization for Advantage

		private static void InitializeAdvantageSettings( SqlDatabaseConfig sqlDatabaseConfig ) {
			// Replaces only the SQL used for NOT NULL columns.
			sqlDatabaseConfig.SQLforNotNull = "CONSTRAINT NOT NULL";			
		}

		#endregion	

		#region Some initialization for Oracle

		/// <summary>
		/// Oracle limits names to 30 characters and replaces most scalar mappers with Oracle types.
		/// Only Char, TimeSpan and Guid keep the defaults.
		/// </summary>
		private static void InitializeCommonOracleSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			sqlDatabaseConfig.DropColumnTemplate = "ALTER TABLE <TableName> DROP COLUMN <ColumnName>";
			sqlDatabaseConfig.MaxIndexNameLength = 30;
			sqlDatabaseConfig.MaxDbIdentifierLength = 30;
			sqlDatabaseConfig.SetPMapper("System.String", typeof(Eco.Persistence.Oracle.StringAsVarChar2));
			sqlDatabaseConfig.SetPMapper("System.Int32", typeof(Eco.Persistence.Oracle.Int32AsNumber));
			sqlDatabaseConfig.SetPMapper("System.Int16", typeof(Eco.Persistence.Oracle.Int16AsNumber));
			sqlDatabaseConfig.SetPMapper("System.Byte", typeof(Eco.Persistence.Oracle.ByteAsSmallInt));
			sqlDatabaseConfig.SetPMapper("System.Double", typeof(Eco.Persistence.Oracle.DoubleAsNumber));
			sqlDatabaseConfig.SetPMapper("System.Single", typeof(Eco.Persistence.Oracle.SingleAsSingle));
			sqlDatabaseConfig.SetPMapper("System.Byte[]", typeof(Eco.Persistence.Oracle.ByteArrayAsBlob));
			sqlDatabaseConfig.SetPMapper("StringAsClob", typeof(Eco.Persistence.Oracle.StringAsClob));
			sqlDatabaseConfig.SetPMapper("System.DateTime", typeof(Eco.Persistence.Oracle.DateTimeAsDate));
			sqlDatabaseConfig.SetPMapper("System.Boolean", typeof(Eco.Persistence.Oracle.BooleanAsInteger));
			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.Oracle.DecimalAsDecimal));
			sqlDatabaseConfig.SetPMapper("System.Int64", typeof(Eco.Persistence.Oracle.Int64AsLongInteger));
			sqlDatabaseConfig.SetPMapper("StringAsNClob", typeof(Eco.Persistence.Oracle.StringAsNClob));
		}

		/// <summary>
		/// The N-type String and Char mappers are set after the Oracle setup, so they replace
		/// StringAsVarChar2 and the default Char mapper.
		/// </summary>
		private static void InitializeOracleMBCSSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonOracleSettings(sqlDatabaseConfig);
			sqlDatabaseConfig.SetPMapper("System.String", typeof(Eco.Persistence.Default.StringAsNVarChar));
			sqlDatabaseConfig.SetPMapper("System.Char", typeof(Eco.Persistence.Default.CharAsNChar));
		}
		#endregion

		#region Some initialization for Informix

		/// <summary>
		/// Only the 18-character name limits differ from the defaults.
		/// </summary>
		private static void InitializeInformixSettings( SqlDatabaseConfig sqlDatabaseConfig ) {
			sqlDatabaseConfig.MaxIndexNameLength = 18;
			sqlDatabaseConfig.MaxDbIdentifierLength = 18;
		}
		#endregion

		#region Some initialization for Db2

		/// <summary>
		/// DB2 reuses the Oracle blob and CLOB mapper types for byte arrays and "StringAsClob". Its
		/// Decimal, Int64 and Single mappers are DB2-specific.
		/// </summary>
		private static void InitializeCommonDb2Settings(SqlDatabaseConfig sqlDatabaseConfig) {
			sqlDatabaseConfig.MaxDbIdentifierLength = 18;
			sqlDatabaseConfig.MaxIndexNameLength = 18;

			sqlDatabaseConfig.SetPMapper("System.Byte[]", typeof(Eco.Persistence.Oracle.ByteArrayAsBlob));
			sqlDatabaseConfig.SetPMapper("StringAsClob", typeof(Eco.Persistence.Oracle.StringAsClob));
			sqlDatabaseConfig.SetPMapper("System.Decimal", typeof(Eco.Persistence.Db2.DecimalAsDecimal));
			sqlDatabaseConfig.SetPMapper("System.Int64", typeof(Eco.Persistence.Db2.Int64AsLongInteger));
			sqlDatabaseConfig.SetPMapper("System.Single", typeof(Eco.Persistence.Db2.SingleAsFloat));
			sqlDatabaseConfig.SetPMapper("StringAsDBClob", typeof(Eco.Persistence.Db2.StringAsDbClob));
		}

		/// <summary>
		/// Applies the DB2 setup, then moves String and Char to NVARCHAR and NCHAR.
		/// </summary>
		private static void InitializeCommonDb2MBCSSettings(SqlDatabaseConfig sqlDatabaseConfig) {
			InitializeCommonDb2Settings(sqlDatabaseConfig);
			
			sqlDatabaseConfig.SetPMapper("System.String", typeof(Eco.Persistence.Default.StringAsNVarChar));
			sqlDatabaseConfig.SetPMapper("System.Char", typeof(Eco.Persistence.Default.CharAsNChar));
		}

		#endregion
	}
}
