/*
 * Registers NexusDB as an ADO-based persistence mapper and tunes the SQL configuration for it.
 * InitializeSqlDatabaseConfig applies the engine defaults and then SetSQLConfig, which sets
 * identifier limits, the length function, reserved words and the value-type mappers from the Nexus
 * namespace. InternalCreateIDatabase hands each connection to NxIDatabaseImpl, so metadata reads
 * and parameter rewriting use the NexusDB variants. The Connection property exposes the base
 * DbConnection typed as an NxConnection.
 */
using System;
using Eco.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Data.Common;
using Eco.Persistence;
using Eco.Persistence.Default;
using Eco.Persistence.Connection;
using Eco.Persistence.Configuration;
using Eco.Persistence.Nexus;

namespace Eco.Persistence
{
	/// <summary>
	/// Shows the component in the designer toolbox, with its icon taken from the named embedded
	/// bitmap resource.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmapAttribute(typeof(PersistenceMapperNexusDB), "Eco.Persistence.PersistenceMapperNexusDb.bmp")]
	public class PersistenceMapperNexusDB : PersistenceMapperAdo2, IAutoHookable
	{
		protected override Type ConnectionType()
		{
			return typeof(NexusDB.ADOProvider.NxConnection);
		}

		public void InitializeSqlDatabaseConfig()
		{
			// Engine defaults go in first and SetSQLConfig runs after them, so any setting both
			// touch ends up with the value set in SetSQLConfig.
			DatabaseEngineInitializer.InitializeDbEngineSettings(Eco.Persistence.Configuration.DataBaseEngine.NEXUSDB, base.SqlDatabaseConfig);
			SetSQLConfig(base.SqlDatabaseConfig);
		}

		#region Properties

		[LocalizableCategory(typeof(PersistenceStringRes), "sCategoryPersistence")]
		[DefaultValue(null)]
		[LocalizableDescription(typeof(PersistenceStringRes), "sPropertyConnection")]
		public NexusDB.ADOProvider.NxConnection Connection
		{
			// The "as" cast means a base DbConnection of any other provider type reads back as
			// null here.
			get { return DbConnection as NexusDB.ADOProvider.NxConnection; }
			set { DbConnection = value; }
		}

		#endregion

		protected override IDatabase InternalCreateIDatabase(DbConnection connection, SqlDatabaseConfig config)
		{
			return new NxIDatabaseImpl(connection, config);
		}

		protected void SetSQLConfig(SqlDatabaseConfig aConfig)
		{
			// Database Meta Data
			aConfig.MaxDbIdentifierLength = 128;
			// Index names get the same 128-character limit as other identifiers. Length
			// expressions in generated SQL use CHAR_LENGTH.
			aConfig.MaxIndexNameLength = 128;
			aConfig.LengthFunctionName = "CHAR_LENGTH";

			// Database Features
			aConfig.AllowMetadataChangesInTransaction = false;

			// A comma-separated list of words the SQL generator must not use bare as identifiers.
			// A name added to the schema that matches one of them needs quoting.
			aConfig.ReservedWords = "ABS,ACHAR,ADD,ALL,ALTER,AND,ANY,AS,ASC,ASSERT," +
				"ASTRING,AUTOINC,AVG,BETWEEN,BLOB,BLOCK,BLOCKSIZE,BOOL,BOOLEAN,BOTH,BY,BYTE,BYTEARRAY,CASCADE,CASE," +
				"CAST,CEILING,CHAR,CHARACTER,CHARACTER_LENGTH,CHAR_LENGTH,CHR,COALESCE,COLUMN,COUNT,CREATE,CROSS," +
				"CURRENT_DATE,CURRENT_TIME,CURRENT_TIMESTAMP,CURRENT_USER,DATE,DATETIME,DAY,DEFAULT,DELETE,DESC,DESCRIPTION,DISTINCT,DROP,DWORD,ELSE,EMPTY,END,ESCAPE,EXISTS,EXP,EXTRACT," +
				"FALSE,FLOOR,FOR,FROM,FULL,GROUP,GROW,GROWSIZE,HAVING,HOUR,IDENTITY,IGNORE,IMAGE,IN,INDEX,INITIAL,INITIALSIZE,INNER,INSERT,INT," +
				"INTEGER,INTERVAL,INTO,IS,JOIN,KANA,KEY,LARGEINT,LEADING,LEFT,LIKE,LIST,LOCALE,LOG,LOWER,MATCH,MAX,MIN,MINUTE,MONEY,MONTH," +
				"NATURAL,NCHAR,NOT,NULL,NULLIF,NULLSTRING,NVARCHAR,ON,OR,ORDER,OUTER,PARTIAL,PERCENT,POSITION,POWER,PRIMARY,RAND,REAL,RIGHT,ROUND," +
				"SECOND,SELECT,SESSION_USER,SET,SHORTINT,SIZE,SMALLINT,SOME,SORT,STRING,SUBSTRING,SUM,SYMBOLS,TABLE,TEXT,THEN,TIME,TIMESTAMP,TINYINT," +
				"TO,TOP,TRAILING,TRIM,TRUE,TYPE,UNION,UNIQUE,UNKNOWN,UPDATE,UPPER,USE,USER,USING,VALUES,VARCHAR,WHEN,WHERE,WIDTH,WORD,YEAR"; 

			// Keys are either CLR type names, which act as the default mapping for that type, or
			// named mappings chosen per attribute. The Nexus prefix selects the classes defined in
			// the Eco.Persistence.Nexus namespace.
			aConfig.SetPMapper("System.Byte[]", typeof(ByteArrayAsNexusDBBlob));
			aConfig.SetPMapper("System.Int64", typeof(Int64AsBigInt));
			aConfig.SetPMapper("System.Single", typeof(SingleAsFloat));
			aConfig.SetPMapper("System.Decimal", typeof(Nexus.DecimalAsDecimal));
			aConfig.SetPMapper("System.Guid", typeof(GuidAsGuid));
			aConfig.SetPMapper("System.TimeSpan", typeof(TimeSpanAsDateTime));
			aConfig.SetPMapper("System.Boolean", typeof(BooleanAsBool));
			// Plain strings default to VARCHAR with the empty-string marker handling. Large text
			// needs the StringAsClob or StringAsNClob names.
			aConfig.SetPMapper("System.String", typeof(Nexus.StringAsVarChar));
			aConfig.SetPMapper("AutoInc", typeof(Int32AsAutoInc));
			aConfig.SetPMapper("GuidAsVarChar32", typeof(GuidAsVarChar32));
			aConfig.SetPMapper("BooleanAsYN", typeof(BooleanAsYNChar));
			aConfig.SetPMapper("StringAsClob", typeof(StringAsNexusDBClob));
			aConfig.SetPMapper("StringAsNClob", typeof(StringAsNexusDBNClob));
		}
	}
}
