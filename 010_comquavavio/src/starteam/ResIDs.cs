using System;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Message keys of the client object model: servers and sessions, views and folders, items and
	/// files, status, security and events. Keys ending in FMT are passed to Res.formatKey with
	/// arguments; the others are used as plain text through Res.getString.
	/// </summary>
	public class ResIDs
	{
		// The key texts are lost: each key is its field's name.
		static ResIDs()
		{
			foreach (System.Reflection.FieldInfo field in typeof(ResIDs).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (field.FieldType == typeof(string) && field.GetValue(null) == null)
					field.SetValue(null, field.Name);
		}

		[JavaFlags(25)]
		public static System.String ACE_CONTAINER_ACL_FMT;
		[JavaFlags(25)]
		public static System.String ACE_GROUP_PRIVILEGES_FMT;
		[JavaFlags(25)]
		public static System.String ACE_MISSING;
		[JavaFlags(25)]
		public static System.String ACE_MISSING_ACL;
		[JavaFlags(25)]
		public static System.String ACE_OBJECT_ACL_FMT;
		[JavaFlags(25)]
		public static System.String ACE_OBJECT_OWNERSHIP_FMT;
		[JavaFlags(25)]
		public static System.String ALREADY_LOGGED_ON;
		[JavaFlags(25)]
		public static System.String ARGUMENT_ARRAYS_MUST_BE_SAME_LENGTH;
		[JavaFlags(25)]
		public static System.String ATTACHMENT_ID_MISSING;
		[JavaFlags(25)]
		public static System.String ATTACHMENT_NAME_CONTAIN_NEWLINE;
		[JavaFlags(25)]
		public static System.String A_GROUP_CANNOT_FOLLOW_A_SORT;
		[JavaFlags(25)]
		public static System.String BLANK_FOREIGN_PW_REQUIRED_FMT;
		[JavaFlags(25)]
		public static System.String BUILD_NUMBER_DISPLAY_FMT;
		[JavaFlags(25)]
		public static System.String CANNOT_MODIFY_CLIENT_CALCULATED_PROPERTY_FMT;
		[JavaFlags(25)]
		public static System.String CANNOT_MODIFY_SERVER_CALCULATED_PROPERTY_FMT;
		[JavaFlags(25)]
		public static System.String CANNOT_REMOVE_DEFAULT_LOCALE;
		[JavaFlags(25)]
		public static System.String CANNOT_WRITE_TO_FILE_FMT;
		[JavaFlags(25)]
		public static System.String CAN_NOT_CHANGE_STATUS_MANAGER_LOCATION;
		[JavaFlags(25)]
		public static System.String CAN_NOT_CONVERT_ARCHIVE;
		[JavaFlags(25)]
		public static System.String CONNECT_REQUIRED;
		[JavaFlags(25)]
		public static System.String DEFAULT_MPX_PROFILE_IS_MISSING;
		[JavaFlags(25)]
		public static System.String DENIED;
		[JavaFlags(25)]
		public static System.String DISEMBODIED_FILE_OPERATION;
		[JavaFlags(25)]
		public static System.String DISEMBODIED_FOLDER_OPERATION;
		[JavaFlags(25)]
		public static System.String DISEMBODIED_ITEM_OPERATION;
		[JavaFlags(25)]
		public static System.String DUPLICATE_SERVER_INFO_FMT;
		[JavaFlags(25)]
		public static System.String ENABLE_MPX_REQUIRED;
		[JavaFlags(25)]
		public static System.String ENUMERATED_VALUE_DISABLED;
		[JavaFlags(25)]
		public static System.String ENUMERATED_VALUE_NO_DESCRIPTION;
		[JavaFlags(25)]
		public static System.String ENUMERATED_VALUE_NO_TRANSLATIONS;
		[JavaFlags(25)]
		public static System.String ERROR_LOADING_INI_FILE_FMT;
		[JavaFlags(25)]
		public static System.String EVANT_HANDLERS_REQUIRED;
		[JavaFlags(25)]
		public static System.String FAILED_TO_LOAD_STARTEAM_INI;
		[JavaFlags(25)]
		public static System.String FAILED_TO_RELOAD_DIRECTORY_OVERRIDES_FMT;
		[JavaFlags(25)]
		public static System.String FETCH_TRIGGERED_NET_MONITOR_MSG_FMT;
		[JavaFlags(25)]
		public static System.String FILE_TOO_LARGE_FMT;
		[JavaFlags(25)]
		public static System.String FILTER_HAS_BEEN_DELETED;
		[JavaFlags(25)]
		public static System.String FILTER_TYPE_MISMATCH_FMT;
		[JavaFlags(25)]
		public static System.String FOLDER_MISSING;
		[JavaFlags(25)]
		public static System.String GENERIC_INSTANCE_OF_TYPE_FMT;
		[JavaFlags(25)]
		public static System.String GENERIC_PARENT_CONTAINER;
		[JavaFlags(25)]
		public static System.String GRANTED;
		[JavaFlags(25)]
		public static System.String GROUPNODE_LENGTH_LESS_THAN_ZERO_FMT;
		[JavaFlags(25)]
		public static System.String GROUPNODE_REQUIRES_A_VALID_NAME_FMT;
		[JavaFlags(25)]
		public static System.String GROUPNODE_STARTING_INDEX_FMT;
		[JavaFlags(25)]
		public static System.String GROUP_IS_NEW;
		[JavaFlags(25)]
		public static System.String GROUP_MEMBERS_DESCRIPTION_FMT;
		[JavaFlags(25)]
		public static System.String GROUP_NO_GROUP_MEMBERSHIP;
		[JavaFlags(25)]
		public static System.String GROUP_NO_REMOVE_BUILT_IN;
		[JavaFlags(25)]
		public static System.String HANDLE_EVENTS_ALREADY_CALLED;
		[JavaFlags(25)]
		public static System.String IMPORT_MODE_REQUIRED;
		[JavaFlags(25)]
		public static System.String INSTANCE_OF_TYPE_WITH_NUMERIC_NAME_FMT;
		[JavaFlags(25)]
		public static System.String INSTANCE_OF_TYPE_WITH_STRING_NAME_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_ACCESS_POLICY_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_ACCOUNT_STATUS_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_ACL_CONTAINER_TYPE_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_COMPRESSION_LEVEL_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_CONTAINER_TYPE_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_DAY_OF_WEEK_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_DOT_NOTATION;
		[JavaFlags(25)]
		public static System.String INVALID_ENCRYPTION_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_ENUM_CODE_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_ENUM_PROPERTY_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_FILTER_DATA_CONTEXT_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_MINUTES_FROM_MIDNIGHT_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_PASSWORD_LENGTH_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_PROTOCOL_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_QUERY_OPERATOR_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_QUERY_RELATION_FMT;
		[JavaFlags(25)]
		public static System.String INVALID_STATUS_CODE_FMT;
		[JavaFlags(25)]
		public static System.String IO_EXCEPTION_ENCOUNTERED;
		[JavaFlags(25)]
		public static System.String ITEMS_DIFFERENT_TYPES;
		[JavaFlags(25)]
		public static System.String ITEMS_FROM_DIFFERENT_SERVERS;
		[JavaFlags(25)]
		public static System.String ITEM_NOT_BRANCHABLE;
		[JavaFlags(25)]
		public static System.String LIST_FMT;
		[JavaFlags(25)]
		public static System.String LOGON_REQUIRED;
		[JavaFlags(25)]
		public static System.String MISMATCH_OBJECT_IDS_FMT;
		[JavaFlags(25)]
		public static System.String MISMATCH_REVISION_TIME_FMT;
		[JavaFlags(25)]
		public static System.String MISMATCH_VIEW_FOLDERS;
		[JavaFlags(25)]
		public static System.String MOVE_FOLDERS_WITHIN_SAME_SERVER;
		[JavaFlags(25)]
		public static System.String MPX_EVENT_TRANSMITTER_NOT_RESPONDING;
		[JavaFlags(25)]
		public static System.String MPX_INTERNAL_ERROR_FMT;
		[JavaFlags(25)]
		public static System.String MPX_IS_NOT_INSTALLED;
		[JavaFlags(25)]
		public static System.String MPX_IS_NOT_SUPPORTED;
		[JavaFlags(25)]
		public static System.String MPX_MESSAGE_BROKER_NOT_CONNECTED;
		[JavaFlags(25)]
		public static System.String MPX_MESSAGE_BROKER_NOT_RESPONDING;
		[JavaFlags(25)]
		public static System.String MPX_MESSAGE_BROKER_PROBLEM;
		[JavaFlags(25)]
		public static System.String MPX_MESSAGE_BROKER_THREAD_NOT_RESPONDING;
		[JavaFlags(25)]
		public static System.String MPX_MULTICAST_IS_NOT_SUPPORTED;
		[JavaFlags(25)]
		public static System.String MPX_PROFILE_IS_MISSING_FMT;
		[JavaFlags(25)]
		public static System.String MSPROJECT_ORIGIN_FMT;
		[JavaFlags(25)]
		public static System.String NEW_ITEM_UPDATE_REVISION_COMMENT;
		[JavaFlags(25)]
		public static System.String NEXT_BUILD;
		[JavaFlags(25)]
		public static System.String NOT_A_DIR_FMT;
		[JavaFlags(25)]
		public static System.String NOT_SUPPORTED_IN_IMPORT_MODE;
		[JavaFlags(25)]
		public static System.String NO_SUCH_FILTER_ID_FMT;
		[JavaFlags(25)]
		public static System.String NO_SUCH_FILTER_NAME_FMT;
		[JavaFlags(25)]
		public static System.String NO_SUCH_QUERY_ID_FMT;
		[JavaFlags(25)]
		public static System.String NO_SUCH_QUERY_NAME_FMT;
		[JavaFlags(25)]
		public static System.String NULL_PARENT_GROUP;
		[JavaFlags(25)]
		public static System.String OBJECT_WITH_ID_NOT_FOUND_FMT;
		[JavaFlags(25)]
		public static System.String ONLY_FOUR_LEVELS_GROUPING_SORTING_SUPPORTED;
		[JavaFlags(25)]
		public static System.String OPTION_NAME_WITH_EQUAL_SIGN_FMT;
		[JavaFlags(25)]
		public static System.String PROBLEM_OPENING_CONNECTION_FMT;
		[JavaFlags(25)]
		public static System.String PROPERTY_CANNOT_CONVERT_VALUE_OF_TYPE_FMT;
		[JavaFlags(25)]
		public static System.String PROPERTY_DISPLAY_NAME_AND_VALUE_PAIR_FMT;
		[JavaFlags(25)]
		public static System.String PROTOCOL_NOT_AVAILABLE_FMT;
		[JavaFlags(25)]
		public static System.String PROTOCOL_NOT_SUPPORTED_FMT;
		[JavaFlags(25)]
		public static System.String QUERY_HAS_BEEN_DELETED;
		[JavaFlags(25)]
		public static System.String QUERY_INCOMPATIBLE_TYPES_FMT;
		[JavaFlags(25)]
		public static System.String QUERY_VALUE_INVALID_FOR_DATETIME_RELATION_FMT;
		[JavaFlags(25)]
		public static System.String QUERY_VALUE_INVALID_FOR_TEXT_RELATION_FMT;
		[JavaFlags(25)]
		public static System.String SERVER_LIST_FILE_HAS_EXTRA_DATA;
		[JavaFlags(25)]
		public static System.String SERVER_NO_MERGE_SERVICE;
		[JavaFlags(25)]
		public static System.String SHARE_FOLDERS_WITHIN_SAME_SERVER;
		[JavaFlags(25)]
		public static System.String SHARE_ITEMS_WITHIN_SAME_SERVER;
		[JavaFlags(25)]
		public static System.String STARTEAM_SERVER_NOT_RESPONDING;
		[JavaFlags(25)]
		public static System.String STARTEAM_XML_EXPECTED_BEGINNING_TAG_FMT;
		[JavaFlags(25)]
		public static System.String STARTEAM_XML_MISSING_TAG_FMT;
		[JavaFlags(25)]
		public static System.String STARTEAM_XML_UNEXPECTED_ENDING_TAG_FMT;
		[JavaFlags(25)]
		public static System.String STATUS_CURRENT;
		[JavaFlags(25)]
		public static System.String STATUS_MERGE;
		[JavaFlags(25)]
		public static System.String STATUS_METHOD_IS_DEFAULT_FMT;
		[JavaFlags(25)]
		public static System.String STATUS_MISSING;
		[JavaFlags(25)]
		public static System.String STATUS_MODIFIED;
		[JavaFlags(25)]
		public static System.String STATUS_NOT_IN_VIEW;
		[JavaFlags(25)]
		public static System.String STATUS_OUT_OF_DATE;
		[JavaFlags(25)]
		public static System.String STATUS_READ_PROBLEM;
		[JavaFlags(25)]
		public static System.String STATUS_UNKNOWN;
		[JavaFlags(25)]
		public static System.String STATUS_UPDATE_PROBLEM;
		[JavaFlags(25)]
		public static System.String SUB_ELEMENT_NOT_ALLOWED_FMT;
		[JavaFlags(25)]
		public static System.String TASK_REMOVEDEPENDENCY;
		[JavaFlags(25)]
		public static System.String TASK_REMOVEWORKRECORD;
		[JavaFlags(25)]
		public static System.String TO_AVOID_LOSS_OF_DATA;
		[JavaFlags(25)]
		public static System.String TYPE_HAS_NO_PRIMARY_DESCRIPTOR_FMT;
		[JavaFlags(25)]
		public static System.String UNABLE_TO_ADD_FILE_FMT;
		[JavaFlags(25)]
		public static System.String UNABLE_TO_CREATE_DIR_FMT;
		[JavaFlags(25)]
		public static System.String UNABLE_TO_CREATE_NEW_INSTANCE_FMT;
		[JavaFlags(25)]
		public static System.String UNCAUGHT_EXCEPTION_IN_EVENT_HANDLER;
		[JavaFlags(25)]
		public static System.String UNRECOGNIZED_LISTENER_FMT;
		[JavaFlags(25)]
		public static System.String USERID_DELETED;
		[JavaFlags(25)]
		public static System.String USERID_INVALID;
		[JavaFlags(25)]
		public static System.String USER_AND_GROUP_NOT_SAME_SERVER;
		[JavaFlags(25)]
		public static System.String USER_DESCRIPTION_FMT;
		[JavaFlags(25)]
		public static System.String USER_IS_NEW;
		[JavaFlags(25)]
		public static System.String WILL_NOT_DELETE_DIRECTORY_FMT;
		[JavaFlags(25)]
		public static System.String XML_PROTOCOL_IS_OBSOLETE;
	}
}
