using com.ms.vjsharp.cor;

namespace com
{
	namespace quavavio
	{
		namespace starteam
		{
			namespace vts
			{
				namespace commands
				{
					/// <summary> Attachment related Commands
					/// 
					/// </summary>
					/// <since> StarTeam 5.3
					/// </since>
					internal sealed class AttachmentCommands
					{
						/// <summary>  2001-12-17 Adds an attachment to a list entry
						/// </summary>
						public const int PROJ_CMD_LIST_ADD_ATTACHMENT = 1015;
						
						/// <summary>
						/// The name fields are static and not set here; they stay null unless
						/// assigned elsewhere.
						/// </summary>
						[JavaFlags(0x19)] public static System.String PROJ_CMD_LIST_ADD_ATTACHMENT_NAME;
						
						/// <summary>  2001-12-17 Gets an attachment for a list entry
						/// </summary>
						public const int PROJ_CMD_LIST_GET_ATTACHMENT = 1016;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_LIST_GET_ATTACHMENT_NAME;
						
						/// <summary>  2001-12-17 Removes an attachment from a list entry
						/// </summary>
						public const int PROJ_CMD_LIST_REMOVE_ATTACHMENT = 1017;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_LIST_REMOVE_ATTACHMENT_NAME;
						
						public AttachmentCommands()
						{
						}
					}
				}
			}
		}
	}
}
