/*
 * Decides the platform once, at class load, and routes workstation options and file attribute work
 * through that choice. Static initializers run in textual order: the os.name property sets
 * m_bIsWin32, and that flag picks both the options store and the FileAccess implementation. The
 * command getters read named entries from that options store. Most file methods pass absolute
 * paths to the chosen FileAccess, converting timestamps with OLEDate. The workstation ID is
 * created on first use and saved in the options, under a lock.
 */
using System;
using vjcor = com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.util
{
	
	public class Platform
	{
		[vjcor.JavaFlags(25)]
		public static System.String ONWINDOWSPROP = com.quavavio.util.Platform.getOSName();
		/// <summary>
		/// The test ignores case, so any name containing win32 in any case counts as Win32. A
		/// missing os.name property also selects the Win32 branch.
		/// </summary>
		private static bool m_bIsWin32 = (ONWINDOWSPROP == null || com.ms.vjsharp.lang.StringImpl.toUpperCase(ONWINDOWSPROP).IndexOf("WIN32") >= 0);
		/// <summary>
		/// This line and the next are fixed for the life of the process, so changing the platform
		/// test swaps the options store and the file access together.
		/// </summary>
		private static com.quavavio.util.WorkStationOptions m_options = m_bIsWin32 ? (com.quavavio.util.WorkStationOptions) new WintelOptions() : new FileBasedOptions();
		private static com.quavavio.util.FileAccess m_FileAccess = m_bIsWin32 ? (com.quavavio.util.FileAccess) new NativeFileAccess() : new UnixFileAccess();
		private static System.String m_optionsErrorMsg = "FATAL ERROR: Unable to create the WorkStationOptions. See WorkStationOptions.getError().";
		private static bool m_init = false;
		/// <summary>
		/// Lock for getWorkStationID, so that the read, create and store steps for the ID run for
		/// one caller at a time.
		/// </summary>
		private static System.Object sync = new System.Object();

		[System.Obsolete]
		public Platform()
		{
		}
		
		public static bool isWin32()
		{
			return m_bIsWin32;
		}
		
		public static bool isDotNET()
		{
			return com.quavavio.util.PlatformEdge.isDotNET();
		}
		
		public static System.String getOSName()
		{
			return java.lang.System.getProperty("os.name");
		}

		public static com.quavavio.util.WorkStationOptions getWSOptions()
		{
			return m_options;
		}
		
		[vjcor.JavaFlags(25)]
		public static System.String getMachineName()
		{
			System.String hostName = null;
			try
			{
				hostName = java.net.InetAddress.getLocalHost().getHostName();
			}
			catch (java.net.UnknownHostException)
			{
				// A failed host lookup is not passed on; callers get the fixed name unknownhost
				// instead.
				hostName = "unknownhost";
			}
			return hostName;
		}
		
		[vjcor.JavaFlags(25)]
		public static System.String getEOL()
		{
			return java.lang.System.getProperty("line.separator");
		}
		
		[vjcor.JavaFlags(25)]
		public static System.String getFilePathDelim()
		{
			return java.lang.System.getProperty("file.separator");
		}
		
		public static bool caseSensitiveFileNames()
		{
			// Only an option value equal to true, ignoring case, means case-sensitive; any other
			// value gives false.
			return com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(getWSOptions().getOption("casesensitive"), "true");
		}

		public static System.String getTouchCmd()
		{
			return getWSOptions().getOption("touch");
		}

		public static System.String getSetReadOnlyCmd()
		{
			return getWSOptions().getOption("readonly");
		}

		public static System.String getSetWritableCmd()
		{
			return getWSOptions().getOption("writable");
		}

		/// <summary>
		/// Returns the saved workstation ID, or creates one on first use. When the workstationid
		/// option is absent, a new GUID is generated, stored in its byteString form and returned,
		/// and later calls rebuild the GUID from that stored string.
		/// </summary>
		public static com.quavavio.util.GUID getWorkStationID()
		{
			System.String tVar_string; com.quavavio.util.GUID tVar_GUID; System.Object tVar_Object;
			
			tVar_Object = com.quavavio.util.Platform.sync;
			// The lock is held across both the lookup and the store. Without it, two first-time
			// callers could each generate and save a different ID.
			System.Threading.Monitor.Enter((System.Object)tVar_Object);
			
			try
			{
				// A missing options store is reported as a RuntimeException carrying
				// m_optionsErrorMsg, before any option is read from it.
				if (com.quavavio.util.Platform.getWSOptions() == null)
				{
					throw new java.lang.RuntimeException(m_optionsErrorMsg);
				}
				tVar_string = com.quavavio.util.Platform.getWSOptions().getOption("workstationid");
				if (tVar_string == null)
				{
					tVar_GUID = new GUID();
					tVar_GUID.create();
					com.quavavio.util.Platform.getWSOptions().setOption("workstationid", tVar_GUID.byteString());
					return tVar_GUID;
				}
				return new GUID(tVar_string);
			}
			finally
			{
				System.Threading.Monitor.Exit((System.Object)tVar_Object);
			}
		}

		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static double getFileLastModified(java.io.File file)
		{
			// The long value from FileAccess is turned into a double by OLEDate.doubleFromLong.
			// setFileLastModified applies OLEDate.longFromDouble before writing.
			long v = m_FileAccess.getLastModified(file.getAbsolutePath());
			return OLEDate.doubleFromLong(v);
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static void  setFileLastModified(java.io.File file, double oletime)
		{
			long v = OLEDate.longFromDouble(oletime);
			m_FileAccess.setLastModified(file.getAbsolutePath(), v);
		}
		
		[vjcor.JavaFlags(25)]
		public static bool getFileWritable(java.io.File file)
		{
			// Reads through java.io.File directly, while setFileWritable goes through
			// m_FileAccess.
			return file.canWrite();
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static void  setFileWritable(java.io.File file, bool val)
		{
			m_FileAccess.setCanWrite(file.getAbsolutePath(), val);
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static bool getFileExecutable(java.io.File file)
		{
			return m_FileAccess.getIsExecutable(file.getAbsolutePath());
		}
		
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		public static void  setFileExecutable(java.io.File file, bool executable)
		{
			m_FileAccess.setIsExecutable(file.getAbsolutePath(), executable);
		}
		
		public static void  printProps()
		{
			java.lang.System.@out.println("----------StarTeamProps----------");
			System.String eL = getEOL();
			java.lang.System.@out.print("EOL: ");
			// Each line-separator character is printed by name or in hex. For example, carriage
			// return then line feed prints EOL: CR LF, and a tab would print 0x9.
			for (int i = 0; i < com.ms.vjsharp.lang.StringImpl.length(eL); i++)
			{
				int c = (int) com.ms.vjsharp.lang.StringImpl.charAt(eL, i);
				switch (c)
				{
					
					case '\r': 
						java.lang.System.@out.print("CR ");
						continue;
					
					case '\n': 
						java.lang.System.@out.print("LF ");
						continue;
					
					default: 
						java.lang.System.@out.print("0x" + java.lang.Integer.toHexString((int) com.ms.vjsharp.lang.StringImpl.charAt(eL, i)) + " ");
						continue;
					
				}
			}
			java.lang.System.@out.println("");
			java.lang.System.@out.println("File path delim: " + getFilePathDelim());
			java.lang.System.@out.println("Case sensitive file names: " + (caseSensitiveFileNames() ? "true" : "false"));
			
			java.lang.System.@out.println("----------JavaProps----------");
			java.lang.System.@out.println("java.version: " + java.lang.System.getProperty("java.version"));
			java.lang.System.@out.println("java.vendor: " + java.lang.System.getProperty("java.vendor"));
			java.lang.System.@out.println("java.vendor.url: " + java.lang.System.getProperty("java.vendor.url"));
			java.lang.System.@out.println("java.home: " + java.lang.System.getProperty("java.home"));
			java.lang.System.@out.println("java.class.path: " + java.lang.System.getProperty("java.class.path"));
			
			java.lang.System.@out.println("----------OSProps----------");
			java.lang.System.@out.println("os.name: " + java.lang.System.getProperty("os.name"));
			java.lang.System.@out.println("os.version: " + java.lang.System.getProperty("os.version"));
			java.lang.System.@out.println("os.arch: " + java.lang.System.getProperty("os.arch"));

			java.lang.System.@out.println("----------UserProps----------");
			java.lang.System.@out.println("user.name: " + java.lang.System.getProperty("user.name"));
			java.lang.System.@out.println("user.home: " + java.lang.System.getProperty("user.home"));
			java.lang.System.@out.println("user.dir: " + java.lang.System.getProperty("user.dir"));
			
			java.lang.System.@out.println("SYSTEM PROPS:");
			// Lists every system property after the selected ones above, so some of them appear
			// twice.
			java.lang.System.getProperties().list(java.lang.System.@out);
			java.lang.System.@out.println("DONE SYSTEM PROPS.");
		}
	}
}
