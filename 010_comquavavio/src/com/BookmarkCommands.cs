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
					/// <summary> Command for bookmark operations
					/// 
					/// </summary>
					/// <since> StarTeam 1.1
					/// </since>
					internal sealed class BookmarkCommands
					{
						/// <summary>  1998-01-12 Adds or deletes a bookmark from an artifact
						/// </summary>
						public const int PROJ_CMD_SET_BOOKMARK = 1001;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_SET_BOOKMARK_NAME;
						
						public BookmarkCommands()
						{
						}
					}
				}
			}
		}
	}
}
