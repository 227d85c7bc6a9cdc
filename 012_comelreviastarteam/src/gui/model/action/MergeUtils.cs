/*
 * Merges a file revision being checked out into the user's local copy. doCheckoutMerge writes the
 * merge inputs to temporary files: the base from findMergeVersion or else the last history entry,
 * the revision being checked out, and a keyword-filtered copy of the local file when the file uses
 * keywords. merge then picks binaryMerge if any input is binary, else a configured external tool
 * or vismerge.exe under STARTEAMAPP, else internalMerge. An accepted result is copied over the
 * local file before its status and lock are updated. Every temporary file goes into a cleanup list
 * that a finally block deletes.
 */
using com.elrevia.starteam.gui.util;

namespace com.elrevia.starteam.gui.model.action
{
    public partial class MergeUtils
    {
        private const string EMPTY_STRING = "";
        /// <summary>
        /// Prefix for every temporary file created below.
        /// </summary>
        private const string FILE_PREFIX = "star";
        private const string PERSONAL_OPTIONS_TRUE = "1";

        /// <summary>
        /// Placeholder tokens for a merge tool's command line. merge lowercases each argument
        /// before comparing, so "$BranchTip" also matches.
        /// </summary>
        private const string BRANCHTIP = "$branchtip";
        private const string BASEFILE = "$basefile";
        private const string USERTIP = "$usertip";
        private const string BRANCH_TITLE = "$branchtitle";
        private const string BASE_TITLE = "$basetitle";
        private const string USER_TITLE = "$usertitle";
        private const string RESULTFILE = "$resultfile";
        private const string RESULT_TITLE = "$resulttitle";

        /// <summary>
        /// Returns true when the merge result was accepted and written over the local file, and
        /// false when the merge path in use declines it. Exceptions propagate after the temporary
        /// files are deleted.
        /// </summary>
        static public bool doCheckoutMerge(CheckoutContext context,
                                             com.quavavio.starteam.File original,
                                             com.quavavio.starteam.File revisionToCheckout,
                                             ErrorHandler handler,
                                             object parent)
        {
            // Collects every temporary file so the finally block can delete them whichever path is
            // taken.
            java.util.Vector cleanUp = new java.util.Vector();
            try
            {
                com.quavavio.starteam.File mergeSource = revisionToCheckout.findMergeVersion();
                if (mergeSource == null)
                {
                    com.quavavio.starteam.Item[] history = revisionToCheckout.getHistory();                                // get the history for file about to be checkout
                    mergeSource = (com.quavavio.starteam.File)history[history.Length - 1];            // recommends merging with base since no StarTeam branch was located
                }

                java.io.File localFile = new java.io.File(original.getFullName());
                // Each temp file is created with its source name's extension as the suffix.
                java.io.File sourceTemp = createTempFileFor(mergeSource.getName());
                cleanUp.addElement(sourceTemp);
                java.io.File revisionTemp = createTempFileFor(revisionToCheckout.getName());
                cleanUp.addElement(revisionTemp);
                java.io.File localTemp = createTempFileFor(localFile.getName());
                cleanUp.addElement(localTemp);
                java.io.File resultTemp = createTempFileFor(original.getName());
                cleanUp.addElement(resultTemp);

                bool usesKeywords = original.usesKeywords();
                bool hasEol = (context.getEOL() != null);
                // The context's EOL overrides the platform EOL, and hasEol is also passed to both
                // checkouts.
                string eol = hasEol ? context.getEOL() : com.quavavio.util.Platform.getEOL();

                // Both revisions are written to their temp files with the lock left unchanged.
                mergeSource.checkoutTo(sourceTemp, com.quavavio.starteam.Item.LockType.UNCHANGED, true, hasEol, false);
                revisionToCheckout.checkoutTo(revisionTemp, com.quavavio.starteam.Item.LockType.UNCHANGED, true, hasEol, false);

                // With keywords, all three inputs go through expandKeywords with the original's
                // blank keywords and expand set to false, so the local, base and branch text are
                // compared in the same keyword form.
                if (usesKeywords)
                {
                    com.quavavio.starteam.Keyword[] keywords = original.getBlankKeywords();
                    expandKeywords(localFile, localTemp, keywords, false);
                    java.io.File expandedTemp = createTempFileFor(sourceTemp.getName());
                    cleanUp.addElement(expandedTemp);
                    expandKeywords(sourceTemp, expandedTemp, keywords, false);
                    // sourceTemp now points at the filtered copy; the unfiltered one stays in
                    // cleanUp and is deleted too.
                    sourceTemp = expandedTemp;
                    expandedTemp = createTempFileFor(revisionTemp.getName());
                    cleanUp.addElement(expandedTemp);
                    expandKeywords(revisionTemp, expandedTemp, keywords, false);
                    revisionTemp = expandedTemp;
                }
                else
                {
                    // The temp created for the local file goes unused here but is still deleted at
                    // the end.
                    localTemp = localFile; // for unexpanded keywords, just use current revision as target
                }

                string fileName = original.getFullName();
                string localTitleFormat = "{0} (local)";
                string branchTitleFormat = "{0}, Branch Revision: {1}";
                string resultTitleFormat = "Merged results (derived from {0}, Branch Revision: {1})";

                // The inputs map as user tip = local copy, branch tip = revision being checked
                // out, base = merge source. branchTitleFormat also titles the base; for example,
                // file "a.txt" with base revision "1.2" gives "a.txt, Branch Revision: 1.2".
                bool action = merge(original.getName(), localTemp, java.text.MessageFormat.format(localTitleFormat, new object[] {fileName}), revisionTemp, 
                    java.text.MessageFormat.format(branchTitleFormat, new object[]{fileName, revisionToCheckout.getDotNotation()}), revisionToCheckout.getDotNotation(), sourceTemp, 
                        java.text.MessageFormat.format(branchTitleFormat, new object[]{fileName, mergeSource.getDotNotation()}), mergeSource.getDotNotation(), resultTemp, 
                        java.text.MessageFormat.format(resultTitleFormat, new object[]{fileName, mergeSource.getDotNotation()}), eol,
                        context.getDefaultMergeEncoding(), context.getPromptForMergeEncoding(), handler, parent);

                if (action)
                {
                    // Both branches copy the merged result over the local file.
                    if (usesKeywords)
                        copy(resultTemp, localFile);
                    else
                        copy(resultTemp, localFile);

                    //  now update the properties following the checkout so the parent of the file is the revision that we just
                    //  merged with.

                    original.updateStatusAfterMerge();
                    // When the context's lock status is 3, the lock and the read-only attribute
                    // are left as they are; any other value is applied as the new lock.
                    if (context.getLockStatus() != 3)
                    {
                        original.putLock(context.getLockStatus(), false);

                        if( context.getMarkUnlockedFilesReadOnly() )
                            FileUtils.fixReadOnly(original, context.getLockStatus());
                    }
                }
                return action;
            }
            finally
            {
                // Runs after success, decline and exception alike.
                deleteTempFiles(cleanUp);
            }
        }

        /// <summary>
        /// Runs the built-in three-way merge into resultFile and returns whether to keep the
        /// result. With no conflicts and the always-show option off, it returns true at once.
        /// Otherwise it reports the outcome, shows the result in a viewer and asks the user yes/no.
        /// A DiffException is shown to the user and returns false.
        /// </summary>
        static private bool internalMerge(java.io.File userTip, string userTipTitle, string localEncoding,
                java.io.File branchTip, string branchTipTitle, string tipEncoding,
                java.io.File baseFile, string baseFileTitle, string baseEncoding,
                java.io.File resultFile, string outputEncoding,
                string eol,
                ErrorHandler handler, 
                object parent)
        {
            try
            {
                // mergeToFile takes user, base and branch in that order, unlike this method's
                // parameter order. Its result is true when conflicts remain.
                bool contains_conflict = com.quavavio.diff.StarTeamMerge.mergeToFile(
                        userTip, localEncoding,
                        baseFile, baseEncoding,
                        branchTip, tipEncoding,
                        new com.quavavio.diff.BasicCompare(),
                        resultFile, outputEncoding,
                        userTipTitle, baseFileTitle, branchTipTitle, false, false, eol);

                // The client options are reloaded after the merge so the always-show setting can
                // be read.
                com.quavavio.starteam.StarTeamClientOptions opts = com.quavavio.starteam.StarTeamClientOptions.getDefault();
                opts.reloadIfNeeded();
                bool showAlways = opts.getFilePopupVisMergeAlways();
                if(showAlways || contains_conflict)
                {
                    string mergeResult = contains_conflict ? Res.getString(ResIDs.FILE_METHOD_MERGE_CONFLICTS_FOUND_WARNING_MSG) : Res.getString(ResIDs.FILE_METHOD_MERGE_NO_CONFLICTS_FOUND_WARNING_MSG);

                    if(contains_conflict)
                    {
                        UserInput.showInformation(handler, mergeResult);
                    }
                    else
                    {
                        UserInput.showWarning(handler, mergeResult);
                    }

                    FileViewerComponent fvc = new FileViewerComponent();
                    fvc.setFile(resultFile, EncodingSupport.getLocalEncoding());
                    DialogUtils.showOKCancel(fvc, parent, Res.getString(ResIDs.VISUAL_MERGE_TITLE));

                    // A missing or empty result file returns false without asking.
                    if ( resultFile.exists() && resultFile.length() > 0)
                    {
                        return UserInput.yesNoWarn(handler, Res.getString(ResIDs.FILE_METHOD_SAVE_MERGED_FILE_CONFIRM_MSG), Res.getString(ResIDs.VISUAL_MERGE_TITLE) );
                    }
                    else
                        return false;
                }
                return true;
            }
            catch(com.quavavio.diff.DiffException de)
            {
                UserInput.showError(handler, de);
                return false;
            }
        }

        /// <summary>
        /// Picks the merge path and returns whether the result in resultFile should be used. One
        /// encoding serves all inputs and the output: defaultMergeEncoding, or the local encoding
        /// when that is null.
        /// </summary>
        static private bool merge(string fileName,
            java.io.File userTip, string userTipTitle,
            java.io.File branchTip, string branchTipTitle, string branchTipRevision,
            java.io.File baseFile, string baseFileTitle, string baseFileRevision,
            java.io.File resultFile, string resultTitle,
            string eol,
            string defaultMergeEncoding,
            bool promptForMergeEncoding,
            ErrorHandler handler,
            object parent)
        {
            // Any binary input is routed to binaryMerge, bypassing both external tools and the
            // text merge.
            if( com.quavavio.util.FileUtils.isBinary(userTip) || com.quavavio.util.FileUtils.isBinary(branchTip) || com.quavavio.util.FileUtils.isBinary(baseFile) )
                return binaryMerge(userTip, userTipTitle, branchTip, branchTipTitle, baseFile, baseFileTitle, resultFile, handler, parent);

            com.quavavio.starteam.StarTeamClientOptions opts = com.quavavio.starteam.StarTeamClientOptions.getDefault();
            opts.reloadIfNeeded();

            // An alternate merge path is used only when the use-alternate-merge option is on.
            string mergeExePath = null;
            if(opts.getFileUseAlternateMerge())
                mergeExePath = opts.getFileMergePath();

            string localEncoding = defaultMergeEncoding != null ? defaultMergeEncoding : EncodingSupport.getLocalEncoding();
            string outputEncoding = localEncoding;
            string userTipEncoding = localEncoding;
            string branchTipEncoding = localEncoding;
            string baseFileEncoding = localEncoding;

            string commandLineOptions = opts.getFileMergeOptions();
            bool isVisMerge = false;
            string starteamEnv;
            java.io.File exeLocation;

            // Without a configured tool, vismerge.exe in the STARTEAMAPP directory is used if it
            // exists, and its fixed command line replaces the configured options.
            if(mergeExePath == null && com.quavavio.util.OSEnvironment.isAvailable() && (starteamEnv = com.quavavio.util.OSEnvironment.getEnvironmentVariable("STARTEAMAPP")) != null) {
                    exeLocation = new java.io.File(starteamEnv, "vismerge.exe");
                    if ( exeLocation.exists() ) {
                        isVisMerge = true;

                        mergeExePath = exeLocation.getAbsolutePath();
                        commandLineOptions = "/AM " + BASEFILE + " " + BRANCHTIP + " " + USERTIP + " " + RESULTFILE + " " + RESULT_TITLE + " " + BRANCH_TITLE + " " + USER_TITLE;
                    }
            }

            // When no external tool is found, the built-in text merge is used.
            if( mergeExePath == null )
                return internalMerge(userTip, userTipTitle, userTipEncoding,
                    branchTip, branchTipTitle, branchTipEncoding,
                    baseFile, baseFileTitle, baseFileEncoding,
                    resultFile, outputEncoding, eol, handler, parent);

            // Each argument that equals a placeholder after lowercasing is replaced; for example,
            // "$ResultFile" becomes the result file's canonical path. Other arguments pass through
            // unchanged.
            string[] args = CommandLineUtils.parseCommandline(commandLineOptions);
            for (int n = 0; n < args.Length; n++)
            {
                if( args[n].ToLower().Equals( BRANCHTIP ) )
                    args[n] = branchTip.getCanonicalPath();
                else if( args[n].ToLower().Equals( USERTIP ) )
                    args[n] = userTip.getCanonicalPath();
                else if( args[n].ToLower().Equals( BASEFILE ) )
                    args[n] = baseFile.getCanonicalPath();
                else if( args[n].ToLower().Equals( RESULTFILE ) )
                    args[n] = resultFile.getCanonicalPath();
                else if( args[n].ToLower().Equals(RESULT_TITLE))
                    args[n] = resultTitle;
                else if( args[n].ToLower().Equals(BASE_TITLE))
                    args[n] = baseFileTitle;
                else if( args[n].ToLower().Equals(USER_TITLE) )
                    args[n] = userTipTitle;
                else if( args[n].ToLower().Equals(BRANCH_TITLE))
                    args[n] = branchTipTitle;
            }

            // The tool path is prepended as the first element of the command.
            string[] argsToPassToProcess = new string[args.Length + 1];
            argsToPassToProcess[0] = mergeExePath;
            for(int x=0;x<args.Length;x++)
                argsToPassToProcess[x+1] = args[x];

            int returnValue = RuntimeEnvironment.syncExec(argsToPassToProcess);

            // For vismerge, a return value of 0 means accept, with no prompt.
            if( isVisMerge ) return returnValue == 0;

            // For other tools, a non-empty result file leads to a yes/no prompt that shows the
            // tool path and its return value. A missing or empty file returns false.
            if ( resultFile.exists() && resultFile.length() != 0)
            {
                return UserInput.yesNoWarn(handler, Res.formatKey(ResIDs.FILE_METHOD_MERGE_UTILITY_EXITED_WARNING_MSG, new object[]{mergeExePath, new java.lang.Integer(returnValue)}), Res.formatKey(ResIDs.FILE_METHOD_MERGE_FROM_TITLE, new object[]{mergeExePath}));
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Lets the user keep either the branch file or the user file whole, copies the choice into
        /// resultFile and returns true, or returns false on cancel. Each side counts as changed
        /// unless it has the base's length and cmp against the base returns -1.
        /// </summary>
        static private bool binaryMerge(java.io.File userTip, string userTipTitle,
                java.io.File branchTip, string branchTipTitle,
                java.io.File baseFile, string baseFileTitle,
                java.io.File resultFile,
                ErrorHandler handler,
                object parent)
        {
            bool tipChanged = true;
            bool userTipChanged = true;

            if ( userTip.length() == baseFile.length() && com.quavavio.util.FileUtils.cmp(userTip, baseFile) == -1 )
            {
                userTipChanged = false;
            }

            if ( branchTip.length() == baseFile.length() && com.quavavio.util.FileUtils.cmp(branchTip, baseFile) == -1)
            {
                tipChanged = false;
            }

            BinaryMergeComponent bmc = new BinaryMergeComponent();
            bmc.setChangedInfo(tipChanged, userTipChanged);
            bmc.setSourceFileTitle(branchTipTitle);
            bmc.setTargetFileTitle(userTipTitle);
            if( DialogUtils.showOKCancel(bmc, parent, Res.getString(ResIDs.FILE_METHOD_MERGED_RESULTS_TITLE)) )
            {
                // keepSourceFile selects the branch tip; otherwise the user's local copy is kept.
                java.io.File upload = bmc.keepSourceFile() ? branchTip : userTip;
                copy(upload, resultFile);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The temp file takes the "star" prefix and the extension of the given name.
        /// </summary>
        static private java.io.File createTempFileFor(string name)
        {
            return new java.io.File(RuntimeEnvironment.createTempFile(FILE_PREFIX, getExtension(name)));
        }

        /// <summary>
        /// Returns the suffix from the last dot: "a.b.txt" gives ".txt", and "README" and "name."
        /// give an empty string. ".profile" gives ".profile", because a dot at index 0 still
        /// counts.
        /// </summary>
        static private string getExtension(string name)
        {
            int pos = name.LastIndexOf('.');
            if (pos == -1 || pos == name.Length - 1)
            {
                return EMPTY_STRING;
            }
            else
            {
                return name.Substring(pos);
            }
        }

        static private void expandKeywords(java.io.File source, java.io.File target, com.quavavio.starteam.Keyword[] keywords, bool expand)
        {
            // Layers the source file's bytes through line reading and keyword processing, then
            // back into a byte stream for the copy.
            java.io.InputStream isLocal = new com.quavavio.util.TextInputStream(new com.quavavio.starteam.KeywordReader(new com.quavavio.util.LineReader(new IdentityReader(new java.io.FileInputStream(source))), keywords, expand));
            java.io.OutputStream osResult = null;
            try
            {
                osResult = new java.io.FileOutputStream(target);
                bufferedTransfer(isLocal, osResult, 1024);
            }
            finally
            {
                // The input is closed even if opening the target fails; the output is closed only
                // if it was opened.
                isLocal.close();
                if (osResult != null)
                    osResult.close();
            }
        }

        /// <summary>
        /// Overwrites target with source's bytes and closes both streams whether or not the copy
        /// succeeds.
        /// </summary>
        static private void copy(java.io.File source, java.io.File target)
        {
            java.io.InputStream fromStream = null;
            java.io.OutputStream toStream = null;
            try
            {
                fromStream = new java.io.FileInputStream(source);
                toStream = new java.io.FileOutputStream(target);
                bufferedTransfer(fromStream, toStream, 1024);
            }
            finally
            {
                if (fromStream != null)
                    fromStream.close();
                if (toStream != null)
                    toStream.close();
            }
        }

        /// <summary>
        /// Copies from until end of stream and returns the number of bytes read. A non-positive
        /// buffSize falls back to 2048, and a null to only counts the bytes.
        /// </summary>
        static private int bufferedTransfer(java.io.InputStream from, java.io.OutputStream to, int buffSize)
        {
            int total = 0;
            int buffer_size = buffSize > 0 ? buffSize : 2048;
            java.io.BufferedInputStream src = new java.io.BufferedInputStream(from, buffer_size);
            java.io.BufferedOutputStream dest = null;

            if (to != null)
                dest = new java.io.BufferedOutputStream(to, buffer_size);

            sbyte[] buff = new sbyte[buffer_size];
            int len = 0; //num of bytes read

            while (len != -1)
            {
                len = src.read(buff, 0, buffer_size);
                if (len != -1)
                {
                    total += len;
                    if (dest != null)
                        dest.write(buff, 0, len);
                }
            }

            // The buffered wrapper must be flushed here, because callers close only the underlying
            // stream, which would leave the last partial buffer unwritten.
            if (dest != null) dest.flush();

            return total;
        }
    }
}
