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
					/// <summary> Commands for session catalog services </summary>
					/// <since> StarTeam 5.2
					/// </since>
					internal sealed class ClassCatalogCommands
					{
						/// <summary>  1999-12-01 Command to start up Catalog Server
						/// </summary>
						public const int PROJ_CMD_CATALOG_LOADALL = 1151;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_CATALOG_LOADALL_NAME;
						
						/// <summary>  1999-12-01 Command to start up Catalog Server
						/// </summary>
						public const int PROJ_CMD_CATALOG_LOADSET = 1152;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_CATALOG_LOADSET_NAME;
						
						/// <summary>  2000-02-19 Command to load all registered classes
						/// </summary>
						public const int PROJ_CMD_CATALOG_LOADREGISTEREDCLASSES = 1154;
						
						[JavaFlags(0x19)] public static System.String PROJ_CMD_CATALOG_LOADREGISTEREDCLASSES_NAME;
						
						public ClassCatalogCommands()
						{
						}
					}
				}
			}
		}
	}
}
