/*
 * Constants for the commands that act on class information: command IDs 1160 to 1163, plus the
 * mode values 0 to 3 that a refresh-class-info command carries. Each int constant has a matching
 * static string field with the same name and a _NAME suffix. No field is assigned within this
 * class.
 */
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
					/// <summary> This class contains the set of commands that interface with the ClassInfo class</summary>
					internal sealed class ClassInfoCommands
					{
						/// <summary>  PROJ_CMD_REFRESH_CLASS_INFO
						/// </summary>
						public const int PROJ_CMD_REFRESH_CLASS_INFO = 1160;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_REFRESH_CLASS_INFO_NAME;
						
						/// <summary>  Constants contained within a PROJ_CMD_REFRESH_CLASS_INFO command for the mode.
						/// </summary>
						public const int PROJ_CMD_REFRESH_CLASS_INFO_FALLBACK = 0;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_REFRESH_CLASS_INFO_FALLBACK_NAME;
						/// <summary>
						/// The mode values are consecutive numbers, not bit flags.
						/// FALLBACK_AND_CLIENT is 2, not FALLBACK | CLIENT, which would be 1, so
						/// modes must be compared for equality rather than tested bit by bit.
						/// </summary>
						public const int PROJ_CMD_REFRESH_CLASS_INFO_CLIENT = 1;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_REFRESH_CLASS_INFO_CLIENT_NAME;
						public const int PROJ_CMD_REFRESH_CLASS_INFO_FALLBACK_AND_CLIENT = 2;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_REFRESH_CLASS_INFO_FALLBACK_AND_CLIENT_NAME;
						public const int PROJ_CMD_REFRESH_CLASS_INFO_ALL = 3;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_REFRESH_CLASS_INFO_ALL_NAME;
						
						/// <summary>  PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO
						/// </summary>
						public const int PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO = 1161;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO_NAME;
						
						/// <summary>  PROJ_CMD_MODIFY_FIELD_CLASS_INFO
						/// </summary>
						public const int PROJ_CMD_MODIFY_FIELD_CLASS_INFO = 1162;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_MODIFY_FIELD_CLASS_INFO_NAME;
						
						/// <summary>  PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO_EX
						/// </summary>
						public const int PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO_EX = 1163;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_ADD_CUSTOM_FIELD_CLASS_INFO_EX_NAME;
						
						public ClassInfoCommands()
						{
						}
					}
				}
			}
		}
	}
}
