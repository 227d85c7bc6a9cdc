/*
 * Keeps client preferences as string values under two-part keys of the form "Component::Option",
 * held in an IConfigOptions store that load backs with XML or INI parsing depending on the file's
 * content. The typed getters and setters go through getOption and setOption. These split the key
 * at the first "::" into a component and an option name before they touch the store. Booleans are
 * stored as "Yes"/"No" and numbers as decimal text, and view- and folder-specific settings build
 * their keys from a static prefix, the lowercased repository ID and the view or folder ID. A
 * process-wide instance is built lazily by getDefault from the default INI location, and
 * reloadIfNeeded re-reads the file when its modification time differs from the one recorded at the
 * last load or save.
 */
namespace com.quavavio.starteam;
using System;
using com.quavavio.util;

public partial class StarTeamClientOptions
{
    #region Public Instance Constructors

    /// <summary>
    /// Starts with an in-memory XML store filled with defaults and no file. Until load or saveTo
    /// assigns one, reload and reloadIfNeeded do nothing and save has no file to write to.
    /// </summary>
    public StarTeamClientOptions()
    {
        this.setDefaults();
        m_file = null;
    }

    #endregion Public Instance Constructors

    #region Public Static Methods

    /// <exception cref="T:java.io.IOException"></exception>
    public static StarTeamClientOptions getDefault()
    {
        // The unlocked test skips the lock once the instance exists. The second test inside the
        // lock stops two threads that both saw null from building two instances.
        if (m_singletonOptions == null)
        {
            lock (m_initSync)
            {
                if (m_singletonOptions == null)
                {
                    // The instance is published only after loadDefault returns. If loading throws,
                    // the field stays null and the next call tries again from scratch.
                    StarTeamClientOptions options = new StarTeamClientOptions();
                    options.loadDefault();
                    m_singletonOptions = options;
                }
            }
        }
        return m_singletonOptions;
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public static java.io.File getDefaultFile()
    {
        // Resolved through ConfigFiles on every call; nothing is cached here.
        return ConfigFiles.getStarTeamINI();
    }

    #endregion Public Static Methods

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void loadDefault()
    {
        this.load(getDefaultFile());
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void save()
    {
        // Writes to the file given to the last load or saveTo, then records its new modification
        // time so reloadIfNeeded does not treat this process's own write as an outside change.
        m_impl.save(m_file);
        m_lastMod = m_file.lastModified();
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void saveTo(java.io.File file)
    {
        // Switches the backing file before writing, so later save, reload and reloadIfNeeded calls
        // use this file too. The format written is that of the current store, XML or INI, whatever
        // the new file is called.
        m_file = file;
        m_impl.save(m_file);
        m_lastMod = m_file.lastModified();
    }

    /// <exception cref="T:java.io.IOException"></exception>
    internal static void convert(java.io.File ini, java.io.File xml)
    {
        // Reads every entry of an INI file and rewrites it into a fresh XML store. Each flat key
        // is split at its first "::" into component and option, e.g. "Workspace::Log Errors"
        // becomes component "Workspace", option "Log Errors".
        IniConfigOptions iniConfigOptions = new IniConfigOptions();
        iniConfigOptions.load(ini);

        XMLConfigOptions xmlConfigOptions = new XMLConfigOptions();

        java.util.Enumeration iter = iniConfigOptions.keys();
        while (iter.hasMoreElements())
        {
            string key = (string)iter.nextElement();
            // A key with no "::" lands under component "" with the whole key as the option name.
            string componentName = getCategoryPart(key);
            string optionName = getOptionPart(key);
            string value = iniConfigOptions.getOption(key);
            xmlConfigOptions.setOption(componentName, optionName, value);
        }
        // Only the entries read from the INI file are written; no defaults from setDefaults are
        // added.
        xmlConfigOptions.save(xml);
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void load(java.io.File file)
    {
        IConfigOptions impl = null;
        // An existing file is judged by its content: XML when XMLUtils.isXML reports so, otherwise
        // it is parsed as INI.
        if (file.exists())
        {
            if (com.quavavio.util.XMLUtils.isXML(file))
            {
                impl = new XMLConfigOptions();
            }
            else
            {
                impl = new IniConfigOptions();
            }
            impl.load(file);
            // Taken only after impl.load returns, so a failed parse leaves the previous timestamp
            // in place.
            m_lastMod = file.lastModified();
        }
        else
        {
            // A missing file gives an empty XML store and a modification time of -1, which differs
            // from any real time once the file appears, so reloadIfNeeded will pick it up.
            impl = new XMLConfigOptions();
            m_lastMod = -1;
        }

        // Store and file are swapped in only after loading succeeds. The new store replaces the
        // one from setDefaults, so entries absent from the file fall back to each getter's own
        // default rather than to the values setDefaults wrote.
        m_impl = impl;
        m_file = file;
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void reload()

    {
        // Re-reads the current file only if it still exists; if it was deleted, the in-memory
        // store is kept instead of being replaced by an empty one.
        if ((((object)m_file) != null) && m_file.exists())
        {
            load(m_file);
        }
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void reloadIfNeeded()
    {
        if ((((object)m_file) != null) && m_file.exists())
        {
            long modTime = m_file.lastModified();
            // Any difference triggers a reload, an older timestamp included, not only a newer one.
            if (modTime != m_lastMod)
            {
                this.reload();
            }
        }
    }

    public virtual string getComponentOption(string componentName, string optionName, string defaultValue)
    {
        string result = null;
        // A null from the store means no entry; an empty string counts as a stored value and is
        // returned unchanged.
        result = m_impl.getOption(componentName, optionName);
        if (result == null)
        {
            result = defaultValue;
        }
        return result;
    }

    public virtual void setComponentOption(string componentName, string optionName, string value)
    {
        m_impl.setOption(componentName, optionName, value);
    }

    private static string getCategoryPart(string key)
    {
        string result = null;
        // Splits at the first "::": "a::b::c" gives "a", "Workspace::" gives "Workspace", and a
        // key without "::" gives "".
        int index = key.IndexOf("::", StringComparison.Ordinal);
        if (index < 0)
        {
            result = "";
        }
        else if (index == key.Length - 2)
        {
            result = key.Substring(0, index);
        }
        else
        {
            result = key.Substring(0, index);
        }
        return result;
    }

    private static string getOptionPart(string key)
    {
        string result = null;
        // Counterpart of getCategoryPart: "File Component::Compare Path" gives "Compare Path",
        // "a::b::c" gives "b::c", a key ending in "::" gives "", and a key without "::" is
        // returned whole.
        int index = key.IndexOf("::", StringComparison.Ordinal);
        if (index < 0)
        {
            result = key;
        }
        else if (index == key.Length - 2)
        {
            result = "";
        }
        else
        {
            result = key.Substring(index + 2);
        }
        return result;
    }

    public virtual string getOption(string optionName, string defaultValue)
    {
        // Takes a flat key and routes it through the split; null comes back only when no entry
        // exists and the caller passed null as default.
        string category = getCategoryPart(optionName);
        string option = getOptionPart(optionName);
        return this.getComponentOption(category, option, defaultValue);
    }

    public virtual void setOption(string optionName, string value)
    {
        // Null key or value is reported through Assert.nullArgument before the '=' check runs.
        if (optionName == null)
        {
            Assert.nullArgument("String", "optionName");
        }
        if (value == null)
        {
            Assert.nullArgument("String", "value");
        }

        // The check covers the whole flat key, component part included, so "a=b::c" is refused as
        // well as "a::b=c"; the exception text comes from a resource format key.
        if (optionName.IndexOf('=') != -1)
        {
            String key = ResIDs.OPTION_NAME_WITH_EQUAL_SIGN_FMT;
            Object[] params_Renamed = { optionName };
            throw new java.lang.IllegalArgumentException(Res.formatKey(key, params_Renamed));
        }

        string category = getCategoryPart(optionName);
        string option = getOptionPart(optionName);

        m_impl.setOption(category, option, value);
    }

    private void removeOption(string optionName)
    {
        string category = getCategoryPart(optionName);
        string option = getOptionPart(optionName);

        // Passes null straight to the store, skipping setOption's null-value and '=' checks; what
        // removal means is left to the store's handling of a null value.
        m_impl.setOption(category, option, null);
    }

    public virtual void setViewStatusMethodOverride(View view, StatusMethod method)
    {
        if (method == null)
        {
            Assert.nullArgument("StatusMethod");
        }

        // Key is VIEW_STATUS_KEY, the lowercased repository ID, a backslash, the view ID and
        // "\Method". The getter builds the identical string, so both must change together.
        string key = VIEW_STATUS_KEY
            + view.getServer().getRepositoryID().ToString().ToLower() + '\\'
            + view.getID() + "\\Method";
        // Stored as the method's INI-file text and read back with StatusMethod.fromINIFileValue.
        this.setOption(key, method.getINIFileValue());
    }

    public virtual StatusMethod getViewStatusMethodOverride(View view)
    {
        string key = VIEW_STATUS_KEY
            + view.getServer().getRepositoryID().ToString().ToLower() + '\\'
            + view.getID() + "\\Method";
        string method = this.getOption(key, null);
        if (method == null)
        {
            // No stored entry means no override for this view, reported as null.
            return null;
        }
        return StatusMethod.fromINIFileValue(method);
    }

    public virtual void setCentralStatusDirectory(string path)
    {
        // The literal is the same text as FILE_CENTRAL_STATUS_DIRECTORY; setter and getter must
        // keep using the same key.
        setOption("File Component::CentralStatusDir", path);
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual string getCentralStatusDirectory()
    {
        // The fallback path is computed by ConfigFiles each time no entry is stored.
        return getOption("File Component::CentralStatusDir", ConfigFiles.getDefaultCentralStatusDirectory().getPath());
    }

    /// <exception cref="T:java.lang.IllegalArgumentException"></exception>
    public virtual void setDefaultStatusMethod(StatusMethod method)
    {
        if (method == null)
        {
            Assert.nullArgument("StatusMethod");
        }

        // Compared by reference: only the StatusMethod.DEFAULT instance itself is refused, with an
        // IllegalArgumentException formatted from a resource key.
        if ((object)method == (object)StatusMethod.DEFAULT)
        {
            String key = ResIDs.STATUS_METHOD_IS_DEFAULT_FMT;
            Object[] params_Renamed = {"DEFAULT"};
            throw new java.lang.IllegalArgumentException(Res.formatKey(key, params_Renamed));
        }

        setOption("File Component::DefaultStatusMethod", method.getINIFileValue());
    }

    public virtual StatusMethod getDefaultStatusMethod()
    {
        string method = getOption("File Component::DefaultStatusMethod", null);
        if (method == null)
        {
            // With no stored entry the result is CENTRAL.
            return StatusMethod.CENTRAL;
        }
        else
        {
            return StatusMethod.fromINIFileValue(method);
        }
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void setProcessItem(Item item)
    {
        View view = item.getView();
        // Two sibling entries, ItemID and ClassID, share the prefix, repository and view part;
        // both are written as decimal text.
        string key1 = PROCESS_ITEM_KEY + view.getServer().getRepositoryID().ToString().ToLower() + '\\' + view.getID() + "\\ItemID";
        string key2 = PROCESS_ITEM_KEY + view.getServer().getRepositoryID().ToString().ToLower() + '\\' + view.getID() + "\\ClassID";
        setOption(key1, System.Convert.ToString(item.getItemID()));
        setOption(key2, System.Convert.ToString(item.getType().getClassID()));
    }

    /// <exception cref="T:java.io.IOException"></exception>
    public virtual void clearProcessItem(View view)
    {
        string key1 = PROCESS_ITEM_KEY + view.getServer().getRepositoryID().ToString().ToLower() + '\\' + view.getID() + "\\ItemID";
        string key2 = PROCESS_ITEM_KEY + view.getServer().getRepositoryID().ToString().ToLower() + '\\' + view.getID() + "\\ClassID";
        // Clearing writes DEFAULT_ID "-1" to both entries rather than removing them, so the keys
        // stay present.
        setOption(key1, DEFAULT_ID);
        setOption(key2, DEFAULT_ID);
    }

    public virtual void setViewAlternatePath(View view, string path)
    {
        string key = this.getViewKey(view) + "\\Path";
        this.setOption(key, path);
    }

    public virtual void setViewAlternatePathEnabled(View view, bool enabled)
    {
        string key = this.getViewKey(view) + "\\Enable";
        // Stores ID_YES or ID_NO; getViewAlternatePathEnabled treats anything but "No" as enabled.
        this.setOption(key, (enabled == false) ? ID_NO : ID_YES);
    }

    public virtual void setFolderAlternatePath(Folder folder, string path)
    {
        string key = this.getFolderKey(FOLDERKEY, folder) + "\\Path";
        this.setOption(key, path);
    }

    public virtual void setFolderAlternatePathEnabled(Folder folder, bool enabled)
    {
        string key = this.getFolderKey(FOLDERKEY, folder) + "\\Enable";
        this.setOption(key, (enabled == false) ? ID_NO : ID_YES);
    }

    public virtual void setFolderUserVisible(Folder folder, bool visible)
    {
        // Visibility lives under FOLDER_VISIBLE_KEY, apart from the FOLDERKEY prefix used for
        // alternate paths, so one folder can have entries under both prefixes.
        string key = this.getFolderKey(FOLDER_VISIBLE_KEY, folder) + "\\Visible";
        if (visible)
        {
            // Making a folder visible removes its entry, so getFolderUserVisible falls back to
            // true; only hidden folders leave a stored "No".
            this.removeOption(key);
        }
        else
        {
            this.setOption(key, ID_NO);
        }
    }

    public virtual string getViewAlternatePath(View view)
    {
        string key = this.getViewKey(view) + "\\Path";
        // Null when no alternate path is stored for this view.
        return this.getOption(key, null);
    }

    public virtual bool getViewAlternatePathEnabled(View view)
    {
        string key = this.getViewKey(view) + "\\Enable";
        // Enabled unless the stored value is "No"; a missing entry counts as enabled.
        return this.getBooleanProp(key, true);
    }

    public virtual string getFolderAlternatePath(Folder folder)
    {
        string key = this.getFolderKey(FOLDERKEY, folder) + "\\Path";
        return this.getOption(key, null);
    }

    public virtual bool getFolderAlternatePathEnabled(Folder folder)
    {
        string key = this.getFolderKey(FOLDERKEY, folder) + "\\Enable";
        return this.getBooleanProp(key, true);
    }

    public virtual bool getFolderUserVisible(Folder folder)
    {
        string key = this.getFolderKey(FOLDER_VISIBLE_KEY, folder) + "\\Visible";
        // True unless setFolderUserVisible stored "No" for this folder.
        return this.getBooleanProp(key, true);
    }

    private bool getBooleanProp(string key, bool defaultValue)
    {
        bool result = true;
        string value = getOption(key, null);
        if (value == null)
        {
            // A missing entry yields the caller's default, which may be false.
            return defaultValue;
        }
        else
        {
            // Only the exact text "No" after trimming reads as false: " No " gives false, while
            // "no", "false", "0" and "" all give true.
            result = ("" + value.Trim()) != ID_NO;
        }
        return result;
    }

    private void setBooleanProp(string key, bool value)
    {
        // Writes exactly ID_YES or ID_NO, the forms getBooleanProp recognises.
        setOption(key, (value == false) ? ID_NO : ID_YES);
    }

    private void setNumberProp(string key, int value)
    {
        // Stored as decimal text, e.g. 600 becomes "600".
        setOption(key, System.Convert.ToString(value));
    }

    private string getTextProp(string key, string defaultValue)
    {
        // An empty stored string is returned as is; only a missing entry gives defaultValue.
        string result = getOption(key, null);
        if (result == null)
        {
            return defaultValue;
        }
        return result;
    }

    private void setTextProp(string key, string value)
    {
        setOption(key, value);
    }

    private string getViewKey(View view)
    {
        // For repository ID text "ABC" and view ID 7 this gives VIEWKEY + "abc\7"; callers append
        // "\Path" or "\Enable".
        return VIEWKEY + view.getServer().getRepositoryID().ToString().ToLower() + '\\' + view.getID();
    }

    private string getFolderKey(string prefix, Folder folder)
    {
        // Uses the folder's item ID, and takes the prefix as a parameter so path and visibility
        // keys for one folder stay apart.
        return prefix + folder.getServer().getRepositoryID().ToString().ToLower() + '\\' + folder.getItemID();
    }

    public virtual bool getChangeCheckNewItemActivated()
    {
        return this.getBooleanProp(CHANGE_CHECK_NEW_ITEM_ACTIVATED, true);
    }

    public virtual void setChangeCheckNewItemActivated(bool value)
    {
        this.setBooleanProp(CHANGE_CHECK_NEW_ITEM_ACTIVATED, value);
    }

    public virtual int getChangeCheckNewItemInterval()
    {
        // Change, Task and Topic getters pass the same default constants, so changing
        // DEFAULT_NEW_ITEM_INTERVAL or DEFAULT_SELECTED_ITEM_INTERVAL moves all three groups.
        return this.getNumberProp(CHANGE_CHECK_NEW_ITEM_INTERVAL, DEFAULT_NEW_ITEM_INTERVAL);
    }

    public virtual void setChangeCheckNewItemInterval(int value)
    {
        this.setNumberProp(CHANGE_CHECK_NEW_ITEM_INTERVAL, value);
    }

    public virtual bool getChangeReadOnSelectChangeActivated()
    {
        return this.getBooleanProp(CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED, false);
    }

    public virtual void setChangeReadOnSelectChangeActivated(bool value)
    {
        this.setBooleanProp(CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED, value);
    }

    public virtual bool getChangeSelectedItemTimerActivated()
    {
        return this.getBooleanProp(CHANGE_SELECTED_ITEM_TIMER_ACTIVATED, false);
    }

    public virtual void setChangeSelectedItemTimerActivated(bool value)
    {
        this.setBooleanProp(CHANGE_SELECTED_ITEM_TIMER_ACTIVATED, value);
    }

    public virtual int getChangeSelectedItemTimerInterval()
    {
        return this.getNumberProp(CHANGE_SELECTED_ITEM_TIMER_INTERVAL, DEFAULT_SELECTED_ITEM_INTERVAL);
    }

    public virtual void setChangeSelectedItemTimerInterval(int value)
    {
        this.setNumberProp(CHANGE_SELECTED_ITEM_TIMER_INTERVAL, value);
    }

    public virtual bool getFileClearLocksOnCheckIn()
    {
        return this.getBooleanProp(FILE_CLEAR_LOCKS_ON_CHECK_IN, false);
    }

    public virtual void setFileClearLocksOnCheckIn(bool value)
    {
        this.setBooleanProp(FILE_CLEAR_LOCKS_ON_CHECK_IN, value);
    }

    public virtual string getFileCompareOptions()
    {
        return this.getTextProp(FILE_COMPARE_OPTIONS, EMPTY);
    }

    public virtual void setFileCompareOptions(string value)
    {
        this.setTextProp(FILE_COMPARE_OPTIONS, value);
    }

    public virtual string getFileComparePath()
    {
        return this.getTextProp(FILE_COMPARE_PATH, EMPTY);
    }

    public virtual void setFileComparePath(string value)
    {
        this.setTextProp(FILE_COMPARE_PATH, value);
    }

    public virtual string getFileDefaultEncoding()
    {
        // This key is not written by setDefaults, so with no stored entry the JVM's
        // "file.encoding" system property is returned.
        return this.getTextProp(FILE_DEFAULT_ENCODING, java.lang.System.getProperty("file.encoding"));
    }

    public virtual void setFileDefaultEncoding(string value)
    {
        this.setTextProp(FILE_DEFAULT_ENCODING, value);
    }

    public virtual string getFileEditorPath()
    {
        return this.getTextProp(FILE_EDITOR_PATH, EMPTY);
    }

    public virtual void setFileEditorPath(string value)
    {
        this.setTextProp(FILE_EDITOR_PATH, value);
    }

    public virtual string getFileEditorOptions()
    {
        return this.getTextProp(FILE_EDITOR_OPTIONS, EMPTY);
    }

    public virtual void setFileEditorOptions(string value)
    {
        this.setTextProp(FILE_EDITOR_OPTIONS, value);
    }

    public virtual bool getFileLocalDirectoryWatch()
    {
        return this.getBooleanProp(FILE_LOCALDIRECTORYWATCH, true);
    }

    public virtual void setFileLocalDirectoryWatch(bool value)
    {
        this.setBooleanProp(FILE_LOCALDIRECTORYWATCH, value);
    }

    public virtual bool getFileLockFilesExclusivelyOnCheckOut()
    {
        return this.getBooleanProp(FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT, false);
    }

    public virtual void setFileLockFilesExclusivelyOnCheckOut(bool value)
    {
        this.setBooleanProp(FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT, value);
    }

    public virtual bool getFileMarkUnlockedFilesReadOnly()
    {
        return this.getBooleanProp(FILE_MARK_UNLOCKED_FILES_READ_ONLY, false);
    }

    public virtual void setFileMarkUnlockedFilesReadOnly(bool value)
    {
        this.setBooleanProp(FILE_MARK_UNLOCKED_FILES_READ_ONLY, value);
    }

    public virtual string getFileMergeOptions()
    {
        return this.getTextProp(FILE_MERGE_OPTIONS, EMPTY);
    }

    public virtual void setFileMergeOptions(string value)
    {
        this.setTextProp(FILE_MERGE_OPTIONS, value);
    }

    public virtual string getFileMergePath()
    {
        return this.getTextProp(FILE_MERGE_PATH, EMPTY);
    }

    public virtual void setFileMergePath(string value)
    {
        this.setTextProp(FILE_MERGE_PATH, value);
    }

    public virtual bool getFileOptimizeForSlowConnections()
    {
        return this.getBooleanProp(FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS, false);
    }

    public virtual void setFileOptimizeForSlowConnections(bool value)
    {
        this.setBooleanProp(FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS, value);
    }

    public virtual bool getFilePopupVisMergeAlways()
    {
        return this.getBooleanProp(FILE_POPUP_VISMERGE_ALWAYS, true);
    }

    public virtual void setFilePopupVisMergeAlways(bool value)
    {
        this.setBooleanProp(FILE_POPUP_VISMERGE_ALWAYS, value);
    }

    public virtual bool getFileUseAlternateCompare()
    {
        return this.getBooleanProp(FILE_USE_ALTERNATE_COMPARE, false);
    }

    public virtual void setFileUseAlternateCompare(bool value)
    {
        this.setBooleanProp(FILE_USE_ALTERNATE_COMPARE, value);
    }

    public virtual bool getFileUseAlternateEditor()
    {
        return this.getBooleanProp(FILE_USE_ALTERNATE_EDITOR, false);
    }

    public virtual void setFileUseAlternateEditor(bool value)
    {
        this.setBooleanProp(FILE_USE_ALTERNATE_EDITOR, value);
    }

    public virtual bool getFileUseAlternateMerge()
    {
        return this.getBooleanProp(FILE_USE_ALTERNATE_MERGE, false);
    }

    public virtual void setFileUseAlternateMerge(bool value)
    {
        this.setBooleanProp(FILE_USE_ALTERNATE_MERGE, value);
    }

    public virtual bool getFileUseMD5ToCalculateStatus()
    {
        return this.getBooleanProp(FILE_USE_MD5_TO_CALCULATE_STATUS, false);
    }

    public virtual void setFileUseMD5ToCalculateStatus(bool value)
    {
        this.setBooleanProp(FILE_USE_MD5_TO_CALCULATE_STATUS, value);
    }

    public virtual bool getFileUseModifiedTimeStamp()
    {
        return this.getBooleanProp(FILE_USE_MODIFIED_TIME_STAMP, false);
    }

    public virtual void setFileUseModifiedTimeStamp(bool value)
    {
        this.setBooleanProp(FILE_USE_MODIFIED_TIME_STAMP, value);
    }

    public virtual bool getFilePerformEOLConversion()
    {
        return this.getBooleanProp(FILE_PERFORM_EOL_CONVERSION, false);
    }

    public virtual void setFilePerformEOLConversion(bool value)
    {
        this.setBooleanProp(FILE_PERFORM_EOL_CONVERSION, value);
    }

    public virtual string getFileDefaultEOL()
    {
        // The getter's fallback is fixed at "CRLF", while setDefaults stores the platform's EOL
        // name. After load replaces the store, a file without this entry reads as "CRLF" on any
        // platform.
        return this.getTextProp(FILE_DEFAULT_EOL, "CRLF");
    }

    public virtual void setFileDefaultEOL(string value)
    {
        this.setTextProp(FILE_DEFAULT_EOL, value);
    }

    public virtual bool getFileUseNonExclusiveLocksInIntegrations()
    {
        return this.getBooleanProp(FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS, true);
    }

    public virtual void setFileUseNonExclusiveLocksInIntegrations(bool value)
    {
        this.setBooleanProp(FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS, value);
    }

    public virtual bool getTaskCheckNewItemActivated()
    {
        return this.getBooleanProp(TASK_CHECK_NEW_ITEM_ACTIVATED, true);
    }

    public virtual void setTaskCheckNewItemActivated(bool value)
    {
        this.setBooleanProp(TASK_CHECK_NEW_ITEM_ACTIVATED, value);
    }

    public virtual int getTaskCheckNewItemInterval()
    {
        return this.getNumberProp(TASK_CHECK_NEW_ITEM_INTERVAL, DEFAULT_NEW_ITEM_INTERVAL);
    }

    public virtual void setTaskCheckNewItemInterval(int value)
    {
        this.setNumberProp(TASK_CHECK_NEW_ITEM_INTERVAL, value);
    }

    public virtual bool getTaskReadOnSelectChangeActivated()
    {
        return this.getBooleanProp(TASK_READ_ON_SELECT_CHANGE_ACTIVATED, false);
    }

    public virtual void setTaskReadOnSelectChangeActivated(bool value)
    {
        this.setBooleanProp(TASK_READ_ON_SELECT_CHANGE_ACTIVATED, value);
    }

    public virtual bool getTaskSelectedItemTimerActivated()
    {
        return this.getBooleanProp(TASK_SELECTED_ITEM_TIMER_ACTIVATED, false);
    }

    public virtual void setTaskSelectedItemTimerActivated(bool value)
    {
        this.setBooleanProp(TASK_SELECTED_ITEM_TIMER_ACTIVATED, value);
    }

    public virtual int getTaskSelectedItemTimerInterval()
    {
        return this.getNumberProp(TASK_SELECTED_ITEM_TIMER_INTERVAL, DEFAULT_SELECTED_ITEM_INTERVAL);
    }

    public virtual void setTaskSelectedItemTimerInterval(int value)
    {
        this.setNumberProp(TASK_SELECTED_ITEM_TIMER_INTERVAL, value);
    }

    public virtual bool getTopicCheckNewItemActivated()
    {
        return this.getBooleanProp(TOPIC_CHECK_NEW_ITEM_ACTIVATED, true);
    }

    public virtual void setTopicCheckNewItemActivated(bool value)
    {
        this.setBooleanProp(TOPIC_CHECK_NEW_ITEM_ACTIVATED, value);
    }

    public virtual int getTopicCheckNewItemInterval()
    {
        return this.getNumberProp(TOPIC_CHECK_NEW_ITEM_INTERVAL, DEFAULT_NEW_ITEM_INTERVAL);
    }

    public virtual void setTopicCheckNewItemInterval(int value)
    {
        this.setNumberProp(TOPIC_CHECK_NEW_ITEM_INTERVAL, value);
    }

    public virtual bool getTopicReadOnSelectChangeActivated()
    {
        return this.getBooleanProp(TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED, false);
    }

    public virtual void setTopicReadOnSelectChangeActivated(bool value)
    {
        this.setBooleanProp(TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED, value);
    }

    public virtual bool getTopicSelectedItemTimerActivated()
    {
        return this.getBooleanProp(TOPIC_SELECTED_ITEM_TIMER_ACTIVATED, false);
    }

    public virtual void setTopicSelectedItemTimerActivated(bool value)
    {
        this.setBooleanProp(TOPIC_SELECTED_ITEM_TIMER_ACTIVATED, value);
    }

    public virtual int getTopicSelectedItemTimerInterval()
    {
        return this.getNumberProp(TOPIC_SELECTED_ITEM_TIMER_INTERVAL, DEFAULT_SELECTED_ITEM_INTERVAL);
    }

    public virtual void setTopicSelectedItemTimerInterval(int value)
    {
        this.setNumberProp(TOPIC_SELECTED_ITEM_TIMER_INTERVAL, value);
    }

    public virtual bool getWorkspaceAutoRefresh()
    {
        return this.getBooleanProp(WORKSPACE_AUTO_REFRESH, false);
    }

    public virtual void setWorkspaceAutoRefresh(bool value)
    {
        this.setBooleanProp(WORKSPACE_AUTO_REFRESH, value);
    }

    public virtual bool getWorkspaceChangeScopeFolder()
    {
        return this.getBooleanProp(WORKSPACE_CHANGE_SCOPE_FOLDER, false);
    }

    public virtual void setWorkspaceChangeScopeFolder(bool value)
    {
        this.setBooleanProp(WORKSPACE_CHANGE_SCOPE_FOLDER, value);
    }

    public virtual bool getWorkspaceConfirmDelete()
    {
        return this.getBooleanProp(WORKSPACE_CONFIRM_DELETE, true);
    }

    public virtual void setWorkspaceConfirmDelete(bool value)
    {
        this.setBooleanProp(WORKSPACE_CONFIRM_DELETE, value);
    }

    public virtual bool getWorkspaceConfirmMove()
    {
        return this.getBooleanProp(WORKSPACE_CONFIRM_MOVE, true);
    }

    public virtual void setWorkspaceConfirmMove(bool value)
    {
        this.setBooleanProp(WORKSPACE_CONFIRM_MOVE, value);
    }

    public virtual bool getWorkspaceFalcon()
    {
        return this.getBooleanProp(WORKSPACE_FALCON, true);
    }

    public virtual void setWorkspaceFalcon(bool value)
    {
        this.setBooleanProp(WORKSPACE_FALCON, value);
    }

    public virtual bool getWorkspaceFolderContext()
    {
        return this.getBooleanProp(WORKSPACE_FOLDER_CONTEXT, true);
    }

    public virtual void setWorkspaceFolderContext(bool value)
    {
        this.setBooleanProp(WORKSPACE_FOLDER_CONTEXT, value);
    }

    public virtual bool getWorkspaceHistoryUTC()
    {
        return this.getBooleanProp(WORKSPACE_HISTORY_UTC, false);
    }

    public virtual void setWorkspaceHistoryUTC(bool value)
    {
        this.setBooleanProp(WORKSPACE_HISTORY_UTC, value);
    }

    public virtual bool getWorkspaceInstantRefresh()
    {
        return this.getBooleanProp(WORKSPACE_INSTANT_REFRESH, true);
    }

    public virtual void setWorkspaceInstantRefresh(bool value)
    {
        this.setBooleanProp(WORKSPACE_INSTANT_REFRESH, value);
    }

    /// <summary>
    /// Max and min refresh times are stored separately; neither setter compares the two values.
    /// </summary>
    public virtual int getWorkspaceInstantRefreshMaxTime()
    {
        return this.getNumberProp(WORKSPACE_INSTANT_REFRESH_MAX_TIME, DEFAULT_REFRESH_MAX_TIME);
    }

    public virtual void setWorkspaceInstantRefreshMaxTime(int value)
    {
        this.setNumberProp(WORKSPACE_INSTANT_REFRESH_MAX_TIME, value);
    }

    public virtual int getWorkspaceInstantRefreshMinTime()
    {
        return this.getNumberProp(WORKSPACE_INSTANT_REFRESH_MIN_TIME, DEFAULT_REFRESH_MIN_TIME);
    }

    public virtual void setWorkspaceInstantRefreshMinTime(int value)
    {
        this.setNumberProp(WORKSPACE_INSTANT_REFRESH_MIN_TIME, value);
    }

    public virtual bool getWorkspaceLogCommandDetails()
    {
        return this.getBooleanProp(WORKSPACE_LOG_COMMAND_DETAILS, false);
    }

    public virtual void setWorkspaceLogCommandDetails(bool value)
    {
        this.setBooleanProp(WORKSPACE_LOG_COMMAND_DETAILS, value);
    }

    public virtual bool getWorkspaceLogCommands()
    {
        return this.getBooleanProp(WORKSPACE_LOG_COMMANDS, false);
    }

    public virtual void setWorkspaceLogCommands(bool value)
    {
        this.setBooleanProp(WORKSPACE_LOG_COMMANDS, value);
    }

    public virtual bool getWorkspaceLogErrors()
    {
        return this.getBooleanProp(WORKSPACE_LOG_ERRORS, true);
    }

    public virtual void setWorkspaceLogErrors(bool value)
    {
        this.setBooleanProp(WORKSPACE_LOG_ERRORS, value);
    }

    public virtual bool getWorkspaceLogEvents()
    {
        return this.getBooleanProp(WORKSPACE_LOG_EVENTS, false);
    }

    public virtual void setWorkspaceLogEvents(bool value)
    {
        this.setBooleanProp(WORKSPACE_LOG_EVENTS, value);
    }

    public virtual string getWorkspaceLogOutputPath()
    {
        return this.getTextProp(WORKSPACE_LOG_OUTPUT_PATH, EMPTY);
    }

    public virtual void setWorkspaceLogOutputPath(string value)
    {
        this.setTextProp(WORKSPACE_LOG_OUTPUT_PATH, value);
    }

    public virtual int getWorkspaceLogThreshold()
    {
        // Falls back to DEFAULT_LOG_THRESHOLD, the same number setDefaults writes.
        return this.getNumberProp(WORKSPACE_LOG_THRESHOLD, DEFAULT_LOG_THRESHOLD);
    }

    public virtual void setWorkspaceLogThreshold(int value)
    {
        this.setNumberProp(WORKSPACE_LOG_THRESHOLD, value);
    }

    public virtual bool getWorkspaceLogUIOperations()
    {
        return this.getBooleanProp(WORKSPACE_LOG_UI_OPERATIONS, false);
    }

    public virtual void setWorkspaceLogUIOperations(bool value)
    {
        this.setBooleanProp(WORKSPACE_LOG_UI_OPERATIONS, value);
    }

    public virtual bool getWorkspaceMaintainGroupState()
    {
        return this.getBooleanProp(WORKSPACE_MAINTAIN_GROUP_STATE, true);
    }

    public virtual void setWorkspaceMaintainGroupState(bool value)
    {
        this.setBooleanProp(WORKSPACE_MAINTAIN_GROUP_STATE, value);
    }

    public virtual bool getWorkspaceRefreshTime()
    {
        return this.getBooleanProp(WORKSPACE_REFRESH_TIME, false);
    }

    public virtual void setWorkspaceRefreshTime(bool value)
    {
        this.setBooleanProp(WORKSPACE_REFRESH_TIME, value);
    }

    public virtual string getWorkspaceReportOutputPath()
    {
        return this.getTextProp(WORKSPACE_REPORT_OUTPUT_PATH, EMPTY);
    }

    public virtual void setWorkspaceReportOutputPath(string value)
    {
        this.setTextProp(WORKSPACE_REPORT_OUTPUT_PATH, value);
    }

    public virtual bool getWorkspaceRestoreShortcuts()
    {
        return this.getBooleanProp(WORKSPACE_RESTORE_SHORTCUTS, true);
    }

    public virtual void setWorkspaceRestoreShortcuts(bool value)
    {
        this.setBooleanProp(WORKSPACE_RESTORE_SHORTCUTS, value);
    }

    public virtual bool getWorkspaceShowStatusBar()
    {
        // Like the other Workspace flags, the fallback here matches the value setDefaults writes.
        return this.getBooleanProp(WORKSPACE_SHOW_STATUSBAR, true);
    }

    public virtual void setWorkspaceShowStatusBar(bool value)
    {
        this.setBooleanProp(WORKSPACE_SHOW_STATUSBAR, value);
    }

    public virtual bool getWorkspaceShowToolbars()
    {
        return this.getBooleanProp(WORKSPACE_SHOW_TOOLBARS, true);
    }

    public virtual void setWorkspaceShowToolbars(bool value)
    {
        this.setBooleanProp(WORKSPACE_SHOW_TOOLBARS, value);
    }

    public virtual bool getWorkspaceShowVirtualMeetingOptions()
    {
        return this.getBooleanProp(WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS, false);
    }

    public virtual void setWorkspaceShowVirtualMeetingOptions(bool value)
    {
        this.setBooleanProp(WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS, value);
    }

    public virtual bool getWorkspaceWarnings()
    {
        return this.getBooleanProp(WORKSPACE_WARNINGS, true);
    }

    public virtual void setWorkspaceWarnings(bool value)
    {
        this.setBooleanProp(WORKSPACE_WARNINGS, value);
    }

    private void setDefaults()
    {
        // The store must exist before the setOption calls below, each of which writes into m_impl.
        // These values last only until load swaps in a store read from a file.
        m_impl = new XMLConfigOptions();

        // Change
        setOption(CHANGE_CHECK_NEW_ITEM_ACTIVATED, ID_YES);
        // Intervals are written as decimal text of the shared default constants, the same form
        // setNumberProp stores.
        setOption(CHANGE_CHECK_NEW_ITEM_INTERVAL, System.Convert.ToString(DEFAULT_NEW_ITEM_INTERVAL));
        setOption(CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED, ID_NO);
        setOption(CHANGE_SELECTED_ITEM_TIMER_ACTIVATED, ID_NO);
        setOption(CHANGE_SELECTED_ITEM_TIMER_INTERVAL, System.Convert.ToString(DEFAULT_SELECTED_ITEM_INTERVAL));

        // File
        setOption(FILE_CLEAR_LOCKS_ON_CHECK_IN, ID_NO);
        // Text settings start as stored empty strings rather than missing entries, and getters
        // return them unchanged.
        setOption(FILE_COMPARE_OPTIONS, "");
        setOption(FILE_COMPARE_PATH, "");
        setOption(FILE_EDITOR_OPTIONS, "");
        setOption(FILE_EDITOR_PATH, "");
        setOption(FILE_LOCALDIRECTORYWATCH, ID_YES);
        setOption(FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT, ID_NO);
        setOption(FILE_MARK_UNLOCKED_FILES_READ_ONLY, ID_NO);
        setOption(FILE_MERGE_OPTIONS, "");
        setOption(FILE_MERGE_PATH, "");
        setOption(FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS, ID_NO);
        setOption(FILE_POPUP_VISMERGE_ALWAYS, ID_YES);
        setOption(FILE_USE_ALTERNATE_COMPARE, ID_NO);
        setOption(FILE_USE_ALTERNATE_EDITOR, ID_NO);
        setOption(FILE_USE_ALTERNATE_MERGE, ID_NO);
        setOption(FILE_USE_MD5_TO_CALCULATE_STATUS, ID_NO);
        setOption(FILE_USE_MODIFIED_TIME_STAMP, ID_NO);
        setOption(FILE_PERFORM_EOL_CONVERSION, ID_NO);
        // Chosen from the platform line separator by getDefaultEOL, unlike the getter's fixed
        // fallback.
        setOption(FILE_DEFAULT_EOL, getDefaultEOL());
        setOption(FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS, ID_YES);

        // Tasks
        setOption(TASK_CHECK_NEW_ITEM_ACTIVATED, ID_YES);
        // Task values repeat the Change group's defaults key for key.
        setOption(TASK_CHECK_NEW_ITEM_INTERVAL, System.Convert.ToString(DEFAULT_NEW_ITEM_INTERVAL));
        setOption(TASK_READ_ON_SELECT_CHANGE_ACTIVATED, ID_NO);
        setOption(TASK_SELECTED_ITEM_TIMER_ACTIVATED, ID_NO);
        setOption(TASK_SELECTED_ITEM_TIMER_INTERVAL, System.Convert.ToString(DEFAULT_SELECTED_ITEM_INTERVAL));

        // Topics
        setOption(TOPIC_CHECK_NEW_ITEM_ACTIVATED, ID_YES);
        setOption(TOPIC_CHECK_NEW_ITEM_INTERVAL, System.Convert.ToString(DEFAULT_NEW_ITEM_INTERVAL));
        setOption(TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED, ID_NO);
        setOption(TOPIC_SELECTED_ITEM_TIMER_ACTIVATED, ID_NO);
        setOption(TOPIC_SELECTED_ITEM_TIMER_INTERVAL, System.Convert.ToString(DEFAULT_SELECTED_ITEM_INTERVAL));

        // Workspace
        setOption(WORKSPACE_AUTO_REFRESH, ID_NO);
        setOption(WORKSPACE_CHANGE_SCOPE_FOLDER, ID_NO);
        // Each Workspace value here matches its getter's fallback, e.g. Confirm Delete is "Yes"
        // here and true in getWorkspaceConfirmDelete.
        setOption(WORKSPACE_CONFIRM_DELETE, ID_YES);
        setOption(WORKSPACE_CONFIRM_MOVE, ID_YES);
        setOption(WORKSPACE_FALCON, ID_YES);
        setOption(WORKSPACE_FOLDER_CONTEXT, ID_YES);
        setOption(WORKSPACE_HISTORY_UTC, ID_NO);
        setOption(WORKSPACE_INSTANT_REFRESH, ID_YES);
        setOption(WORKSPACE_INSTANT_REFRESH_MAX_TIME, System.Convert.ToString(DEFAULT_REFRESH_MAX_TIME));
        setOption(WORKSPACE_INSTANT_REFRESH_MIN_TIME, System.Convert.ToString(DEFAULT_REFRESH_MIN_TIME));
        setOption(WORKSPACE_LOG_COMMAND_DETAILS, ID_NO);
        setOption(WORKSPACE_LOG_COMMANDS, ID_NO);
        setOption(WORKSPACE_LOG_ERRORS, ID_YES);
        setOption(WORKSPACE_LOG_EVENTS, ID_NO);
        setOption(WORKSPACE_LOG_OUTPUT_PATH, "");
        setOption(WORKSPACE_LOG_THRESHOLD, System.Convert.ToString(DEFAULT_LOG_THRESHOLD));
        setOption(WORKSPACE_LOG_UI_OPERATIONS, ID_NO);
        setOption(WORKSPACE_MAINTAIN_GROUP_STATE, ID_YES);
        setOption(WORKSPACE_REFRESH_TIME, ID_NO);
        setOption(WORKSPACE_REPORT_OUTPUT_PATH, "");
        setOption(WORKSPACE_RESTORE_SHORTCUTS, ID_YES);
        setOption(WORKSPACE_SHOW_STATUSBAR, ID_YES);
        setOption(WORKSPACE_SHOW_TOOLBARS, ID_YES);
        setOption(WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS, ID_NO);
        setOption(WORKSPACE_WARNINGS, ID_YES);
    }

    private static string getDefaultEOL()
    {
        string platformEOL = com.quavavio.util.Platform.getEOL();
        // Maps the separator to a name: "\r" gives "CR", "\r\n" gives "CRLF", "\n" gives "LF";
        // anything else falls through to "CRLF".
        if (platformEOL == "\r")
        {
            return "CR";
        }
        else if (platformEOL == "\r\n")
        {
            return "CRLF";
        }
        else if (platformEOL == "\n")
        {
            return "LF";
        }
        return "CRLF";
    }

    /// <summary>
    /// Backing store for every entry; replaced wholesale by load.
    /// </summary>
    private IConfigOptions m_impl;
    /// <summary>
    /// File used by save, reload and reloadIfNeeded; null until load or saveTo sets it.
    /// </summary>
    private java.io.File m_file;
    /// <summary>
    /// Modification time recorded at the last successful load or save; -1 when the file did not
    /// exist at load.
    /// </summary>
    private long m_lastMod = -1;
    /// <summary>
    /// Shared instance handed out by getDefault; m_initSync is the lock that guards its creation.
    /// </summary>
    private static StarTeamClientOptions m_singletonOptions;
    private static object m_initSync = new object();


    /// <summary>
    /// Public keys take the form "Component::Option"; the text before the first "::" becomes the
    /// component and the rest the option name.
    /// </summary>
    public static readonly string CHANGE_CHECK_NEW_ITEM_ACTIVATED = "Change Component::Check New Item Activated";

    public static readonly string CHANGE_CHECK_NEW_ITEM_INTERVAL = "Change Component::Check New Item Interval";

    public static readonly string CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED = "Change Component::Read On Select Change Activated";

    public static readonly string CHANGE_SELECTED_ITEM_TIMER_ACTIVATED = "Change Component::Selected Item Timer Activated";

    public static readonly string CHANGE_SELECTED_ITEM_TIMER_INTERVAL = "Change Component::Selected Item Timer Interval";

    public static readonly string FILE_CLEAR_LOCKS_ON_CHECK_IN = "File Component::Clear Locks On Check-In";

    public static readonly string FILE_COMPARE_OPTIONS = "File Component::Compare Options";

    public static readonly string FILE_COMPARE_PATH = "File Component::Compare Path";

    public static readonly string FILE_EDITOR_PATH = "File Component::Editor Path";

    public static readonly string FILE_EDITOR_OPTIONS = "File Component::Editor Options";

    public static readonly string FILE_LOCALDIRECTORYWATCH = "File Component::LocalDirectoryWatch";

    public static readonly string FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT = "File Component::Lock Files Exclusively On Check-Out";

    public static readonly string FILE_MARK_UNLOCKED_FILES_READ_ONLY = "File Component::Mark Unlocked Files Read Only";

    public static readonly string FILE_MERGE_OPTIONS = "File Component::Merge Options";

    public static readonly string FILE_MERGE_PATH = "File Component::Merge Path";

    public static readonly string FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS = "File Component::Optimize For Slow Connections";

    public static readonly string FILE_POPUP_VISMERGE_ALWAYS = "File Component::Popup VisMerge Always";

    public static readonly string FILE_USE_ALTERNATE_COMPARE = "File Component::Use Alternate Compare";

    public static readonly string FILE_USE_ALTERNATE_EDITOR = "File Component::Use Alternate Editor";

    public static readonly string FILE_USE_ALTERNATE_MERGE = "File Component::Use Alternate Merge";

    public static readonly string FILE_USE_MD5_TO_CALCULATE_STATUS = "File Component::Use MD5 To Calculate Status";

    public static readonly string FILE_USE_MODIFIED_TIME_STAMP = "File Component::Use Modified Time Stamp";

    public static readonly string FILE_PERFORM_EOL_CONVERSION = "File Component::Perform EOL Conversion";

    public static readonly string FILE_DEFAULT_EOL = "File Component::Default EOL";

    public static readonly string FILE_DEFAULT_ENCODING = "File Component::Default Encoding";

    public static readonly string FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS = "File Component::Use Non-Exclusive Locks In Integrations";

    /// <summary>
    /// Same text as the literals used by setDefaultStatusMethod and getDefaultStatusMethod.
    /// </summary>
    public static readonly string FILE_DEFAULT_STATUS_METHOD = "File Component::DefaultStatusMethod";

    /// <summary>
    /// Same text as the literal used by setCentralStatusDirectory and getCentralStatusDirectory.
    /// </summary>
    public static readonly string FILE_CENTRAL_STATUS_DIRECTORY = "File Component::CentralStatusDir";

    // Task preferences
    public static readonly string TASK_CHECK_NEW_ITEM_ACTIVATED = "Task Component::Check New Item Activated";

    public static readonly string TASK_CHECK_NEW_ITEM_INTERVAL = "Task Component::Check New Item Interval";

    public static readonly string TASK_READ_ON_SELECT_CHANGE_ACTIVATED = "Task Component::Read On Select Change Activated";

    public static readonly string TASK_SELECTED_ITEM_TIMER_ACTIVATED = "Task Component::Selected Item Timer Activated";

    public static readonly string TASK_SELECTED_ITEM_TIMER_INTERVAL = "Task Component::Selected Item Timer Interval";

    // Topic preferences
    public static readonly string TOPIC_CHECK_NEW_ITEM_ACTIVATED = "Topic Component::Check New Item Activated";

    public static readonly string TOPIC_CHECK_NEW_ITEM_INTERVAL = "Topic Component::Check New Item Interval";

    public static readonly string TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED = "Topic Component::Read On Select Change Activated";

    public static readonly string TOPIC_SELECTED_ITEM_TIMER_ACTIVATED = "Topic Component::Selected Item Timer Activated";

    public static readonly string TOPIC_SELECTED_ITEM_TIMER_INTERVAL = "Topic Component::Selected Item Timer Interval";

    // Workspace preferences
    public static readonly string WORKSPACE_AUTO_REFRESH = "Workspace::Auto Refresh";

    public static readonly string WORKSPACE_CHANGE_SCOPE_FOLDER = "Workspace::Change Scope Folder";

    public static readonly string WORKSPACE_CONFIRM_DELETE = "Workspace::Confirm Delete";

    public static readonly string WORKSPACE_CONFIRM_MOVE = "Workspace::Confirm Move";

    public static readonly string WORKSPACE_FALCON = "Workspace::Falcon";

    public static readonly string WORKSPACE_FOLDER_CONTEXT = "Workspace::Folder Context";

    public static readonly string WORKSPACE_HISTORY_UTC = "Workspace::History UTC";

    public static readonly string WORKSPACE_INSTANT_REFRESH = "Workspace::Instant Refresh";

    public static readonly string WORKSPACE_INSTANT_REFRESH_MAX_TIME = "Workspace::Instant Refresh Max Time";

    public static readonly string WORKSPACE_INSTANT_REFRESH_MIN_TIME = "Workspace::Instant Refresh Min Time";

    public static readonly string WORKSPACE_LOG_COMMAND_DETAILS = "Workspace::Log Command Details";

    public static readonly string WORKSPACE_LOG_COMMANDS = "Workspace::Log Commands";

    public static readonly string WORKSPACE_LOG_ERRORS = "Workspace::Log Errors";

    public static readonly string WORKSPACE_LOG_EVENTS = "Workspace::Log Events";

    public static readonly string WORKSPACE_LOG_OUTPUT_PATH = "Workspace::Log Output Path";

    public static readonly string WORKSPACE_LOG_THRESHOLD = "Workspace::Log Threshold";

    public static readonly string WORKSPACE_LOG_UI_OPERATIONS = "Workspace::Log UI Operations";

    public static readonly string WORKSPACE_MAINTAIN_GROUP_STATE = "Workspace::Maintain Group State";

    public static readonly string WORKSPACE_REFRESH_TIME = "Workspace::Refresh Time";

    public static readonly string WORKSPACE_REPORT_OUTPUT_PATH = "Workspace::Report Output Path";

    public static readonly string WORKSPACE_RESTORE_SHORTCUTS = "Workspace::Restore Shortcuts";

    public static readonly string WORKSPACE_SHOW_STATUSBAR = "Workspace::Show StatusBar";

    public static readonly string WORKSPACE_SHOW_TOOLBARS = "Workspace::Show Toolbars";

    public static readonly string WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS = "Workspace::Show Virtual Meeting Options";

    public static readonly string WORKSPACE_WARNINGS = "Workspace::Warnings";


    private static string EMPTY = "";

    private static string ID_YES = "Yes";

    /// <summary>
    /// The only stored value getBooleanProp reads as false.
    /// </summary>
    private static string ID_NO = "No";

    /// <summary>
    /// Written by clearProcessItem to both process-item entries.
    /// </summary>
    private static string DEFAULT_ID = "-1";

    /// <summary>
    /// Written by setDefaults and used as getter fallbacks for the Change, Task and Topic groups.
    /// </summary>
    private const int DEFAULT_NEW_ITEM_INTERVAL = 600;
    private const int DEFAULT_SELECTED_ITEM_INTERVAL = 45;

    /// <summary>
    /// Fallbacks for the workspace instant-refresh min and max times, also written by setDefaults.
    /// </summary>
    private const int DEFAULT_REFRESH_MIN_TIME = 5;
    
    private const int DEFAULT_REFRESH_MAX_TIME = 30;


    private const int DEFAULT_LOG_THRESHOLD = 10;


    /// <summary>
    /// Prefixes for per-view and per-folder keys; each is followed by the lowercased repository ID,
    /// a backslash and the view or folder ID.
    /// </summary>
    private static string VIEW_STATUS_KEY;

    private static string VIEWKEY;

    private static string FOLDERKEY;

    private static string FOLDER_VISIBLE_KEY;

    /// <summary>
    /// Prefix for the ItemID and ClassID entries written by setProcessItem and clearProcessItem.
    /// </summary>
    private static string PROCESS_ITEM_KEY;
}
