namespace Elrevia.StarTeam {

using System;
using System.IO;

using vjslib = java.lang;

    /// <summary>
    /// The StarTeamClientOptions wraps the corresponding StarTeam SDK class.
    /// See the StarTeam SDK javadoc for more information.
    /// </summary>
    /// <seealso cref="com.quavavio.starteam.StarTeamClientOptions"/>
    public class StarTeamClientOptions : Elrevia.StarTeam.Util.JSharp.IWrapper {

        /// <summary>
        /// Runs once, before any instance is built or any static member below is read. The static
        /// option-name getters and DefaultFile touch the SDK class directly, so they also depend on
        /// this init having run first.
        /// </summary>
        static StarTeamClientOptions() {
            SDKWrapper.Init();
        }

        /// <summary>
        /// This is an explicit interface implementation, so the underlying SDK object is reachable
        /// only through IWrapper. Ordinary callers of this class never see it.
        /// </summary>
        Object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() {
            return this.m_impl;
        }

        public override String ToString()
        {
            // Text comes entirely from the SDK object. Two wrappers around the same SDK instance
            // print the same.
            return m_impl.ToString();
        }

        public override Boolean Equals(Object obj)
        {
            // Using "as" turns a null or foreign-typed argument into null, so the check below
            // returns false instead of throwing.
            StarTeamClientOptions castObject = obj as StarTeamClientOptions;

            // The cast goes through the implicit operator below, so equality is decided by the
            // wrapped SDK objects. Two distinct wrappers around one SDK instance compare equal.
            return castObject != null && m_impl.Equals((com.quavavio.starteam.StarTeamClientOptions) castObject);
        }

        public override Int32 GetHashCode()
        {
            // This must stay in step with Equals. Both defer to the wrapped object, so equal
            // wrappers always hash alike.
            return m_impl.GetHashCode();
        }

        #region "Conversion Operators"


        /// <summary>
        /// Conversion operator from the .NET wrapper type to the underlying SDK type.
        /// </summary>
        /// <remarks>
        /// Not all methods are implicitly converted. In some cases, this conversion may be required.
        /// If conversion fails, a null reference is returned.
        /// </remarks>
        public static implicit operator com.quavavio.starteam.StarTeamClientOptions(StarTeamClientOptions arg) {
            // A null wrapper converts to a null SDK reference rather than throwing. This lets
            // optional arguments pass straight through the conversion.
            if (arg != null)
            {
                // This hands out the live SDK object, not a copy. Changes made through it show up
                // in this wrapper.
                return arg.m_impl;
            }


            return null;
        }
        #endregion

        #region "Member Data"
        /// <summary>
        /// Every member dereferences this field without a check. If the constructor was given null,
        /// each call fails with a NullReferenceException before reaching the SDK's error handling.
        /// </summary>
        private com.quavavio.starteam.StarTeamClientOptions m_impl = null;
        #endregion


        #region "Constructors"
        /// <summary>
        /// No null check is made here. Use Wrap when the SDK value may be null.
        /// </summary>
        public StarTeamClientOptions(com.quavavio.starteam.StarTeamClientOptions impl) {
            m_impl = impl;
        }


        /// <summary>
        /// Null in gives null out, so a missing SDK object is never wrapped into an instance whose
        /// every call would fail.
        /// </summary>
        public static StarTeamClientOptions Wrap(com.quavavio.starteam.StarTeamClientOptions impl) {
            if (impl != null) {
                return new StarTeamClientOptions(impl);
            }

            return null;
        }
        #endregion


        #region "Constructors"
        public StarTeamClientOptions() {
            // Builds a separate SDK options object owned only by this wrapper. It is not the
            // shared one returned by Default.
            m_impl = new com.quavavio.starteam.StarTeamClientOptions();
        }
        #endregion


        #region "Methods"
        public virtual Boolean GetFolderUserVisible(Folder folder) {
            try {
                // Every method below uses the same shape: forward to the SDK, and convert any Java
                // Throwable into a .NET exception.
                return m_impl.getFolderUserVisible(folder);
            } catch (vjslib.Throwable e) {
                // Wrapper.Wrap maps the Java throwable to a .NET object. The cast requires that
                // object to derive from Exception, otherwise an InvalidCastException is thrown
                // instead. The rethrow starts a new .NET stack trace at this line.
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual Boolean GetFolderAlternatePathEnabled(Folder folder) {
            try {
                return m_impl.getFolderAlternatePathEnabled(folder);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual String GetFolderAlternatePath(Folder folder) {
            // A null from the SDK is passed back unchanged.
            try {
                return m_impl.getFolderAlternatePath(folder);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual Boolean GetViewAlternatePathEnabled(View view) {
            try {
                return m_impl.getViewAlternatePathEnabled(view);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual String GetViewAlternatePath(View view) {
            try {
                return m_impl.getViewAlternatePath(view);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void SetFolderUserVisible(Folder folder, Boolean visible) {
            try {
                // The folder-level setting lives in the SDK object. It persists only if Save or
                // SaveTo is called afterwards.
                m_impl.setFolderUserVisible(folder, visible);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void SetFolderAlternatePathEnabled(Folder folder, Boolean enabled) {
            try {
                m_impl.setFolderAlternatePathEnabled(folder, enabled);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void SetFolderAlternatePath(Folder folder, String path) {
            try {
                // The path string goes to the SDK unvalidated. Null and empty handling are decided
                // there.
                m_impl.setFolderAlternatePath(folder, path);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void SetViewAlternatePathEnabled(View view, Boolean enabled) {
            try {
                m_impl.setViewAlternatePathEnabled(view, enabled);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void SetViewAlternatePath(View view, String path) {
            try {
                m_impl.setViewAlternatePath(view, path);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Get the id of the process item attached to the view. If there is no process
        /// item attached to the view or if the process items has not been refreshed,
        /// return -1. You may need to call View.refreshProcessItemIfNeeded method first to get the
        /// correct value.
        /// <p>
        /// In general, it is possible for a view to have some property assigned using
        /// an item as a value of the property. For example, there may be a way to
        /// link a file or another view url to the view using an item. Before item is linked,
        /// it has the class Folder.ITEM_TYPE_PROCESS. At present, however, we only
        /// support assigning one such item to a view and that is the one with specific
        /// class process item id.
        /// </summary>
        public virtual Int32 GetProcessItemClassID(View view) {
            try {
                // "value" is prefixed with @ because it is a contextual keyword in C#. The prefix
                // only keeps the name readable and has no effect.
                System.Int32 @value = m_impl.getProcessItemClassID(view);

                return @value;
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Get the id of the process item attached to the view. If there is no process
        /// item attached to the view or if the process items has not been refreshed,
        /// return -1. You may need to call View.refreshProcessItemIfNeeded method first to get the
        /// correct value.
        /// </summary>
        public virtual Int32 GetProcessItemID(View view) {
            try {
                return m_impl.getProcessItemID(view);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Clear the process item value of the view to nothing.
        /// </summary>
        public virtual void ClearProcessItem(View view) {
            try {
                m_impl.clearProcessItem(view);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Set the process item value of the view to the item. Note that after this call is executed,
        /// view still need refreshProcessItem to insure to has be saved to the database.
        /// </summary>
        public virtual void SetProcessItem(Item item) {
            try {
                // Only the item is passed. The view it applies to is worked out by the SDK, not by
                // this wrapper.
                m_impl.setProcessItem(item);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <param name="view">the view to get the view-specific override from</param>
        /// <returns>an override status method for the specified view</returns>
        public virtual StatusMethod GetViewStatusMethodOverride(View view) {
            try {
            // The raw SDK status method is re-wrapped, so callers get a StatusMethod and never the
            // SDK type.
            return StatusMethod.Wrap(m_impl.getViewStatusMethodOverride(view));
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <param name="view">the view for which to override the global status method</param>
        /// <param name="method">STATUS_METHOD_SIZE, STATUS_METHOD_CRC, STATUS_METHOD_MD5, or StatusMethod.notSet</param>
        public virtual void SetViewStatusMethodOverride(View view, StatusMethod method) {
            try {
                // The StatusMethod argument is converted to the SDK type on the way in. That
                // conversion must accept whatever "not set" value the caller passes.
                m_impl.setViewStatusMethodOverride(view, method);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void SetOption(String optionName, String value) {
            try {
                // This is generic string access to any option by name. The static name properties
                // at the bottom of the class supply the names the typed properties use.
                m_impl.setOption(optionName, value);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual String GetOption(String optionName, String defaultValue) {
            try {
                // The caller's default is returned by the SDK when the option is absent. This
                // wrapper adds no fallback of its own.
                return m_impl.getOption(optionName, defaultValue);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void SetComponentOption(String componentName, String optionName, String value) {
            try {
                // Component options are keyed by both component and option name, so the same
                // option name can hold different values per component.
                m_impl.setComponentOption(componentName, optionName, value);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual String GetComponentOption(String componentName, String optionName, String defaultValue) {
            try {
                return m_impl.getComponentOption(componentName, optionName, defaultValue);
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Reload the options if neccessary.
        /// </summary>
        public virtual void ReloadIfNeeded() {
            try {
                // Whether a reload happens is decided entirely inside the SDK. This wrapper always
                // forwards the call.
                m_impl.reloadIfNeeded();
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Reloads the options from the default options file.  This method
        /// will override any settings that have be modified since object
        /// instantiation. 
        /// </summary>
        public virtual void Reload() {
            try {
                // Unsaved changes made through this object are discarded by the reload.
                m_impl.reload();
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Load the options from a specified file.
        /// </summary>
        /// <param name="file">the file to load from</param>
        public virtual void Load(System.IO.FileInfo file) {
            try {
                // A new FileAdapter is built on each call to bridge the .NET FileInfo to the SDK's
                // file type. A null FileInfo is passed into the adapter unchecked.
                m_impl.load(new Elrevia.StarTeam.Util.JSharp.FileAdapter(file));
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Save the options to a specified file.
        /// </summary>
        /// <param name="file">the file to save to</param>
        public virtual void SaveTo(System.IO.FileInfo file) {
            try {
                // Writes to the given file only. The store this object was loaded from is left
                // untouched.
                m_impl.saveTo(new Elrevia.StarTeam.Util.JSharp.FileAdapter(file));
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        /// <summary>
        /// Saves the Options to the data store specified when
        /// the Options instance was produced.
        /// 
        /// </summary>
        public virtual void Save() {
            try {
                // Writes back to the store the SDK object was created with. Use SaveTo to target a
                // different file.
                m_impl.save();
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }


        public virtual void LoadDefault() {
            try {
                // Replaces the current values by way of the SDK's default loading. Save afterwards
                // if the result should persist.
                m_impl.loadDefault();
            } catch (vjslib.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        #endregion


        #region "Properties"

        /// <summary>
        /// Gets and sets the default end-of-line string to be used
        /// when performing EOL conversions on text files.  This string
        /// is persisted. 
        /// 
        /// <!-- Default: Operating-System specific -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_DEFAULT_EOL_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_DEFAULT_EOL_DEFAULT"/>
        public System.String FileDefaultEOL {
            // Each typed property below reads or writes one option on the SDK object. Setters pass
            // values through unchecked, so ranges listed in the summaries are enforced, if at all,
            // by the SDK.
            get {
                try {
                    return m_impl.getFileDefaultEOL();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileDefaultEOL(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        public static System.IO.FileInfo DefaultFile {
            get {
                try {
                    // Each read builds a new FileAdapter around the SDK's default file. Repeated
                    // reads return distinct FileInfo objects for the same path.
                    return new Elrevia.StarTeam.Util.JSharp.FileAdapter(com.quavavio.starteam.StarTeamClientOptions.getDefaultFile());
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }

        }


        /// <summary>
        /// Gets and sets a string indicating the location of the file editor.
        /// External editors are launched when the user clicks on
        /// one of those icons in a 'File View'. This method returns <code>StarTeamClientOptions.FILE_EDITOR_PATH_DEFAULT</code> if there is no such value.
        /// The return value will never be null. This method gets the persisted value for this option.
        /// 
        /// <!-- No defaults -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_EDITOR_PATH_DEFAULT</code>
        /// </summary>
        /// <seealso cref="FILE_EDITOR_PATH_DEFAULT"/>
        public System.String FileEditorPath {
            get {
                try {
                    return m_impl.getFileEditorPath();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileEditorPath(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a specific compare tool.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_USE_ALTERNATE_COMPARE_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_USE_ALTERNATE_COMPARE_DEFAULT"/>
        public System.Boolean FileUseAlternateCompare {
            get {
                try {
                    return m_impl.getFileUseAlternateCompare();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileUseAlternateCompare(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the number of seconds to wait between refresh of selected item
        /// in a change view. This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 1-9999 --> 
        /// <!-- Default: 5 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.CHANGE_SELECTED_ITEM_TIMER_INTERVAL_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="CHANGE_SELECTED_ITEM_TIMER_INTERVAL_DEFAULT"/>
        public System.Int32 ChangeSelectedItemTimerInterval {
            get {
                try {
                    // Measured in seconds. The summary's range of 1 to 9999 is not checked here.
                    return m_impl.getChangeSelectedItemTimerInterval();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setChangeSelectedItemTimerInterval(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to mark unlocked files as readonly.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_MARK_UNLOCKED_FILES_READ_ONLY_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_MARK_UNLOCKED_FILES_READ_ONLY_DEFAULT"/>
        public System.Boolean FileMarkUnlockedFilesReadOnly {
            get {
                try {
                    return m_impl.getFileMarkUnlockedFilesReadOnly();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileMarkUnlockedFilesReadOnly(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to show the status bar.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_SHOW_STATUSBAR_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_SHOW_STATUSBAR_DEFAULT"/>
        public System.Boolean WorkspaceShowStatusBar {
            get {
                try {
                    return m_impl.getWorkspaceShowStatusBar();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceShowStatusBar(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the global default status method that is used to determine status
        /// of a file. Since this option is only intended to be accessed by the OLE server.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: STATUS_METHOD_SIZE -->
        /// <p> Initial value of this option is set to <code>StatusMethodConstants.STATUS_METHOD_SIZE</code>
        /// 
        /// </summary>
        /// <seealso cref="StatusMethodConstants.STATUS_METHOD_SIZE"/>
        public StatusMethod DefaultStatusMethod {
            get {
                try {
                    return StatusMethod.Wrap(m_impl.getDefaultStatusMethod());
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setDefaultStatusMethod(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the number of seconds to wait between checking tasks view for changes
        /// from other users. This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 1-9999 --> 
        /// <!-- Default: 5 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TASK_CHECK_NEW_ITEM_INTERVAL_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TASK_CHECK_NEW_ITEM_INTERVAL_DEFAULT"/>
        public System.Int32 TaskCheckNewItemInterval {
            get {
                try {
                    return m_impl.getTaskCheckNewItemInterval();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTaskCheckNewItemInterval(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to show the tool bar.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_SHOW_TOOLBARS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_SHOW_TOOLBARS_DEFAULT"/>
        public System.Boolean WorkspaceShowToolbars {
            get {
                try {
                    return m_impl.getWorkspaceShowToolbars();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceShowToolbars(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the location of the file merge tool.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- No Default -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_MERGE_PATH_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_MERGE_PATH_DEFAULT"/>
        public System.String FileMergePath {
            get {
                try {
                    return m_impl.getFileMergePath();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileMergePath(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value to watch for changes in the local directory of file views.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_LOCALDIRECTORYWATCH_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_LOCALDIRECTORYWATCH_DEFAULT"/>
        public System.Boolean FileLocalDirectoryWatch {
            get {
                try {
                    return m_impl.getFileLocalDirectoryWatch();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileLocalDirectoryWatch(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to check for changes
        /// made by other users in file views.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_HISTORY_UTC_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_HISTORY_UTC_DEFAULT"/>
        public System.Boolean WorkspaceHistoryUTC {
            get {
                try {
                    return m_impl.getWorkspaceHistoryUTC();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceHistoryUTC(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the output path for reports in file views.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- No defaults -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_REPORT_OUTPUT_PATH_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_REPORT_OUTPUT_PATH_DEFAULT"/>
        public System.String WorkspaceReportOutputPath {
            get {
                try {
                    return m_impl.getWorkspaceReportOutputPath();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceReportOutputPath(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating wether or not to use an MD5 sum to validate 
        /// the status of files in the workspace.  This value is does not apply when the 
        /// OptionConstants.Z_USE_MODIFIED_TIME_STAMP_TO_CALCULATE_STATUS option is TRUE.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_USE_MD5_TO_CALCULATE_STATUS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_USE_MD5_TO_CALCULATE_STATUS_DEFAULT"/>
        public System.Boolean FileUseMD5ToCalculateStatus {
            get {
                try {
                    return m_impl.getFileUseMD5ToCalculateStatus();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileUseMD5ToCalculateStatus(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a timer to
        /// automatically refresh the currently selected item in a change view.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TASK_SELECTED_ITEM_TIMER_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TASK_SELECTED_ITEM_TIMER_ACTIVATED_DEFAULT"/>
        public System.Boolean TaskSelectedItemTimerActivated {
            get {
                try {
                    return m_impl.getTaskSelectedItemTimerActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTaskSelectedItemTimerActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the options to use for the file merge tool.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- No Default -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_MERGE_OPTIONS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_MERGE_OPTIONS_DEFAULT"/>
        public System.String FileMergeOptions {
            get {
                try {
                    return m_impl.getFileMergeOptions();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileMergeOptions(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        public System.Boolean WorkspaceAutoRefresh {
            get {
                try {
                    return m_impl.getWorkspaceAutoRefresh();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceAutoRefresh(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to cause the change view to refresh
        /// when a new item is selected. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED_DEFAULT"/>
        public System.Boolean ChangeReadOnSelectChangeActivated {
            get {
                try {
                    return m_impl.getChangeReadOnSelectChangeActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setChangeReadOnSelectChangeActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a integer value indicating the number of milliseconds to wait
        /// before refreshing the workspace after a command is executed.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 0-9999999 -->
        /// <!-- Default: 500 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_INSTANT_REFRESH_MIN_TIME_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_INSTANT_REFRESH_MIN_TIME_DEFAULT"/>
        public System.Int32 WorkspaceInstantRefreshMinTime {
            get {
                try {
                    // Measured in milliseconds. For example, 500 means half a second before a
                    // workspace refresh.
                    return m_impl.getWorkspaceInstantRefreshMinTime();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceInstantRefreshMinTime(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the number of seconds to wait between refresh of selected item
        /// in a topic view. This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 1-9999 --> 
        /// <!-- Default: 5 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TOPIC_SELECTED_ITEM_TIMER_INTERVAL_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TOPIC_SELECTED_ITEM_TIMER_INTERVAL_DEFAULT"/>
        public System.Int32 TopicSelectedItemTimerInterval {
            get {
                try {
                    return m_impl.getTopicSelectedItemTimerInterval();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTopicSelectedItemTimerInterval(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Display progress dialogs and informational messages, but no warnings.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_WARNINGS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_WARNINGS_DEFAULT"/>
        public System.Boolean WorkspaceWarnings {
            get {
                try {
                    return m_impl.getWorkspaceWarnings();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceWarnings(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to refresh the status
        /// of all items in an entire view or the simply those in a user scope. If 'true'
        /// the status of all items in the view is refreshed.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_REFRESH_TIME_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_REFRESH_TIME_DEFAULT"/>
        public System.Boolean WorkspaceRefreshTime {
            get {
                try {
                    return m_impl.getWorkspaceRefreshTime();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceRefreshTime(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to log command execution 
        /// to the log stream.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_LOG_COMMANDS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_LOG_COMMANDS_DEFAULT"/>
        public System.Boolean WorkspaceLogCommands {
            get {
                try {
                    return m_impl.getWorkspaceLogCommands();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceLogCommands(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to cause the tasks view to refresh
        /// when a new item is selected. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TASK_READ_ON_SELECT_CHANGE_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TASK_READ_ON_SELECT_CHANGE_ACTIVATED_DEFAULT"/>
        public System.Boolean TaskReadOnSelectChangeActivated {
            get {
                try {
                    return m_impl.getTaskReadOnSelectChangeActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTaskReadOnSelectChangeActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to check for changes
        /// from other users in the tasks view. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TASK_CHECK_NEW_ITEM_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TASK_CHECK_NEW_ITEM_ACTIVATED_DEFAULT"/>
        public System.Boolean TaskCheckNewItemActivated {
            get {
                try {
                    return m_impl.getTaskCheckNewItemActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTaskCheckNewItemActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <returns>default <code>StarTeamClientOptions</code> instance</returns>
        public static StarTeamClientOptions Default {
            get {
                try {
                    // Each read makes a new wrapper around the SDK default. Because Equals
                    // compares wrapped objects, two reads compare equal whenever the SDK returns
                    // the same instance. A null from the SDK yields null.
                    return StarTeamClientOptions.Wrap(com.quavavio.starteam.StarTeamClientOptions.getDefault());
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value to determine whether or not to show the virtual meeting
        /// options dialog prior to beginning a continuous commit. Virtual meeting feature has been obsolete.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS_DEFAULT"/>
        public System.Boolean WorkspaceShowVirtualMeetingOptions {
            get {
                try {
                    return m_impl.getWorkspaceShowVirtualMeetingOptions();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceShowVirtualMeetingOptions(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value to determine whether or not to use the Falcon controls.<br>
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_FALCON_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_FALCON_DEFAULT"/>
        public System.Boolean WorkspaceFalcon {
            get {
                try {
                    return m_impl.getWorkspaceFalcon();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceFalcon(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the options to use for the file editor tool. 
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: "" -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_EDITOR_OPTIONS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_EDITOR_OPTIONS_DEFAULT"/>
        public System.String FileEditorOptions {
            get {
                try {
                    return m_impl.getFileEditorOptions();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileEditorOptions(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a specific optimized for
        /// slow connections.
        /// includes: enabling lazy-decompress; disabling auto Z.ole property download;
        /// disabling auto Z.user name push; disabling MD5 checksum push.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS_DEFAULT"/>
        public System.Boolean FileOptimizeForSlowConnections {
            get {
                try {
                    return m_impl.getFileOptimizeForSlowConnections();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileOptimizeForSlowConnections(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a timer to
        /// automatically refresh the currently selected item in a topic view.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TOPIC_SELECTED_ITEM_TIMER_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TOPIC_SELECTED_ITEM_TIMER_ACTIVATED_DEFAULT"/>
        public System.Boolean TopicSelectedItemTimerActivated {
            get {
                try {
                    return m_impl.getTopicSelectedItemTimerActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTopicSelectedItemTimerActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the number of seconds to wait between checking change view for changes
        /// from other users. This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 1-9999 --> 
        /// <!-- Default: 5 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.CHANGE_CHECK_NEW_ITEM_INTERVAL_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="CHANGE_CHECK_NEW_ITEM_INTERVAL_DEFAULT"/>
        public System.Int32 ChangeCheckNewItemInterval {
            get {
                try {
                    return m_impl.getChangeCheckNewItemInterval();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setChangeCheckNewItemInterval(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a folder context menu or popup in place of
        /// the report menu for reports in file views (Folder only). This method gets the persisted value for
        /// this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_FOLDER_CONTEXT_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_FOLDER_CONTEXT_DEFAULT"/>
        public System.Boolean WorkspaceFolderContext {
            get {
                try {
                    return m_impl.getWorkspaceFolderContext();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceFolderContext(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to restore shortcuts
        /// when restoring a workspace.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_RESTORE_SHORTCUTS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_RESTORE_SHORTCUTS_DEFAULT"/>
        public System.Boolean WorkspaceRestoreShortcuts {
            get {
                try {
                    return m_impl.getWorkspaceRestoreShortcuts();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceRestoreShortcuts(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to perform
        /// end-of-line (EOL) conversions on text files in a file view.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_PERFORM_EOL_CONVERSION_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_PERFORM_EOL_CONVERSION_DEFAULT"/>
        public System.Boolean FilePerformEOLConversion {
            get {
                try {
                    return m_impl.getFilePerformEOLConversion();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFilePerformEOLConversion(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to log progress events 
        /// to the log stream.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_LOG_EVENTS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_LOG_EVENTS_DEFAULT"/>
        public System.Boolean WorkspaceLogEvents {
            get {
                try {
                    return m_impl.getWorkspaceLogEvents();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceLogEvents(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to check for changes
        /// from other users in the change view. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.CHANGE_CHECK_NEW_ITEM_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="CHANGE_CHECK_NEW_ITEM_ACTIVATED_DEFAULT"/>
        public System.Boolean ChangeCheckNewItemActivated {
            get {
                try {
                    return m_impl.getChangeCheckNewItemActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setChangeCheckNewItemActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to limit the
        /// scope of file view folders to files that are immediate children of that
        /// folder. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_CHANGE_SCOPE_FOLDER_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_CHANGE_SCOPE_FOLDER_DEFAULT"/>
        public System.Boolean WorkspaceChangeScopeFolder {
            get {
                try {
                    return m_impl.getWorkspaceChangeScopeFolder();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceChangeScopeFolder(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to present the user with
        /// a delete confirmation dialog.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_CONFIRM_DELETE_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_CONFIRM_DELETE_DEFAULT"/>
        public System.Boolean WorkspaceConfirmDelete {
            get {
                try {
                    return m_impl.getWorkspaceConfirmDelete();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceConfirmDelete(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not the merge dialog will appear every time
        /// the user attempts to change something within a merge file.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_POPUP_VISMERGE_ALWAYS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_POPUP_VISMERGE_ALWAYS_DEFAULT"/>
        public System.Boolean FilePopupVisMergeAlways {
            get {
                try {
                    return m_impl.getFilePopupVisMergeAlways();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFilePopupVisMergeAlways(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the number of seconds to wait between refresh of selected item
        /// in a task view. This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 1-9999 --> 
        /// <!-- Default: 5 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TASK_SELECTED_ITEM_TIMER_INTERVAL_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TASK_SELECTED_ITEM_TIMER_INTERVAL_DEFAULT"/>
        public System.Int32 TaskSelectedItemTimerInterval {
            get {
                try {
                    return m_impl.getTaskSelectedItemTimerInterval();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTaskSelectedItemTimerInterval(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value to determine whether to use the last modified date stamp on files to
        /// verify the status of a file. This will only be the validation method if the global default is set to SIZE.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_USE_MODIFIED_TIME_STAMP_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_USE_MODIFIED_TIME_STAMP_DEFAULT"/>
        public System.Boolean FileUseModifiedTimeStamp {
            get {
                try {
                    return m_impl.getFileUseModifiedTimeStamp();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileUseModifiedTimeStamp(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the number of seconds to wait between checking topics view for changes
        /// from other users. This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 1-9999 --> 
        /// <!-- Default: 5 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TOPIC_CHECK_NEW_ITEM_INTERVAL_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TOPIC_CHECK_NEW_ITEM_INTERVAL_DEFAULT"/>
        public System.Int32 TopicCheckNewItemInterval {
            get {
                try {
                    return m_impl.getTopicCheckNewItemInterval();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTopicCheckNewItemInterval(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to log command details 
        /// to the log stream.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_LOG_COMMAND_DETAILS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_LOG_COMMAND_DETAILS_DEFAULT"/>
        public System.Boolean WorkspaceLogCommandDetails {
            get {
                try {
                    return m_impl.getWorkspaceLogCommandDetails();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceLogCommandDetails(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a specific merge tool.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_USE_ALTERNATE_MERGE_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_USE_ALTERNATE_MERGE_DEFAULT"/>
        public System.Boolean FileUseAlternateMerge {
            get {
                try {
                    return m_impl.getFileUseAlternateMerge();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileUseAlternateMerge(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to unlock the file after it is checked in.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_CLEAR_LOCKS_ON_CHECK_IN_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_CLEAR_LOCKS_ON_CHECK_IN_DEFAULT"/>
        public System.Boolean FileClearLocksOnCheckIn {
            get {
                try {
                    return m_impl.getFileClearLocksOnCheckIn();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileClearLocksOnCheckIn(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a timer to
        /// automatically refresh the currently selected item in a change view.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.CHANGE_SELECTED_ITEM_TIMER_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="CHANGE_SELECTED_ITEM_TIMER_ACTIVATED_DEFAULT"/>
        public System.Boolean ChangeSelectedItemTimerActivated {
            get {
                try {
                    return m_impl.getChangeSelectedItemTimerActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setChangeSelectedItemTimerActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets an Integer value indicating the minimum StarTeam Log Threshold.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 0-9  --> 
        /// <!-- Default: 0 -->
        /// <p> Initial value of this option is set to <code>LogThreshold.NORMAL</code>
        /// </summary>
        /// <seealso cref="LogThreshold.NORMAL"/>
        public System.Int32 WorkspaceLogThreshold {
            get {
                try {
                    // Range checking of the threshold is left to the SDK.
                    return m_impl.getWorkspaceLogThreshold();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceLogThreshold(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to no obtain an exclusive lock
        /// when running an integration. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS_DEFAULT"/>
        public System.Boolean FileUseNonExclusiveLocksInIntegrations {
            get {
                try {
                    return m_impl.getFileUseNonExclusiveLocksInIntegrations();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileUseNonExclusiveLocksInIntegrations(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to the Workspace will maintain state or be a
        /// completely new instance of the Workspace on restore.  Due to configuration file corruption and
        /// the relationship between the config file and the specified listview this config file was most likely
        /// than containing the corrupted data.
        /// <p>
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_MAINTAIN_GROUP_STATE_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_MAINTAIN_GROUP_STATE_DEFAULT"/>
        public System.Boolean WorkspaceMaintainGroupState {
            get {
                try {
                    return m_impl.getWorkspaceMaintainGroupState();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceMaintainGroupState(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to check for changes
        /// from other users in the topics view. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TOPIC_CHECK_NEW_ITEM_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TOPIC_CHECK_NEW_ITEM_ACTIVATED_DEFAULT"/>
        public System.Boolean TopicCheckNewItemActivated {
            get {
                try {
                    return m_impl.getTopicCheckNewItemActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTopicCheckNewItemActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the output path for logging.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- No defaults -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_LOG_OUTPUT_PATH_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_LOG_OUTPUT_PATH_DEFAULT"/>
        public System.String WorkspaceLogOutputPath {
            get {
                try {
                    return m_impl.getWorkspaceLogOutputPath();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceLogOutputPath(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to log UI operations (event handlers)
        /// to the log stream.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_LOG_UI_OPERATIONS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_LOG_UI_OPERATIONS_DEFAULT"/>
        public System.Boolean WorkspaceLogUIOperations {
            get {
                try {
                    return m_impl.getWorkspaceLogUIOperations();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceLogUIOperations(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the location of the file compare tool.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- No Default -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_COMPARE_PATH_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_COMPARE_PATH_DEFAULT"/>
        public System.String FileComparePath {
            get {
                try {
                    return m_impl.getFileComparePath();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileComparePath(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to log critical errors 
        /// to the log stream.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_LOG_ERRORS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_LOG_ERRORS_DEFAULT"/>
        public System.Boolean WorkspaceLogErrors {
            get {
                try {
                    return m_impl.getWorkspaceLogErrors();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceLogErrors(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to cause the topics view to refresh
        /// when a new item is selected. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED_DEFAULT"/>
        public System.Boolean TopicReadOnSelectChangeActivated {
            get {
                try {
                    return m_impl.getTopicReadOnSelectChangeActivated();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setTopicReadOnSelectChangeActivated(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to present the user with a
        /// move confirmation dialog.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_CONFIRM_MOVE_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_CONFIRM_MOVE_DEFAULT"/>
        public System.Boolean WorkspaceConfirmMove {
            get {
                try {
                    return m_impl.getWorkspaceConfirmMove();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceConfirmMove(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the options to use for the file compare tool.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- No Default -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_COMPARE_OPTIONS_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_COMPARE_OPTIONS_DEFAULT"/>
        public System.String FileCompareOptions {
            get {
                try {
                    return m_impl.getFileCompareOptions();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileCompareOptions(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a integer value indicating the maximum number of milliseconds
        /// to wait before refreshing the workspace after a command is executed.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Accepable Values: 0-9999999 -->
        /// <!-- Default: 10000 -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_INSTANT_REFRESH_MAX_TIME_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_INSTANT_REFRESH_MAX_TIME_DEFAULT"/>
        public System.Int32 WorkspaceInstantRefreshMaxTime {
            get {
                try {
                    // Measured in milliseconds. For example, 10000 gives a ten-second upper bound
                    // for the refresh wait.
                    return m_impl.getWorkspaceInstantRefreshMaxTime();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceInstantRefreshMaxTime(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to use a specific editor.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_USE_ALTERNATE_EDITOR_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_USE_ALTERNATE_EDITOR_DEFAULT"/>
        public System.Boolean FileUseAlternateEditor {
            get {
                try {
                    return m_impl.getFileUseAlternateEditor();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileUseAlternateEditor(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value which specifies whether or not to refresh the workspace after a command
        /// executes. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: FALSE -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.WORKSPACE_INSTANT_REFRESH_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="WORKSPACE_INSTANT_REFRESH_DEFAULT"/>
        public System.Boolean WorkspaceInstantRefresh {
            get {
                try {
                    return m_impl.getWorkspaceInstantRefresh();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setWorkspaceInstantRefresh(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a boolean value indicating whether or not to exclusively lock files during a check
        /// out operation. This method gets the persisted value for this option.
        /// 
        /// <!-- Default: TRUE -->
        /// <p> Initial value of this option is set to <code>OptionConstants.OD_TRUE</code>
        /// 
        /// </summary>
        /// <seealso cref="OptionConstants.OD_TRUE"/>
        public System.Boolean FileLockFilesExclusivelyOnCheckOut {
            get {
                try {
                    return m_impl.getFileLockFilesExclusivelyOnCheckOut();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileLockFilesExclusivelyOnCheckOut(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets a string indicating the location of the status cache.
        /// This method gets the persisted value for this option.
        /// 
        /// <!-- No defaults -->
        /// <p> Initial value of this option is set to <code>StarTeamClientOptions.FILE_CENTRAL_STATUS_DIRECTORY_DEFAULT</code>
        /// 
        /// </summary>
        /// <seealso cref="FILE_CENTRAL_STATUS_DIRECTORY_DEFAULT"/>
        public System.String CentralStatusDirectory {
            get {
                try {
                    return m_impl.getCentralStatusDirectory();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setCentralStatusDirectory(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Gets and sets the default encoding type that will be used when the SDK cannot find
        /// the encoding specified in the project. This method gets the persisted 
        /// value for this option.
        /// 
        /// <!-- Default: Operating-System specific -->
        /// <p> Initial value of this option is set to <code>null</code>
        /// </summary>
        /// <seealso cref="StarTeamClientOptions.FILE_DEFAULT_ENCODING_DEFAULT"/>
        public System.String FileDefaultEncoding {
            get {
                try {
                    return m_impl.getFileDefaultEncoding();
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFileDefaultEncoding(value);
                } catch (vjslib.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        #endregion


        #region "Fields"


        /// <summary>
        /// Indicates whether to activate the timer to check for new items in change
        /// view from other users. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "CHANGE_CHECK_NEW_ITEM_ACTIVATED"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String CHANGE_CHECK_NEW_ITEM_ACTIVATED
        {
            get
            {
                try
                {
                    // The static properties from here on expose option name strings owned by the
                    // SDK class. They are read fresh on every access and are suitable as keys for
                    // GetOption and SetOption.
                    return com.quavavio.starteam.StarTeamClientOptions.CHANGE_CHECK_NEW_ITEM_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the number of seconds to wait between checking change view for
        /// changes from other users. This field is a string option with a corresponding option
        /// name used to fetch it's value:<br>
        /// OPTION_NAME = "CHANGE_CHECK_NEW_ITEM_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is 5 seconds.
        /// </summary>
        public static String CHANGE_CHECK_NEW_ITEM_INTERVAL
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.CHANGE_CHECK_NEW_ITEM_INTERVAL;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to automatically refresh the currently
        /// selected item in a change view. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.CHANGE_READ_ON_SELECT_CHANGE_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the number of seconds between refresh of the selected item in a
        /// change view. This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "CHANGE_SELECTED_ITEM_TIMER_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is 5.
        /// </summary>
        public static String CHANGE_SELECTED_ITEM_TIMER_ACTIVATED
        {
            get
            {
                try
                {
                    // The value returned is whatever the SDK field holds. The wording of the
                    // summary above does not change what is read.
                    return com.quavavio.starteam.StarTeamClientOptions.CHANGE_SELECTED_ITEM_TIMER_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to automatically the currently
        /// selected item in a change view. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "CHANGE_SELECTED_ITEM_TIMER_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String CHANGE_SELECTED_ITEM_TIMER_INTERVAL
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.CHANGE_SELECTED_ITEM_TIMER_INTERVAL;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to unlock a file after it is checked in. This field is a string option with
        /// a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_CLEAR_LOCKS_ON_CHECK_IN"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String FILE_CLEAR_LOCKS_ON_CHECK_IN
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_CLEAR_LOCKS_ON_CHECK_IN;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the options to use for the file compare tool. This field is a string option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_COMPARE_OPTIONS"<br>
        /// DEFAULT = FILE_COMPARE_OPTIONS_DEFAULT<p>
        /// 
        /// The default value is NULL.
        /// </summary>
        /// <seealso cref="FILE_COMPARE_OPTIONS_DEFAULT"/>
        public static String FILE_COMPARE_OPTIONS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_COMPARE_OPTIONS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the location of the file compare tool. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_COMPARE_PATH"<br>
        /// DEFAULT = FILE_COMPARE_PATH_DEFAULT<p>
        /// 
        /// The default value is NULL.
        /// </summary>
        /// <seealso cref="FILE_COMPARE_PATH_DEFAULT"/>
        public static String FILE_COMPARE_PATH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_COMPARE_PATH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the location of the file editor. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_EDITOR_PATH"<br>
        /// DEFAULT = FILE_EDITOR_PATH_DEFAULT<p>
        /// 
        /// The default value is NULL.
        /// </summary>
        /// <seealso cref="FILE_EDITOR_PATH_DEFAULT"/>
        public static String FILE_EDITOR_PATH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_EDITOR_PATH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the options to use for the file editor tool. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_EDITOR_OPTIONS"<br>
        /// DEFAULT = FILE_EDITOR_OPTIONS_DEFAULT<p>
        /// 
        /// The default value is NULL.
        /// </summary>
        /// <seealso cref="FILE_EDITOR_OPTIONS_DEFAULT"/>
        public static String FILE_EDITOR_OPTIONS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_EDITOR_OPTIONS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not the local directory of file views will monitor
        /// for changes on the filesystem. This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_LOCALDIRECTORYWATCH"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String FILE_LOCALDIRECTORYWATCH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_LOCALDIRECTORYWATCH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to exclusively lock files during a check out operation. This field
        /// is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_LOCK_FILES_EXCLUSIVELY_ON_CHECK_OUT;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to mark unlocked files readonly. This field is a string
        /// option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_MARK_UNLOCKED_FILES_READ_ONLY"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String FILE_MARK_UNLOCKED_FILES_READ_ONLY
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_MARK_UNLOCKED_FILES_READ_ONLY;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the options to use for the file merge tool. This field is a string option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_MERGE_OPTIONS"
        /// DEFAULT = FILE_MERGE_OPTIONS_DEFAULT
        /// <p/>
        /// 
        /// The default value is NULL.
        /// </summary>
        public static String FILE_MERGE_OPTIONS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_MERGE_OPTIONS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the location of the file merge tool. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_MERGE_PATH"
        /// DEFAULT = FILE_MERGE_PATH_DEFAULT
        /// <p/>
        /// 
        /// The default value is NULL.
        /// </summary>
        public static String FILE_MERGE_PATH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_MERGE_PATH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use a collection of lean get operations that are optimized for
        /// slow connections. This includes: enabling lazy-decompress; disabling auto Z.ole
        /// property download; disabling auto Z.user name push; disabling MD5 checksum push.
        /// 
        /// This field is a string option with a corresponding option name used to fetch it's value:
        /// <pre>
        /// OPTION_NAME = "FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS"
        /// DEFAULT = OptionConstants.Z_FALSE
        /// </pre>
        /// <p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_OPTIMIZE_FOR_SLOW_CONNECTIONS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not the merge dialog will appear every time the user changes something
        /// within a merge file. This field is a string option with a corresponding option name
        /// used to fetch it's value:</p>
        /// OPTION_NAME = "FILE_POPUP_VISMERGE_ALWAYS" <p/>
        /// DEFAULT = OptionConstants.Z_TRUE <br/>
        /// <p/>
        /// The default value is TRUE (true).
        /// </summary>
        public static String FILE_POPUP_VISMERGE_ALWAYS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_POPUP_VISMERGE_ALWAYS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use a specific compare tool. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_USE_ALTERNATE_COMPARE"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String FILE_USE_ALTERNATE_COMPARE
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_USE_ALTERNATE_COMPARE;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use a specific editor. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_USE_ALTERNATE_EDITOR"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String FILE_USE_ALTERNATE_EDITOR
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_USE_ALTERNATE_EDITOR;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use a specific merge tool. This field is a string option with a corresponding
        /// option name used to fetch it's value: <br>
        /// OPTION_NAME = "FILE_USE_ALTERNATE_MERGE"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String FILE_USE_ALTERNATE_MERGE
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_USE_ALTERNATE_MERGE;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use an MD5 sum to validate the status of files in the
        /// workspace.  This value is does not apply when the
        /// OptionConstants.Z_USE_MODIFIED_TIME_STAMP_TO_CALCULATE_STATUS option is
        /// TRUE. This field is a string option with a corresponding option name used
        /// to fetch it's value:<br>
        /// OPTION_NAME = "FILE_USE_MD5_TO_CALCULATE_STATUS"
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String FILE_USE_MD5_TO_CALCULATE_STATUS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_USE_MD5_TO_CALCULATE_STATUS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use the last modified date stamp on files to verify
        /// the status of a file.  This will only be the validation method if the
        /// global default is set to SIZE. This field is a string option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_USE_MODIFIED_TIME_STAMP"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (TRUE)
        /// </summary>
        public static String FILE_USE_MODIFIED_TIME_STAMP
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_USE_MODIFIED_TIME_STAMP;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to perform dynamic end-of-line (EOL) conversions on text files. This
        /// field is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_PERFORM_EOL_CONVERSION"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// 
        /// </summary>
        public static String FILE_PERFORM_EOL_CONVERSION
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_PERFORM_EOL_CONVERSION;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Default EOL string to be used when performing EOL conversions on text
        /// files.
        /// </summary>
        /// <seealso cref="FILE_DEFAULT_EOL_DEFAULT"/>
        public static String FILE_DEFAULT_EOL
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_DEFAULT_EOL;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Default encoding used by SDK when encoding type cannot be resolved.
        /// </summary>
        /// <seealso cref="FILE_DEFAULT_ENCODING_DEFAULT"/>
        public static String FILE_DEFAULT_ENCODING
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_DEFAULT_ENCODING;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use a non-exclusive lock on a file when running an 
        /// integration. This field is a string option with a corresponding option 
        /// name used to fetch it's value:<br>
        /// OPTION_NAME = "FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_USE_NON_EXCLUSIVE_LOCKS_IN_INTEGRATIONS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Specifies the global default status method that is used to determine status
        /// of a file. The status method can be set on a per-view basis thatoverrides this default. This is
        /// not the same as the client's 'common' status method. Since this option is only intended to be accessed
        /// by the OLE server, we also, not say that this option is as the same as the "USE_MD5_FOR_STATUS" option in the
        /// client options.
        /// <!-- Default: STATUS_METHOD_SIZE -->
        /// <p> Initial value of this option is set to <code>StatusMethodConstants.STATUS_METHOD_SIZE</code>
        /// 
        /// The default value is "STATUS_METHOD_SIZE"
        /// </summary>
        public static String FILE_DEFAULT_STATUS_METHOD
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_DEFAULT_STATUS_METHOD;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Specifies name of the folder that contains the individual status file information
        /// that resides in each file system directory. If undefined individual status files
        /// are stored in one centralized location, which was their only location in past
        /// releases of the SDK.
        /// <!-- No defaults --> 
        /// 
        /// </summary>
        public static String FILE_CENTRAL_STATUS_DIRECTORY
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.FILE_CENTRAL_STATUS_DIRECTORY;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to check for new items in task
        /// view from other users. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "TASK_CHECK_NEW_ITEM_ACTIVATED"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String TASK_CHECK_NEW_ITEM_ACTIVATED
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TASK_CHECK_NEW_ITEM_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the number of seconds to wait between checking task view for changes
        /// from other users. This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "TASK_CHECK_NEW_ITEM_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is 5 seconds.
        /// </summary>
        public static String TASK_CHECK_NEW_ITEM_INTERVAL
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TASK_CHECK_NEW_ITEM_INTERVAL;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to automatically refresh the currently
        /// selected item in a task view. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "TASK_READ_ON_SELECT_CHANGE_ACTIVATED"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String TASK_READ_ON_SELECT_CHANGE_ACTIVATED
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TASK_READ_ON_SELECT_CHANGE_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the number of seconds between refresh of the selected item in a
        /// task view. This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "TASK_SELECTED_ITEM_TIMER_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is 5.
        /// </summary>
        public static String TASK_SELECTED_ITEM_TIMER_ACTIVATED
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TASK_SELECTED_ITEM_TIMER_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to automatically the currently
        /// selected item in a task view. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "TASK_SELECTED_ITEM_TIMER_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String TASK_SELECTED_ITEM_TIMER_INTERVAL
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TASK_SELECTED_ITEM_TIMER_INTERVAL;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to check for new items in topics
        /// view from other users. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "TOPIC_CHECK_NEW_ITEM_ACTIVATED"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String TOPIC_CHECK_NEW_ITEM_ACTIVATED
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TOPIC_CHECK_NEW_ITEM_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the number of seconds to wait between checking topic view for changes
        /// from other users. This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "TOPIC_CHECK_NEW_ITEM_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is 5 seconds.
        /// </summary>
        public static String TOPIC_CHECK_NEW_ITEM_INTERVAL
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TOPIC_CHECK_NEW_ITEM_INTERVAL;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to automatically refresh the currently
        /// selected item in a topic view. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TOPIC_READ_ON_SELECT_CHANGE_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the number of seconds between refresh of the selected item in a
        /// topic view. This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "TOPIC_SELECTED_ITEM_TIMER_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is 5.
        /// </summary>
        public static String TOPIC_SELECTED_ITEM_TIMER_ACTIVATED
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TOPIC_SELECTED_ITEM_TIMER_ACTIVATED;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to activate the timer to automatically the currently
        /// selected item in a topic view. This field is a string option with a corresponding
        /// option name used to fetch it's value:<br>
        /// OPTION_NAME = "TOPIC_SELECTED_ITEM_TIMER_INTERVAL"<br>
        /// DEFAULT = "5"<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String TOPIC_SELECTED_ITEM_TIMER_INTERVAL
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.TOPIC_SELECTED_ITEM_TIMER_INTERVAL;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to refresh the workspace after a command executes. This
        /// field is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_AUTO_REFRESH"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String WORKSPACE_AUTO_REFRESH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_AUTO_REFRESH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to limit the scope of file view folders to files that are
        /// immediate children of that folder. This field is a string option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_CHANGE_SCOPE_FOLDER"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_CHANGE_SCOPE_FOLDER
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_CHANGE_SCOPE_FOLDER;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to present the user with a delete confirmation dialog. This field
        /// is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_CONFIRM_DELETE"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_CONFIRM_DELETE
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_CONFIRM_DELETE;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to present the user with a move confirmation dialog. This field
        /// is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_CONFIRM_MOVE"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_CONFIRM_MOVE
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_CONFIRM_MOVE;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use the Falcon controls. This field
        /// is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_FALCON"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_FALCON
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_FALCON;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to use a folder context menu or popup in place of the report menu
        /// for reports in file views (Folder only). This field is a string option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_FOLDER_CONTEXT"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE.
        /// </summary>
        public static String WORKSPACE_FOLDER_CONTEXT
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_FOLDER_CONTEXT;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to check for changes made by other users. This field is a
        /// string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_HISTORY_UTC"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_HISTORY_UTC
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_HISTORY_UTC;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to refresh the workspace after a command executes. This field
        /// is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_INSTANT_REFRESH"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String WORKSPACE_INSTANT_REFRESH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_INSTANT_REFRESH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the maximum number of milliseconds to wait before refreshing the 
        /// workspace after a command is executed. This field is a string option
        /// with a corresponding option name used to fetch it's value:
        /// <pre>
        /// OPTION_NAME = "WORKSPACE_INSTANT_REFRESH_MAX_TIME" <br/>
        /// DEFAULT = 10000
        /// </pre>
        /// <p/>The default value is 10000.
        /// </summary>
        public static String WORKSPACE_INSTANT_REFRESH_MAX_TIME
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_INSTANT_REFRESH_MAX_TIME;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the number of milliseconds to wait before refreshing the
        /// workspace after a command is executed. This field is a string option
        /// with a corresponding option name used to fetch it's value:
        /// <pre>
        /// OPTION_NAME = "WORKSPACE_INSTANT_REFRESH_MIN_TIME" <br/>
        /// DEFAULT = 500
        /// </pre>
        /// <p/>The default value is 500.
        /// </summary>
        public static String WORKSPACE_INSTANT_REFRESH_MIN_TIME
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_INSTANT_REFRESH_MIN_TIME;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to log command execution to the log stream.
        /// This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_LOG_COMMANDS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_LOG_COMMAND_DETAILS
        {
            get
            {
                try
                {
                    // This returns the SDK's WORKSPACE_LOG_COMMAND_DETAILS field, whatever the
                    // summary above names.
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_LOG_COMMAND_DETAILS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to log command execution to the log stream.
        /// This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_LOG_COMMANDS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_LOG_COMMANDS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_LOG_COMMANDS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to log critical errors to the log stream. This field
        /// is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_LOG_ERRORS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_LOG_ERRORS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_LOG_ERRORS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to log progress events to the log stream. This field
        /// is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_LOG_EVENTS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_LOG_EVENTS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_LOG_EVENTS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the output path for logging. This field is a long option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_LOG_OUTPUT_PATH"<p>
        /// 
        /// The default value is NULL.
        /// </summary>
        public static String WORKSPACE_LOG_OUTPUT_PATH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_LOG_OUTPUT_PATH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates an Integer value indicating the minimum StarTeam Log Threshold.
        /// This field is a string option with a corresponding option name used to fetch it's value:
        /// <br>
        /// OPTION_NAME = "WORKSPACE_LOG_THRESHOLD"<br>
        /// DEFAULT = 5
        /// 
        /// <p/>
        /// The default value is 5 (LogThreshold.NORMAL).
        /// </summary>
        public static String WORKSPACE_LOG_THRESHOLD
        {
            get
            {
                try
                {
                    // The text of the option name is returned, not the threshold number itself.
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_LOG_THRESHOLD;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to log UI operations (event handlers) to the log stream.
        /// This field is a string option with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_LOG_UI_OPERATIONS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_LOG_UI_OPERATIONS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_LOG_UI_OPERATIONS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to not the Workspace will maintain state or be a
        /// completely new instance of the Workspace on restore.  Due to configuration file
        /// corruption and the relationship between the config file and the specified
        /// listview this config file was most likely than containing the corrupted data.
        /// <p>
        /// This field is a string option with a corresponding option name
        /// used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_MAINTAIN_GROUP_STATE"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (TRUE)
        /// </summary>
        public static String WORKSPACE_MAINTAIN_GROUP_STATE
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_MAINTAIN_GROUP_STATE;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to refresh the status of all items in an entire view
        /// or the simply those in a user scope. If 'true' the status of all items in the
        /// view is refreshed. This field is a string option with a corresponding option 
        /// name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_REFRESH_TIME"<br>
        /// DEFAULT = OptionConstants.Z_FALSE<p>
        /// 
        /// The default value is FALSE (false)
        /// </summary>
        public static String WORKSPACE_REFRESH_TIME
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_REFRESH_TIME;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates the output path for reports in file views. This field is a long option
        /// with a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_REPORT_OUTPUT_PATH"<p>
        /// 
        /// The default value is SDK/temp.
        /// </summary>
        public static String WORKSPACE_REPORT_OUTPUT_PATH
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_REPORT_OUTPUT_PATH;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to restore shortcuts when restoring a workspace.
        /// This field is a string option with a corresponding option name used to fetch
        /// it's value:<br>
        /// OPTION_NAME = "WORKSPACE_RESTORE_SHORTCUTS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_RESTORE_SHORTCUTS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_RESTORE_SHORTCUTS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to show the status bar. This field is a string option with
        /// a corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_SHOW_STATUSBAR"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_SHOW_STATUSBAR
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_SHOW_STATUSBAR;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether or not to show the tool bar. This field is a string option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_SHOW_TOOLBARS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_SHOW_TOOLBARS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_SHOW_TOOLBARS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to display the virtual meeting options dialog
        /// prior to beginning a continuous commit. This field is a string option with a
        /// corresponding option name used to fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_SHOW_VIRTUAL_MEETING_OPTIONS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }


        /// <summary>
        /// Indicates whether to display progress dialogs and informational messages,
        /// but no warnings. This field is a string option with a corresponding option name used to
        /// fetch it's value:<br>
        /// OPTION_NAME = "WORKSPACE_WARNINGS"<br>
        /// DEFAULT = OptionConstants.Z_TRUE<p>
        /// 
        /// The default value is TRUE (true)
        /// </summary>
        public static String WORKSPACE_WARNINGS
        {
            get
            {
                try
                {
                    return com.quavavio.starteam.StarTeamClientOptions.WORKSPACE_WARNINGS;
                }
                catch (vjslib.Throwable e)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        #endregion
    }
}
