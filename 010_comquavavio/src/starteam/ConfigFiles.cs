/*
 * Finds and caches, in static fields, the locations of client configuration files and the default
 * sync-status directory. On Win32 it uses WinProfile paths; elsewhere it uses a per-user base
 * directory under the home directory, chosen by ensureBaseDir. Each public getter tests its field,
 * then tests it again inside a lock on m_sync before calling its cache method. Some cache methods
 * migrate an older-format file into the newer location when only the older file exists.
 */
namespace com.quavavio.starteam
{
	using System;
	using com.quavavio.util;
	
	using System.IO;
	using String = System.String;
	
	public class ConfigFiles
	{
		private ConfigFiles()
		{
		}
		
		/// <exception cref="IOException"></exception>
		public static java.io.File getServerList()
		{
			// The outer test skips the lock once the field is set. The inner test stops a second
			// thread from caching again after it waited on the lock.
			if (null == m_serverList)
			{
				{
					lock (m_sync)
					{
						if (null == m_serverList)
							cacheServerList();
					}
				}
			}
			return m_serverList;
		}
		
		/// <exception cref="IOException"></exception>
		public static java.io.File getStarTeamINI()
		{
			if (null == m_starteamINI)
			{
				{
					lock (m_sync)
					{
						if (null == m_starteamINI)
							cacheStarTeamINI();
					}
				}
			}
			return m_starteamINI;
		}
		
		/// <exception cref="IOException"></exception>
		public static java.io.File getDefaultCentralStatusDirectory()
		{
			if (null == m_centralSyncDB)
			{
				{
					lock (m_sync)
					{
						if (null == m_centralSyncDB)
							cacheDefaultCentralSyncDir();
					}
				}
			}
			return m_centralSyncDB;
		}
		
		public static java.io.File getConnectionManagerINI()
		{
			// Only Win32 resolves this file. On other platforms the field is never set, so the
			// result is null.
			if (Platform.isWin32() && m_connectionManagerINI == null)
			{
				lock (m_sync)
				{
					if (m_connectionManagerINI == null)
					{
						java.io.File local = new java.io.File(WinProfile.getWorkstationIDPath(true));
						java.io.File second = new java.io.File(WinProfile.getWorkstationIDPath(false));
						// An existing file is preferred, and the path from
						// getWorkstationIDPath(false) wins over the one from
						// getWorkstationIDPath(true). If neither exists, each is tried for
						// creation in turn. If both attempts fail, the result still falls back to
						// the local path.
						if (second.exists())
							m_connectionManagerINI = second;
						else if (local.exists())
							m_connectionManagerINI = local;
						else if (createConnectionManagerINI(local))
							m_connectionManagerINI = local;
						else if (createConnectionManagerINI(second))
							m_connectionManagerINI = second;
						else
							m_connectionManagerINI = local;
					}
				}
			}
			return m_connectionManagerINI;
		}
		
		/// <summary>
		/// Writes a section header and a newly created GUID as the workstation ID. An IOException
		/// is swallowed, so success means only that some file now exists at the path.
		/// </summary>
		private static bool createConnectionManagerINI(java.io.File path)
		{
			java.io.BufferedWriter out_Renamed = null;
			try
			{
				System.String eol = Platform.getEOL();
				out_Renamed = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(path)));
				out_Renamed.write(("[ConnectionManager]" + eol));
				GUID workstationID = new GUID();
				workstationID.create();
                out_Renamed.write((("WorkstationID=" + workstationID.canonicalFormat()) + eol));
				out_Renamed.close();
			}
			catch (java.io.IOException)
			{
			}
			return path.exists();
		}
		
		/// <exception cref="IOException"></exception>
		public static java.io.File getNonWindowsConfig()
		{
			if (null == m_nonwinConfig)
			{
				{
					lock (m_sync)
					{
						if (null == m_nonwinConfig)
							cacheNonWindowsConfig();
					}
				}
			}
			return m_nonwinConfig;
		}
		
		/// <exception cref="IOException"></exception>
		internal static java.io.File getStarTeamXML()
		{
			if (null == m_starteamXML)
			{
				{
					lock (m_sync)
					{
						if (null == m_starteamXML)
							cacheStarTeamXML();
					}
				}
			}
			return m_starteamXML;
		}
		
		/// <exception cref="IOException"></exception>
		private static void  cacheServerList()
		{
			java.io.File xml = null;
			java.io.File classic = null;
			
			if (Platform.isWin32())
			{
				// On Win32, the new XML file and the old file both sit in the parent directory of
				// the path WinProfile reports.
				String winPath = new java.io.File(WinProfile.getServerListPath()).getParent();
				xml = new java.io.File(winPath, "starteam-servers.xml");
				classic = new java.io.File(winPath, "ServerList.st");
			}
			else
			{
				ensureBaseDir();
				xml = new java.io.File(m_baseDir, "starteam-servers.xml");
				classic = new java.io.File(m_baseDir, "ServerList.st");
			}
			
			// The field points at the XML file even when it does not exist yet. Because the field
			// is set before conversion runs, a failing conversion is not retried on the next call.
			m_serverList = xml;
			
			// Conversion runs only when the XML file is absent and the old file is present, so an
			// existing XML file is never overwritten.
			if (!xml.exists() && classic.exists())
				ServerList.convert(classic, xml);
		}
		
		/// <exception cref="IOException"></exception>
		private static void  cacheStarTeamINI()
		{
			java.io.File xml = null;
			java.io.File classic = null;
			
			if (Platform.isWin32())
			{
				String winPath = new java.io.File(WinProfile.getStarTeamIniPath()).getParent();
                xml = new java.io.File(winPath, "starteam-client-options.xml");
                classic = new java.io.File(winPath, "StarTeam.ini");
			}
			else
			{
				ensureBaseDir();
				xml = new java.io.File(m_baseDir, "starteam-client-options.xml");
				classic = new java.io.File(m_baseDir, "StarTeam.ini");
			}
			
			m_starteamINI = xml;
			
			if (!xml.exists() && classic.exists())
				StarTeamClientOptions.convert(classic, xml);
		}
		
		/// <exception cref="IOException"></exception>
		private static void  cacheDefaultCentralSyncDir()
		{
			if (Platform.isWin32())
			{
				m_centralSyncDB = new java.io.File(WinProfile.getLocalQuavavioAppDataDir(), "syncdb");
			}
			else
			{
				ensureBaseDir();
				m_centralSyncDB = new java.io.File(m_baseDir, "syncdb");
			}
		}
		
		/// <exception cref="IOException"></exception>
		private static void  cacheNonWindowsConfig()
		{
			// On Win32 this is a dotted file directly in the user's home directory, and no
			// migration is done.
			if (Platform.isWin32())
			{
				m_nonwinConfig = new java.io.File(java.lang.System.getProperty("user.home"), ".starteam");
			}
			else
			{
				ensureBaseDir();
				
				// The field is set before any copy, so a failed copy throws but leaves the path
				// cached.
				m_nonwinConfig = new java.io.File(m_baseDir, "platform.ini");
				if (!m_nonwinConfig.exists())
				{
					java.io.File oldLoc = new java.io.File(java.lang.System.getProperty("user.home"), ".starteam");
					// Migrates the old home-directory file only when it is a regular file. Its
					// bytes are copied in 2048-byte chunks, and the finally block closes the
					// output before the input.
					if (oldLoc.exists() && !oldLoc.isDirectory())
					{
						java.io.FileInputStream fis = null;
						java.io.FileOutputStream fos = null;
						try
						{
							fis = new java.io.FileInputStream(oldLoc);
							fos = new java.io.FileOutputStream(m_nonwinConfig);
							StreamUtils.bufferedTransfer(fis, fos, 2048);
						}
						finally
						{
							if (null != fos)
								fos.close();
							if (null != fis)
								fis.close();
						}
					}
				}
			}
		}
		
		/// <exception cref="IOException"></exception>
		private static void  cacheStarTeamXML()
		{
			if (Platform.isWin32())
			{
				m_starteamXML = new java.io.File(WinProfile.getStarTeamXMLPath());
			}
			else
			{
				ensureBaseDir();
				m_starteamXML = new java.io.File(m_baseDir, "starteam.xml");
			}
		}
		
		/// <exception cref="IOException"></exception>
		private static void  ensureBaseDir()
		{
			// Prefers the new directory, then the old one. When neither exists it creates the new
			// one with a single mkdir (no parent directories) and throws if that fails.
			if (null == m_baseDir)
			{
				String userHome = java.lang.System.getProperty("user.home");
				java.io.File newLoc = new java.io.File(userHome, ".starteam-client");
				java.io.File oldLoc = new java.io.File(userHome, ".quavavio");
				if (newLoc.exists())
					m_baseDir = newLoc;
				else if (oldLoc.exists())
					m_baseDir = oldLoc;
				else
				{
					if (!newLoc.mkdir())
						throw new java.io.IOException(Res.formatKey(ResIDs.UNABLE_TO_CREATE_DIR_FMT, new System.Object[]{newLoc.getPath()}));
					m_baseDir = newLoc;
				}
				
				// If the chosen path exists but is not a directory, the field is cleared before
				// throwing, so a later call checks again. Example: if the new name exists as a
				// plain file, it is chosen and rejected, and the old directory is not tried.
				if (!m_baseDir.isDirectory())
				{
					String bogusPath = m_baseDir.getPath();
					m_baseDir = null;
					throw new java.io.IOException(Res.formatKey(ResIDs.NOT_A_DIR_FMT, new System.Object[]{bogusPath}));
				}
			}
		}
		
		override public System.String ToString()
		{
			return base.ToString();
		}
		virtual protected internal System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		
		static private java.io.File m_baseDir;
		static private java.io.File m_serverList;
		static private java.io.File m_starteamINI;
		static private java.io.File m_connectionManagerINI;
		static private java.io.File m_nonwinConfig;
		static private java.io.File m_centralSyncDB;
		static private java.io.File m_starteamXML;
		
		static private System.Object m_sync;
		static private System.String SERVER_LIST_FILENAME = "starteam-servers.xml";
		static private System.String CLIENT_CONFIG_FILENAME = "starteam-client-options.xml";
		static private System.String OLD_SERVER_LIST_FILENAME = "ServerList.st";
		static private System.String OLD_CLIENT_CONFIG_FILENAME = "StarTeam.ini";
		
		/// <summary>
		/// Creates the lock object before any getter can run.
		/// </summary>
		static ConfigFiles()
		{
			m_sync = new System.Object();
		}
	}
}
