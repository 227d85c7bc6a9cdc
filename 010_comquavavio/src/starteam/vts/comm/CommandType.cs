using vjso = com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.commands;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> Command numbers within a CommandSet, taken from the command id tables (or from
	/// CommandRouting where the tables have none).
	/// @exclude Not intended for external use
	/// </summary>
	[vjso.JavaFlags(32)]
	internal sealed class CommandType
	{
		internal const int ACL_GET_CONTAINER_ACL = ProjectCommands.PROJ_CMD_GET_CONTAINER_ACL;
		internal const int ACL_GET_CONTAINER_LEVEL_ACL = ProjectCommands.PROJ_CMD_GET_CONTAINER_LEVEL_ACL;
		internal const int ACL_GET_ITEM_ACL = ProjectCommands.PROJ_CMD_GET_OBJECT_ACL;
		internal const int ATT_GET = AttachmentCommands.PROJ_CMD_LIST_GET_ATTACHMENT;
		internal const int CAT_GET = ClassCatalogCommands.PROJ_CMD_CATALOG_LOADALL;
		internal const int CAT_GET_SET = ClassCatalogCommands.PROJ_CMD_CATALOG_LOADSET;
		internal const int FIL_GET_HISTORY = ItemDataCommands.PROJ_CMD_GET_ITEM_HISTORY;
		internal const int FIL_CHECKIN = CommandRouting.FILE_CMD_CHECKIN;
		internal const int FIL_PROPERTY_UPDATE = ProjectCommands.PROJ_CMD_SET_ITEM_PROPERTIES;
		internal const int FIL_GET_ITEM_BEHAVIOR = CommandRouting.PROJ_CMD_GET_ITEM_BEHAVIOR;
		internal const int FOL_ADD_ITEMLINK = CommandRouting.PROJ_CMD_FOLDER_TO_ITEM_LINK;
		internal const int MSC_GET_COMPONENT_LIST = ServerCommands.SRVR_CMD_GET_COMPONENT_LIST;
		
		private CommandType()
		{
		}
	}
}
