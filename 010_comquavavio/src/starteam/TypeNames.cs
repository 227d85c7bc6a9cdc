namespace com.quavavio.starteam
{
	/// <summary>
	/// Holds the canonical type names that typeForName and Type.getName use. Each instance is
	/// built for one server revision level, like PropertyNames, so the names are instance fields.
	/// The server reports each type by its database table name; older servers prefix the table
	/// name with "CSt" and spell a few of them differently, and getCanonicalName maps either
	/// spelling to the canonical name.
	/// </summary>
	public class TypeNames
	{
		public string AUDIT;
		public string CHANGEREQUEST;
		public string FILE;
		public string FOLDER;
		public string ITEM;
		public string ITEM_REFERENCE;
		public string ITEM_REVISION;
		public string LABEL;
		public string LINK;
		public string PROJECT;
		public string PROMOTIONMODEL;
		public string PROMOTIONSTATE;
		public string REQUIREMENT;
		public string TYPE;
		public string TASK;
		public string TASKDEPENDENCY;
		public string TOPIC;
		public string USER;
		public string USERACCOUNT;
		public string VIEW;
		public string WORKRECORD;

		private java.util.Hashtable m_canonicalNames;
		private string[] m_mappedValues;

		internal TypeNames(int revisionLevel)
		{
			AUDIT = "Audit";
			CHANGEREQUEST = "ChangeRequest";
			FILE = "File";
			FOLDER = "Folder";
			ITEM = "Item";
			ITEM_REFERENCE = "ItemReference";
			ITEM_REVISION = "ItemRevision";
			LABEL = "Label";
			LINK = "Link";
			PROJECT = "Project";
			PROMOTIONMODEL = "PromotionModel";
			PROMOTIONSTATE = "PromotionState";
			REQUIREMENT = "Requirement";
			TYPE = "Type";
			TASK = "Task";
			TASKDEPENDENCY = "TaskDependency";
			TOPIC = "Topic";
			USER = "User";
			USERACCOUNT = "UserAccount";
			VIEW = "View";
			WORKRECORD = "WorkRecord";
			m_mappedValues = new string[] { AUDIT, CHANGEREQUEST, FILE, FOLDER, ITEM, ITEM_REFERENCE, ITEM_REVISION, LABEL, LINK, PROJECT, PROMOTIONMODEL, PROMOTIONSTATE, REQUIREMENT, TYPE, TASK, TASKDEPENDENCY, TOPIC, USER, USERACCOUNT, VIEW, WORKRECORD };
			m_canonicalNames = new java.util.Hashtable();
			// Table names whose canonical name is not the table name itself (after the "CSt"
			// prefix of the older servers is dropped).
			m_canonicalNames.put("ServerProject", PROJECT);
			m_canonicalNames.put("ConfigLabel", LABEL);
			m_canonicalNames.put("Dependencies", TASKDEPENDENCY);
			m_canonicalNames.put("UserObject", USER);
			m_canonicalNames.put("WorkRec2", WORKRECORD);
		}

		/// <summary>
		/// Maps a database table name to the canonical type name: "CStView" and "View" both give
		/// "View", "CStServerProject" gives "Project". A name that is not mapped is returned
		/// without its "CSt" prefix.
		/// </summary>
		public virtual string getCanonicalName(string dbTableName)
		{
			if (dbTableName == null)
			{
				return null;
			}
			string name = dbTableName.StartsWith("CSt") && dbTableName.Length > 3 ? dbTableName.Substring(3) : dbTableName;
			string mapped = (string)m_canonicalNames.get(name);
			return mapped != null ? mapped : name;
		}

		/// <returns> every type name this class holds </returns>
		public virtual string[] getMappedValues()
		{
			return (string[])m_mappedValues.Clone();
		}
	}
}
