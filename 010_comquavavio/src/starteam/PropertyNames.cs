#pragma warning disable 108
namespace com.quavavio.starteam
{
	/// <summary>
	/// Only code in the same assembly can create an instance, because the constructor is internal.
	/// The class is public, so outside code can read and reassign the fields. A subclass outside
	/// the assembly cannot chain to that constructor either.
	/// </summary>
	public class PropertyNames
	{
		/// <summary>
		/// The fields are public and not readonly, so any code holding an instance can replace a
		/// key. Every other holder of that same instance then sees the new text.
		/// </summary>
		public string OBJECT_ID;
		public string CREATED_TIME;
		public string CREATED_USER_ID;
		public string DELETED_TIME;
		public string DELETED_USER_ID;
		public string MODIFIED_TIME;
		public string END_MODIFIED_TIME;
		public string MODIFIED_USER_ID;
		public string REVISION_NUMBER;
		public string COMMENT_ID;
		public string COMMENT;
		public string SHORT_COMMENT;
		public string ROOT_OBJECT_ID;
		public string PARENT_OBJECT_ID;
		public string PARENT_REVISION;
		public string PATH_REVISION;
		public string REVISION_FLAGS;
		public string VIEW_ID;
		public string DOTNOTATION_ID;
		public string DOTNOTATION;
		public string CONFIGURATION_TIME;
		public string BRANCH_ON_CHANGE;
		public string BRANCH_STATE;
		public string EXCLUSIVE_LOCKER;
		public string FOLDER_PATH;
		public string NON_EXCLUSIVE_LOCKERS;
		public string MY_LOCK;
		public string READ_ONLY;
		public string FLAG;
		public string FLAG_USER_LIST;
		public string SHARE_STATE;
		public string ATTACHMENT_COUNT;
		public string ATTACHMENT_IDS;
		public string ATTACHMENT_NAMES;
		public string RECIPIENT_COUNT;
		public string RECIPIENT_IDS;
		public string RECIPIENT_NAMES;
		public string AM_I_RECIPIENT;
		public string READ_STATUS;
		public string READ_STATUS_USER_LIST;
		/// <summary>
		/// Audit keys come in three slots. The first uses unsuffixed keys such as "ClassID",
		/// "ObjectID", "Info" and "RevisionTime". The second and third slots, declared near the end
		/// of the class, append 2 or 3 to the same text, for example "ClassID2" and "ObjectID3".
		/// </summary>
		public string AUDIT_FOLDER_VMID;
		public string AUDIT_CLASS_ID;
		public string AUDIT_EVENT_ID;
		public string AUDIT_PROJECT_ID;
		public string AUDIT_OBJECT_ID;
		public string AUDIT_USER_ID;
		public string AUDIT_DESCRIPTOR;
		public string AUDIT_CLASS_NAME;
		public string AUDIT_DESCRIPTOR2;
		public string AUDIT_CLASS2_NAME;
		public string AUDIT_DESCRIPTOR3;
		public string AUDIT_CLASS3_NAME;
		public string AUDIT_FOLDER;
		public string CR_SYNOPSIS;
		public string CR_TYPE;
		public string CR_STATUS;
		public string CR_SEVERITY;
		public string CR_PLATFORM;
		public string CR_CATEGORY;
		public string CR_COMPONENT;
		public string CR_EXTERNAL_REFERENCE;
		public string CR_ADDRESSED_IN;
		public string CR_ADDRESSED_BY;
		public string CR_ENTERED_BY;
		public string CR_ENTERED_ON;
		public string CR_LAST_BUILD_TESTED;
		public string CR_RESPONSIBILITY;
		public string CR_PRIORITY;
		public string CR_DESCRIPTION;
		public string CR_TEST_COMMAND;
		public string CR_WORK_AROUND;
		public string CR_FIX;
		public string CR_CHANGE_NUMBER;
		public string CR_CLOSED_ON;
		public string CR_RESOLVED_ON;
		public string CR_VERIFIED_ON;
		public string CR_ADDRESSED_IN_VIEW;
		public string CR_FOLDER;
		public string FILE_DESCRIPTION;
		public string FILE_ARCHIVE_PATH;
		public string FILE_ARCHIVE_TYPE;
		public string FILE_ARCHIVE_FORMAT;
		public string FILE_ARCHIVE_NAME;
		public string FILE_HIVE_ID;
		public string FILE_COMPRESSION_LEVEL;
		public string FILE_CONTENT_REVISION;
		public string FILE_EOL_CHARACTER;
		public string FILE_FILE_TIME_AT_CHECKIN;
		public string FILE_ENCODING;
		public string FILE_MD5_CHECKSUM;
		public string FILE_NAME;
		public string FILE_PROJECT_ID;
		public string FILE_PVCS_REVISION;
		public string FILE_SIZE;
		public string FILE_STORAGE_TYPE;
		public string FILE_VAULT_BRANCH_VERSION;
		public string FILE_EXECUTABLE;
		public string FILE_EXTENSION;
		public string FILE_FOLDER;
		public string FILE_PATH;
		public string FILE_SYNC_MD5;
		public string FILE_SYNC_TIME;
		public string FILE_LOCAL_TIMESTAMP;
		public string FILE_STATUS;
		public string FILE_LOCAL_FILE_EXISTS;
		public string FILE_SYNC_KNOWN;
		public string FILE_SYNC_ON_ROOT_PATH;
		public string FILE_LOCAL_SIZE;
		public string FILE_VIEW_VERSION;
		public string FILE_SYNC_PATH_VERSION;
		public string FILE_SYNC_SIZE;
		public string FILE_SYNC_CONTENT_VERSION;
		public string FILE_SYNC_OBJECT_VERSION;
		public string FILE_LOCAL_EXECUTABLE;
		public string FILE_LOCAL_NAME;
		public string FILE_LOCAL_PATH;
		public string FOLDER_NAME;
		public string FOLDER_DESCRIPTION;
		public string FOLDER_WORKING_FOLDER;
		public string FOLDER_EXCLUDE_FLAGS;
		public string FOLDER_EXCLUDE_SPEC;
		public string FOLDER_CREATE_PROJECT_ID;
		public string LABEL_PROJECT_ID;
		public string LABEL_VIEW_ID;
		public string LABEL_NAME;
		public string LABEL_DESCRIPTION;
		public string LABEL_MEMBER_ID;
		public string LABEL_LABEL_TIME;
		public string LABEL_FLAGS;
		public string PROJECT_NAME;
		public string PROJECT_DESCRIPTION;
		public string PROJECT_COMPACTION;
		public string PROJECT_ENCRYPTION;
		public string PROJECT_MAIL;
		public string PROJECT_DEFAULT_VIEW_ID;
		public string PROJECT_TYPE;
		public string PROJECT_CONFIGSOURCE1;
		public string PROJECT_CONFIGSOURCE2;
		public string PROJECT_KEYWORD_EXTENSIONS;
		public string PROJECT_USE_KEYWORDS;
		public string PROJECT_FORCE_CHECKIN_REASON;
		public string PROJECT_REQUIRE_LOCK_FOR_CHECKIN;
		public string PROJECT_MARK_UNLOCKED_FILES_READ_ONLY;
		public string PROJECT_PROCESS_REQUIRED;
		public string PROJECT_PROCESS_SELECT_CR;
		public string PROJECT_PROCESS_SHOW_CR_OPEN;
		public string PROJECT_PROCESS_SHOW_CR_IN_PROGRESS;
		public string PROJECT_PROCESS_SELECT_TASK;
		public string PROJECT_PROCESS_SHOW_TASK_READY;
		public string PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS;
		public string PROMOTIONMODEL_NAME;
		public string PROMOTIONMODEL_DESCRIPTION;
		public string PROMOTIONMODEL_STATE_COUNT;
		public string PROMOTIONMODEL_STATE_IDS;
		public string PROMOTIONSTATE_NAME;
		public string PROMOTIONSTATE_DESCRIPTION;
		public string PROMOTIONSTATE_LABEL_ID;
		/// <summary>
		/// REF_MODIFIED_TIME is the only field in the class whose key depends on the constructor
		/// argument; the branch that sets it is in the constructor.
		/// </summary>
		public string REF_CREATED_TIME;
		public string REF_CREATED_USER_ID;
		public string REF_MODIFIED_TIME;
		public string REF_END_MODIFIED_TIME;
		public string REF_MODIFIED_USER_ID;
		public string REF_DELETED_TIME;
		public string REF_DELETED_USER_ID;
		public string REF_PROJECT_ID;
		public string REF_PROJECT_NAME;
		public string REF_VIEW_ID;
		public string REF_VIEW_PATH;
		public string REF_FOLDER_ITEM_ID;
		public string REF_FOLDER_PATH;
		public string REF_ITEM_ID;
		public string REF_ITEM_OBJECT_ID;
		public string REF_ITEM_REVISION;
		public string REF_FLAGS;
		public string REF_DERIVED_COUNT;
		public string TASK_ESTIMATED_HOURS_VARIANCE;
		public string TASK_ESTIMATED_START_VARIANCE;
		public string TASK_ESTIMATED_FINISH_VARIANCE;
		public string TASK_PARENT_ID;
		public string TASK_DURATION;
		public string TASK_NUMBER;
		public string TASK_NEEDS_ATTENTION;
		public string TASK_NAME;
		public string TASK_ATTENTION_NOTES;
		public string TASK_NOTES;
		public string TASK_PERCENT_COMPLETE;
		public string TASK_MILESTONE;
		public string TASK_TYPE;
		public string TASK_PRIORITY;
		public string TASK_CONSTRAINT_TYPE;
		public string TASK_CONSTRAINT_DATE;
		public string TASK_RESPONSIBILITY;
		public string TASK_GUID;
		public string TASK_ESTIMATED_HOURS;
		public string TASK_UNIQUE_ID;
		public string TASK_ESTIMATED_START;
		public string TASK_WBS_CODE;
		public string TASK_ESTIMATED_FINISH;
		public string TASK_MSPROJECT_FILENAME;
		public string TASK_ACTUAL_HOURS;
		public string TASK_MSPROJECT_LAST_UPDATE;
		public string TASK_ACTUAL_START;
		public string TASK_ACTUAL_FINISH;
		public string TASK_RESOURCE_COUNT;
		public string TASK_RESOURCE_IDS;
		public string TASK_CHILDREN_COUNT;
		public string TASK_WORKRECORD_COUNT;
		public string TASK_IS_REPLICATED;
		public string TASK_RESOURCE_NAMES;
		public string TASK_IS_MY_TASK;
		public string TASK_ORIGIN;
		public string TASK_STATUS;
		public string TASK_WORK_DEPENDENCY_LAST_UPDATE;
		public string TASKDEPENDENCY_TASK_ID;
		public string TASKDEPENDENCY_PREDECESSOR_ID;
		public string TASKDEPENDENCY_LAG_TIME;
		public string TASKDEPENDENCY_TYPE;
		public string TOPIC_TITLE;
		public string TOPIC_PARENT;
		public string TOPIC_DESCRIPTION;
		public string TOPIC_PRIORITY;
		public string TOPIC_NUMBER;
		public string TOPIC_STATUS;
		public string TOPIC_CHILDREN_COUNT;
		public string TOPIC_TYPE;
		public string USER_FULL_NAME;
		public string USER_EMAIL_ADDRESS;
		public string USER_ADDRESS;
		public string USER_FAX;
		public string USER_PAGER;
		public string USER_PHONE;
		public string USER_VOICE_MAIL;
		public string VIEW_NAME;
		public string VIEW_DESCRIPTION;
		public string VIEW_PROJECT_ID;
		public string VIEW_PARENT_VIEW_ID;
		public string VIEW_ROOT_MEMBER_ID;
		public string VIEW_WORKING_FOLDER;
		public string VIEW_BASECONFIG_TYPE;
		public string VIEW_BASECONFIG_DATA;
		public string VIEW_FLAGS;
		public string VIEW_SHARE_FLAGS;
		public string VIEW_PROMOTION_ID;
		public string VIEW_DELETE_COMPLETE;
		public string WORKRECORD_USER_ID;
		public string WORKRECORD_DATE;
		public string WORKRECORD_HOURS;
		public string WORKRECORD_TASK_ID;
		public string WORKRECORD_COMMENT;
		public string WORKRECORD_REMAINING_HOURS;
		/// <summary>
		/// These second- and third-slot audit fields pair with AUDIT_CLASS_ID, AUDIT_OBJECT_ID,
		/// AUDIT_ITEM_1_INFO and AUDIT_TARGET_1_REVISION_TIME. They differ from them only by the
		/// trailing digit in the key.
		/// </summary>
		public string AUDIT_TARGET_3_REVISION_TIME;
		public string AUDIT_TARGET_2_REVISION_TIME;
		public string AUDIT_ITEM_1_INFO;
		public string AUDIT_ITEM_3_INFO;
		public string AUDIT_ITEM_2_INFO;
		public string AUDIT_TARGET_3_CLASS_ID;
		public string AUDIT_TARGET_2_CLASS_ID;
		public string AUDIT_TARGET_1_REVISION_TIME;
		public string AUDIT_TARGET_3_OBJECT_ID;
		public string AUDIT_TARGET_2_OBJECT_ID;
		/// <summary>
		/// REV_ keys share text with other groups. "ObjectID", "ProjectID" and "UserID" are also
		/// the first-slot audit keys, and "ViewID" is also VIEW_ID and LABEL_VIEW_ID.
		/// </summary>
		public string REV_BRANCH_FLAG;
		public string REV_BRANCH_STATE;
		public string REV_LOCATION_ITEM_ID;
		public string REV_OBJECT_ID;
		public string REV_OBJECT_TIME;
		public string REV_PARENT_ITEM_ID;
		public string REV_PROJECT_ID;
		public string REV_TIME;
		public string REV_USER_ID;
		public string REV_VIEW_ID;

		/// <summary>
		/// Sets each field to a fixed literal in one pass. Apart from the single branch on
		/// revisionLevel, the result is identical for any argument. Zero and negative levels take
		/// the lower branch.
		/// </summary>
		internal PropertyNames(int revisionLevel)
		{
			// The assignment order differs from the declaration order and carries no meaning. Each
			// statement sets one field on its own, and none reads another field.
			OBJECT_ID = "ID";
			CREATED_TIME = "CreatedTime";
			CREATED_USER_ID = "CreatedUserID";
			DELETED_TIME = "DeletedTime";
			DELETED_USER_ID = "DeletedUserID";
			MODIFIED_TIME = "ModifiedTime";
			END_MODIFIED_TIME = "EndModifiedTime";
			MODIFIED_USER_ID = "ModifiedUserID";
			REVISION_NUMBER = "RevisionNumber";
			COMMENT_ID = "CommentID";
			COMMENT = "Comment";
			ROOT_OBJECT_ID = "RootObjectID";
			PARENT_OBJECT_ID = "ParentObjectID";
			PARENT_REVISION = "ParentRevision";
			PATH_REVISION = "PathRevision";
			VIEW_ID = "ViewID";
			DOTNOTATION_ID = "DotNotationID";
			DOTNOTATION = "DotNotation";
			REVISION_FLAGS = "RevisionFlags";
			CONFIGURATION_TIME = "ConfigurationTime";
			BRANCH_ON_CHANGE = "BranchOnChange";
			BRANCH_STATE = "BranchState";
			EXCLUSIVE_LOCKER = "ExclusiveLocker";
			NON_EXCLUSIVE_LOCKERS = "NonExclusiveLockers";
			MY_LOCK = "MyLock";
			SHORT_COMMENT = "ShortComment";
			// The REF_ keys for creation, modification and deletion reuse the text of
			// CREATED_TIME, MODIFIED_TIME and the others. The remaining REF_ keys further down
			// contain spaces, such as "Project ID", where REV_PROJECT_ID uses "ProjectID".
			REF_CREATED_TIME = "CreatedTime";
			REF_CREATED_USER_ID = "CreatedUserID";
			// Worked example: revisionLevel 81, or 0, leaves REF_MODIFIED_TIME as "ModifedTime",
			// spelled without the second i. A level of 82 or higher gives "ModifiedTime", the same
			// text as MODIFIED_TIME. Two instances built with 81 and 82 therefore return different
			// keys from this one field.
			if (revisionLevel >= 82)
			{
				REF_MODIFIED_TIME = "ModifiedTime";
			}
			else
			{
				REF_MODIFIED_TIME = "ModifedTime";
			}
			REF_END_MODIFIED_TIME = "EndModifiedTime";
			REF_MODIFIED_USER_ID = "ModifiedUserID";
			REF_DELETED_TIME = "DeletedTime";
			REF_DELETED_USER_ID = "DeletedUserID";
			// These spaced keys are the only REF_ values that differ in form from the general and
			// REV_ keys. A lookup that strips or adds spaces would not match them.
			REF_PROJECT_ID = "Project ID";
			REF_PROJECT_NAME = "Project Name";
			REF_VIEW_ID = "View ID";
			REF_VIEW_PATH = "View Path";
			REF_FOLDER_ITEM_ID = "Folder Item ID";
			REF_FOLDER_PATH = "Folder Path";
			REF_ITEM_ID = "Item ID";
			REF_ITEM_OBJECT_ID = "Item Object ID";
			REF_ITEM_REVISION = "Item Revision";
			REF_FLAGS = "Flags";
			REF_DERIVED_COUNT = "Derived Count";
			REV_BRANCH_FLAG = "BranchFlag";
			REV_BRANCH_STATE = "BranchState";
			REV_LOCATION_ITEM_ID = "LocationItemID";
			REV_OBJECT_ID = "ObjectID";
			REV_OBJECT_TIME = "ObjectTime";
			REV_PARENT_ITEM_ID = "ParentItemID";
			REV_PROJECT_ID = "ProjectID";
			REV_TIME = "Time";
			REV_USER_ID = "UserID";
			REV_VIEW_ID = "ViewID";
			READ_ONLY = "ReadOnly";
			FLAG = "Flag";
			FLAG_USER_LIST = "FlagUserList";
			SHARE_STATE = "ShareState";
			ATTACHMENT_COUNT = "AttachmentCount";
			ATTACHMENT_IDS = "AttachmentIDs";
			ATTACHMENT_NAMES = "AttachmentNames";
			RECIPIENT_COUNT = "RecipientCount";
			RECIPIENT_IDS = "RecipientIDs";
			RECIPIENT_NAMES = "RecipientNames";
			AM_I_RECIPIENT = "AmIRecipient";
			READ_STATUS = "ReadStatus";
			READ_STATUS_USER_LIST = "ReadStatusUserList";
			// FOLDER_PATH holds the same "Folder Path" text as REF_FOLDER_PATH. CR_FOLDER,
			// FILE_FOLDER and AUDIT_FOLDER use the plain "Folder" instead.
			FOLDER_PATH = "Folder Path";
			AUDIT_FOLDER_VMID = "FolderVMID";
			AUDIT_CLASS_ID = "ClassID";
			AUDIT_EVENT_ID = "EventID";
			AUDIT_PROJECT_ID = "ProjectID";
			AUDIT_OBJECT_ID = "ObjectID";
			AUDIT_USER_ID = "UserID";
			AUDIT_TARGET_3_REVISION_TIME = "RevisionTime3";
			AUDIT_TARGET_2_REVISION_TIME = "RevisionTime2";
			AUDIT_ITEM_1_INFO = "Info";
			AUDIT_ITEM_3_INFO = "Info3";
			AUDIT_ITEM_2_INFO = "Info2";
			AUDIT_TARGET_3_CLASS_ID = "ClassID3";
			AUDIT_TARGET_2_CLASS_ID = "ClassID2";
			AUDIT_TARGET_1_REVISION_TIME = "RevisionTime";
			AUDIT_TARGET_3_OBJECT_ID = "ObjectID3";
			AUDIT_TARGET_2_OBJECT_ID = "ObjectID2";
			// The descriptor and class-name keys put a space before the slot digit, as in "Item 2"
			// and "Class Name 3". The ID and time keys above put the digit right after the word,
			// as in "ClassID2".
			AUDIT_DESCRIPTOR = "Item";
			AUDIT_CLASS_NAME = "Class Name";
			AUDIT_FOLDER = "Folder";
			AUDIT_DESCRIPTOR2 = "Item 2";
			AUDIT_CLASS2_NAME = "Class Name 2";
			AUDIT_DESCRIPTOR3 = "Item 3";
			AUDIT_CLASS3_NAME = "Class Name 3";
			CR_SYNOPSIS = "Synopsis";
			CR_TYPE = "Type";
			CR_STATUS = "Status";
			CR_SEVERITY = "Severity";
			CR_PLATFORM = "Platform";
			CR_CATEGORY = "Category";
			CR_COMPONENT = "Component";
			CR_EXTERNAL_REFERENCE = "ExternalReference";
			CR_ADDRESSED_IN = "AddressedIn";
			CR_ADDRESSED_BY = "AddressedBy";
			CR_LAST_BUILD_TESTED = "LastBuildTested";
			CR_RESPONSIBILITY = "Responsibility";
			CR_PRIORITY = "Priority";
			CR_DESCRIPTION = "Description";
			CR_TEST_COMMAND = "TestCommand";
			CR_WORK_AROUND = "WorkAround";
			CR_FIX = "Fix";
			CR_CHANGE_NUMBER = "ChangeNumber";
			CR_CLOSED_ON = "ClosedOn";
			CR_RESOLVED_ON = "ResolvedOn";
			CR_VERIFIED_ON = "VerifiedOn";
			CR_ADDRESSED_IN_VIEW = "AddressedInView";
			CR_ENTERED_BY = "EnteredBy";
			CR_ENTERED_ON = "EnteredOn";
			CR_FOLDER = "Folder";
			// "Description" is shared by FILE_, CR_, FOLDER_, LABEL_, PROJECT_, PROMOTIONMODEL_,
			// PROMOTIONSTATE_, TOPIC_ and VIEW_ fields. FILE_ARCHIVE_TYPE's "Type" is the same
			// text as CR_TYPE and TOPIC_TYPE.
			FILE_DESCRIPTION = "Description";
			FILE_ARCHIVE_PATH = "ArchivePath";
			FILE_ARCHIVE_TYPE = "Type";
			FILE_ARCHIVE_FORMAT = "ArchiveFormat";
			// Several FILE_ keys read differently from their field names: StArchiveName,
			// "Compression", "ContentVersion", "Modified" for the check-in time, "Charset" for the
			// encoding and "VaultVersion". Search by key text rather than by field name when
			// tracing a property.
			FILE_ARCHIVE_NAME = "StArchiveName";
			FILE_HIVE_ID = "HiveID";
			FILE_COMPRESSION_LEVEL = "Compression";
			FILE_CONTENT_REVISION = "ContentVersion";
			FILE_EOL_CHARACTER = "EOL";
			FILE_FILE_TIME_AT_CHECKIN = "Modified";
			FILE_ENCODING = "Charset";
			FILE_MD5_CHECKSUM = "MD5";
			FILE_NAME = "Name";
			FILE_PROJECT_ID = "ProjectID";
			FILE_PVCS_REVISION = "PVCSRev";
			FILE_SIZE = "FileSize";
			FILE_STORAGE_TYPE = "StorageType";
			FILE_VAULT_BRANCH_VERSION = "VaultVersion";
			FILE_EXECUTABLE = "Executable";
			FILE_EXTENSION = "Extension";
			// Most of the local and sync keys begin with "Local" or "Sync" and are mixed with
			// other FILE_ keys here. Exceptions are "ViewVersion", "Status" and "SyncOnPathToRoot"
			// for FILE_SYNC_ON_ROOT_PATH.
			FILE_LOCAL_SIZE = "LocalSize";
			FILE_FOLDER = "Folder";
			FILE_PATH = "Path";
			FILE_STATUS = "Status";
			FILE_LOCAL_FILE_EXISTS = "LocalFileExists";
			FILE_VIEW_VERSION = "ViewVersion";
			FILE_SYNC_PATH_VERSION = "SyncPathVersion";
			FILE_SYNC_SIZE = "SyncSize";
			FILE_SYNC_CONTENT_VERSION = "SyncContentVersion";
			FILE_SYNC_OBJECT_VERSION = "SyncObjectVersion";
			FILE_SYNC_TIME = "SyncTime";
			FILE_SYNC_MD5 = "SyncMD5";
			FILE_LOCAL_TIMESTAMP = "LocalTimeStamp";
			FILE_SYNC_KNOWN = "SyncKnown";
			FILE_SYNC_ON_ROOT_PATH = "SyncOnPathToRoot";
			// FILE_LOCAL_EXECUTABLE maps to "WorkingFileExecutable", not a "Local"-prefixed key
			// like its neighbours.
			FILE_LOCAL_EXECUTABLE = "WorkingFileExecutable";
			FILE_LOCAL_NAME = "LocalName";
			FILE_LOCAL_PATH = "LocalPath";
			FOLDER_NAME = "Name";
			FOLDER_DESCRIPTION = "Description";
			FOLDER_WORKING_FOLDER = "WorkingFolder";
			FOLDER_EXCLUDE_FLAGS = "ExcludeFlags";
			FOLDER_EXCLUDE_SPEC = "ExcludeSpec";
			FOLDER_CREATE_PROJECT_ID = "CreateProjectID";
			LABEL_PROJECT_ID = "ProjectID";
			LABEL_VIEW_ID = "ViewID";
			LABEL_NAME = "Name";
			LABEL_DESCRIPTION = "Description";
			LABEL_MEMBER_ID = "MemberID";
			LABEL_LABEL_TIME = "LabelTime";
			LABEL_FLAGS = "Flags";
			PROJECT_NAME = "Name";
			PROJECT_DESCRIPTION = "Description";
			PROJECT_COMPACTION = "Compaction";
			PROJECT_ENCRYPTION = "Encryption";
			PROJECT_MAIL = "Mail";
			PROJECT_DEFAULT_VIEW_ID = "DefaultViewID";
			PROJECT_TYPE = "ProjectType";
			PROJECT_CONFIGSOURCE1 = "ConfigSource1";
			PROJECT_CONFIGSOURCE2 = "ConfigSource2";
			PROJECT_KEYWORD_EXTENSIONS = "KWFileExt";
			PROJECT_USE_KEYWORDS = "UseKeywords";
			PROJECT_FORCE_CHECKIN_REASON = "ForceCheckinReason";
			PROJECT_REQUIRE_LOCK_FOR_CHECKIN = "RequireLockForCheckin";
			PROJECT_MARK_UNLOCKED_FILES_READ_ONLY = "MarkUnlockedFilesReadOnly";
			PROJECT_PROCESS_REQUIRED = "ProcessRequired";
			PROJECT_PROCESS_SELECT_CR = "ProcessSelectCR";
			PROJECT_PROCESS_SHOW_CR_OPEN = "ProcessShowCROpen";
			PROJECT_PROCESS_SHOW_CR_IN_PROGRESS = "ProcessShowCRInProgress";
			PROJECT_PROCESS_SELECT_TASK = "ProcessSelectTask";
			PROJECT_PROCESS_SHOW_TASK_READY = "ProcessShowTaskReady";
			PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS = "ProcessShowTaskInProgress";
			PROMOTIONMODEL_NAME = "Name";
			PROMOTIONMODEL_DESCRIPTION = "Description";
			PROMOTIONMODEL_STATE_COUNT = "StateCount";
			PROMOTIONMODEL_STATE_IDS = "StateIDs";
			PROMOTIONSTATE_NAME = "Name";
			PROMOTIONSTATE_DESCRIPTION = "Description";
			PROMOTIONSTATE_LABEL_ID = "LabelID";
			// Task keys mostly carry the "StTask" prefix. Three do not: TASK_CHILDREN_COUNT is
			// "ChildrenCount", the same text as TOPIC_CHILDREN_COUNT; TASK_IS_REPLICATED is the
			// spaced "Is Replicated"; and TASK_WORKRECORD_COUNT is "WorkRecCount".
			TASK_ESTIMATED_HOURS_VARIANCE = "StTaskEstimatedHoursVariance";
			TASK_ESTIMATED_START_VARIANCE = "StTaskEstimatedStartVariance";
			TASK_ESTIMATED_FINISH_VARIANCE = "StTaskEstimatedFinishVariance";
			TASK_PARENT_ID = "StTaskParentID";
			TASK_DURATION = "StTaskDuration";
			TASK_NUMBER = "StTaskNumber";
			TASK_NEEDS_ATTENTION = "StTaskNeedsAttention";
			TASK_NAME = "StTaskName";
			TASK_ATTENTION_NOTES = "StTaskAttentionNotes";
			TASK_NOTES = "StTaskNotes";
			TASK_PERCENT_COMPLETE = "StTaskPercentComplete";
			TASK_MILESTONE = "StTaskMilestone";
			TASK_TYPE = "StTaskType";
			TASK_PRIORITY = "StTaskPriority";
			TASK_CONSTRAINT_TYPE = "StTaskConstraintType";
			TASK_CONSTRAINT_DATE = "StTaskConstraintDate";
			TASK_RESPONSIBILITY = "StTaskResponsibility";
			TASK_GUID = "StTaskGUID";
			TASK_ESTIMATED_HOURS = "StTaskEstimatedHours";
			TASK_UNIQUE_ID = "StTaskUniqueID";
			TASK_ESTIMATED_START = "StTaskEstimatedStart";
			TASK_WBS_CODE = "StTaskWBSCode";
			TASK_ESTIMATED_FINISH = "StTaskEstimatedFinish";
			TASK_MSPROJECT_FILENAME = "StTaskMSProjectFileName";
			TASK_ACTUAL_HOURS = "StTaskActualHours";
			TASK_MSPROJECT_LAST_UPDATE = "StTaskMSProjectLastUpdate";
			TASK_ACTUAL_START = "StTaskActualStart";
			TASK_ACTUAL_FINISH = "StTaskActualFinish";
			TASK_RESOURCE_COUNT = "StTaskResourceCount";
			TASK_RESOURCE_IDS = "StTaskResourceIDs";
			TASK_CHILDREN_COUNT = "ChildrenCount";
			TASK_IS_REPLICATED = "Is Replicated";
			TASK_WORKRECORD_COUNT = "WorkRecCount";
			TASK_RESOURCE_NAMES = "StTaskResourceNames";
			TASK_IS_MY_TASK = "StTaskIsMyTask";
			TASK_ORIGIN = "StTaskOrigin";
			TASK_STATUS = "StTaskStatus";
			// This TASK_ field uses the "StWork" prefix shared with the WORKRECORD_ keys. The
			// TASKDEPENDENCY_ keys that follow use "StDependency".
			TASK_WORK_DEPENDENCY_LAST_UPDATE = "StWorkDependencyLastUpdate";
			TASKDEPENDENCY_TASK_ID = "StDependencyTaskID";
			TASKDEPENDENCY_PREDECESSOR_ID = "StDependencyPredecessorID";
			TASKDEPENDENCY_LAG_TIME = "StDependencyLagTime";
			TASKDEPENDENCY_TYPE = "StDependencyType";
			TOPIC_TITLE = "Title";
			TOPIC_PARENT = "ParentTopicID";
			TOPIC_DESCRIPTION = "Description";
			TOPIC_PRIORITY = "Priority";
			TOPIC_NUMBER = "TopicNumber";
			TOPIC_STATUS = "Status";
			TOPIC_CHILDREN_COUNT = "ChildrenCount";
			TOPIC_TYPE = "Type";
			// User name and email keys join their words with underscores, unlike the camel-case
			// keys elsewhere in the class.
			USER_FULL_NAME = "Full_Name";
			USER_EMAIL_ADDRESS = "Email_Address";
			USER_ADDRESS = "Address";
			USER_FAX = "Fax";
			USER_PAGER = "Pager";
			USER_PHONE = "Phone";
			USER_VOICE_MAIL = "VoiceMail";
			VIEW_NAME = "Name";
			VIEW_DESCRIPTION = "Description";
			VIEW_PROJECT_ID = "ProjectID";
			VIEW_PARENT_VIEW_ID = "ParentViewID";
			VIEW_ROOT_MEMBER_ID = "RootMemberID";
			VIEW_WORKING_FOLDER = "WorkingFolder";
			VIEW_BASECONFIG_TYPE = "BaseConfigType";
			VIEW_BASECONFIG_DATA = "BaseConfigData";
			VIEW_FLAGS = "Flags";
			VIEW_PROMOTION_ID = "PromotionID";
			VIEW_SHARE_FLAGS = "ShareFlags";
			VIEW_DELETE_COMPLETE = "DeleteComplete";
			// Work-record keys all begin with "StWork". WORKRECORD_TASK_ID ("StWorkTaskID") is the
			// field to use for linking a record to its task, not TASK_UNIQUE_ID.
			WORKRECORD_USER_ID = "StWorkUserID";
			WORKRECORD_DATE = "StWorkDate";
			WORKRECORD_HOURS = "StWorkHours";
			WORKRECORD_TASK_ID = "StWorkTaskID";
			WORKRECORD_COMMENT = "StWorkComment";
			WORKRECORD_REMAINING_HOURS = "StWorkRemainingHours";
		}
		/// <summary>
		/// Returns a shallow copy. Each field in the copy refers to the same string as the
		/// original, and strings are immutable, so reassigning a key on one instance leaves the
		/// other unchanged.
		/// </summary>
		virtual protected internal object MemberwiseClone()
		{
			// The runtime helper runs before the base copy is made. What the caller receives is
			// the object that object.MemberwiseClone returns.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override string ToString()
		{
			// The text comes from the J# runtime helper rather than from object.ToString.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
#pragma warning restore 108
