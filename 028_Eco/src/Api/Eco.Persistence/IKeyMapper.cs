using System.Collections;
using System.Collections.Specialized;
using System.Data;
using Eco.DataRepresentation;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;

namespace Eco.Persistence
{
	/// <summary>When a key mapper gives a new object its id.</summary>
	public enum IdAllocationMode
	{
		/// <summary>Ids are reserved (ReserveId) and taken (NewIdPreUpdate) before the objects are written.</summary>
		amReserved,
		/// <summary>The id is made from the object's own attributes before it is written.</summary>
		amPreUpdate,
		/// <summary>The database gives the id when the row is written.</summary>
		amPreAllocated
	}

	/// <summary>
	/// Turns object ids into the values of a key's columns and back, and gives new objects their
	/// ids. attributemappings are the ISingleColumnAttributemapping of the key's columns.
	/// </summary>
	public interface IKeyMapper
	{
		/// <summary>Called once with the key's column mappings before the mapper is used.</summary>
		void Initialize(SqlDatabaseConfig config, ArrayList attributemappings);

		/// <summary>Adds the tables the mapper keeps (e.g. its id counter) to the database definition.</summary>
		void InitializePSDescriptions(DatabaseDefinition database);

		/// <summary>Fills the mapper's tables of a newly made database.</summary>
		void InitializeDatabase(IDatabase database);

		/// <summary>The statements of InitializeDatabase, for a script.</summary>
		void InitializeDatabaseScript(StringCollection script);

		IdAllocationMode GetIdAllocationMode();

		/// <summary>Reserves one more id for NewIdPreUpdate (mode amReserved).</summary>
		void ReserveId();

		/// <summary>A new id for the object of the temporary id (mode amReserved).</summary>
		ObjectId NewIdPreUpdate(IDatabase database, ObjectId oldId);

		/// <summary>The id made from the object's attributes (mode amPreUpdate); memberIndexes are the members of the key.</summary>
		ObjectId NewIdFromAttributes(ObjectContents contents, ArrayList memberIndexes, IdTranslationList translationList);

		/// <summary>The id of the key's column values.</summary>
		ObjectId IdFromFields(IField[] fields, ArrayList attributemappings, int classId, int timeStamp);

		/// <summary>Puts the id's key values into the parameters of the key's columns.</summary>
		void IdToParameters(ObjectId id, IDataParameter[] parameters);

		/// <summary>A condition (for a WHERE clause) that the key columns hold the id; values go in as parameters.</summary>
		string IdToWhereFragment(ObjectId id, IParameterized query, StringCollection columnNames);

		/// <summary>A condition that the key columns hold one of the ids.</summary>
		string IdListToWhereFragment(ObjectIdCollection ids, IParameterized query, StringCollection columnNames);

		/// <summary>As IdListToWhereFragment, with parameter names starting with paramPrefix.</summary>
		string IdListToWhereFragment(ObjectIdCollection ids, IParameterized query, StringCollection columnNames, string paramPrefix);
	}

	/// <summary>
	/// Which member of a class fills which column of a key (NewIdFromAttributes gets a list of
	/// them); DetermineObjectId marks the order column of a link, which carries no key value.
	/// </summary>
	public class MemberIndexColumnIndex
	{
		public readonly int MemberIndex;
		public readonly int ColumnIndex;
		public readonly bool DetermineObjectId;

		public MemberIndexColumnIndex(int memberIndex, int columnIndex, bool determineObjectId)
		{
			MemberIndex = memberIndex;
			ColumnIndex = columnIndex;
			DetermineObjectId = determineObjectId;
		}
	}

	/// <summary>A key mapper whose ids the database numbers in an auto-increment column.</summary>
	public interface IAutoIncIdMapper : IKeyMapper
	{
		void InitializeAutoIncField(string tableName, string columnName, IDatabase database);

		/// <summary>The query that reads the id the database gave the last row written.</summary>
		string GetAutoIncValueRetrievalQuery(string tableName, string columnName);
	}
}
