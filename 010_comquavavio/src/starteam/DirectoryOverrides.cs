/*
 * Holds per-server overrides for views and folders, read from a settings file. The file is parsed
 * as XML when XMLUtils.isXML says so, and line by line as INI text otherwise. Both paths end in
 * addToCached, which fills one hashtable for view entries and one for folder entries. Lookups
 * fetch a per-server OverrideMap by the lower-cased repository GUID string and ask it for a view
 * or folder ID. The file and its timestamp are remembered so that reload and reloadIfNeeded can
 * read it again after it changes.
 */
using System.ComponentModel;
using com.quavavio.util;
using java.io;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam {
	public partial class DirectoryOverrides {
		private static string PROJECT_COMPONENT = "DirectoryOverrides";
		private static string VIEW_PREFIX = "View:";
		private static string FOLDER_PREFIX = "Folder:";
		private static string FOLDER_EOL_PREFIX = "FolderEOL:";
		private static string FOLDER_CASE_PREFIX = "FolderCaseSensitive:";
		private static string FOLDER_VISIBLE_PREFIX = "FolderVisible:";
		/// <summary>
		/// Full INI key prefixes are the component name, the ISynchronize backslash placeholder,
		/// then the entry prefix. None of the five prefixes is a prefix of another ("Folder:"
		/// differs from "FolderEOL:" at the seventh character), so the order of the checks in
		/// processLine does not change the result.
		/// </summary>
		private static string VIEWKEY = PROJECT_COMPONENT + ISynchronize.PLACEHOLDER_BACKSLASH + VIEW_PREFIX;
		private static string FOLDERKEY = PROJECT_COMPONENT + ISynchronize.PLACEHOLDER_BACKSLASH + FOLDER_PREFIX;
		private static string FOLDEREOLKEY = PROJECT_COMPONENT + ISynchronize.PLACEHOLDER_BACKSLASH + FOLDER_EOL_PREFIX;
		private static string FOLDERCASEKEY = PROJECT_COMPONENT + ISynchronize.PLACEHOLDER_BACKSLASH + FOLDER_CASE_PREFIX;
		private static string FOLDERVISIBLEKEY = PROJECT_COMPONENT + ISynchronize.PLACEHOLDER_BACKSLASH + FOLDER_VISIBLE_PREFIX;
		/// <summary>
		/// Category tags passed to addToCached to say which setting an entry carries. Path entries
		/// go to both maps, while EOL, case and visible entries go only to the folder map.
		/// </summary>
		private static object CATEGORY_PATH = "path";
		private static object CATEGORY_EOL = "EOL";
		private static object CATEGORY_CASE = "caseSensitive";
		private static object CATEGORY_VISIBLE = "visible";
		private Hashtable m_serverToViewMap;
		private Hashtable m_serverToFolderMap;
		private java.io.File m_sourceFile;
		/// <summary>
		/// Timestamp of the file at its last read, or 0 when the file was missing, so the next
		/// reloadIfNeeded on an existing file sees a difference.
		/// </summary>
		private long m_lastModified;

		public DirectoryOverrides() {
			initFields();
		}

		public virtual java.io.File getSourceFile() {
			return m_sourceFile;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void loadDefault() {
			load(ConfigFiles.getStarTeamINI());
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void load(java.io.File iniFile) {
			if (XMLUtils.isXML(iniFile)) {
				loadXML(iniFile);
			} else {
				loadINI(iniFile);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void loadXML(java.io.File iniFile) {
			// The file and a zero timestamp are recorded before the existence check, so a missing
			// file is still remembered for later reloads. Entries loaded earlier are kept, because
			// reset runs only when the file exists.
			m_sourceFile = iniFile;
			m_lastModified = 0L;
			if (m_sourceFile != null && m_sourceFile.exists()) {
				reset();
				m_sourceFile = iniFile;
				m_lastModified = iniFile.lastModified();
				// The parser calls back into handleOption for each option, which lands in
				// handleConfigOption.
				XMLConfigParser parser = new OverridesConfigParser(this);
				parser.load(iniFile);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void loadINI(java.io.File iniFile) {
			BufferedReader reader = null;
			try {
				m_sourceFile = iniFile;
				m_lastModified = 0L;
				if (m_sourceFile != null && m_sourceFile.exists()) {
					reset();
					m_sourceFile = iniFile;
					m_lastModified = iniFile.lastModified();
					// Each line is handed to processLine, and lines matching no prefix are
					// ignored. The finally block closes the reader even when reading throws.
					reader = new BufferedReader(new FileReader(iniFile));
					string line = reader.readLine();
					while (line != null) {
						processLine(line);
						line = reader.readLine();
					}
				}
			} finally {
				if (reader != null) {
					reader.close();
				}
			}
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void reload() {
			if (m_sourceFile != null) {
				load(m_sourceFile);
			}
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void reloadIfNeeded() {
			if (m_sourceFile != null && m_sourceFile.exists()) {
				long lastModified = m_sourceFile.lastModified();
				if (lastModified != m_lastModified) {
					reload();
				}
			}
		}

		[JavaFlags(0)]
		internal virtual OverrideProperties getFolderOverrideProperties(Folder f) {
			OverrideProperties properties = null;
			if (f != null && f.getServer() != null) {
				GUID serverGuid = f.getServer().getRepositoryID();
				int folderID = f.getItemID();
				properties = getFolderOverrideProperties(serverGuid, folderID);
			}
			return properties;
		}

		[JavaFlags(0)]
		internal virtual OverrideProperties getFolderOverrideProperties(GUID serverGUID, int FolderID) {
			OverrideMap map = getFolderOverrideMap(serverGUID);
			if (map != null) {
				return map.getOverrideProperties(FolderID);
			}
			return null;
		}

		[JavaFlags(0)]
		internal virtual OverrideProperties getViewOverrideProperties(View v) {
			OverrideProperties properties = null;
			if (v != null) {
				Server server = v.getServer();
				if (server != null) {
					properties = getViewOverrideProperties(server.getRepositoryID(), v.getViewID());
				}
			}
			return properties;
		}

		[JavaFlags(0)]
		internal virtual OverrideProperties getViewOverrideProperties(GUID serverGUID, int viewID) {
			OverrideMap map = getViewOverrideMap(serverGUID);
			if (map != null) {
				return map.getOverrideProperties(viewID);
			}
			return null;
		}

		/// <summary>
		/// Only lines that start with one of the full key prefixes are used, and every other line
		/// falls through unchanged.
		/// </summary>
		private void processLine(string line) {
			if (StringImpl.startsWith(line, VIEWKEY)) {
				processType(CATEGORY_PATH, VIEWKEY, line, m_serverToViewMap);
			} else if (StringImpl.startsWith(line, FOLDERKEY)) {
				processType(CATEGORY_PATH, FOLDERKEY, line, m_serverToFolderMap);
			} else if (StringImpl.startsWith(line, FOLDEREOLKEY)) {
				processType(CATEGORY_EOL, FOLDEREOLKEY, line, m_serverToFolderMap);
			} else if (StringImpl.startsWith(line, FOLDERCASEKEY)) {
				processType(CATEGORY_CASE, FOLDERCASEKEY, line, m_serverToFolderMap);
			} else if (StringImpl.startsWith(line, FOLDERVISIBLEKEY)) {
				processType(CATEGORY_VISIBLE, FOLDERVISIBLEKEY, line, m_serverToFolderMap);
			}
		}

		/// <summary>
		/// Splits the text after the prefix at its first "=". For prefix + "abc=xyz" the key is
		/// "abc" and the value "xyz", and prefix + "abc=" gives an empty value. Text with no "=",
		/// or a line that is only the prefix, adds nothing.
		/// </summary>
		private void processType(object category, string prefix, string line, Hashtable globalMap) {
			if (StringImpl.length(line) > StringImpl.length(prefix)) {
				string remainder = StringImpl.substring(line, StringImpl.length(prefix));
				int equalsIndex = StringImpl.indexOf(remainder, "=");
				if (equalsIndex >= 0) {
					string key = StringImpl.substring(remainder, 0, equalsIndex);
					string value = "";
					if (equalsIndex < StringImpl.length(remainder) - 1) {
						value = StringImpl.substring(remainder, equalsIndex + 1);
					}
					addToCached(category, key, value, globalMap);
				}
			}
		}

		/// <summary>
		/// XML counterpart of processLine. Options must sit in the "DirectoryOverrides" category,
		/// and their names carry only the short prefix, without the component name and placeholder.
		/// </summary>
		private void handleConfigOption(string category, string name, string value) {
			if (StringImpl.equals(category, PROJECT_COMPONENT)) {
				if (StringImpl.startsWith(name, VIEW_PREFIX)) {
					addToCached(CATEGORY_PATH, StringImpl.substring(name, StringImpl.length(VIEW_PREFIX)), value, m_serverToViewMap);
				} else if (StringImpl.startsWith(name, FOLDER_PREFIX)) {
					addToCached(CATEGORY_PATH, StringImpl.substring(name, StringImpl.length(FOLDER_PREFIX)), value, m_serverToFolderMap);
				} else if (StringImpl.startsWith(name, FOLDER_EOL_PREFIX)) {
					addToCached(CATEGORY_EOL, StringImpl.substring(name, StringImpl.length(FOLDER_EOL_PREFIX)), value, m_serverToFolderMap);
				} else if (StringImpl.startsWith(name, FOLDER_CASE_PREFIX)) {
					addToCached(CATEGORY_CASE, StringImpl.substring(name, StringImpl.length(FOLDER_CASE_PREFIX)), value, m_serverToFolderMap);
				} else if (StringImpl.startsWith(name, FOLDER_VISIBLE_PREFIX)) {
					addToCached(CATEGORY_VISIBLE, StringImpl.substring(name, StringImpl.length(FOLDER_VISIBLE_PREFIX)), value, m_serverToFolderMap);
				}
			}
		}

		[JavaFlags(0)]
		internal virtual OverrideMap getViewOverrideMap(GUID serverGuid) {
			return (OverrideMap)m_serverToViewMap.get(StringImpl.toLowerCase(serverGuid.ToString()));
		}

		[JavaFlags(0)]
		internal virtual OverrideMap getFolderOverrideMap(GUID serverGuid) {
			return (OverrideMap)m_serverToFolderMap.get(StringImpl.toLowerCase(serverGuid.ToString()));
		}

		[JavaFlags(4)]
		protected internal virtual bool ValueStringToBoolean(string value) {
			return !StringImpl.equals(StringImpl.trim(value), "0");
		}

		[JavaFlags(4)]
		protected internal virtual string ValueStringToEOL(string value) {
			string eol = null;
			value = StringImpl.trim(value);
			if (StringImpl.equals(value, "0")) {
				eol = "\r\n";
			} else if (StringImpl.equals(value, "1")) {
				eol = "\n";
			} else if (StringImpl.equals(value, "2")) {
				eol = "\r";
			}
			return eol;
		}

		[JavaFlags(0)]
		internal virtual string toDebugString() {
			java.lang.StringBuffer buffer = new java.lang.StringBuffer(500);
			string lineSeparator = java.lang.System.getProperty("line.separator");
			buffer.append("DirectoryOverrides");
			buffer.append("------------------");
			buffer.append(lineSeparator);
			return buffer.ToString();
		}

		/// <summary>
		/// Clears both maps but leaves the source file and timestamp for the callers to set.
		/// </summary>
		private void reset() {
			m_serverToViewMap.clear();
			m_serverToFolderMap.clear();
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void initFields() {
			// Initial capacity 100 with load factor 0.75.
			m_serverToViewMap = new Hashtable(100, 0.75f);
			m_serverToFolderMap = new Hashtable(100, 0.75f);
			m_sourceFile = null;
			m_lastModified = 0L;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x8004)]
		protected internal virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x8001)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(32), InnerAttribute]
		internal partial class OverridesConfigParser : XMLConfigParser {
			private DirectoryOverrides m_outer;

			/// <summary>
			/// Forwards every option to the enclosing instance, so the XML name rules live in
			/// handleConfigOption.
			/// </summary>
			internal override void handleOption(string cat, string name, string val) {
				m_outer.handleConfigOption(cat, name, val);
			}
		}
	}
}
