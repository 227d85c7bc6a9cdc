using System;
using vjso = com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.commands;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> The route of each command class whose own route does not name its command number
	/// (no route, a CmdRoutes kind, a CommandId, a CommandCodes pair or a key): flag, service,
	/// number and name, from the command id tables. The numbers the tables lack are chosen here,
	/// once; the server side of the protocol reads them from here too.
	/// @exclude Not intended for external use
	/// </summary>
	[vjso.JavaFlags(32)]
	internal sealed class CommandRouting
	{
		// Command numbers that the id tables lack, chosen for this build.
		internal const int SRVR_CMD_PING = 60001;
		/// <summary>
		/// These numbers go on the wire as the command number. The server side reads these same
		/// constants, so changing one changes both ends at once. Check a new value against the
		/// numbers in the id tables used below.
		/// </summary>
		internal const int SRVR_CMD_LOAD_ALL_USERS = 2061;
		internal const int SRVR_CMD_GET_USERS = 2062;
		internal const int FILE_CMD_ADD = 10105;
		internal const int FILE_CMD_CHECKIN = 10106;
		internal const int PROJ_CMD_GET_ITEM_FROM_HISTORY = 2011;
		internal const int PROJ_CMD_GET_ITEM_IN_ANY_VIEW = 2012;
		internal const int PROJ_CMD_GET_ITEM_VMIDS = 2013;
		internal const int PROJ_CMD_GET_ITEM_BEHAVIOR = 2040;
		internal const int PROJ_CMD_SET_ITEM_BEHAVIOR = 2041;
		internal const int PROJ_CMD_GET_DELETED_OBJECT_IDS = 3005;
		internal const int PROJ_CMD_GET_FOLDER_REVISION_PROPERTIES = 10055;
		internal const int PROJ_CMD_FOLDER_TO_ITEM_LINK = 10303;
		
		/// <summary>
		/// These are one-letter aliases for the Command flags. They keep each table row on one line
		/// and carry no meaning beyond the constant each one is set to.
		/// </summary>
		private const int U = Command.CMDFLAG_PUBLIC_SERVER_COMMAND;
		private const int L = Command.CMDFLAG_LOGIN_SERVER_COMMAND;
		private const int S = Command.CMDFLAG_SECURE_SERVER_COMMAND;
		private const int P = Command.CMDFLAG_SECURE_PROJECT_COMMAND;
		private const int G = Command.CMDFLAG_GLOBAL_SERVICE_COMMAND;
		
		/// <summary>
		/// Filled once by the static constructor and only read after that. The keys are simple
		/// class names and the values are CommandRoute instances.
		/// </summary>
		private static java.util.Hashtable m_routes;
		
		static CommandRouting()
		{
			// The table must exist before the first add call, which is why it is created at the
			// top of the static constructor rather than in a field initializer placed after it.
			m_routes = new java.util.Hashtable();
			// Before logon.
			add("CmdGetSessionTag", U, 0, ServerCommands.SRVR_CMD_GET_SESSION_TAG, "SRVR_CMD_GET_SESSION_TAG");
			add("CmdRequiredEncryption", U, 0, ServerCommands.SRVR_CMD_GET_REQUIRED_ENCRYPTION_LEVEL, "SRVR_CMD_GET_REQUIRED_ENCRYPTION_LEVEL");
			add("CmdGetServerParams", U, 0, ServerCommands.SRVR_CMD_GET_SERVER_PARAMS, "SRVR_CMD_GET_SERVER_PARAMS");
			add("CmdServerConnect", U, 0, ServerCommands.SRVR_CMD_SERVER_CONNECT, "SRVR_CMD_SERVER_CONNECT");
			add("CmdServerReconnect", U, 0, ServerCommands.SRVR_CMD_SERVER_RECONNECT, "SRVR_CMD_SERVER_RECONNECT");
			add("CmdKeyExchangeA", L, 0, ServerCommands.SRVR_CMD_KEY_EXCHANGE_PHASE0, "SRVR_CMD_KEY_EXCHANGE_PHASE0");
			add("CmdKeyExchangeB", L, 0, ServerCommands.SRVR_CMD_KEY_EXCHANGE_PHASE12, "SRVR_CMD_KEY_EXCHANGE_PHASE12");
			add("CmdKeyExchangeC", L, 0, ServerCommands.SRVR_CMD_KEY_EXCHANGE_PHASE3, "SRVR_CMD_KEY_EXCHANGE_PHASE3");
			add("CmdServerLogin", L, 0, ServerCommands.SRVR_CMD_SERVER_LOGIN, "SRVR_CMD_SERVER_LOGIN");
			// Two classes may share one command number and name. Only the class name has to be
			// unique; the number does not.
			add("CmdNewServerLogin", L, 0, ServerCommands.SRVR_CMD_SERVER_LOGIN, "SRVR_CMD_SERVER_LOGIN");
			// Ping is sent under the login flag with a number chosen here, not one from
			// ServerCommands.
			add("CmdPingServer", L, 0, SRVR_CMD_PING, "SRVR_CMD_PING");
			// Server.
			add("CmdServerLogOff", S, 0, ServerCommands.SRVR_CMD_RELEASE_CLIENT, "SRVR_CMD_RELEASE_CLIENT");
			add("CmdSetForeignProjectPw", S, 0, ServerCommands.SRVR_CMD_SET_FOREIGN_PROJECT_PW, "SRVR_CMD_SET_FOREIGN_PROJECT_PW");
			add("CmdUpdateServerInfo", S, 0, ServerCommands.SRVR_CMD_UPDATE_SERVER_INFO, "SRVR_CMD_UPDATE_SERVER_INFO");
			add("CmdGetLicenseUsage", S, 0, ServerCommands.SRVR_CMD_GET_USAGE_DATA, "SRVR_CMD_GET_USAGE_DATA");
			add("Server_Cmd_GetProjects", S, 0, ServerCommands.SRVR_CMD_GET_PROJECT_LIST, "SRVR_CMD_GET_PROJECT_LIST");
			add("Project_Cmd_GetViews", S, 0, ServerCommands.SRVR_CMD_GET_PROJECT_VIEWS, "SRVR_CMD_GET_PROJECT_VIEWS");
			add("Project_Cmd_Create", S, 0, ServerCommands.SRVR_CMD_PROJECT_CREATE, "SRVR_CMD_PROJECT_CREATE");
			add("Project_Cmd_Open", S, 0, ServerCommands.SRVR_CMD_PROJECT_OPEN, "SRVR_CMD_PROJECT_OPEN");
			add("Project_Cmd_Close", S, 0, ServerCommands.SRVR_CMD_PROJECT_CLOSE, "SRVR_CMD_PROJECT_CLOSE");
			// These two user commands use the global-service flag with service 0 and numbers
			// chosen here, while the other user rows use the secure-server flag.
			add("CmdGetUsers", G, 0, SRVR_CMD_GET_USERS, "SRVR_CMD_GET_USERS");
			add("CmdGetUsersAndGroups", S, 0, ServerCommands.SRVR_CMD_GET_USERS_AND_GROUPS, "SRVR_CMD_GET_USERS_AND_GROUPS");
			add("CmdLoadAllUsers", G, 0, SRVR_CMD_LOAD_ALL_USERS, "SRVR_CMD_LOAD_ALL_USERS");
			add("CmdGetMailUsers", S, 0, ServerCommands.SRVR_CMD_GET_EMAIL_USERS, "SRVR_CMD_GET_EMAIL_USERS");
			add("CmdGetUserInfo", S, 0, ServerCommands.SRVR_CMD_GET_USER_PERSONAL_INFO, "SRVR_CMD_GET_USER_PERSONAL_INFO");
			add("CmdModifyUser", S, 0, ServerCommands.SRVR_CMD_SET_USER_PERSONAL_INFO, "SRVR_CMD_SET_USER_PERSONAL_INFO");
			add("CmdGetGroups", S, 0, ServerCommands.SRVR_CMD_GET_GROUP_INFO, "SRVR_CMD_GET_GROUP_INFO");
			add("CmdAddGroup", S, 0, ServerCommands.SRVR_CMD_ADD_EDIT_GROUP_INFO, "SRVR_CMD_ADD_EDIT_GROUP_INFO");
			// Add and modify of a group go out as the same command, and so do add and modify of a
			// user.
			add("CmdModifyGroup", S, 0, ServerCommands.SRVR_CMD_ADD_EDIT_GROUP_INFO, "SRVR_CMD_ADD_EDIT_GROUP_INFO");
			add("CmdRemoveGroup", S, 0, ServerCommands.SRVR_CMD_DROP_GROUP, "SRVR_CMD_DROP_GROUP");
			add("CmdGetAllUsersInfo", S, 0, ServerCommands.SRVR_CMD_GET_USER_INFO, "SRVR_CMD_GET_USER_INFO");
			add("CmdAddUser", S, 0, ServerCommands.SRVR_CMD_ADD_EDIT_USER_INFO, "SRVR_CMD_ADD_EDIT_USER_INFO");
			add("CmdModifySpecificUser", S, 0, ServerCommands.SRVR_CMD_ADD_EDIT_USER_INFO, "SRVR_CMD_ADD_EDIT_USER_INFO");
			add("CmdRemoveUser", S, 0, ServerCommands.SRVR_CMD_DROP_USER, "SRVR_CMD_DROP_USER");
			add("CmdUserAdminOp", S, 0, ServerCommands.SRVR_CMD_USER_ADMIN_OPERATION, "SRVR_CMD_USER_ADMIN_OPERATION");
			add("CmdAccessTest", S, 0, ServerCommands.SRVR_CMD_ACCESS_TEST, "SRVR_CMD_ACCESS_TEST");
			add("CmdGetServerLog", S, 0, ServerCommands.SRVR_CMD_GET_MAIN_LOG_LAST64K, "SRVR_CMD_GET_MAIN_LOG_LAST64K");
			add("CmdGetServerConfig", S, 0, ServerCommands.SRVR_CMD_GET_SERVER_CONFIG, "SRVR_CMD_GET_SERVER_CONFIG");
			add("CmdSetServerConfig", S, 0, ServerCommands.SRVR_CMD_SET_SERVER_CONFIG, "SRVR_CMD_SET_SERVER_CONFIG");
			add("CmdTestLDAP", S, 0, ServerCommands.SRVR_COMMAND_TEST_LDAP, "SRVR_COMMAND_TEST_LDAP");
			add("CmdGetServerACL", S, 0, ServerCommands.SRVR_CMD_GET_SERVER_ACL, "SRVR_CMD_GET_SERVER_ACL");
			add("CmdDropServerACL", S, 0, ServerCommands.SRVR_CMD_DROP_SERVER_ACL, "SRVR_CMD_DROP_SERVER_ACL");
			add("CmdSetServerACL", S, 0, ServerCommands.SRVR_CMD_SET_SERVER_ACL, "SRVR_CMD_SET_SERVER_ACL");
			add("CmdGetSystemPolicy", S, 0, ServerCommands.SRVR_CMD_GET_SYSTEM_POLICY, "SRVR_CMD_GET_SYSTEM_POLICY");
			add("CmdSetSystemPolicy", S, 0, ServerCommands.SRVR_CMD_SET_SYSTEM_POLICY, "SRVR_CMD_SET_SYSTEM_POLICY");
			add("CmdGetServerCommandStats", S, 0, ServerCommands.SRVR_CMD_GET_SERVER_COMMAND_STATS, "SRVR_CMD_GET_SERVER_COMMAND_STATS");
			add("CmdSetServerLock", S, 0, ServerCommands.SRVR_CMD_SET_SERVER_COMMAND_MODE, "SRVR_CMD_SET_SERVER_COMMAND_MODE");
			add("CmdGetServerLock", S, 0, ServerCommands.SRVR_CMD_GET_SERVER_COMMAND_MODE, "SRVR_CMD_GET_SERVER_COMMAND_MODE");
			add("CmdShutdownServer", S, 0, ServerCommands.SRVR_CMD_SHUTDOWN, "SRVR_CMD_SHUTDOWN");
			add("CmdRestartServer", S, 0, ServerCommands.SRVR_CMD_RESTART, "SRVR_CMD_RESTART");
			add("CmdGetComponentList", S, 0, ServerCommands.SRVR_CMD_GET_COMPONENT_LIST, "SRVR_CMD_GET_COMPONENT_LIST");
			add("CmdGetGroupMemberIDs", S, 0, ServerCommands.SRVR_CMD_GET_GROUP_MEMBERS, "SRVR_CMD_GET_GROUP_MEMBERS");
			// Projects and views.
			add("Project_Cmd_Delete", P, 0, ProjectCommands.PROJ_CMD_DELETE_PROJECT, "PROJ_CMD_DELETE_PROJECT");
			add("Project_Cmd_GetProperties", P, 0, ProjectCommands.PROJ_CMD_GET_PROJECT_PROPERTIES, "PROJ_CMD_GET_PROJECT_PROPERTIES");
			add("Project_Cmd_SetProperties", P, 0, ProjectCommands.PROJ_CMD_SET_PROJECT_PROPERTIES, "PROJ_CMD_SET_PROJECT_PROPERTIES");
			add("View_Cmd_Create", P, 0, ProjectCommands.PROJ_CMD_ADD_VIEW, "PROJ_CMD_ADD_VIEW");
			add("View_Cmd_GetProperties", P, 0, ProjectCommands.PROJ_CMD_GET_VIEW_PROPERTIES, "PROJ_CMD_GET_VIEW_PROPERTIES");
			add("View_Cmd_SetProperties", P, 0, ProjectCommands.PROJ_CMD_SET_VIEW_PROPERTIES, "PROJ_CMD_SET_VIEW_PROPERTIES");
			add("View_Cmd_Delete", P, 0, ProjectCommands.PROJ_CMD_DELETE_VIEW, "PROJ_CMD_DELETE_VIEW");
			add("CmdSwitchViewConfig", P, 0, ProjectCommands.PROJ_CMD_SWITCH_VIEW_CONFIG, "PROJ_CMD_SWITCH_VIEW_CONFIG");
			// Folders.
			add("View_Cmd_GetFolders", P, 0, ProjectCommands.PROJ_CMD_GET_FOLDERS, "PROJ_CMD_GET_FOLDERS");
			add("CmdAddFolders", P, 0, ProjectCommands.PROJ_CMD_ADD_FOLDERS, "PROJ_CMD_ADD_FOLDERS");
			add("CmdDeleteFolder", P, 0, ProjectCommands.PROJ_CMD_DELETE_FOLDER, "PROJ_CMD_DELETE_FOLDER");
			add("CmdMoveFolder", P, 0, ProjectCommands.PROJ_CMD_MOVE_FOLDER, "PROJ_CMD_MOVE_FOLDER");
			add("CmdShareFolder", P, 0, ProjectCommands.PROJ_CMD_SHARE_FOLDER, "PROJ_CMD_SHARE_FOLDER");
			add("Folder_Cmd_GetTipProperties", P, 0, ProjectCommands.PROJ_CMD_GET_FOLDER_PROPERTIES, "PROJ_CMD_GET_FOLDER_PROPERTIES");
			// The tip-properties row uses a ProjectCommands number. The revision-properties row
			// uses a number chosen here, under the same flag and service.
			add("Folder_Cmd_GetRevisionProperties", P, 0, PROJ_CMD_GET_FOLDER_REVISION_PROPERTIES, "PROJ_CMD_GET_FOLDER_REVISION_PROPERTIES");
			add("CmdPutFolderData", P, 0, ProjectCommands.PROJ_CMD_SET_FOLDER_PROPERTIES, "PROJ_CMD_SET_FOLDER_PROPERTIES");
			add("CmdGetParentFolders", P, 0, ProjectCommands.PROJ_CMD_GET_FOLDER_PATH, "PROJ_CMD_GET_FOLDER_PATH");
			add("CmdFolderToItemLink", P, 0, PROJ_CMD_FOLDER_TO_ITEM_LINK, "PROJ_CMD_FOLDER_TO_ITEM_LINK");
			// Items.
			add("Item_Cmd_GetData", P, ServiceID.ITEMDATA, ItemDataCommands.PROJ_CMD_GET_ITEM, "PROJ_CMD_GET_ITEM");
			// The item rows take ServiceID.ITEMDATA. The VMID and any-view lookups use numbers
			// chosen here under that same service.
			add("Item_Cmd_GetVMIDs", P, ServiceID.ITEMDATA, PROJ_CMD_GET_ITEM_VMIDS, "PROJ_CMD_GET_ITEM_VMIDS");
			add("CmdGetItemDataInAnyView", P, ServiceID.ITEMDATA, PROJ_CMD_GET_ITEM_IN_ANY_VIEW, "PROJ_CMD_GET_ITEM_IN_ANY_VIEW");
			add("CmdPutItemData", P, ServiceID.ITEMDATA, ItemDataCommands.PROJ_CMD_UPDATE_ITEM, "PROJ_CMD_UPDATE_ITEM");
			add("CmdDeleteItem", P, ServiceID.ITEMDATA, ItemDataCommands.PROJ_CMD_DELETE_ITEM, "PROJ_CMD_DELETE_ITEM");
			add("CmdLockItem", P, ServiceID.ITEMDATA, ItemDataCommands.PROJ_CMD_SET_ITEM_LOCK, "PROJ_CMD_SET_ITEM_LOCK");
			add("CmdMoveItems", P, ServiceID.ITEMDATA, ItemDataCommands.PROJ_CMD_MOVE_ITEMS, "PROJ_CMD_MOVE_ITEMS");
			add("CmdGetItemFromHistory", P, ServiceID.ITEMDATA, PROJ_CMD_GET_ITEM_FROM_HISTORY, "PROJ_CMD_GET_ITEM_FROM_HISTORY");
			add("CmdUpdateRevisionComment", P, ServiceID.ITEMDATA, ItemDataCommands.PROJ_CMD_UPDATE_REVISION_COMMENT, "PROJ_CMD_UPDATE_REVISION_COMMENT");
			add("CmdGetVersionData", P, ServiceID.ITEMDATA, ItemDataCommands.PROJ_CMD_GET_ITEMS_VERSIONS, "PROJ_CMD_GET_ITEMS_VERSIONS");
			add("CmdSetItemBehavior", P, ServiceID.ITEMDATA, PROJ_CMD_SET_ITEM_BEHAVIOR, "PROJ_CMD_SET_ITEM_BEHAVIOR");
			// This row uses ServiceID.OBJECTDATA, not ITEMDATA, unlike the rows around it.
			add("CmdGetDeletedObjectIDs", P, ServiceID.OBJECTDATA, PROJ_CMD_GET_DELETED_OBJECT_IDS, "PROJ_CMD_GET_DELETED_OBJECT_IDS");
			// These three item rows use ProjectCommands numbers, so their service is 0 rather than
			// ITEMDATA.
			add("CmdGetItemReferences", P, 0, ProjectCommands.PROJ_CMD_GET_ITEM_REFERENCES, "PROJ_CMD_GET_ITEM_REFERENCES");
			add("CmdGetItemReference", P, 0, ProjectCommands.PROJ_CMD_GET_ITEM_REFERENCE, "PROJ_CMD_GET_ITEM_REFERENCE");
			add("CmdGetItemRevisions", P, 0, ProjectCommands.PROJ_CMD_GET_ITEM_REVISIONS, "PROJ_CMD_GET_ITEM_REVISIONS");
			// Rights.
			add("CmdSetContainerACL", P, 0, ProjectCommands.PROJ_CMD_SET_CONTAINER_ACL, "PROJ_CMD_SET_CONTAINER_ACL");
			add("CmdSetContainerLevelACL", P, 0, ProjectCommands.PROJ_CMD_SET_CONTAINER_LEVEL_ACL, "PROJ_CMD_SET_CONTAINER_LEVEL_ACL");
			add("CmdSetItemACL", P, 0, ProjectCommands.PROJ_CMD_SET_OBJECT_ACL, "PROJ_CMD_SET_OBJECT_ACL");
			add("CmdItemAccessTest", P, 0, ProjectCommands.PROJ_CMD_ITEM_ACCESS_TEST, "PROJ_CMD_ITEM_ACCESS_TEST");
			add("CmdGetItemOwner", P, 0, ProjectCommands.PROJ_CMD_GET_OWNER, "PROJ_CMD_GET_OWNER");
			add("CmdAcquireItemOwnership", P, 0, ProjectCommands.PROJ_CMD_ACQUIRE_OWNERSHIP, "PROJ_CMD_ACQUIRE_OWNERSHIP");
			add("CmdContainerAccessTest", P, 0, ProjectCommands.PROJ_CMD_CONTAINER_ACCESS_TEST, "PROJ_CMD_CONTAINER_ACCESS_TEST");
			add("CmdGetObjectACL", P, 0, ProjectCommands.PROJ_CMD_GET_OBJECT2_ACL, "PROJ_CMD_GET_OBJECT2_ACL");
			add("CmdSetObjectACL", P, 0, ProjectCommands.PROJ_CMD_SET_OBJECT2_ACL, "PROJ_CMD_SET_OBJECT2_ACL");
			add("CmdObjectAccessTest", P, 0, ProjectCommands.PROJ_CMD_OBJECT_ACCESS_TEST, "PROJ_CMD_OBJECT_ACCESS_TEST");
			add("CmdGetObjectOwner", P, 0, ProjectCommands.PROJ_CMD_GET_OBJECT_OWNER, "PROJ_CMD_GET_OBJECT_OWNER");
			add("CmdAcquireObjectOwnership", P, 0, ProjectCommands.PROJ_CMD_ACQUIRE_OBJECT_OWNERSHIP, "PROJ_CMD_ACQUIRE_OBJECT_OWNERSHIP");
			// This is shorthand for the component security service id, shared by the nine rows
			// that follow. Those rows take the global-service flag, not the project flag.
			int cs = ServiceID.COMPONENTSECURITYSERVICE;
			add("CmdGetComponentACL", G, cs, ComponentSecurityCommands.SRVC_CMD_GET_COMPONENT_ACL, "SRVC_CMD_GET_COMPONENT_ACL");
			add("CmdSetComponentACL", G, cs, ComponentSecurityCommands.SRVC_CMD_SET_COMPONENT_ACL, "SRVC_CMD_SET_COMPONENT_ACL");
			add("CmdGetComponentLevelACL", G, cs, ComponentSecurityCommands.SRVC_CMD_GET_COMPONENT_LEVEL_ACL, "SRVC_CMD_GET_COMPONENT_LEVEL_ACL");
			add("CmdSetComponentLevelACL", G, cs, ComponentSecurityCommands.SRVC_CMD_SET_COMPONENT_LEVEL_ACL, "SRVC_CMD_SET_COMPONENT_LEVEL_ACL");
			add("CmdGetComponentObjectACL", G, cs, ComponentSecurityCommands.SRVC_CMD_GET_COMPONENT_OBJECT_ACL, "SRVC_CMD_GET_COMPONENT_OBJECT_ACL");
			add("CmdSetComponentObjectACL", G, cs, ComponentSecurityCommands.SRVC_CMD_SET_COMPONENT_OBJECT_ACL, "SRVC_CMD_SET_COMPONENT_OBJECT_ACL");
			add("CmdCheckComponentObjectAccess", G, cs, ComponentSecurityCommands.SRVC_CMD_COMPONENT_OBJECT_ACCESS_CHECK, "SRVC_CMD_COMPONENT_OBJECT_ACCESS_CHECK");
			add("CmdTestComponentObjectAccess", G, cs, ComponentSecurityCommands.SRVC_CMD_COMPONENT_OBJECT_ACCESS_TEST, "SRVC_CMD_COMPONENT_OBJECT_ACCESS_TEST");
			add("CmdTestComponentLevelAccess", G, cs, ComponentSecurityCommands.SRVC_CMD_COMPONENT_LEVEL_ACCESS_TEST, "SRVC_CMD_COMPONENT_LEVEL_ACCESS_TEST");
			// Links and promotion.
			add("CmdGetLinks", P, 0, ProjectCommands.PROJ_CMD_LINK_GET_INFO, "PROJ_CMD_LINK_GET_INFO");
			add("CmdPutLink", P, 0, ProjectCommands.PROJ_CMD_LINK_CREATE, "PROJ_CMD_LINK_CREATE");
			// Both link-create classes send the same command number.
			add("CmdPutLink2", P, 0, ProjectCommands.PROJ_CMD_LINK_CREATE, "PROJ_CMD_LINK_CREATE");
			add("CmdDeleteLink", P, 0, ProjectCommands.PROJ_CMD_LINK_DELETE, "PROJ_CMD_LINK_DELETE");
			add("CmdUpdateLinkProperties", P, 0, ProjectCommands.PROJ_CMD_LINK_UPDATE_PROPERTIES, "PROJ_CMD_LINK_UPDATE_PROPERTIES");
			add("CmdUpdateLinkPins", P, 0, ProjectCommands.PROJ_CMD_LINK_UPDATE_PINS, "PROJ_CMD_LINK_UPDATE_PINS");
			add("CmdRefreshPromotionModel", P, 0, ProjectCommands.PROJ_CMD_PROMOTION_GET, "PROJ_CMD_PROMOTION_GET");
			add("CmdUpdatePromotionModel", P, 0, ProjectCommands.PROJ_CMD_PROMOTION_SET, "PROJ_CMD_PROMOTION_SET");
			// Tasks.
			add("CmdGetWorkRecords", P, 0, TaskCommands.TASK_CMD_GET_WORKRECS, "TASK_CMD_GET_WORKRECS");
			add("CmdUpdateTask", P, 0, TaskCommands.TASK_CMD_UPDATE_WORKREC, "TASK_CMD_UPDATE_WORKREC");
			add("CmdDeleteTaskDependency", P, 0, TaskCommands.TASK_CMD_DELETE_TASK_PREDECESSOR, "TASK_CMD_DELETE_TASK_PREDECESSOR");
			add("CmdGetTaskDependencies", P, 0, TaskCommands.TASK_CMD_GET_TASK_DEPENDENCIES, "TASK_CMD_GET_TASK_DEPENDENCIES");
			add("CmdAddTaskDependency", P, 0, TaskCommands.TASK_CMD_ADD_TASK_PREDECESSOR, "TASK_CMD_ADD_TASK_PREDECESSOR");
			add("CmdUpdateTaskDependency", P, 0, TaskCommands.TASK_CMD_UPDATE_TASK_PREDECESSOR, "TASK_CMD_UPDATE_TASK_PREDECESSOR");
			// Files.
			add("CmdFileAdd", P, 0, FILE_CMD_ADD, "FILE_CMD_ADD");
			add("CmdCheckOutInputStream", P, 0, FileCommands.FILE_CMD_CHECKOUT, "FILE_CMD_CHECKOUT");
			add("CmdGetSyncInfo", P, 0, FileCommands.FILE_CMD_GET_SYNC_INFO, "FILE_CMD_GET_SYNC_INFO");
			add("CmdDeleteSyncInfo", P, 0, FileCommands.FILE_CMD_DELETE_SYNC_INFO, "FILE_CMD_DELETE_SYNC_INFO");
			add("CmdGetPathIDs", P, 0, FileCommands.FILE_CMD_GET_PATH_IDS, "FILE_CMD_GET_PATH_IDS");
			add("CmdUpdateStatus", P, 0, FileCommands.FILE_CMD_SYNC_UPDATE_ALL_INFO, "FILE_CMD_SYNC_UPDATE_ALL_INFO");
			add("CmdResyncFile", P, 0, FileCommands.FILE_CMD_RESYNC_FILE, "FILE_CMD_RESYNC_FILE");
			add("CmdConvertArchive", P, 0, FileCommands.FILE_CMD_CONVERT_ARCHIVE, "FILE_CMD_CONVERT_ARCHIVE");
			// Class catalogue and class info.
			add("CmdLoadRegisteredClasses", P, ServiceID.CLASSCATALOG, ClassCatalogCommands.PROJ_CMD_CATALOG_LOADREGISTEREDCLASSES, "PROJ_CMD_CATALOG_LOADREGISTEREDCLASSES");
			add("CmdRefreshClassInfo", P, ServiceID.CLASSINFO, ClassInfoCommands.PROJ_CMD_REFRESH_CLASS_INFO, "PROJ_CMD_REFRESH_CLASS_INFO");
			// Refreshing class info is a project command, but adding or modifying a custom field
			// is sent under the global-service flag on the same CLASSINFO service.
			add("CmdAddCustomField", G, ServiceID.CLASSINFO, ClassInfoCommands.PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO, "PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO");
			add("CmdModifyField", G, ServiceID.CLASSINFO, ClassInfoCommands.PROJ_CMD_MODIFY_FIELD_CLASS_INFO, "PROJ_CMD_MODIFY_FIELD_CLASS_INFO");
			// Filters and queries.
			int fq = ServiceID.FILTERQUERY;
			add("CmdFilterAdd", P, fq, FilterQueryCommands.PROJ_CMD_FILTER_ADD, "PROJ_CMD_FILTER_ADD");
			add("CmdFilterModify", P, fq, FilterQueryCommands.PROJ_CMD_FILTER_MODIFY, "PROJ_CMD_FILTER_MODIFY");
			add("CmdFilterGetList", P, fq, FilterQueryCommands.PROJ_CMD_FILTER_GET_LIST, "PROJ_CMD_FILTER_GET_LIST");
			add("CmdFilterDelete", P, fq, FilterQueryCommands.PROJ_CMD_FILTER_DELETE, "PROJ_CMD_FILTER_DELETE");
			add("CmdQueryAdd", P, fq, FilterQueryCommands.PROJ_CMD_QUERY_ADD, "PROJ_CMD_QUERY_ADD");
			add("CmdQueryModify", P, fq, FilterQueryCommands.PROJ_CMD_QUERY_MODIFY, "PROJ_CMD_QUERY_MODIFY");
			add("CmdQueryGetList", P, fq, FilterQueryCommands.PROJ_CMD_QUERY_GET_LIST, "PROJ_CMD_QUERY_GET_LIST");
			add("CmdQueryDelete", P, fq, FilterQueryCommands.PROJ_CMD_QUERY_DELETE, "PROJ_CMD_QUERY_DELETE");
			add("CmdGetFilterClassID", P, fq, FilterQueryCommands.PROJ_GET_FILTER_CLASS_ID, "PROJ_GET_FILTER_CLASS_ID");
			add("CmdGetQueryClassID", P, fq, FilterQueryCommands.PROJ_GET_QUERY_CLASS_ID, "PROJ_GET_QUERY_CLASS_ID");
			// Merge records.
			add("CmdMergeResolve", P, ServiceID.MERGE, MergeCommands.SRVC_CMD_MERGE_RESOLVE, "SRVC_CMD_MERGE_RESOLVE");
			add("CmdMergeRecord", P, ServiceID.MERGE, MergeCommands.SRVC_CMD_MERGE_RECORD, "SRVC_CMD_MERGE_RECORD");
			add("CmdMergeDelete", P, ServiceID.MERGE, MergeCommands.SRVC_CMD_MERGE_DELETE, "SRVC_CMD_MERGE_DELETE");
			// Merge history is the only merge row sent under the global-service flag; the others
			// use the project flag.
			add("CmdMergeHistory", G, ServiceID.MERGE, MergeCommands.SRVC_CMD_MERGE_HISTORY, "SRVC_CMD_MERGE_HISTORY");
			// Notification, mail, bookmarks, attachments.
			add("CmdListSetRead", P, ServiceID.NOTIFY, NotifyCommands.PROJ_CMD_LIST_SET_READ, "PROJ_CMD_LIST_SET_READ");
			add("CmdSendMail", P, ServiceID.MAIL, MailCommands.PROJ_CMD_MAIL_LIST_ITEMS, "PROJ_CMD_MAIL_LIST_ITEMS");
			add("CmdSetBookmark", P, ServiceID.BOOKMARK, BookmarkCommands.PROJ_CMD_SET_BOOKMARK, "PROJ_CMD_SET_BOOKMARK");
			add("CmdCreateAttachment", P, ServiceID.ATTACHMENT, AttachmentCommands.PROJ_CMD_LIST_ADD_ATTACHMENT, "PROJ_CMD_LIST_ADD_ATTACHMENT");
		}
		
		/// <summary>
		/// The flag, service, command number and name are stored as given. The name string is the
		/// one carried in the route next to the number.
		/// </summary>
		private static void  add(string className, int flag, int service, int command, string commandName)
		{
			// Hashtable.put replaces any route already held under the same class name. If a name
			// is added twice, the later row in the static constructor wins, so the order of rows
			// matters only for duplicates.
			m_routes.put(className, new CommandRoute(flag, service, command, commandName));
		}
		
		/// <summary> The route held for a command class, or null.</summary>
		internal static CommandRoute getCommandRoute(System.Type commandClass)
		{
			// Routes are keyed by the simple class name from Type.Name, without the namespace, so
			// two command classes with the same short name in different namespaces get the same
			// route. A null commandClass throws a NullReferenceException here, before any lookup.
			return (CommandRoute) m_routes.get(commandClass.Name);
		}
		
		/// <summary> A route given by its key: the route proper is the one held for the class of the
		/// command that uses it, found when the command is prepared.
		/// </summary>
		internal static CommandRoute getCommandRoute(ulong key)
		{
			return new CommandRoute(0, 0, 0, null);
		}
		
		/// <summary> The route to send the command with: its own when that names the command number,
		/// else the one held for its class.
		/// </summary>
		internal static CommandRoute resolve(CommandMacro macro, CommandRoute route)
		{
			// A route the command carries is used only when it already names its command number. A
			// null route, or one that is not complete, always falls through to the table.
			if (route != null && route.isComplete())
				return route;
			// The lookup uses the runtime type of the macro. A subclass with no row of its own
			// does not inherit the row of its base class, because its own short name is the one
			// looked up.
			CommandRoute held = getCommandRoute(macro.GetType());
			// A command class with no complete route of its own and no row here reaches the
			// internal error.
			if (held == null)
				com.quavavio.util.Assert.internalError("CommandRouting.resolve(), no route for " + macro.GetType().Name);
			return held;
		}
		
		/// <summary>
		/// The class holds only static state, so it is never instantiated.
		/// </summary>
		private CommandRouting()
		{
		}
	}
}
