/*
 * Resolves file and directory paths by calling the native StWinProfile.dll through P/Invoke with
 * integer type codes. Each public getter passes one FILETYPE_ or PROFILETYPE_ code to one of three
 * private wrappers, which call the matching wide-character entry point and return its string as
 * is. The only path built here is the per-user workstation ID path, which joins a per-user
 * app-data directory with the workstation ID file name.
 */
namespace com.quavavio.starteam
{
	
	using DllImportAttribute = System.Runtime.InteropServices.DllImportAttribute;
	using System.Runtime.InteropServices; // for Platform Invocation methods (in particular: the DllImport attribute)
	using CharSet = System.Runtime.InteropServices.CharSet;
	
	internal class WinProfile
	{
		
		/// <summary>
		/// With bGlobal the library returns the whole path. Otherwise the per-user directory and
		/// file name are joined with exactly one backslash: a directory "C:\Data" becomes
		/// "C:\Data\" plus the name, while "C:\Data\" is used unchanged.
		/// </summary>
		public static System.String getWorkstationIDPath(bool bGlobal)
		{
			if (bGlobal)
			{
				return getPath(FILETYPE_WORKSTATIONID);
			}
			else
			{
				System.String s = getProfilePath(PROFILETYPE_USERQUAVAVIOAPPDATA);
				if (s.Length == 0 || s[s.Length - 1] != '\\')
					s = System.String.Concat(s, "\\");
				s = System.String.Concat(s, getFile(FILETYPE_WORKSTATIONID));
				return s;
			}
		}
		public static System.String getStarTeamIniPath()
		{
			return getPath(FILETYPE_STARTEAMINI);
		}
		public static System.String getServerListPath()
		{
			return getPath(FILETYPE_SERVERLIST);
		}
		public static System.String getStarTeamLogPath()
		{
			return getPath(FILETYPE_STARTEAMLOG);
		}
		public static System.String getLicensePath()
		{
			return getPath(FILETYPE_LICENSE);
		}
		public static System.String getStarTeamXMLPath()
		{
			return getPath(FILETYPE_STARTEAMXML);
		}
		public static System.String getLocalQuavavioAppDataDir()
		{
			return getProfilePath(PROFILETYPE_LOCALQUAVAVIOAPPDATA);
		}
		
		[System.Runtime.InteropServices.DllImport("StWinProfile.dll", EntryPoint = "StWinProfile_GetInterfaceVersion")]
		private static extern int StWinProfile_GetInterfaceVersion();
		/// <summary>
		/// The W entry points take and return UTF-16 strings, which is why CharSet is Unicode.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("StWinProfile.dll", EntryPoint = "StWinProfile_GetFilePathW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern System.String StWinProfile_GetFilePathW(int fileType);
		[System.Runtime.InteropServices.DllImport("StWinProfile.dll", EntryPoint = "StWinProfile_GetFileNameW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern System.String StWinProfile_GetFileNameW(int fileType);
		[System.Runtime.InteropServices.DllImport("StWinProfile.dll", EntryPoint = "StWinProfile_GetProfileDirectoryW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern System.String StWinProfile_GetProfileDirectoryW(int profileType);
		
		/// <summary>
		/// The class has only static members and cannot be instantiated.
		/// </summary>
		private WinProfile()
		{
		}
		
		/// <summary>
		/// Codes are passed unchanged to the native functions, so their meaning is the one the
		/// library gives them.
		/// </summary>
		private const int PROFILETYPE_COMMONAPPDATA = 0;
		private const int PROFILETYPE_USERAPPDATA = 1;
		private const int PROFILETYPE_USERDOCUMENTS = 2;
		private const int PROFILETYPE_COMMONQUAVAVIOAPPDATA = 3;
		private const int PROFILETYPE_USERQUAVAVIOAPPDATA = 4;
		private const int PROFILETYPE_LOCALQUAVAVIOAPPDATA = 5;
		private const int PROFILETYPE_LOCALAPPDATA = 6;
		
		private const int FILETYPE_WORKSTATIONID = 0;
		private const int FILETYPE_STARTEAMINI = 1;
		private const int FILETYPE_SERVERLIST = 2;
		private const int FILETYPE_STARTEAMLOG = 4;
		private const int FILETYPE_LICENSE = 5;
		private const int FILETYPE_STARTEAMXML = 6;
		
		/// <summary>
		/// The three wrappers below add nothing to the native calls; a failure or odd value from
		/// the DLL reaches the public getters unchanged.
		/// </summary>
		private static System.String getPath(int fileID)
		{
			return StWinProfile_GetFilePathW(fileID);
		}
		private static System.String getFile(int fileID)
		{
			return StWinProfile_GetFileNameW(fileID);
		}
		private static System.String getProfilePath(int profileID)
		{
			return StWinProfile_GetProfileDirectoryW(profileID);
		}
	}
}
