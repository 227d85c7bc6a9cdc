namespace com.quavavio.starteam
{
	/// <summary>
	/// Where the working-folder status (the sync records of checked-out files) is kept: in a
	/// ".sbas" folder inside each working folder (PER_FOLDER), or in one central directory that
	/// holds a sync file per working folder (CENTRAL). DEFAULT on a view means "the process-wide
	/// default method". Each method has its value in the client options file.
	/// </summary>
	public class StatusMethod
	{
		public static readonly StatusMethod DEFAULT = new StatusMethod("Default");
		public static readonly StatusMethod PER_FOLDER = new StatusMethod("PerFolder");
		public static readonly StatusMethod CENTRAL = new StatusMethod("Central");

		// Number of sync records each status manager keeps in memory.
		private const int MAX_CACHED_DBS = 50;

		private static StatusMethod s_defaultMethod = CENTRAL;
		private static string s_centralDirectory = null;
		private static FileBasedStatusManager s_perFolderManager = null;
		private static java.util.Hashtable s_centralManagers = new java.util.Hashtable();

		private readonly string m_iniFileValue;

		private StatusMethod(string iniFileValue)
		{
			m_iniFileValue = iniFileValue;
		}

		/// <returns> the text that stands for this method in the client options file </returns>
		public virtual string getINIFileValue()
		{
			return m_iniFileValue;
		}

		/// <returns> the method an options file value stands for; an unknown value gives DEFAULT </returns>
		public static StatusMethod fromINIFileValue(string value)
		{
			if (value != null)
			{
				if (value.Equals(PER_FOLDER.m_iniFileValue, System.StringComparison.OrdinalIgnoreCase))
					return PER_FOLDER;
				if (value.Equals(CENTRAL.m_iniFileValue, System.StringComparison.OrdinalIgnoreCase))
					return CENTRAL;
			}
			return DEFAULT;
		}

		/// <summary>
		/// Sets the method that views with the DEFAULT method use; DEFAULT itself is not accepted.
		/// </summary>
		public static void setDefaultStatusMethod(StatusMethod method)
		{
			if (method == null || (object)method == (object)DEFAULT)
			{
				com.quavavio.util.Assert.internalError("StatusMethod.setDefaultStatusMethod(), method=" + method);
				return;
			}
			lock (s_centralManagers)
			{
				s_defaultMethod = method;
			}
		}

		public static StatusMethod getDefaultStatusMethod()
		{
			lock (s_centralManagers)
			{
				return s_defaultMethod;
			}
		}

		/// <summary>
		/// Sets the directory that the CENTRAL method keeps its sync files in.
		/// </summary>
		public static void setCentralStatusDirectory(string path)
		{
			lock (s_centralManagers)
			{
				s_centralDirectory = path;
			}
		}

		public static string getCentralStatusDirectory()
		{
			lock (s_centralManagers)
			{
				return s_centralDirectory != null ? s_centralDirectory : ConfigFiles.getDefaultCentralStatusDirectory().getPath();
			}
		}

		/// <summary>
		/// The status manager for a view's working files: one shared manager for every per-folder
		/// view, and one per central directory.
		/// </summary>
		internal static FileBasedStatusManager getStatusManagerForView(View view)
		{
			StatusMethod method = view.getStatusMethodOverride();
			lock (s_centralManagers)
			{
				if (method == null || (object)method == (object)DEFAULT)
				{
					method = s_defaultMethod;
				}
				return (object)method == (object)PER_FOLDER ? getPerFolderStatusManager() : getCentralStatusManager();
			}
		}

		/// <returns> the one manager shared by every per-folder view </returns>
		public static FileBasedStatusManager getPerFolderStatusManager()
		{
			lock (s_centralManagers)
			{
				if (s_perFolderManager == null)
				{
					s_perFolderManager = new FileBasedStatusManager(MAX_CACHED_DBS);
				}
				return s_perFolderManager;
			}
		}

		/// <returns> the manager of the current central status directory </returns>
		public static FileBasedStatusManager getCentralStatusManager()
		{
			lock (s_centralManagers)
			{
				string dir = s_centralDirectory != null ? s_centralDirectory : ConfigFiles.getDefaultCentralStatusDirectory().getPath();
				FileBasedStatusManager manager = (FileBasedStatusManager)s_centralManagers.get(dir);
				if (manager == null)
				{
					manager = new FileBasedStatusManager(MAX_CACHED_DBS, new java.io.File(dir));
					s_centralManagers.put(dir, manager);
				}
				return manager;
			}
		}

		/// <returns> true for the name of a bucket directory of the central status directory:
		/// three lower-case hex digits, as SyncDB.makeSubDirName makes them </returns>
		internal static bool validDirName(string name)
		{
			return name != null && name.Length == 3 && isHex(name);
		}

		/// <returns> true for the name of a central sync file: the hex MD5 of a working folder
		/// path followed by ".sdb", as SyncDB names them </returns>
		internal static bool validDBName(string name)
		{
			return name != null && name.Length == 36 && name.EndsWith(".sdb") && isHex(name.Substring(0, 32));
		}

		private static bool isHex(string s)
		{
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f')))
					return false;
			}
			return true;
		}

		public override string ToString()
		{
			return m_iniFileValue;
		}
	}
}
