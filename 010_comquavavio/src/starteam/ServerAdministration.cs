using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	/// <summary>The ServerAdministration class encapsulates methods and data regarding customizing and administering a StarTeam server.</summary>
	public class ServerAdministration
	{
		/// <summary>Indicates that the server's locked state is not known.</summary>
		public const int UNKNOWN = -1;
		/// <summary>Indicates that the server is locked.</summary>
		public const int SERVER_LOCKED = 0x1;
		/// <summary>Indicates that the server is unlocked.</summary>
		public const int SERVER_UNLOCKED = 2;
		/// <summary>Indicates that the server is exclusively locked with only one connection.</summary>
		public const int SERVER_LOCKED_EXCLUSIVELY = 3;
		/// <summary>Constant for use in GetLog to specify we want the server log</summary>
		public const int LOG_TYPE_SERVER = 0x0;
		/// <summary>Constant for use in GetLog to specify we want error log</summary>
		[System.ObsoleteAttribute()]
		public const int LOG_MODE_ERRORS = 0x1;
		/// <summary>Constant for use in GetLog to specify we want all logging</summary>
		[System.ObsoleteAttribute()]
		public const int LOG_MODE_ALL = 0x0;
		/// <summary>Constant for use in GetLog to specify we want all logging</summary>
		public const int LOG_ALL = unchecked((int)0x0000FFFF);
		/// <summary>Constant for use in GetLog to specify we want message logging</summary>
		public const int LOG_MESSAGES = 0x1001;
		/// <summary>Constant for use in GetLog to specify we want warning logging</summary>
		public const int LOG_WARNINGS = 0x1002;
		/// <summary>Constant for use in GetLog to specify we want exceptions logging</summary>
		public const int LOG_EXCEPTIONS = 0x1004;
		/// <summary>Constant for use in GetLog to specify we want assertions logging</summary>
		public const int LOG_ASSERTIONS = 0x1008;

		private Server m_server;
		private HiveManager m_hiveManager;
		private CacheRefCollection m_userAccountCollection;
		private CacheRefCollection m_groupAccountCollection;
		private bool m_cachedAccounts;
		private GroupAccount[] m_groups;
		private ServerException m_userAccountException;

		internal virtual Server getServer()
		{
			return (m_server);
		}

		internal ServerAdministration(Server s)
		{
			initFields();
			m_server = s;
		}

		// PRIVATE
		private bool isGroupInfoPublic()
		{
			// Revision 69 is the threshold this class uses to decide whether group information is
			// readable without admin rights.
			return (m_server.getRevisionLevel() >= 69);
		}

		// Internal API
		internal virtual void addUserAccount(UserAccount userAccount)
		{
			getUserAccountCacheRefCollection().add(userAccount);
		}

		private CacheRefCollection getUserAccountCacheRefCollection()
		{
			// The collection is created lazily from the server cache manager, so this object can
			// be built before that cache exists.
			if (m_userAccountCollection == null)
			{
				m_userAccountCollection = new CacheRefCollection(m_server.getServerCacheManager().getUserAccountCache(), this);
			}
			return m_userAccountCollection;
		}

		internal virtual void addGroupAccount(GroupAccount groupAccount)
		{
			getGroupAccountCacheRefCollection().add(groupAccount);
		}

		private CacheRefCollection getGroupAccountCacheRefCollection()
		{
			if (m_groupAccountCollection == null)
			{
				m_groupAccountCollection = new CacheRefCollection(m_server.getServerCacheManager().getGroupAccountCache(), this);
			}
			return m_groupAccountCollection;
		}

		/// <summary>Adds a text field definition to the server.</summary>
		public virtual void addTextField(Type type, System.String sqlname, System.String displayName, int maxLength)
		{
			type.setDirty();
			// Each add* method marks the type dirty before sending the command, so the type's
			// cached property list is reloaded after the new field exists. The fifth argument is
			// the field type code and the sixth is the flags: 0 for optional and 256 for required.
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 8, 0, new Variant(maxLength), null);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addTextField(Type,java.lang.String,java.lang.String,int).</summary>
		public virtual void addTextFieldEx(Type type, System.String sqlname, Translations displayNames, int maxLength)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 8, 0, new Variant(maxLength), null);
			cmd.execute();
		}

		/// <summary>Adds a required text field definition to the server (See note on required fields).</summary>
		public virtual void addRequiredTextField(Type type, System.String sqlname, System.String displayName, int maxLength)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 8, 256, new Variant(maxLength), null);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addRequiredTextField(Type,java.lang.String,java.lang.String,int).</summary>
		public virtual void addRequiredTextFieldEx(Type type, System.String sqlname, Translations displayNames, int maxLength)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 8, 256, new Variant(maxLength), null);
			cmd.execute();
		}

		/// <summary>Adds a time field definition to the server.</summary>
		public virtual void addTimeField(Type type, System.String sqlname, System.String displayName, com.quavavio.util.OLEDate defaultTime)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 7, 0, new Variant(defaultTime), null);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addTimeField(Type,java.lang.String,java.lang.String,com.quavavio.util.OLEDate).</summary>
		public virtual void addTimeFieldEx(Type type, System.String sqlname, Translations displayNames, com.quavavio.util.OLEDate defaultTime)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 7, 0, new Variant(defaultTime), null);
			cmd.execute();
		}

		/// <summary>Adds an integer field definition to the server.</summary>
		public virtual void addIntegerField(Type type, System.String sqlname, System.String displayName, int defaultValue)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 1, 0, new Variant(defaultValue), null);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addIntegerField(Type,java.lang.String, java.lang.String,int).</summary>
		public virtual void addIntegerFieldEx(Type type, System.String sqlname, Translations displayNames, int defaultValue)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 1, 0, new Variant(defaultValue), null);
			cmd.execute();
		}

		/// <summary>Adds a numeric(double) field definition to the server.</summary>
		public virtual void addDoubleField(Type type, System.String sqlname, System.String displayName, double defaultValue)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 6, 0, new Variant(defaultValue), null);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addDoubleField(Type, java.lang.String, java.lang.String,double).</summary>
		public virtual void addDoubleFieldEx(Type type, System.String sqlname, Translations displayNames, double defaultValue)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 6, 0, new Variant(defaultValue), null);
			cmd.execute();
		}

		/// <summary>Adds an optional user reference field definition to the server.</summary>
		public virtual void addUserField(Type type, System.String sqlname, System.String displayName)
		{
			type.setDirty();
			// User fields take no meaningful default, so 0 is sent as the default value.
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 3, 0, new Variant(0), null);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addUserField(Type, java.lang.String,java.lang.String).</summary>
		public virtual void addUserFieldEx(Type type, System.String sqlname, Translations displayNames)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 3, 0, new Variant(0), null);
			cmd.execute();
		}

		/// <summary>Adds a required user reference field definition to the server (See note on required fields).</summary>
		public virtual void addRequiredUserField(Type type, System.String sqlname, System.String displayName)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 3, 256, new Variant(0), null);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addRequiredUserField(Type, java.lang.String,java.lang.String).</summary>
		public virtual void addRequiredUserFieldEx(Type type, System.String sqlname, Translations displayNames)
		{
			type.setDirty();
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 3, 256, new Variant(0), null);
			cmd.execute();
		}

		/// <summary>Adds an enumeration field definition to the server.</summary>
		public virtual void addEnumeratedField(Type type, System.String sqlname, System.String displayName, EnumeratedValue[] enums, int defaultCode)
		{
			type.setDirty();
			// The choice list is converted and checked before anything is sent, so a disabled
			// value throws without the server being changed.
			Enum[] rawEnums = makeNewEnums(enums);
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayName), 2, 0, new Variant(defaultCode), rawEnums);
			cmd.execute();
		}

		/// <summary>Internationalized variant of addEnumeratedField(Type,java.lang.String,java.lang.String,EnumeratedValue[],int).</summary>
		public virtual void addEnumeratedFieldEx(Type type, System.String sqlname, Translations displayNames, EnumeratedValue[] enums, int defaultCode)
		{
			type.setDirty();
			Enum[] rawEnums = makeNewEnums(enums);
			CmdAddCustomField cmd = new CmdAddCustomField(m_server, type.getClassID(), sqlname, new TranslationCache(displayNames), 2, 0, new Variant(defaultCode), rawEnums);
			cmd.execute();
		}

		/// <summary>Modifies a text field definition property.</summary>
		public virtual void modifyTextField(Type type, Property prop, bool enabled, System.String name)
		{
			modifyField(type, prop, enabled, name, new Variant(255), null);
		}

		/// <summary>Internationalized variant of modifyTextField(Type,Property,boolean,java.lang.String).</summary>
		public virtual void modifyTextFieldEx(Type type, Property prop, bool enabled, Translations names)
		{
			modifyField(type, prop, enabled, names, new Variant(255), null);
		}

		/// <summary>Modifies an integer field property.</summary>
		public virtual void modifyIntegerField(Type type, Property prop, bool enabled, System.String name, int defaultValue)
		{
			modifyField(type, prop, enabled, name, new Variant(defaultValue), null);
		}

		/// <summary>Internationalized variant of modifyIntegerField(Type,Property, boolean,java.lang.String,int).</summary>
		public virtual void modifyIntegerFieldEx(Type type, Property prop, bool enabled, Translations names, int defaultValue)
		{
			modifyField(type, prop, enabled, names, new Variant(defaultValue), null);
		}

		/// <summary>Modifies an double field property.</summary>
		public virtual void modifyDoubleField(Type type, Property prop, bool enabled, System.String name, double defaultValue)
		{
			modifyField(type, prop, enabled, name, new Variant(defaultValue), null);
		}

		/// <summary>Internationalized variant of modifyDoubleField(Type,Property, boolean,java.lang.String,int).</summary>
		public virtual void modifyDoubleFieldEx(Type type, Property prop, bool enabled, Translations names, double defaultValue)
		{
			modifyField(type, prop, enabled, names, new Variant(defaultValue), null);
		}

		/// <summary>Modifies a time field property.</summary>
		public virtual void modifyTimeField(Type type, Property prop, bool enabled, System.String name, com.quavavio.util.OLEDate defaultValue)
		{
			modifyField(type, prop, enabled, name, new Variant(defaultValue), null);
		}

		/// <summary>Internationalized variant of modifyTimeField(Type,Property, boolean,java.lang.String,com.quavavio.util.OLEDate).</summary>
		public virtual void modifyTimeFieldEx(Type type, Property prop, bool enabled, Translations names, com.quavavio.util.OLEDate defaultValue)
		{
			modifyField(type, prop, enabled, names, new Variant(defaultValue), null);
		}

		/// <summary>Modifies a user field property.</summary>
		public virtual void modifyUserField(Type type, Property prop, bool enabled, System.String name)
		{
			modifyField(type, prop, enabled, name, new Variant(-1), null);
		}

		/// <summary>Internationalized variant of modifyUserField(Type,Property, boolean,java.lang.String).</summary>
		public virtual void modifyUserFieldEx(Type type, Property prop, bool enabled, Translations names)
		{
			modifyField(type, prop, enabled, names, new Variant(-1), null);
		}

		/// <summary>Modifies an enumeration property.</summary>
		public virtual void modifyEnumeratedField(Type type, Property prop, bool enabled, System.String name, EnumeratedValue[] enums, int defaultCode)
		{
			modifyField(type, prop, enabled, name, new Variant(defaultCode), enums);
		}

		/// <summary>Internationalized variant of modifyEnumeratedField(Type,Property, boolean,java.lang.String,EnumeratedValue[],int).</summary>
		public virtual void modifyEnumeratedFieldEx(Type type, Property prop, bool enabled, Translations names, EnumeratedValue[] enums, int defaultCode)
		{
			modifyField(type, prop, enabled, names, new Variant(defaultCode), enums);
		}

		/// <summary>
		/// Changes a field to be required or not. The proper security access must have been granted,
		/// the server will check on this.  It is discouraged to keep a reference to a Property object
		/// after that property has been modified!
		/// </summary>
		public virtual void setFieldRequired(Property prop, bool bRequired)
		{
			// The original and the changed copy are both sent so the server can apply the change;
			// prop itself is not updated, which is why the summary discourages keeping it.
			Type type = prop.getType();
			PropertyInfo2 origProp = prop.getRawImplementation();
			PropertyInfo2 newProp = origProp.copy();
			// Bit 256 marks the field as required; this is the same flag value passed by the
			// addRequired* methods.
			if (bRequired)
				newProp.m_flags |= 256;
			else
				newProp.m_flags = newProp.m_flags & (~256);
			type.setDirty();
			CmdModifyField cmd = new CmdModifyField(m_server, type.getClassID(), newProp, origProp);
			cmd.execute();
		}

		/// <summary>
		/// Changes a properties status to be active or inactive.  If the
		/// property is inactive, reports will not generate entries for this
		/// property.
		/// </summary>
		public virtual void enableProperty(Property prop, bool enabled)
		{
			PropertyInfo2 origProp = prop.getRawImplementation();
			PropertyInfo2 newProp = origProp.copy();
			if (enabled)
			{
				newProp.m_flags = newProp.m_flags & (~0x20000000);
			}
			else
			{
				newProp.m_flags = newProp.m_flags | 0x20000000;
			}
			prop.getType().setDirty();
			CmdModifyField cmd = new CmdModifyField(m_server, prop.getType().getClassID(), newProp, origProp);
			cmd.execute();
		}

		/// <summary>
		/// A single display name only replaces the text for the default locale; the property's
		/// other translations are copied over unchanged. The Translations overload below replaces
		/// them all.
		/// </summary>
		private void modifyField(Type type, Property prop, bool enabled, System.String name, Variant defaultValue, EnumeratedValue[] enums)
		{
			// Translations must be loaded before the raw translation cache is read or copied;
			// otherwise the copy could hold only the partially loaded text.
			type.cacheTranslationsIfNeeded(prop);
			PropertyInfo2 raw = prop.getRawImplementation();
			TranslationCache cache = raw.getTranslationCache().copyForModify(java.util.Locale.getDefault(), name);
			modifyField(type, prop, enabled, cache, defaultValue, enums);
		}

		private void modifyField(Type type, Property prop, bool enabled, Translations names, Variant defaultValue, EnumeratedValue[] enums)
		{
			type.cacheTranslationsIfNeeded(prop);
			TranslationCache cache = new TranslationCache(names);
			modifyField(type, prop, enabled, cache, defaultValue, enums);
		}

		/// <summary>
		/// Common path for every modify* overload. It edits a copy of the raw property and sends
		/// both the copy and the original to the server, so the cached Property keeps its old state
		/// until the type is reloaded; type.setDirty() marks it for that reload.
		/// </summary>
		private void modifyField(Type type, Property prop, bool enabled, TranslationCache cache, Variant defaultValue, EnumeratedValue[] enums)
		{
			type.cacheTranslationsIfNeeded(prop);
			PropertyInfo2 origProp = prop.getRawImplementation();
			PropertyInfo2 newProp = origProp.copy();
			newProp.setTranslationCache(cache);
			// The default is always replaced. Callers that have no default of their own pass a
			// fixed value (255 for text, -1 for user fields).
			newProp.m_default = defaultValue;
			// The enabled state is kept as a "disabled" bit (0x20000000), so enabling clears the
			// bit and disabling sets it, the same way enableProperty does.
			if (enabled)
			{
				newProp.m_flags = newProp.m_flags & (~0x20000000);
			}
			else
			{
				newProp.m_flags = newProp.m_flags | 0x20000000;
			}
			// Only properties whose type code is 2, the code used by addEnumeratedField, carry a
			// choice list. For other types the enums argument is ignored, even if it is non-null.
			if (newProp.m_eType == 2)
			{
				newProp.m_rawEnums = makeEnums(newProp.m_rawEnums, enums);
			}
			type.setDirty();
			CmdModifyField cmd = new CmdModifyField(m_server, type.getClassID(), newProp, origProp);
			cmd.execute();
		}

		/// <summary>
		/// Builds the choice list for a new enumerated field. The output has the same length and
		/// order as source. A disabled value throws, because a new field cannot start with a
		/// disabled choice. A value without Translations falls back to its single description. A
		/// null source array throws on Length.
		/// </summary>
		private Enum[] makeNewEnums(EnumeratedValue[] source)
		{
			int nEnums = source.Length;
			Enum[] dest = new Enum[nEnums];
			for (int e = 0; e < nEnums; e++)
			{
				EnumeratedValue value = source[e];
				if (!value.getEnabled())
				{
					throw new java.lang.IllegalArgumentException(ResIDs.ENUMERATED_VALUE_DISABLED);
				}
				Translations t = value.getTranslations();
				if (t == null)
				{
					t = new Translations(value.getDescription());
				}
				dest[e] = new Enum(0, value.getCode(), new TranslationCache(t), 0);
			}
			return dest;
		}

		// use original, but preserve codes, and use new ones, with values set appropriately
		private Enum[] makeEnums(Enum[] original, EnumeratedValue[] newEnums)
		{
			System.Collections.ArrayList v = new System.Collections.ArrayList();
			int size = original.Length;
			for (int e = 0; e < size; e++)
			{
				Enum origEnum = original[e];
				EnumeratedValue match = find(origEnum.m_code, newEnums);
				Enum newEnum = null;
				if (match != null)
				{
					TranslationCache cache = null;
					// Old-style values carry only a description, so just the default-locale text
					// is replaced and the other translations of the original entry are kept;
					// otherwise the given Translations replace them all.
					if (match.isOldStyle())
					{
						cache = origEnum.getTranslationCache().copyForModify(java.util.Locale.getDefault(), match.getDescription());
					}
					else
					{
						cache = new TranslationCache(match.getTranslations());
					}
					if (match.getEnabled())
					{
						//check/set bit
						newEnum = new Enum(origEnum.m_id, origEnum.m_code, cache, origEnum.m_flags & ~0x10000);
					}
					else
					{
						// set bit
						newEnum = new Enum(origEnum.m_id, origEnum.m_code, cache, origEnum.m_flags | 0x10000);
					}
				}
				else
				{
					// set bit
					newEnum = new Enum(origEnum.m_id, origEnum.m_code, origEnum.getTranslationCache(), origEnum.m_flags | 0x10000);
				}
				v.Add(newEnum);
			}
			size = newEnums.Length;
			for (int e = 0; e < size; e++)
			{
				EnumeratedValue tmp = newEnums[e];
				Enum found = find(tmp.getCode(), original);
				// Only unknown codes are appended here; codes that matched were already handled in
				// the first loop, so each code appears once in the result.
				if (found == null)
				{
					//create a new one
					if (!tmp.getEnabled())
					{
						throw new java.lang.IllegalArgumentException(ResIDs.ENUMERATED_VALUE_DISABLED);
					}
					Translations t = tmp.getTranslations();
					if (t == null)
					{
						t = new Translations(tmp.getDescription());
					}
					v.Add(new Enum(-1, tmp.getCode(), new TranslationCache(t), 0));
				}
			}
			Enum[] dest = new Enum[v.Count];
			v.CopyTo(dest);
			return dest;
		}

		private EnumeratedValue find(int code, EnumeratedValue[] enums)
		{
			int nEnums = enums.Length;
			for (int e = 0; e < nEnums; e++)
			{
				if (enums[e].getCode() == code)
				{
					return enums[e];
				}
			}
			return null;
		}

		private Enum find(int code, Enum[] enums)
		{
			int nEnums = enums.Length;
			for (int e = 0; e < nEnums; e++)
			{
				if (enums[e].m_code == code)
				{
					return enums[e];
				}
			}
			return null;
		}

		/// <summary>Returns the entire server log, formatted in an string.</summary>
		/// <returns>
		/// The log in String format is returned.  The format is time stamped lines of log comments.
		/// </returns>
		public virtual System.String getLog()
		{
			CmdGetServerLog cmd = new CmdGetServerLog();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
			return cmd.getLog();
		}

		/// <summary>Writes the specified type of the server log file to the given file, a much more efficient way of retrieving it than via toString.</summary>
		/// <remarks>
		/// Server logging is controlled via server local configuration management (the StarTeam
		/// Server Configuration Tool) or via client-side server administration (getConfiguration/
		/// setConfiguration). The Server Configuration Tool's logging control is affected by the
		/// server's multiple log file option.
		/// </remarks>
		/// <param name="out">The destination file.
		/// </param>
		/// <param name="logType">Determines what log to get (server, event notification, backup,
		/// etc.)
		/// </param>
		/// <param name="logMode">The types of entries to include in the log (all, only errors,
		/// etc.).  You may use the bitwise or operator to combine LogTypes to
		/// restrict what is written to the log.
		/// </param>
		/// <exception cref="java.io.IOException">
		/// if the specified file could not be written to or overwritten.
		/// </exception>
		/// <exception cref="Exception">if the requested log could not be retrieved for any reason
		/// (such as lack of server capabilities or authorization).
		/// </exception>
		public virtual void writeLogFile(java.io.File @out, int logType, int logMode)
		{
			if (@out == null)
			{
				com.quavavio.util.Assert.nullArgument("File");
			}
			java.io.File file = @out;
			// A path with no parent directory is rejected up front because the containing
			// directory is created from it below.
			if (file.getParent() == null)
			{
				throw new java.io.IOException(Res.formatKey(ResIDs.CANNOT_WRITE_TO_FILE_FMT, new System.Object[] { file.getPath() }));
			}
			java.io.File containingDir = new java.io.File(file.getParent());
			if (!containingDir.exists())
			{
				containingDir.mkdirs();
			}
			//See if it's read-only
			if (file.exists() && !com.quavavio.util.Platform.getFileWritable(file))
			{
				com.quavavio.util.Platform.setFileWritable(file, true);
			}
			//Do the command
			//Create the file stream (will truncate any existing file!)
			java.io.FileOutputStream outst = new java.io.FileOutputStream(file);
			// Write the file
			CmdGetLog cmd = new CmdGetLog(m_server, logType, 0, logMode, outst);
			cmd.execute();
			outst.close();
		}

		/// <summary>Returns the server's security log entries from the specified log type. Security
		/// log types are the defined constants of SecurityLog.</summary>
		public virtual SecurityLogEntry[] getSecurityLog(int eventType)
		{
			return SecurityLog.getSecurityLog(this.m_server, eventType);
		}

		/// <summary>Returns server license information.</summary>
		public virtual ServerLicenseInfo getLicenseInformation()
		{
			CmdGetLicenseInfo cmd = new CmdGetLicenseInfo();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
			return cmd.getInfo();
		}

		/// <summary>Returns a Hive Manager object for use in administering the Hives on this Server.</summary>
		public virtual HiveManager getHiveManager()
		{
			// The manager is created once and then shared by all callers.
			if (m_hiveManager == null)
			{
				m_hiveManager = new HiveManager(getServer());
			}
			return m_hiveManager;
		}

		/// <summary>Tests the directory service settings to ensure the server can connect to the
		/// specified directory service.</summary>
		/// <remarks>This method connects to an external directory service to ensure that the connection
		/// settings are usable.</remarks>
		/// <param name="URL">Connection URL for the server.</param>
		/// <param name="port">Connection port for the server.</param>
		/// <param name="bUseSecureDirectoryService">Whether the connection should be secure.</param>
		public virtual bool testDirectoryServiceSettings(System.String URL, int port, bool bUseSecureDirectoryService)
		{
			// Servers without secure directory service support report false without being
			// contacted, so false can mean "unsupported" as well as "failed".
			if (m_server.getSupportedFeatures().hasSecureDirectoryService())
			{
				CmdTestLDAP cmd = new CmdTestLDAP(getServer(), URL, port, bUseSecureDirectoryService);
				cmd.execute();
				return cmd.getSuccess();
			}
			else
				return false;
		}

		/// <summary>Returns the server configuration.</summary>
		public virtual ServerConfiguration getConfiguration()
		{
			CmdGetServerConfig cmd = new CmdGetServerConfig();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
			ServerConfiguration config = cmd.getConfig();
			// The configuration keeps a reference back to this object, and whether named options
			// are used is decided here from the server's support for feature 100 at "1.12".
			config.m_serverAdmin = this;
			// set up client-side work
			config.m_supportsNamedOptions = m_server.supports((short)100, "1.12");
			return config;
		}

		/// <summary>Sets the server configuration.</summary>
		public virtual void setConfiguration(ServerConfiguration config)
		{
			CmdSetServerConfig cmd = new CmdSetServerConfig(config);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
			// set up client-side work
			if (m_server.supports((short)100, "1.12") &&
				config.m_bNamedOptionsModified)
			{
				java.util.Hashtable config_named = config.m_namedOptions;
				this.setNamedConfigOptions(config_named);
				config.m_bNamedOptionsModified = false;
			}
		}

		/// <summary>Returns the System Policy.</summary>
		public virtual SystemPolicy getPolicy()
		{
			CmdGetSystemPolicy cmd = new CmdGetSystemPolicy();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
			return cmd.getPolicy();
		}

		/// <summary>Sets the System Policy.</summary>
		public virtual void setPolicy(SystemPolicy policy)
		{
			CmdSetSystemPolicy cmd = new CmdSetSystemPolicy(policy);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>Gets server command statistics.</summary>
		/// <remarks>This method gets the various server command statistics.  These are available only in debug builds.
		/// The format of the result is not fully documented, and the information is currently only likely
		/// to be used by StarTeam Technical Support.
		/// </remarks>
		/// <param name="out">is the stream to which the stats are written.</param>
		/// <exception cref="ServerException">is thrown if ServerCommandStats are not supported by the server (not for debug builds).</exception>
		/// <exception cref="java.io.IOException">is thrown if a stream write error occurs.</exception>
		public virtual void getServerCommandStats(java.io.OutputStream @out)
		{
			getServer().getSupportedFeatures().verifyHasServerCommandStats();
			CmdGetServerCommandStats cmd = new CmdGetServerCommandStats(@out);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>Writes the server command stats information to a file.</summary>
		/// <remarks>This method gets the various server command statistics and writes them to the given
		/// file as binary information.  These are available only in debug builds. The format of the result
		/// is not fully documented and the information is only likely to be used by StarTeam Technical Support.
		/// </remarks>
		/// <param name="file">is the file to which to write the stats.  The file is truncated as needed.</param>
		/// <exception cref="ServerException">is thrown if ServerCommandStats are not supported by the server (not for debug builds).</exception>
		/// <exception cref="java.io.IOException">is thrown if a stream write error occurs.</exception>
		public virtual void writeServerCommandStats(java.io.File file)
		{
			java.io.OutputStream @out = null;
			try
			{
				//Create the file stream (will truncate any existing file!)
				@out = new java.io.BufferedOutputStream(new java.io.FileOutputStream(file));
				//Write the file.
				getServerCommandStats(@out);
				//Flush it
				@out.flush();
			}
			finally
			{
				// Make sure to close, even if the write fails
				if (@out != null)
					@out.close();
			}
		}

		/// <summary>Gets server lock status.</summary>
		/// <remarks>This method gets the current server lock status:
		/// SERVER_LOCKED,
		/// SERVER_UNLOCKED,
		/// or
		/// SERVER_LOCKED_EXCLUSIVELY.
		/// </remarks>
		/// <returns>Returns the lock status in an integer, allowing for values currently supported and additional
		/// status to be added in higher revisions. </returns>
		public virtual int getServerLockStatus()
		{
			getServer().getSupportedFeatures().verifyHasServerLockStatus();
			CmdGetServerLock cmd = new CmdGetServerLock();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
			return cmd.getLockStatus();
		}

		/// <summary>Locks the server.</summary>
		/// <remarks>Locking a server puts it in a state where non-administrative connections will be refused.
		/// </remarks>
		public virtual void lockServer()
		{
			CmdSetServerLock cmd = new CmdSetServerLock(SERVER_LOCKED);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>Exclusively locks the server.</summary>
		/// <remarks>This operation is supported only in Revision 62 and later servers.  It locks the server such that
		/// only one administrative client can be connected at a time.  SecurityException is thrown
		/// if the current user does not have SERVER_ADMIN_PERMISSIONS.
		/// </remarks>
		public virtual void lockServerExclusively()
		{
			// Exclusive locking is checked against server features first, so unsupported servers
			// fail before any lock command is sent.
			getServer().getSupportedFeatures().verifyHasServerExclusiveLock();
			CmdSetServerLock cmd = new CmdSetServerLock(SERVER_LOCKED_EXCLUSIVELY);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>Unlocks the server.</summary>
		/// <remarks>Revision 62 and later servers will support shutting down or restarting an exclusively locked server.
		/// Revision 62 and later servers additionally will support using SERVER_UNLOCKED to unlock an exclusively
		/// locked server.
		/// </remarks>
		public virtual void unlockServer()
		{
			CmdSetServerLock cmd = new CmdSetServerLock(SERVER_UNLOCKED);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>Shuts the server down.</summary>
		/// <remarks>This method shuts the server down.  Servers must be exclusively locked to be shut down.  Requires
		/// SERVER_ADMIN_PERMISSION permissions.
		/// </remarks>
		/// <exception cref="ServerException">is thrown if the operation fails for any reason (such as lack of SERVER_ADMIN_PERMISSION)</exception>
		public virtual void shutdownServer()
		{
			getServer().getSupportedFeatures().verifyHasServerShutdown();
			CmdShutdownServer cmd = new CmdShutdownServer();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>Restarts the server.</summary>
		/// <remarks>This method restarts the server.  Servers must be exclusively locked to be restarted.  Requires
		/// SERVER_ADMIN_PERMISSION permissions.
		/// </remarks>
		/// <exception cref="ServerException">is thrown if the operation fails for any reason (such as lack of SERVER_ADMIN_PERMISSION)</exception>
		public virtual void restartServer()
		{
			// Restart is gated by the same shutdown feature check as shutdownServer.
			getServer().getSupportedFeatures().verifyHasServerShutdown();
			CmdRestartServer cmd = new CmdRestartServer();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>Tests if the current user has specific Server security permission.</summary>
		/// <remarks>This method tests whether the current user has server security permission.
		/// This method will return <code>false</code> if no permission exists for any of the bits in <code>permissions</code>.
		/// </remarks>
		public virtual bool hasPermission(int permissions)
		{
			return SecurityAccess.accessTest(m_server, permissions);
		}

		/// <summary>Gets the Access Control List (alias Security on ACL) for the server.</summary>
		/// <remarks>This method gets a copy of the server ACL.  The ACL represents a list of users and
		/// groups, and the permissions they have.  The permissions share the bit-mask resource
		/// of the Administration permissions accessed via the <code>permissions</code> property of
		/// various reference objects.  Useful subsets of those permissions can be found as several properties
		/// of this same SecurityAccess.  Additionally, the <code>hasPermission</code> method of
		/// ServerAdministration allows you to test whether the current user has given permissions.
		/// </remarks>
		/// <returns>An array of AclEntry is returned.  Each entry represents a source of permission for the
		/// server and associated the permission bits.
		/// </returns>
		public virtual AclEntry[] getACL()
		{
			return SecurityAccess.getServerACL(m_server);
		}

		/// <summary>Sets the Access Control List (aka ACL, Security on ACL) for the server.</summary>
		/// <remarks>The ACL <b>replaces</b> the existing entire list of AclEntries for the server--everything in the
		/// previous list that is not in the new is discarded or revoked!  The caller must have Server/Security Administration
		/// permissions, or a security exception is thrown.
		/// </remarks>
		/// <exception cref="System.Security.SecurityException">if the current user lacks the correct access to modify the ACL.</exception>
		public virtual void setACL(AclEntry[] acl)
		{
			SecurityAccess.setServerACL(m_server, acl);
		}

		/// <summary>
		/// Clears the stored list of user and group accounts.  This is typically not needed, but can be used to
		/// force a refresh or update of the Date Cache.  It is not safe to use the information in those objects afterwards.
		/// </summary>
		public virtual void discardAccounts()
		{
			// The collections are emptied in place rather than replaced, so the account objects
			// handed out earlier are left unlinked and should not be used afterwards.
			getUserAccountCacheRefCollection().discard();
			getGroupAccountCacheRefCollection().discard();
			// m_groups is reset to an empty array, never null, so getGroupAccounts callers can
			// always read Length.
			m_groups = new GroupAccount[0];
			m_cachedAccounts = false;
		}

		/// <summary>
		/// Method to check if an unexpected change has happened to the user or group cache requiring
		/// a refresh.
		/// </summary>
		/// <returns>true if there has been a change.</returns>
		public virtual bool isRefreshAccountsRequired()
		{
			return getUserAccountCacheRefCollection().isRefreshRequired() || getGroupAccountCacheRefCollection().isRefreshRequired();
		}

		/// <summary>Deprecated since 7.0, simply delegates to populateAccounts(false).</summary>
		/// <remarks>Deprecated since 7.0, simply delegates to populateAccounts(false).</remarks>
		[System.ObsoleteAttribute()]
		public virtual void populateAccounts()
		{
			populateAccounts(false);
		}

		/// <summary>Internal method allowing people to optionally load the account data</summary>
		/// <param name="bUserAccountsOptional">if true then, if the current user lacks permission
		/// to read all User Accounts (discoverable via ServerAdministration.canAccessAllUsers()),
		/// do not return an error if that load fails.  If false, return an error even if the user lacks
		/// canAccessAllUsers permission, but that would require that view the users for whom they have named groups.
		/// </param>
		internal virtual void populateAccounts(bool bUserAccountsOptional)
		{
			// Accounts load once, until discardAccounts clears m_cachedAccounts. A later call with
			// bUserAccountsOptional false still throws the failure that was saved from an earlier
			// optional load.
			if (!m_cachedAccounts)
			{
				// so we still fail if user lacks admin permissions.
				if (!isGroupInfoPublic())
				{
					bUserAccountsOptional = false;
				}
				try
				{
					getUserAccountCacheRefCollection().populate();
				}
				catch (ServerException e)
				{
					// When the load is optional, the failure is stored and not thrown, so
					// getGroupAccounts can still succeed for a user who cannot read every user
					// account.
					if (bUserAccountsOptional)
					{
						m_userAccountException = e;
					}
					else
					{
						throw e;
					}
				}
				// Note that this could be obscured by the macro architecture lack of support for propagating
				// multiple exceptions.  It will still trip over something, in the worst case the user
				// is not logged in and it gets 'not logged in' error.
				try
				{
					getGroupAccountCacheRefCollection().populate();
				}
				catch (ServerException e)
				{
					// A failed group load is swallowed only when group information is public; the
					// accounts are then marked as cached with whatever groups were loaded.
					if (!isGroupInfoPublic())
					{
						throw e;
					}
				}
				// Now we have to edit up the references...
				rebuildAccounts();
				m_cachedAccounts = true;
			}
			else
			{
				if (!bUserAccountsOptional && m_userAccountException != null)
				{
					throw m_userAccountException;
				}
			}
		}

		/// <summary>
		/// Links each group to its parent by id and drops any group whose parent is not visible to
		/// this user. Users then filter their group lists against the remaining set, and m_groups
		/// is rebuilt from that set. A parentId of -1 means a top-level group, which is kept with a
		/// null parent.
		/// </summary>
		private void rebuildAccounts()
		{
			//
			//  Set up the group-group references.
			//
			java.util.Vector accounts = getGroupAccountCacheRefCollection().getRefs();
			java.util.Hashtable groupsbyid = new java.util.Hashtable();
			int numAccounts = accounts.size();
			for (int ii = 0; ii < numAccounts; ii++)
			{
				GroupAccount test = (GroupAccount)accounts.elementAt(ii);
				groupsbyid.put(new java.lang.Integer(test.getID()), test);
			}

			// The removal in this loop only affects the group's own entry. A child of a removed
			// group that is checked later still finds that parent, because lookups go through
			// groupsbyid as it stands at that moment.
			for (int ii = 0; ii < numAccounts; ii++)
			{
				GroupAccount child = (GroupAccount)accounts.elementAt(ii);
				int parentId = child.getParentID();
				GroupAccount parent = (GroupAccount)groupsbyid.get(new java.lang.Integer(parentId));
				if (parent == null && parentId != -1)
				{
					// Oops.  This group is no longer visible, so it must be removed.
					groupsbyid.remove(new java.lang.Integer(child.getID()));
				}
				else
				{
					child.setParent(parent);
				}
			}
			//
			// Lastly, set up the group lists in each user.  Any groups that are not visible
			// to us at a particular group list level can now be filtered safely.
			//
			UserAccount[] users = _getUserAccounts();
			if (users != null)
			{
				for (int ii = 0; ii < users.Length; ii++)
				{
					UserAccount test = (UserAccount)users[ii];
					test.fixGroupList(groupsbyid);
				}
			}
			// Lock down the link from the group to its users.
			// Convert all our groups to the array for direct access.
			m_groups = new GroupAccount[groupsbyid.size()];
			int i = 0;
			java.util.Enumeration elements = groupsbyid.elements();
			while (elements.hasMoreElements())
			{
				m_groups[i++] = (GroupAccount)elements.nextElement();
			}
		}

		/// <summary>
		/// Manually refreshes the accounts lists.  isRefreshAccountsRequired tells you if
		/// the list is currently out of sync with the server.
		/// </summary>
		public virtual void refreshAccounts()
		{
			// Both collections are refreshed and the links are rebuilt together, so groups and
			// users never refer to entries from different snapshots.
			if (isRefreshAccountsRequired())
			{
				getUserAccountCacheRefCollection().refresh();
				getGroupAccountCacheRefCollection().refresh();
				rebuildAccounts();
			}
		}

		private UserAccount[] _getUserAccounts()
		{
			java.util.Vector accounts = getUserAccountCacheRefCollection().getRefs();
			UserAccount[] users = new UserAccount[accounts.size()];
			java.util.Enumeration elements = accounts.elements();
			int i = 0;
			while (elements.hasMoreElements())
			{
				users[i++] = (UserAccount)elements.nextElement();
			}
			return users;
		}

		/// <summary>Gets an array of the user accounts visible to the logged in user.</summary>
		/// <remarks>
		/// This method can potentially use a lot of memory and processing time on the server. It uses
		/// significantly less resources on StarTeam 8 Enterprise Advantage servers prior to StarTeam 12
		/// servers. <br/> Conversion from the Date Cache to actual UserAccount objects is relatively
		/// expensive in most cases, especially on large systems, and is only done when needed. As a
		/// general rule, avoid using this method on a server with more than 1000 users and groups.
		/// </remarks>
		/// <exception cref="ServerException">
		///         if you don't have administrative privileges and lack the 'visible users'
		///         permission-castes.
		/// </exception>
		public virtual UserAccount[] getUserAccounts()
		{
			// This delegates to populateAccounts(false), so a failure to read user accounts is
			// thrown here even if an earlier optional load hid it.
			populateAccounts();
			UserAccount[] users = _getUserAccounts();
			// An empty result is treated as an internal error, since at least the logged-in user
			// is expected to be visible.
			if (users.Length == 0)
			{
				com.quavavio.util.Assert.internalError("ServerAdministration.getUserAccounts(), length=0");
			}
			return users;
		}

		/// <summary>Gets an array of the group accounts visible to the logged in user.</summary>
		/// <remarks>
		/// This method can potentially use a lot of memory and processing time on the server. It uses
		/// significantly less resources on StarTeam 8 Enterprise Advantage servers prior to StarTeam 12
		/// servers. <br/> Conversion from the Date Cache to actual UserAccount objects is relatively
		/// expensive in most cases, especially on large systems, and is only done when needed. As a
		/// general rule, avoid using this method on a server with more than 1000 users and groups.
		/// </remarks>
		/// <exception cref="ServerException">
		///         if you don't have administrative privileges and lack the 'visible users'
		///         permission-castes.
		/// </exception>
		public virtual GroupAccount[] getGroupAccounts()
		{
			// The load is optional here, so groups are returned even when user accounts could not
			// be read.
			populateAccounts(true);
			return (m_groups);
		}

		/// <summary>
		/// Searches the server's account list for a particular user/ID, and returns a UserAccount
		/// object for it if it exists, and is accessible to the user.
		/// </summary>
		/// <param name="userID">the ID of the user to find, as reported by Server.getCurrentUserID().
		/// </param>
		/// <returns>a UserAccount object corresponding to the user.  null is returned if it is not
		/// found in the server's accounts list (this may indicate the account has been deleted).
		/// </returns>
		public virtual UserAccount findUserAccount(int userID)
		{
			populateAccounts();
			return (UserAccount)getUserAccountCacheRefCollection().getByID(userID);
		}

		/// <summary>
		/// Searches the server's group account list for a particular group, and returns a GroupAccount
		/// object for it if it exists, and is accessible to the user.
		/// </summary>
		/// <param name="groupID">the ID of the group to find, as reported by
		/// com.quavavio.starteam.GroupAccount.getID().
		/// </param>
		/// <returns>a GroupAccount object corresponding to the user. null is returned if it is
		/// not found in the server's accounts list (this may indicate the account
		/// has been deleted).
		/// </returns>
		public virtual GroupAccount findGroupAccount(int groupID)
		{
			// The lookup is a linear scan over the visible groups, and it triggers an account load
			// on first use.
			GroupAccount[] ga = getGroupAccounts();
			for (int i = 0; i < ga.Length; i++)
			{
				if (groupID == ga[i].getID())
				{
					return ga[i];
				}
			}
			return null;
		}

		/// <summary>Gets current license usage for the server.</summary>
		public virtual LicenseUsage getLicenseUsage()
		{
			CmdGetLicenseUsage cmd = new CmdGetLicenseUsage();
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
			// Both the formatted and the encrypted forms are kept in the returned object.
			return new LicenseUsage(cmd.getFormattedInfo(), cmd.getEncrytpedInfo());
		}

		/// <summary>
		/// Updates information on the Elrevia License Server (BLS) about your StarTeam Server license
		/// usage.
		/// </summary>
		/// <remarks>
		/// <p>Note: BLS 3.1 and later support server license usage updates.</p>
		/// <p>A <code>CoreException</code> may result if: <ul>
		/// <li>The BLS could not be contacted.</li>
		/// <li>The BLS did not allow contact (a firewall was used, for example).</li>
		/// <li>There has been an internal server fault in the BLS.
		/// </li>
		/// </remarks>
		public virtual void updateLicenseUsage(System.String keys, ServerInfo[] servers)
		{
			CmdUpdateServerInfo cmd = new CmdUpdateServerInfo(keys, servers);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}

		/// <summary>
		/// Gets a set of named configuration options
		/// </summary>
		/// <remarks>
		/// <p>Gets named server configuration options, i.e expiring server configuration values.</p>
		/// <p>These values can be set using setNamedConfigOptions, for 1.12+ servres.</p>
		/// </remarks>
		/// <param name="names">the name of the configuration option to check.</param>
		/// <returns>the value of the configuration options specified in names, if supported, otherwise
		/// returns empty array</returns>
		public virtual System.String[] getNamedConfigOptions(System.String[] names)
		{
			// On servers without "1.12" support, an empty array is returned instead of an array
			// the length of names, so callers must not index it by position. A name the server
			// does not know yields null at its position.
			if (m_server.supports((short)100, "1.12"))
			{
				Cmd_ServerCfgNamedOptionsGet cmd = new Cmd_ServerCfgNamedOptionsGet(m_server, names);
				cmd.execute();
				java.util.Hashtable options = cmd.getOptions();
				System.String[] returnVal = new System.String[names.Length];
				for (int i = 0; i < names.Length; i++)
				{
					returnVal[i] = (System.String)options.get(names[i]);
				}
				return returnVal;
			}
			// won't work with this revision of the server.
			return new System.String[] {
			};
		}

		/// <summary>
		/// Sets a set of named configuration options
		/// </summary>
		/// <remarks>
		/// <p>Sets named server configuration options, i.e expiring server configuration values.</p>
		/// <p>Equivalent to setNamedConfigOptions(Hashtable) with a Hashtable
		/// of names mapped to corresponding values.</p>
		/// </remarks>
		/// <param name="names">the name of the configuration option to check.</param>
		/// <param name="values">the value of the configuration option to check.</param>
		public virtual void setNamedConfigOptions(System.String[] names, System.String[] values)
		{
			// On servers without "1.12" support, this call does nothing, not even the length
			// check.
			if (m_server.supports((short)100, "1.12"))
			{
				java.util.Hashtable new_config = new java.util.Hashtable();
				// Names and values pair up by index, so their lengths must match. With duplicate
				// names, the last value wins.
				if (names.Length != values.Length)
				{
					throw new java.lang.IllegalArgumentException(ResIDs.ARGUMENT_ARRAYS_MUST_BE_SAME_LENGTH);
				}
				for (int i = 0; i < names.Length; i++)
				{
					new_config.put(names[i], values[i]);
				}
				this.setNamedConfigOptions(new_config);
			}
		}

		/// <summary>
		/// Sets a set of named configuration options
		/// </summary>
		/// <remarks>
		/// <p>Sets named server configuration options, i.e expiring server configuration values.</p>
		/// <p>These values are automatically saved into the server's persistent store.</p>
		/// <p>The list of keys in the Hashtable mapped to their values, as strings,
		/// or no info if this function is not supported (1.12 or later) by the server
		/// (either because of server version mismatch or feature limit).</p>
		/// </remarks>
		/// <param name="options">a hashtable containing names as key, and values.</param>
		public virtual void setNamedConfigOptions(java.util.Hashtable options)
		{
			// No support check is made here, unlike the array overload, so the command is sent to
			// any server.
			Cmd_ServerCfgNamedOptionsSet cmd = new Cmd_ServerCfgNamedOptionsSet(m_server, options);
			cmd.execute();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void initFields()
		{
			// Called before m_server is assigned in the constructor. m_groups starts empty rather
			// than null.
			m_server = null;
			m_hiveManager = null;
			m_userAccountCollection = null;
			m_groupAccountCollection = null;
			m_groups = new GroupAccount[0];
			m_cachedAccounts = false;
			m_userAccountException = null;
		}
	}
}
