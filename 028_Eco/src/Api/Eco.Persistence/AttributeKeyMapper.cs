using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Text;
using Eco.DataRepresentation;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;

namespace Eco.Persistence
{
	/// <summary>
	/// A key made of the object's own attributes: the key columns hold the values of the members
	/// the key is mapped to, and a new object's id is made from those values before it is
	/// written. The mapper keeps no table of its own. The other key mappers (AutoInc, Guid) share
	/// its handling of the key columns.
	/// </summary>
	public class AttributeKeyMapper : IKeyMapper
	{
		private SqlDatabaseConfig m_Config;
		private ArrayList m_Attributemappings;

		protected SqlDatabaseConfig Config
		{
			get { return m_Config; }
		}

		/// <summary>The mapping of key column index, or null when none was given.</summary>
		protected ISingleColumnAttributemapping MappingOf(int index)
		{
			if (m_Attributemappings == null || index >= m_Attributemappings.Count)
				return null;
			return m_Attributemappings[index] as ISingleColumnAttributemapping;
		}

		public virtual void Initialize(SqlDatabaseConfig config, ArrayList attributemappings)
		{
			m_Config = config;
			m_Attributemappings = attributemappings;
		}

		public virtual void InitializePSDescriptions(DatabaseDefinition database)
		{
		}

		public virtual void InitializeDatabase(IDatabase database)
		{
		}

		public virtual void InitializeDatabaseScript(StringCollection script)
		{
		}

		public virtual IdAllocationMode GetIdAllocationMode()
		{
			return IdAllocationMode.amPreUpdate;
		}

		public virtual void ReserveId()
		{
		}

		public virtual ObjectId NewIdPreUpdate(IDatabase database, ObjectId oldId)
		{
			throw new NotSupportedException(GetType().Name + " does not reserve ids");
		}

		/// <summary>
		/// The id made of the values of the key's members (a MemberIndexColumnIndex for each key
		/// column); a member holding a link gives the key of the linked object, translated when
		/// that object is new in the same update.
		/// </summary>
		public virtual ObjectId NewIdFromAttributes(ObjectContents contents, ArrayList memberIndexes, IdTranslationList translationList)
		{
			ArrayList values = new ArrayList();
			foreach (object item in memberIndexes)
			{
				MemberIndexColumnIndex index = item as MemberIndexColumnIndex;
				int memberIndex = index != null ? index.MemberIndex : Convert.ToInt32(item, CultureInfo.InvariantCulture);
				if (index != null && index.DetermineObjectId)
					continue;
				object value = contents.GetMember(memberIndex);
				ObjectId linked = value as ObjectId;
				if (linked != null)
				{
					if (translationList != null)
						linked = translationList.TranslateToNewId(linked);
					value = linked.Key;
				}
				values.Add(value);
			}
			return new KeyValueId(values.ToArray(), contents.ObjectId.ClassId);
		}

		public virtual ObjectId IdFromFields(IField[] fields, ArrayList attributemappings, int classId, int timeStamp)
		{
			object[] values = new object[fields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				ISingleColumnAttributemapping mapping = attributemappings != null && i < attributemappings.Count ? attributemappings[i] as ISingleColumnAttributemapping : MappingOf(i);
				object value = fields[i].Value;
				values[i] = mapping != null ? mapping.ColumnToValue(value) : (value is DBNull ? null : value);
			}
			if (timeStamp < 0 || timeStamp == int.MaxValue)
				return new KeyValueId(values, classId);
			return new KeyValueId(values, classId, timeStamp);
		}

		/// <summary>The values of the id's key columns.</summary>
		protected static object[] ValuesOf(ObjectId id)
		{
			if (id == null)
				return new object[] { null };
			KeyValueId keyValueId = id as KeyValueId;
			if (keyValueId != null)
				return keyValueId.Values;
			return new object[] { id.Key };
		}

		protected void SetParameter(int index, object value, IDataParameter parameter)
		{
			ISingleColumnAttributemapping mapping = MappingOf(index);
			if (mapping != null)
				mapping.ValueToParameter(value, parameter);
			else
				parameter.Value = value ?? DBNull.Value;
		}

		public virtual void IdToParameters(ObjectId id, IDataParameter[] parameters)
		{
			object[] values = ValuesOf(id);
			for (int i = 0; i < parameters.Length; i++)
				SetParameter(i, i < values.Length ? values[i] : null, parameters[i]);
		}

		public virtual string IdToWhereFragment(ObjectId id, IParameterized query, StringCollection columnNames)
		{
			return KeyCondition(ValuesOf(id), query, columnNames, "IDKEY");
		}

		/// <summary>"C1 = :P0 AND C2 = :P1 ..." for the key values.</summary>
		private string KeyCondition(object[] values, IParameterized query, StringCollection columnNames, string parameterName)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < columnNames.Count; i++)
			{
				string name = columnNames.Count == 1 ? parameterName : parameterName + "_" + i.ToString(CultureInfo.InvariantCulture);
				SetParameter(i, i < values.Length ? values[i] : null, query.ParamByName(name));
				if (i > 0)
					result.Append(" AND ");
				result.Append(columnNames[i]).Append(" = :").Append(name);
			}
			return result.ToString();
		}

		public virtual string IdListToWhereFragment(ObjectIdCollection ids, IParameterized query, StringCollection columnNames)
		{
			return IdListToWhereFragment(ids, query, columnNames, "IDKEY");
		}

		/// <summary>
		/// "COLUMN IN (:P0, :P1, ...)" for a key of one column, else one condition per id joined
		/// with OR; an empty list gives a condition that never holds.
		/// </summary>
		public virtual string IdListToWhereFragment(ObjectIdCollection ids, IParameterized query, StringCollection columnNames, string paramPrefix)
		{
			if (ids == null || ids.Count == 0)
				return "1 = 0";
			StringBuilder result = new StringBuilder();
			int i = 0;
			if (columnNames.Count == 1)
			{
				result.Append(columnNames[0]).Append(" IN (");
				foreach (ObjectId id in ids)
				{
					string parameterName = paramPrefix + i.ToString(CultureInfo.InvariantCulture);
					SetParameter(0, ValuesOf(id)[0], query.ParamByName(parameterName));
					if (i > 0)
						result.Append(", ");
					result.Append(':').Append(parameterName);
					i++;
				}
				result.Append(')');
				return result.ToString();
			}
			foreach (ObjectId id in ids)
			{
				if (i > 0)
					result.Append(" OR ");
				result.Append('(').Append(KeyCondition(ValuesOf(id), query, columnNames, paramPrefix + i.ToString(CultureInfo.InvariantCulture))).Append(')');
				i++;
			}
			return result.ToString();
		}
	}
}
