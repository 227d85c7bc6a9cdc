/*
 * Helper routines behind the file add, check-in, check-out, open and edit actions. Each operation
 * takes a context object that carries the user's choices and checks the item's status against the
 * repository. It then temporarily swaps the process-wide file-encoding property around the server
 * call (check-out also swaps the client EOL setting) and afterwards adjusts the local file's
 * read-only flag and revision labels. Default contexts come from client options, which are
 * reloaded on each query and combined with project properties. Open and edit may first check out a
 * missing or out-of-date file, firing pre- and post-checkout listener hooks, before launching a
 * viewer or an editor command built from options.
 */
using com.elrevia.starteam.gui.util;
using com.quavavio.starteam;
using com.quavavio.util;

namespace com.elrevia.starteam.gui.model.action {
    using Vector = java.util.Vector;

    public partial class FileUtils {
        /// <summary>
        /// Used as the description when createRevisionLabel has to make a new label.
        /// </summary>
        private const string EMPTY_STRING = "";
        /// <summary>
        /// Name of the system property that add, checkin and checkout set for the duration of one
        /// server call and then restore in a finally block.
        /// </summary>
        private const string SYSPROP_STARTEAM_FILE_ENCODING = "starteam.file.encoding";
        /// <summary>
        /// Tags passed as the first argument to control.warn, naming which condition stopped the
        /// operation for a given file.
        /// </summary>
        private const string CURRENT = "CURRENT";
        private const string MISSING = "MISSING";
        private const string OUT_OF_DATE = "OUT_OF_DATE";
        private const string UNKNOWN = "UNKNOWN";
        private const string MERGE = "MERGE";
        private const string NOT_LOCKED = "NOT_LOCKED";
        /// <summary>
        /// MessageFormat pattern; {0} receives the view configuration object whose type matched
        /// none of the known kinds.
        /// </summary>
        private const string UNKNOWN_VIEW_CONFIG_ERR = "Unknown view configuration type: {0}.";
        private const string VERSION_NOT_FOUND = "VERSION_NOT_FOUND";
        /// <summary>
        /// Lower-case option names that getEOLValue accepts after trimming and lower-casing its
        /// input.
        /// </summary>
        private const string CRLF_STRING = "crlf";
        private const string CR_STRING = "cr";
        private const string LF_STRING = "lf";
        /// <summary>
        /// Actual separator sequences that getEOLValue returns for the names above.
        /// </summary>
        private const string CR = "\r";
        private const string LF = "\n";
        private const string CRLF = "\r\n";
        /// <summary>
        /// Option-style names that getDefaultEOL returns, used as the fallback value of the
        /// "Default EOL" client option.
        /// </summary>
        private const string EOL_CRLF = "CRLF";
        private const string EOL_CR = "CR";
        private const string EOL_LF = "LF";
        /// <summary>
        /// The same sequences as CR, LF and CRLF, compared against Platform.getEOL() in
        /// getDefaultEOL.
        /// </summary>
        private const string NEW_LINE_R = "\r";
        private const string NEW_LINE_N = "\n";
        private const string NEW_LINE_R_N = "\r\n";
        /// <summary>
        /// Value of a personal option that means enabled; it is also the default when the option is
        /// absent.
        /// </summary>
        private const string PERSONAL_OPTIONS_TRUE = "1";
        /// <summary>
        /// Placeholder in the editor options that editLocalFile replaces with the file's canonical
        /// path.
        /// </summary>
        private const string FILE_ARG = "$file";
        /// <summary>
        /// Editor used on Windows when the client options do not name an alternate editor.
        /// </summary>
        private const string NOTEPAD_EXE = "notepad.exe";

        /// <summary>
        /// Lock codes passed to the SDK's putLock, checkin, add and checkout calls.
        /// LOCK_NONE_OVERRIDE means the existing lock and the local read-only state are left
        /// unchanged, both in fixReadOnly and in the branches of checkin and checkout.
        /// </summary>
        private const int LOCK_NOT_LOCKED = 0;
        private const int LOCK_EXCLUSIVE = 1;
        private const int LOCK_NON_EXCLUSIVE = 2;
        private const int LOCK_NONE_OVERRIDE = 3;

        /// <summary>
        /// Codes compared with File.getStatus(); checkin, checkout and handleOpenEdit branch on
        /// them, so they must match the values the SDK returns.
        /// </summary>
        private const int STATUS_CURRENT = 0;
        private const int STATUS_MERGE = 1;
        private const int STATUS_MISSING = 2;
        private const int STATUS_MODIFIED = 3;
        private const int STATUS_NEW = 4;
        private const int STATUS_OUT_OF_DATE = 5;
        private const int STATUS_UNKNOWN = 6;

        /// <summary>
        /// Passed as the default-option argument of UserInput.yesNoCancel in handleOpenEdit.
        /// </summary>
        private const int DEFAULT_OPTION_CANCEL = 3;

        /// <summary>
        /// Resolves the item's full working path through java.io.File.getCanonicalPath, which can
        /// throw an IOException. The result is the path shown in the warnings.
        /// </summary>
        public static System.String getFullPath(File file) {
            return new java.io.File(file.getFullName()).getCanonicalPath();
        }

        /// <summary>
        /// Keeps only the view's revision labels, dropping the others, and sorts them by name
        /// through LabelNameView; if the view has none, the result is an empty array.
        /// </summary>
        public static Label[] getRevisionLabels(View view) {
            Label[] labels = view.fetchAllLabels();

            // labels.Length is an upper bound on the number of matches, so the Vector never needs
            // to grow.
            var v = new Vector(labels.Length);
            for (var i = 0; i < labels.Length; i++) {
                if (labels[i].isRevisionLabel()) {
                    v.addElement(labels[i]);
                }
            }

            // copyInto needs a target at least as long as the Vector, so the array is sized from
            // v.size().
            Label[] resultant = new Label[v.size()];
            v.copyInto(resultant);
            L10N.sort(resultant, new LabelNameView());

            return resultant;
        }

        /// <summary>
        /// Looks up an existing revision label by exact, case-sensitive name and returns it, so
        /// repeated calls with the same name reuse one label. An empty name yields null instead of
        /// a nameless label, and a null name fails on the Length check.
        /// </summary>
        public static Label createRevisionLabel(System.String selectedName, View view) {
            Label[] labels = getRevisionLabels(view);
            if (selectedName.Length == 0)
                return null;

            for (int i = 0; i < labels.Length; i++) {
                if (labels[i].getName().Equals(selectedName)) {
                    return (labels[i]);
                }
            }
            // Reached only when no revision label already has this name; the new label gets an
            // empty description.
            return view.createRevisionLabel(selectedName, EMPTY_STRING, false);
        }

        /*
        *   Setting for locking files on checkin as specified by local Client preferences.
        */
        public static int getDefaultCheckinLock() {
            // Options are reloaded if needed before every read, so changes saved elsewhere are
            // picked up.
            StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();

            // When the clear-locks-on-check-in option is set, LOCK_NOT_LOCKED makes check-in
            // release the lock; otherwise LOCK_NONE_OVERRIDE keeps whatever lock the file has.
            return opts.getFileClearLocksOnCheckIn() ? LOCK_NOT_LOCKED : LOCK_NONE_OVERRIDE;
        }

        /// <summary>
        /// A project that requires locks for check-in keeps unlocked working files read-only.
        /// </summary>
        public static bool getProjectMarkUnlockedFilesReadOnly(Project project) {
            // A null project counts as not requiring read-only files.
            return project != null && project.isRequireLockForCheckin();
        }

        /// <summary>
        /// createDefaultCheckoutContext ORs this client setting with the project setting, so either
        /// one alone turns read-only marking on.
        /// </summary>
        public static bool getClientMarkUnlockedFilesReadOnly() {
            StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();
            return opts.getFileMarkUnlockedFilesReadOnly();
        }

        /// <summary>
        /// Runs three checks in order: a process item is selected, its state is valid, and linking
        /// is enabled. The first failure is shown as a warning through the handler and returns
        /// false. verifyProcessItemMessage runs the same checks and returns the text instead, so
        /// the two must stay in step.
        /// </summary>
        public static bool verifyProcessItem(Item actualProcessItem, bool linkItems, bool required, ErrorHandler handler) {

            if (actualProcessItem == null) {
                System.String suffix = Res.getString(ResIDs.FILE_METHOD_SELECT_PROCESS_ITEM_MSG);
                if (required) {
                    // When a process item is required, the select-an-item text is wrapped inside
                    // the required-by-process-settings message.
                    suffix = Res.formatKey(ResIDs.FILE_METHOD_REQUIRED_BY_PROCESS_SETTINGS_WARNING_MSG, new object[] { suffix });
                }
                UserInput.showWarning(handler, suffix);
                return false;
            }

            if (!ProcessItem.getValidProcessItemState(actualProcessItem, false)) {
                UserInput.showWarning(handler, ProcessItem.getProcessItemErrorMsg());
                return false;
            }

            if (!linkItems) {
                UserInput.showWarning(handler, Res.getString(ResIDs.FILE_METHOD_LINKING_REQUIRED_WARNING_MSG));
                return false;
            }
            return true;
        }

        /**
        * Adjusts the file's readonly attribute based upon the status returned by a checkout operation.
        * @param file The file to change
        * @param result The status result from a checkout operation.
        */
        private static void fixReadOnly(java.io.File file, CheckOutResult result, PropertyEnums pe) {
            // With no local file there is no attribute to change.
            if (!file.exists()) {
                return;
            }

            // The lock state reported by the checkout result is compared with the server's
            // PropertyEnums values, not with the local LOCK_ constants.
            int lockState = result.getMyLockState();

            // Any lock held by the current user (exclusive or non-exclusive) makes the file
            // writable; being unlocked, or any unrecognised state, makes it read-only.
            if (lockState == pe.MY_LOCK_NOT_LOCKED_BY_ME) { // not locked
                Platform.setFileWritable(file, false);
            } else if (lockState == pe.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME) { // exclusive
                Platform.setFileWritable(file, true);
            } else if (lockState == pe.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME) { // non exclusive
                Platform.setFileWritable(file, true);
            } else {
                Platform.setFileWritable(file, false);
            }

        }

        /// <summary>
        /// Overload driven by the lock type the caller asked for, using the local LOCK_ codes.
        /// Values other than the four listed leave the file untouched, as LOCK_NONE_OVERRIDE does.
        /// </summary>
        public static void fixReadOnly(File file, int lockType) {
            java.io.File fileInfo = new java.io.File( file.getFullName() );
            if (!fileInfo.exists())
                return;

            // For example, LOCK_EXCLUSIVE (1) makes the file writable and LOCK_NOT_LOCKED (0)
            // makes it read-only.
            if (lockType == LOCK_NOT_LOCKED)
                Platform.setFileWritable(fileInfo, false);
            else if (lockType == LOCK_EXCLUSIVE)
                Platform.setFileWritable(fileInfo, true);
            else if (lockType == LOCK_NON_EXCLUSIVE)
                Platform.setFileWritable(fileInfo, true);
            else if (lockType == LOCK_NONE_OVERRIDE) {
                // do not update the read-only state on the local file
            }
        }

        /**
         * Retrieve the value of the starteam.file.encoding system property.
         */
        private static System.String getFileEncodingPreference() {
            // Returns null when the property is unset. Callers keep this value and hand it back to
            // setFileEncodingPreference to restore the earlier state.
            return java.lang.System.getProperty(SYSPROP_STARTEAM_FILE_ENCODING);
        }

        /**
         * Update the starteam.file.encoding system property.
         * @param enc The new value for starteam.file.encoding. If null, then remove the property
         */
        private static void setFileEncodingPreference(System.String enc) {
            // Restoring a null previous value removes the property, so an unset property stays
            // unset; java.util.Properties, being a Hashtable, rejects null values.
            if (enc == null)
                java.lang.System.getProperties().remove(SYSPROP_STARTEAM_FILE_ENCODING);
            else
                java.lang.System.getProperties().put(SYSPROP_STARTEAM_FILE_ENCODING, enc);
        }

        /// <summary>
        /// False when the project type lacks the force-check-in-reason property; otherwise any
        /// non-zero integer value means a comment is required.
        /// </summary>
        public static bool requiresCheckinComment(Project project) {
            var name = project.getServer().getPropertyNames().PROJECT_FORCE_CHECKIN_REASON;
            return project.getType().hasPropertyForName(name) && project.getInt(name) != 0;
        }

        /// <summary>
        /// Same pattern as requiresCheckinComment, for the require-lock-for-check-in property;
        /// checkin uses it to demand that the current user holds the lock.
        /// </summary>
        public static bool checkinRequiresLock(Project project) {
            var name = project.getServer().getPropertyNames().PROJECT_REQUIRE_LOCK_FOR_CHECKIN;
            return project.getType().hasPropertyForName(name) && project.getInt(name) != 0;
        }

        /// <summary>
        /// Adds only items not yet in the repository (isNew); a null or existing item returns
        /// false. The comment comes from the context description, or else from reasonContext. A
        /// null from reasonContext means the user cancelled, so control is told and false is
        /// returned.
        /// </summary>
        public static bool add(AddFileContext context, File file, ReasonContext reasonContext, OperationControl control) {
            if (file == null) {
                return false;
            }

            if (!file.isNew()) {
                return false;
            }

            System.String comment = context.getDescription();
            if (comment == null) {
                comment = reasonContext.getReason(file, true);
                if (comment == null) {
                    control.userCancled();
                    return false;
                }
            }
            // The previous preference is saved first. A null context encoding leaves the current
            // preference in effect during the add.
            var prevEncodingPref = getFileEncodingPreference();
            System.String fenc = context.getFileEncoding();
            try {
                if (fenc != null)
                    setFileEncodingPreference(fenc);
                // The resolved comment and the context's own reason are passed as separate
                // arguments, along with the context's lock, EOL-conversion and update-status
                // choices.
                file.add(new java.io.File(file.getFullName()), file.getName(), comment, context.getReason(), context.getLockStatus(), context.getConvertEOL(), context.getUpdateStatus());
            } finally {
                // Runs even if the add throws. The property is process-wide, so a leftover value
                // would affect later operations.
                setFileEncodingPreference(prevEncodingPref);
            }
            // The label is attached only after the add returned normally, since an exception skips
            // this step.
            Label rev = context.getRevisionLabel();
            if (rev != null) {
                rev.attachToItem(file);
            }
            // Deleting the working file takes precedence; the read-only adjustment applies only
            // when the file is kept.
            if (context.getDeleteWorkingFiles()) {
                file.deleteLocalFile(new java.io.File(file.getFullName()));
            } else if (context.getMarkUnlockedFilesReadOnly()) {
                fixReadOnly(file, context.getLockStatus());
            }
            return true;
        }

        /// <summary>
        /// Refreshes the process item first, so its lock state is current. It is marked fixed only
        /// when every selected item succeeded and no other user holds its lock. Linking covers each
        /// succeeded item either way. For example, with 5 selected and 4 succeeded, it is not
        /// marked fixed, but those 4 are linked.
        /// </summary>
        public static void updateProcessItem(Item processItem, int allCount, Items succeededItems, bool markProcessItemFixed, bool linkProcessItem) {
            if (processItem != null) {
                processItem.refresh();
                if (markProcessItemFixed
                        && allCount == succeededItems.size()
                        && !ProcessItem.isLockedByAnotherUser(processItem)) {
                    ProcessItem.markProcessItemFixed(processItem);
                }

                if (linkProcessItem) {
                    for (int j = 0; j < succeededItems.size(); j++) {
                        Item item = succeededItems.getAt(j);
                        ProcessItem.linkProcessItem(item, processItem);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when every item succeeded. Each change request gets status fixed and
        /// responsibility assigned back to the user who entered it, then is updated. Property names
        /// and enums come from the first element, so all must share one server.
        /// </summary>
        public static void markCRsFixed(ChangeRequest[] crs, int allCount, Items succeededItems) {
            if (crs != null && crs.Length > 0) {
                PropertyNames pn = crs[0].getPropertyNames();
                PropertyEnums pe = crs[0].getServer().getPropertyEnums();
                if (allCount == succeededItems.size()) {
                    for (int j = 0; j < crs.Length; j++) {
                        // Read before the puts, so responsibility receives the original enterer
                        // and not a changed value.
                        int entered = crs[j].getInt(pn.CR_ENTERED_BY);
                        crs[j].put(pn.CR_STATUS, new java.lang.Integer(pe.CR_STATUS_FIXED));
                        crs[j].put(pn.CR_RESPONSIBILITY, new java.lang.Integer(entered));
                        crs[j].update();
                    }
                }
            }
        }

        /// <summary>
        /// Check-in order: reject null or new items, resolve the reason, enforce the project lock
        /// rule, reject a missing working file, then, unless forced, reject by status. After that
        /// it checks in under the temporary encoding, updates the local file and handles the
        /// revision label. Each rejection returns false; most also warn through control.
        /// </summary>
        public static bool checkin(CheckinContext context, File file, ReasonContext reasonContext, OperationControl control) {

            //make sure it is a com.quavavio.starteam.File object
            if (file == null) {
                return false;
            }

            //confirm that this file is in the starteam repository
            if (file.isNew()) {
                return false;
            }

            System.String reason = context.getReason();
            if (reason == null) {
                reason = reasonContext.getReason(file, false);
                if (reason == null) {
                    control.userCancled();
                    return false;
                }
            }

            // When the project requires a lock, the file's locker must be the session's own user
            // ID; any other locker, including none, stops the check-in.
            if (checkinRequiresLock(file.getView().getProject())
                && file.getLocker() != file.getServer().getSession().getUserID()) {
                control.warn(NOT_LOCKED, getFullPath(file), Res.getString(ResIDs.FILE_METHOD_EXCLUSIVE_LOCK_REQUIRED_WARNING_MSG));
                return false;
            }

            // Forcing skips only the status checks below; the lock rule and the missing-file check
            // still apply.
            bool force = context.getForceCheckin();
            int status = file.getStatus();

            if (status == STATUS_MISSING) {
                control.warn(MISSING, getFullPath(file), Res.getString(ResIDs.FILE_METHOD_FILE_NOT_PRESENT_WARNING_MSG));
                return false;
            }

            if (!force) {
                // A current file has nothing to check in. The requested lock is still applied, and
                // read-only fixed if asked, so the user's lock choice takes effect before the
                // CURRENT warning and the false result.
                if (status == STATUS_CURRENT) {
                    //check to see if we should lock this file
                    if (context.getLockStatus() != LOCK_NONE_OVERRIDE) {
                        file.putLock(context.getLockStatus(), false);
                        if (context.getMarkUnlockedFilesReadOnly()) {
                            fixReadOnly(file, context.getLockStatus());
                        }
                    }
                    control.warn(CURRENT, getFullPath(file), Res.getString(ResIDs.FILE_METHOD_FILE_ALREADY_CURRENT_WARNING_MSG));
                    return false;
                } else if (status == STATUS_OUT_OF_DATE) {
                    control.warn(OUT_OF_DATE, getFullPath(file), Res.getString(ResIDs.FILE_METHOD_FILE_OUT_OF_DATE_WARNING_MSG));
                    return false;
                } else if (status == STATUS_UNKNOWN) {
                    control.warn(UNKNOWN, getFullPath(file), Res.getString(ResIDs.FILE_METHOD_UNKNOWN_STATUS_WARNING_MSG));
                    return false;
                } else if (status == STATUS_MERGE) {
                    System.String suffix = Res.getString(ResIDs.FILE_METHOD_MERGE_ON_CHECKIN_WARNING_MSG);
                    control.warn(MERGE, getFullPath(file), suffix);
                    return false;
                }
            }

            // Same save, set and restore of the encoding property as in add.
            System.String prevEncodingPref = getFileEncodingPreference();
            System.String fenc = context.getFileEncoding();
            try {
                if (fenc != null)
                    setFileEncodingPreference(fenc);
                file.checkin(reason, context.getLockStatus(), context.getForceCheckin(), context.getConvertEOL(), context.getUpdateStatus());
            } finally {
                setFileEncodingPreference(prevEncodingPref);
            }

            //handle local updates
            if (context.getDeleteWorkingFiles()) {
                // Deletion wins over read-only marking, as in add; both happen before label
                // handling.
                file.deleteLocalFile(new java.io.File(file.getFullName()));
            } else if (context.getMarkUnlockedFilesReadOnly()) {
                fixReadOnly(file, context.getLockStatus());
            }

            // With move-if-assigned, the label is moved onto this revision. Otherwise it is
            // attached only when no attached label has the same ID, so an existing attachment is
            // not repeated.
            Label rev = context.getRevisionLabel();
            if (rev != null) {
                if (context.getMoveLabelIfAssigned()) {
                    rev.moveItem(file);
                } else {
                    Label[] attached = file.getAttachedLabels();
                    bool alreadyAttached = false;
                    for (int i = 0; i < attached.Length; i++) {
                        if (attached[i].getID() == rev.getID()) {
                            alreadyAttached = true;
                            break;
                        }
                    }
                    if (!alreadyAttached)
                        rev.attachToItem(file);
                }
            }
            return true;

        }

        /// <summary>
        /// Returns true when a checkout or lock was done, or nothing was needed. It returns false
        /// for new items, versions not found, a "no" answer or a cancel. Otherwise the result of a
        /// merge decides. The EOL and encoding settings changed inside the try block are always
        /// restored in finally.
        /// </summary>
        public static bool checkout(CheckoutContext context, File file, OperationControl control, ErrorHandler h) {
            //file must be non null and an actual Core.File
            if (file == null) {
                return false;
            }

            if (file.isNew()) {
                return false;
            }

            // control may be null; prompts then go to h.
            var controlHandler = control != null ? control.getErrorHandler() : null;
            var handler = controlHandler ?? h;

            java.io.File alternateLocation = null;
            // An alternate location bypasses the status checks below, since the status describes
            // the working-folder copy, not the alternate target.
            var hasAlternateLocation = context.getAlternateLocation() != null;

            if (context.getAlternateLocation() != null) {
                // Only the item's file name is reused, so the file lands directly inside the
                // alternate directory.
                alternateLocation = new java.io.File(context.getAlternateLocation(), file.getName());
            } else {
                alternateLocation = new java.io.File(file.getFullName());
            }

            var viewConfig = context.getViewConfiguration();
            var force = context.isForceCheckout();
            var lockStatus = context.getLockStatus();
            var useTimeStampNow = context.getTimeStampNow();
            // A non-null context EOL is both set on the client context for the call and passed as
            // the convert-EOL flag to checkoutToAndReturn.
            var hasCheckoutEOL = context.getEOL() != null;
            var updateStatus = context.getUpdateStatus();


            //file operations within this try-finally block may modify the eol and default encoding settings temporarily. 
            //place any desctructive/modifying code within here
            File fromHistorical = null;
            // Captured before the try, so the finally block can put back the exact earlier values.
            System.String origEOLPref = file.getServer().getClientContext().getEOL();
            System.String prevEncodingPref = getFileEncodingPreference();
            System.String fenc = context.getFileEncoding();
            try {
                if (hasCheckoutEOL) {
                    file.getServer().getClientContext().setEOL(context.getEOL());
                }

                if (fenc != null)
                    setFileEncodingPreference(fenc);

                // A null view configuration means the current item is checked out as it is.
                if (viewConfig != null) {
                    if (viewConfig.isLabelBased())
                        fromHistorical = (File) file.getFromHistoryByLabelID(viewConfig.getLabelID());
                    else if (viewConfig.isTimeBased())
                        fromHistorical = (File) file.getFromHistoryByDate(viewConfig.getTime());
                    else if (viewConfig.isTip())
                        fromHistorical = file;
                    else if (viewConfig.isPromotionStateBased()) {
                        // Linear search by promotion-state ID. A label ID of -1 uses the tip item.
                        // If no state matches, fromHistorical stays null and the VERSION_NOT_FOUND
                        // branch below is taken.
                        PromotionState[] states = file.getView().getPromotionModel().getPromotionStates();
                        for (int i = 0; i < states.Length; i++) {
                            if (states[i].getID() == viewConfig.getPromotionStateID()) {
                                if (states[i].getLabelID() == -1)
                                    fromHistorical = file;
                                else
                                    fromHistorical = (File) file.getFromHistoryByLabelID(states[i].getLabelID());
                                break;
                            }
                        }
                    } else {
                        // Thrown inside the try, so the EOL and encoding settings are still
                        // restored.
                        throw new java.lang.RuntimeException(java.text.MessageFormat.format(UNKNOWN_VIEW_CONFIG_ERR, new object[] { viewConfig }));
                    }
                    // Also reached when a label or date lookup finds no revision; the warning is
                    // issued only if control exists.
                    if (fromHistorical == null) {
                        if (control != null) control.warn(VERSION_NOT_FOUND, getFullPath(file), Res.getString(ResIDs.FILE_METHOD_FILE_VERSION_NOT_FOUND_WARNING_MSG));
                        return false;
                    }
                } else {
                    fromHistorical = file;
                }
                var result = default(CheckOutResult);
                // Without force or an alternate location, the status of the chosen revision
                // decides what happens.
                if (!force && !hasAlternateLocation) {
                    var status = fromHistorical.getStatus();
                    // if the file is missing or out of date we'll be able to get the file
                    if (status == STATUS_MISSING || status == STATUS_OUT_OF_DATE) {
                        result = fromHistorical.checkoutToAndReturn(alternateLocation, lockStatus, useTimeStampNow, hasCheckoutEOL, updateStatus);
                        if (context.getMarkUnlockedFilesReadOnly()) {
                            fixReadOnly(alternateLocation, result, fromHistorical.getServer().getPropertyEnums());
                        }
                        //now examine the other status cases
                    } else if (status == STATUS_CURRENT) {
                        //if the lock status is not none, go ahead and lock it, but leave the current working file.

                        if (lockStatus != LOCK_NONE_OVERRIDE) {
                            var nonExclusive = false;
                            fromHistorical.putLock(lockStatus, nonExclusive);

                            if (context.getMarkUnlockedFilesReadOnly()) {
                                fixReadOnly(fromHistorical, lockStatus);
                            }
                        }
                    } else if (status == STATUS_MODIFIED) {
                        // A locally modified file is overwritten only on YES. NO returns false
                        // quietly; any other answer is treated as a cancel and reported to
                        // control.
                        var msg = Res.formatKey(ResIDs.FILE_METHOD_FILE_HAS_CHANGED_WARNING_MSG, new object[] { alternateLocation.getCanonicalPath() });
                        var opt = UserInput.yesNoCancelWarn(handler, msg);
                        //check to see what the user wants
                        if (ErrorHandlerOption.YES.Equals(opt)) {
                            result = fromHistorical.checkoutToAndReturn(alternateLocation, lockStatus, useTimeStampNow, hasCheckoutEOL, updateStatus);

                            if (context.getMarkUnlockedFilesReadOnly()) {
                                fixReadOnly(alternateLocation, result, fromHistorical.getServer().getPropertyEnums());
                            }
                        } else if (ErrorHandlerOption.NO.Equals(opt)) {
                            return false; //return without throwing exception.
                        } else {
                            if (control != null) control.userCancled();
                            return false; //return without throwing exception.
                        }
                    } else if (status == STATUS_UNKNOWN || status == STATUS_MERGE) {
                        // Unknown or merge status offers a merge. YES hands both the working item
                        // and the chosen revision to MergeUtils and returns its result.
                        var msg = Res.formatKey(ResIDs.FILE_METHOD_FILE_MUST_MERGE_WARNING_MSG, new object[] { alternateLocation.getCanonicalPath() });
                        var opt = UserInput.yesNoCancelWarn(handler, msg);
                        if (ErrorHandlerOption.YES.Equals(opt)) {
                            return MergeUtils.doCheckoutMerge(context, file, fromHistorical, handler, control);
                        } else if (ErrorHandlerOption.NO.Equals(opt)) {
                            return false; //return without throwing exception.
                        } else {
                            if (control != null) control.userCancled();
                            return false; //return without throwing exception.
                        }
                    } else if (status == STATUS_NEW) {
                        return false;
                    }
                    // Also reached for current files and for status values not listed above.
                    return true;
                } else {
                    // Forced or alternate-location checkouts always fetch the file, with no
                    // prompt.
                    result = fromHistorical.checkoutToAndReturn(alternateLocation, lockStatus, useTimeStampNow, hasCheckoutEOL, updateStatus);
                    if (context.getMarkUnlockedFilesReadOnly()) {
                        fixReadOnly(alternateLocation, result, fromHistorical.getServer().getPropertyEnums());
                    }
                    return true;
                }
            } finally {
                // The client EOL is restored only when it was changed, while the encoding property
                // is always restored.
                if (hasCheckoutEOL) {
                    file.getServer().getClientContext().setEOL(origEOLPref);
                }

                setFileEncodingPreference(prevEncodingPref);
            }
        }

        /// <summary>
        /// A missing option defaults to "1", meaning true; any stored value other than exactly "1"
        /// gives false.
        /// </summary>
        public static bool getClientCheckinEOL() {
            StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();

            System.String checkin_opt = opts.getOption("File Component::Perform Check-in EOL Conversion", PERSONAL_OPTIONS_TRUE);

            return checkin_opt.Equals(PERSONAL_OPTIONS_TRUE);
        }

        /// <summary>
        /// Returns the separator characters to use, or null when EOL conversion is off; a null EOL
        /// in a checkout context means no EOL override.
        /// </summary>
        public static System.String getClientAutoEOL() {
            StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();

            if (opts.getFilePerformEOLConversion()) {
                // Example: with a platform EOL of "\r\n" and no option set, getDefaultEOL gives
                // "CRLF", and getEOLValue turns that into "\r\n".
                return getEOLValue(opts.getOption("File Component::Default EOL", getDefaultEOL()).Trim());
            } else {
                return null;
            }
        }

        /// <summary>
        /// An unrecognised platform separator falls back to CRLF.
        /// </summary>
        private static System.String getDefaultEOL() {
            System.String sep = Platform.getEOL();
            if (sep.Equals(NEW_LINE_R)) {
                return EOL_CR;
            } else if (sep.Equals(NEW_LINE_R_N)) {
                return EOL_CRLF;
            } else if (sep.Equals(NEW_LINE_N)) {
                return EOL_LF;
            }
            return EOL_CRLF;
        }

        /// <summary>
        /// Case-insensitive after trimming. For example, " Lf " becomes "lf" and returns "\n"; any
        /// unknown name returns CRLF.
        /// </summary>
        private static System.String getEOLValue(System.String name) {
            System.String selection = name.Trim().ToLower();
            if (selection.Equals(CRLF_STRING)) {
                return CRLF;
            } else if (selection.Equals(CR_STRING)) {
                return CR;
            } else if (selection.Equals(LF_STRING)) {
                return LF;
            }
            return CRLF;
        }

        /// <summary>
        /// Inverted option: using the modified timestamp means not stamping the file with the
        /// current time.
        /// </summary>
        public static bool getClientTimestampNow() {
            StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();
            return !opts.getFileUseModifiedTimeStamp();
        }

        /**
        * Seeks to return the encoding preference for files compared using com.quavavio.starteam.merge.FileComparator
        *
        */
        public static System.String getDefaultMergeEncoding() {
            return null;
        }

        /// <summary>
        /// Exclusive locking on check-out gives LOCK_EXCLUSIVE; otherwise LOCK_NONE_OVERRIDE leaves
        /// locks alone.
        /// </summary>
        public static int getDefaultCheckoutLock() {
            StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();
            return opts.getFileLockFilesExclusivelyOnCheckOut() ? LOCK_EXCLUSIVE : LOCK_NONE_OVERRIDE;
        }

        /// <summary>
        /// Same checks, in the same order, as verifyProcessItem. It returns the first failure's
        /// text, or null when all three pass.
        /// </summary>
        public static System.String verifyProcessItemMessage(Item actualProcessItem, bool linkItems, bool required) {
            if (actualProcessItem == null) {
                var suffix = Res.getString(ResIDs.FILE_METHOD_SELECT_PROCESS_ITEM_MSG);
                if (required) {
                    suffix = Res.formatKey(ResIDs.FILE_METHOD_REQUIRED_BY_PROCESS_SETTINGS_WARNING_MSG, new object[] { suffix });
                }
                return suffix;
            }

            if (!ProcessItem.getValidProcessItemState(actualProcessItem, false)) {
                return ProcessItem.getProcessItemErrorMsg();
            }

            if (!linkItems) {
                return Res.getString(ResIDs.FILE_METHOD_LINKING_REQUIRED_WARNING_MSG);
            }

            return null;
        }

        /// <summary>
        /// open launches the file through the runtime environment; editFile goes through the editor
        /// logic of editLocalFile instead.
        /// </summary>
        public static void openFile(File file, ErrorHandler handler) {
            handleOpenEdit(file, handler, true);
        }

        public static void editFile(File file, ErrorHandler handler) {
            handleOpenEdit(file, handler, false);
        }

        /// <summary>
        /// Wraps the single file in a collection. Main pre-hooks fire before sub-hooks, while
        /// firePostCheckout calls them in reverse order, so sub-hooks nest inside main hooks.
        /// </summary>
        private static void firePreCheckout(File f) {
            OperationListenerManager mgr = OperationListenerManager.getManager();
            ItemCollection oldItems = new ItemCollection();
            oldItems.add(f);
            PreItemsOpEvent oc = new PreItemsOpEvent(f, oldItems, new PreCheckoutOperation());
            mgr.preHookItems(oc);
            mgr.preSubHookItems(oc);
        }

        private static void firePostCheckout(File f) {
            OperationListenerManager mgr = OperationListenerManager.getManager();
            ItemCollection oldItems = new ItemCollection();
            ItemCollection newItems = new ItemCollection();
            oldItems.add(f);
            // The new-items collection stays empty and is passed for both new-item arguments.
            PostItemsOpEvent oc = new PostItemsOpEvent(f, oldItems, newItems, newItems, new PostCheckoutOperation());
            mgr.postSubHookItems(oc);
            mgr.postHookItems(oc);
        }

        /// <summary>
        /// A missing file must be checked out to continue: only YES proceeds, and any other answer
        /// aborts. An out-of-date file may be refreshed (YES), opened stale (NO), or the action
        /// cancelled. The checkout uses a null location, LOCK_NONE_OVERRIDE so locks stay
        /// unchanged, and the client timestamp and EOL options. Other statuses open at once.
        /// </summary>
        private static void handleOpenEdit(File file, ErrorHandler handler, bool open) {
            java.io.File localFile = new java.io.File(file.getFullName());
            // No context exists here, so the client options supply the checkout settings.
            var useTimeStampNow = getClientTimestampNow();
            var hasCheckoutEOL = getClientAutoEOL() != null;

            // If the file is not local, offer the user the chance to check it out
            if (file.getStatus() == STATUS_MISSING) {
                System.String msg = Res.formatKey(ResIDs.CHECKOUT_MISSING_FILE_QUESTION, new object[] { localFile.getCanonicalPath() });
                if (ErrorHandlerOption.YES.Equals(UserInput.yesNoCancel(handler, msg, DEFAULT_OPTION_CANCEL))) {
                    firePreCheckout(file);
                    file.checkoutTo((java.io.File) null, LOCK_NONE_OVERRIDE, useTimeStampNow, hasCheckoutEOL, true);
                    firePostCheckout(file);
                } else {
                    return;//user does not wish to check it out
                }
            } else if (file.getStatus() == STATUS_OUT_OF_DATE) {
                System.String msg = Res.formatKey(ResIDs.CHECKOUT_OUTOFDATE_FILE_QUESTION, new object[] { localFile.getCanonicalPath() });
                ErrorHandlerOption option = UserInput.yesNoCancel(handler, msg, DEFAULT_OPTION_CANCEL);
                if (ErrorHandlerOption.YES.Equals(option)) {
                    firePreCheckout(file);
                    file.checkoutTo((java.io.File) null, LOCK_NONE_OVERRIDE, useTimeStampNow, hasCheckoutEOL, true);
                    firePostCheckout(file);
                } else if (ErrorHandlerOption.NO.Equals(option)) {
                    //do nothing, proceed with file edit.
                } else {
                    return; //user wishes to cancel this edit.
                }
            }

            if (open) {
                RuntimeEnvironment.launchFile(localFile, handler);
            } else {
                // Only an IOException from launching the editor is turned into an error message;
                // other exceptions propagate.
                try {
                    editLocalFile(localFile);
                } catch (java.io.IOException) {
                    UserInput.showError(handler, Res.getString(ResIDs.OPEN_EDIT_CANNOT_EXECUTE_EDITOR_ERROR_MSG));
                }
            }
        }

        /// <summary>
        /// Builds defaults from the client options. Read-only marking is on if either the project
        /// or the client option requests it.
        /// </summary>
        public static CheckoutContext createDefaultCheckoutContext(Project project) {
            var lockType = getDefaultCheckoutLock();
            var eol = getClientAutoEOL();
            var timeStampNow = getClientTimestampNow();
            var markFilesReadOnly = getProjectMarkUnlockedFilesReadOnly(project) || getClientMarkUnlockedFilesReadOnly();

            return createDefaultCheckoutContext(lockType, timeStampNow, eol, markFilesReadOnly);
        }

        public static CheckoutContext createDefaultCheckoutContext(int defLock, bool tsn, System.String eol, bool markRO) {
            return new DefaultCheckoutContext(defLock, tsn, eol, markRO);
        }

        /**
         * If the provided items are of a tree type, move will need to be called twice
         * first needs to update the tree parent ID so that the tree items do not get into a bad state
         */
        public static void moveItem(Item item, Folder parent, bool moveLocal) {
            // A tree item is first detached from its tree parent (ID -1) and saved, so that moving
            // the members does not leave the tree in a bad state. The whole tree is then moved
            // item by item. Non-tree items move once.
            if (SDKTypeUtils.isTreeType(item.getType())) {
                ItemCollection c = new ItemCollection();
                SDKTreeItemUtils.setTreeParentID(item, -1);
                item.update();
                Items items = SDKTreeItemUtils.getWholeTree(item);
                for (int i = 0; i < items.size(); i++) {
                    Item tItem = items.getAt(i);
                    tItem.move(parent);
                }
            } else {
                item.move(parent);
            }
        }

        /**
         * Launches the system default editor for the file provided
         * @param file The file to launch in the editor
         */
        public static void editLocalFile(java.io.File file) {
            // The editor comes from the alternate-editor options if enabled, else notepad on
            // Windows; otherwise the platform's default edit action is used.
            StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();
            System.String editorCmd = null;
            System.String editorOpts = null;
            if (opts.getFileUseAlternateEditor()) {
                editorCmd = opts.getFileEditorPath();
                editorOpts = opts.getFileEditorOptions();
            } else if (Platform.isWin32()) {
                editorCmd = NOTEPAD_EXE;
            }
            if (editorCmd == null) {
                RuntimeEnvironment.defaultFileEdit(file);
            } else {
                // Builds the argument list. Each "$file" token becomes the canonical path, and the
                // placeholder inside a longer token is substituted. If no option used the file,
                // the path is appended. For example, options "-n $file" give [editor, -n, path],
                // and "-line=1" gives [editor, -line=1, path].
                var cmd = new Vector(16);
                bool fileConsumed = false;
                System.String fileArg = file.getCanonicalPath();
                cmd.addElement(editorCmd);
                if (editorOpts != null) {
                    System.String[] opt = CommandLineUtils.parseCommandline(editorOpts);
                    for (int i = 0; i < opt.Length; i++) {
                        if (opt[i].Equals(FILE_ARG)) {
                            cmd.addElement(fileArg);
                            fileConsumed = true;
                        } else if (opt[i].IndexOf(FILE_ARG, System.StringComparison.Ordinal) > 0) {
                            System.String tmp = CommandLineUtils.substitute(opt[i], FILE_ARG, fileArg);
                            fileConsumed = true;
                            cmd.addElement(tmp);
                        } else {
                            cmd.addElement(opt[i]);
                        }
                    }
                }
                if (!fileConsumed) {
                    cmd.addElement(fileArg);
                }
                // The command is passed as separate strings, one per argument, as assembled above.
                var cmdStrings = new System.String[cmd.size()];
                cmd.copyInto(cmdStrings);
                RuntimeEnvironment.exec(cmdStrings);
            }
        }

        /// <summary>
        /// Supplies label names as the sort text for getRevisionLabels; the object must be a Label,
        /// or the cast fails.
        /// </summary>
        public class LabelNameView : StringView {
            public LabelNameView() {
            }

            public virtual System.String getText(System.Object o) {
                return ((com.quavavio.starteam.Label) o).getName();
            }
        }

        /// <summary>
        /// The pre- and post-checkout operations report the same ID, so listeners can match both
        /// hooks of one checkout.
        /// </summary>
        public class PreCheckoutOperation : ItemsOperation {
            public PreCheckoutOperation() {
            }

            public virtual System.String getID() {
                return "starteam.file.checkout";
            }
        }

        public class PostCheckoutOperation : ItemsOperation {
            public PostCheckoutOperation() {
            }

            public virtual System.String getID() {
                return "starteam.file.checkout";
            }
        }

        /// <summary>
        /// Context from createDefaultCheckoutContext. Only lock, timestamp, EOL and read-only
        /// marking vary. It always checks out the tip, unforced, into the working location, with
        /// status update and no encoding override. Checkout therefore takes the status-driven
        /// branch for it.
        /// </summary>
        public class DefaultCheckoutContext : CheckoutContext {
            public readonly int lockStatus;
            public readonly System.String eol;
            public readonly bool markReadOnly;
            public readonly bool timeStampNow;

            public DefaultCheckoutContext(int defLock, bool tsn, System.String eolValue, bool markRO) {
                lockStatus = defLock;
                timeStampNow = tsn;
                eol = eolValue;
                markReadOnly = markRO;
            }

            public virtual bool isForceCheckout() {
                return false;
            }

            public virtual com.quavavio.starteam.ViewConfiguration getViewConfiguration() {
                // A fresh tip configuration, so checkout uses the file itself rather than a
                // history lookup.
                return com.quavavio.starteam.ViewConfiguration.createTip();
            }

            public virtual int getLockStatus() {
                return lockStatus;
            }

            public virtual java.io.File getAlternateLocation() {
                return null;
            }

            public virtual bool getUpdateStatus() {
                return true;
            }

            public virtual bool getTimeStampNow() {
                return timeStampNow;
            }

            public virtual System.String getEOL() {
                return eol;
            }

            public virtual bool getMarkUnlockedFilesReadOnly() {
                return markReadOnly;
            }

            public virtual System.String getDefaultMergeEncoding() {
                return FileUtils.getDefaultMergeEncoding();
            }

            public virtual bool getPromptForMergeEncoding() {
                return true;
            }

            public virtual System.String getFileEncoding() {
                // Null keeps whatever file-encoding preference is currently set during checkout.
                return null;
            }

            public virtual bool showStatistics() {
                return false;
            }
        }
    }
}
