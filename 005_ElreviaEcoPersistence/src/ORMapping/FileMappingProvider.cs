using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;
using Eco.Handles;
using Eco.Globalization;
using Eco.Persistence.Connection;
using Eco.Persistence.Configuration;
using Eco.Persistence;
using Eco.UmlRt;
using System.Data.Common;
using System.ComponentModel.Design.Serialization;

namespace Eco.Persistence.ORMapping
{
	//**************************************************************
	// Mapping data provider (XML file or database)
	//**************************************************************

	/// <summary>
	/// Support for File creation and initialization of Object-Relational mapping data.
	/// </summary>
	[ToolboxBitmap(typeof(FileMappingProvider), "Elrevia.Eco.Persistence.ORMapping.FileMappingProvider.bmp")]
	[ToolboxItem(true)] 
	public sealed class FileMappingProvider : Component, IORMappingProvider
	{
		private string _fileName;
		private ORMappingDefinition _mapping;

		/// <summary>
		/// Specifies the XML File that contains the Mapping definition.
		/// </summary>
		[LocalizableCategory("sCategoryPersistence")]
		[LocalizableDescription("sPropertyXmlFileName")]
		public string FileName 
		{ 
			get { return _fileName; }
			set { _fileName = value; }
		}

		// IORMappingProvider methods
		/// <o-ad>
		///	<para>
		///	This property implements the Mapping property of the 
		///	IORmappingProvider interface. This property returns the 
		///	ORMappingDefinition object associated with the specified File.
		///	</para>
		/// </o-ad>
		/// <exception cref="System.Exception">
		///	Exception of unspecified type
		/// </exception>
		[Browsable(false)]
		public ORMappingDefinition Mapping
		{
			get 
			{
				// The file is read on first access only; later reads return the cached definition
				// until Initialize clears it.
				if (_mapping == null)
				{
					ORMappingXmlReader reader = new ORMappingXmlReader();
					_mapping = reader.ReadMappingXml(FileName);
				}
				return _mapping;
			}
		}

		/// <o-ad>
		///	<para>
		///	This method overloads the Initialize method of the 
		///	IORMappingProvider interface. In this method, the FileMappingProvider 
		///	sets the internal ORMappingDefinition object to null.
		///	</para>
		/// </o-ad> 
		/// <exception cref="System.Exception">
		/// Exception of unspecified type
		/// </exception>
		public void Initialize(IEcoTypeSystem typeSystem, IDatabase db, SqlDatabaseConfig config, bool addMissingTypes) {
			// Clearing the cache makes the next read of Mapping load FileName again, so a changed
			// file or file name takes effect.
			_mapping = null;
	
		}

		/// <o-ad>
		///	<para>
		///	This method overloads the PostCreateDb method of the 
		///	IORMappingProvider interface. There is no action in this method
		///	since this provider stores the</para>
		///	<para>
		///XML information in a file.
		///	</para>
		/// </o-ad> 
		/// <exception cref="System.Exception">
		///	Exception of unspecified type
		/// </exception>
		public void PostCreateDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping)
		{
			// Do nothing
		}

		/// <o-ad>
		///	<para>
		///	This method overloads the SaveMappingInfo method of the 
		///	IORMappingProvider interface. There is no action in this method
		///	since this provider stores the</para>
		///	<para>
		///XML information in a file.
		///	</para>
		/// </o-ad> 
		/// <exception cref="System.Exception">
		///	Exception of unspecified type
		/// </exception>
		public void SaveMappingInfo(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping)
		{
			// Do nothing
		}

		/// <o-ad>
		///	<para>
		///	This method overloads the PostEvolveDb method of the 
		///	IORMappingProvider interface. There is no action in this method
		///	since this provider stores the</para>
		///	<para>
		///XML information in a file.
		///	</para>
		/// </o-ad> 
		/// <exception cref="System.Exception">
		///	Exception of unspecified type
		/// </exception>
		public void PostEvolveDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping)
		{
			// Do nothing
		}

		/// <summary>Nothing to add to an evolution script: the mapping is kept in the file.</summary>
		public void PostEvolveDbScript(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping, StringCollection script)
		{
		}

		/// <summary>
		/// Implements the SystemTableNames in IORMappingProvider, but since this provider
		/// stores the information in a file, no system tables are needed - therefore an
		/// empty StringCollection is returned.
		/// </summary>
		/// <returns>StringCollection</returns>
		public StringCollection SystemTableNames(SqlDatabaseConfig config) {
			// A new empty collection is returned on every call, because this provider keeps no
			// tables in the database.
			return new StringCollection();
		}
	}

	//**************************************************************

	/// <summary>
	/// Storage of OR mapping information in a database table.
	/// </summary>
	[ToolboxBitmap(typeof(DbMappingProvider), "Elrevia.Eco.Persistence.ORMapping.DbMappingProvider.bmp")]
	[ToolboxItem(true)]
	public sealed class DbMappingProvider : Component, IORMappingProvider
	{
		private ORMappingDefinition _mapping;

		[LocalizableCategory("sCategoryPersistence")] 
		[LocalizableDescription("TableName")]
		private string _tableName = "ECO_ORMAPPING";
		/// <summary>
		/// The name of the database table to use for storing O/R mapping 
		/// information.
		/// </summary>
		public string TableName
		{
			get { return _tableName; }
			set { _tableName = value; }
		}

		[LocalizableDescription("ColumnName")]
		private string _columnName = "ECO_ORMAPPING";

		/// <summary>
		///	<para>
		///	This property is used to specify the name of the column (in the 
		///	Table specified by the TableName property) where the O/R mapping
		///	information will be stored.
		/// </para>
		/// </summary>
		public string ColumnName
		{
			get { return _columnName; }
			set { _columnName = value; }
		}

		/// <summary>
		/// Mapping definition corresponding to the database table.
		/// </summary>
		[Browsable(false)]
		public ORMappingDefinition Mapping {
			get { return _mapping; }
		}

		/// <summary>
		/// Finds the persistence mapper registered under the given type name and creates a new
		/// instance with its parameterless constructor. A missing definition or mapper type throws;
		/// a mapper that does not implement ISingleColumnAttributemapping comes back as null.
		/// </summary>
		private ISingleColumnAttributemapping GetSingleColumnAttributemapping(SqlDatabaseConfig sqlDatabaseConfig, string type) {
			PersistenceMapperDefinition persistenceMapperDefinition = sqlDatabaseConfig.PersistenceMappers.FindByName(type);
			if (persistenceMapperDefinition == null)
				throw new Exception(ResManager.GetString(this, "sAttributeMapperNotDefinedForType", type));
			Type mapperInstance = persistenceMapperDefinition.Mapper;
			if (mapperInstance == null)
				throw new Exception(ResManager.GetString(this, "sAttributeMapperNotDefinedForType", type));
			return Activator.CreateInstance(mapperInstance) as ISingleColumnAttributemapping;
		}

		#region IORMappingProvider

		/// <summary>
		/// 	<para>Initializes the mapping provider. This is called from the 
		///	OpenPersistenceMapper before any mapping is attempted.
		///	</para>
		///	<para>
		///	It will read the given database table for mapping information, if the 
		///	data has been previously saved in the database.
		///	</para>
		/// </summary>
		/// <param name="typeSystem"></param>
		/// <param name="db"></param>
		/// <param name="config"></param>
		public void Initialize(IEcoTypeSystem typeSystem, IDatabase db, SqlDatabaseConfig config, bool addMissingTypes) {
			// A null database skips the read completely and leaves any earlier mapping in place.
			if (db != null) {
				if (!db.Connected)
					throw new ArgumentException(ResManager.GetString(this, "sConnectionNotOpen"));
				// Both mapper lookups throw if the type has no mapper configured, so a missing
				// configuration fails before any query is opened.
				ISingleColumnAttributemapping byteArrayAttributemapping = GetSingleColumnAttributemapping(config, typeof(Byte[]).FullName);
				ISingleColumnAttributemapping stringAttributemapping = GetSingleColumnAttributemapping(config, typeof(string).FullName);
				// Read the mapping from the database.
				IQuery query = db.GetQuery();
				try {
					// Column and table names are placed straight into the SQL text, so they have
					// to be valid identifiers for the database.
					query.AssignSqlText(String.Format("SELECT {0} FROM {1}", ColumnName, TableName));
					query.Open();
					// An empty table leaves _mapping unchanged, so Mapping stays null until a
					// mapping has been saved and Initialize runs again.
					if (!query.Eof) {
						// The stored value is read as bytes through the configured byte-array
						// mapper, the same one SaveMappingInfo uses to write it, so both sides
						// agree on the column format.
						byte[] mapping = (byte[])byteArrayAttributemapping.ColumnToValue(query[0].Value);
						MemoryStream stream = new MemoryStream();
						stream.Write(mapping, 0, mapping.Length);
						// Rewinding to the start is required, since after Write the position is at
						// the end and the reader would see no data.
						stream.Position = 0;
						XmlTextReader xmlReader = new XmlTextReader(stream);
						// With a null resolver the reader does not resolve external entities or
						// DTDs named in the stored XML.
						xmlReader.XmlResolver = null;
						XmlDocument doc = new XmlDocument();
						doc.Load(xmlReader);
						ORMappingXmlReader reader = new ORMappingXmlReader();
						_mapping = reader.ReadMappingXml(doc);
					}
					query.Close();
				} finally {
					// The query is released even if parsing throws; Close is skipped in that case
					// and only ReleaseQuery runs.
					db.ReleaseQuery(query);
				}
			}
		}

		/// <summary>
		/// This method is not used since this mapping provider stores the database mapping
		/// in a database table, and thus do not need PostCreateDb. The command returns nothing.
		/// </summary>
		/// <param name="db"></param>
		/// <param name="sqlDatabaseConfig"></param>
		/// <param name="newMapping"></param>
		public void PostCreateDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping) {
		}

		/// <summary>
		/// Saves the specified O/R mapping information in a database table.
		/// </summary>
		/// <param name="db">Database in which the mapping information is to be saved.</param>
		/// <param name="sqlDatabaseConfig">Database configuration used for this save.</param>
		/// <param name="newMapping">O/R mapping definition to save in the database.</param>
		public void SaveMappingInfo(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping) {
			if (!db.Connected)
				throw new ArgumentException(ResManager.GetString(this, "sConnectionNotOpen"));
			ISingleColumnAttributemapping byteArrayAttributemapping = GetSingleColumnAttributemapping(sqlDatabaseConfig, typeof(Byte[]).FullName);
			ISingleColumnAttributemapping stringAttributemapping = GetSingleColumnAttributemapping(sqlDatabaseConfig, typeof(string).FullName);
			IExecQuery execQuery = null;
			StringCollection dbTableNames = db.AllTableNames("", false);
			if (!dbTableNames.Contains(TableName)) {
				// The mapping table is not in the database. Create it.
				if (sqlDatabaseConfig.AllowMetadataChangesInTransaction)
					db.StartTransaction();
				try {
					execQuery = db.GetExecQuery();
					// The column is created NOT NULL with the byte-array mapper's column type;
					// ColumnType(-1) is called with -1 instead of a fixed length.
					execQuery.AssignSqlText(String.Format("CREATE TABLE {0} ({1} {2} NOT NULL)", TableName, ColumnName, byteArrayAttributemapping.ColumnType(-1)));
					execQuery.ExecSql();
					if (sqlDatabaseConfig.AllowMetadataChangesInTransaction)
						db.Commit();
				} catch {
					if (sqlDatabaseConfig.AllowMetadataChangesInTransaction)
						db.RollBack();
					throw;
				} finally {
					db.ReleaseExecQuery(execQuery);
				}
				// Checks for the prefixed "_TABLES" system table; a count of exactly one means it exists,
				// and only then is the mapping table name inserted into it in a separate
				// transaction after the CREATE TABLE has finished.
				if (db.AllTableNames(sqlDatabaseConfig.SystemTablePrefix + "_TABLES", false).Count == 1) {
					// It is the first user defined table, so register in system tables.
					db.StartTransaction();
					try {
						execQuery = db.GetExecQuery();
						// The system table name is the configured prefix followed by "_TABLES",
						// and the table name is passed as a parameter through the string mapper.
						execQuery.AssignSqlText(String.Format("INSERT INTO {0}{1} ({2}) VALUES (:tablename)", sqlDatabaseConfig.SystemTablePrefix, "_TABLES", "TABLENAME"));
						IDataParameter tablenameParameter = execQuery.ParamByName("tablename");
						stringAttributemapping.ValueToParameter(TableName, tablenameParameter);
						execQuery.ExecSql();
						db.Commit();
					} catch {
						db.RollBack();
						throw;
					} finally {
						db.ReleaseExecQuery(execQuery);
					}
				}
			}
			// Write the object mapping to the database.
			ORMappingXmlGenerator generator = new ORMappingXmlGenerator();
			XmlDocument xmlDoc = generator.GenerateMappingXml(newMapping);
			MemoryStream stream = new MemoryStream();
			xmlDoc.Save(stream);
			// The stream length sets the array size, for example a 2,048-byte document gives a
			// 2,048-byte array, and the position must go back to 0 before reading it out.
			byte[] mapping = new byte[stream.Length];
			stream.Position = 0;
			stream.Read(mapping, 0, mapping.Length);
			db.StartTransaction();
			try {
				execQuery = db.GetExecQuery();
				// Deleting before inserting keeps at most one row in the table, which Initialize
				// depends on because it reads only the first row; both statements share one
				// transaction so a failed insert rolls back the delete and the previous mapping
				// survives.
				execQuery.AssignSqlText(String.Format("DELETE FROM {0}", TableName));
				execQuery.ExecSql();
				execQuery.AssignSqlText(String.Format("INSERT INTO {0} ({1}) VALUES (:mapping)", TableName, ColumnName));
				IDataParameter mappingParameter = execQuery.ParamByName("mapping");
				byteArrayAttributemapping.ValueToParameter(mapping, mappingParameter);
				execQuery.ExecSql();
				db.Commit();
			} catch {
				db.RollBack();
				throw;
			} finally {
				db.ReleaseExecQuery(execQuery);
			}
		}

		/// <summary>
		/// This method is not used since this mapping provider stores the database mapping
		/// in a database table, and thus do not need PostEvolveDb. The command returns nothing.
		/// </summary>
		/// <param name="db"></param>
		/// <param name="sqlDatabaseConfig"></param>
		/// <param name="newMapping"></param>
		public void PostEvolveDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping) {
		}

		/// <summary>Nothing to add to an evolution script: the evolutor saves the new mapping through SaveMappingInfo.</summary>
		public void PostEvolveDbScript(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping, StringCollection script) {
		}

		/// <summary>
		/// Returns the name of the Eco mapping table as the only (system) table owned by this mapping provider.
		/// </summary>
		public StringCollection SystemTableNames(SqlDatabaseConfig config) {
			StringCollection strings = new StringCollection();
			// The name is read from TableName at call time, so changing the property also changes
			// what is reported here.
			strings.Add(TableName);
			return strings;
		}
		#endregion
	}
}
