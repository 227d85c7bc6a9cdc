/*
 * Compares files by preparing two local paths and handing them to a diff viewer. diffLocalRemote
 * and diffRemote first check server revisions out to temp files, then call diffLocal. diffLocal
 * tries, in order, the internal viewer, a VisDiff.exe under STARTEAMAPP, and the external tool
 * configured in the client options, whose arguments take placeholders for the two paths and
 * titles. The deleteSource and deleteTarget flags mark which inputs are temp copies.
 */
namespace com.elrevia.starteam.gui.model.action  {
    public  class FileDiffUtils  {
        /// <summary>
        /// Returns the text from the last dot on: "a.b.txt" gives ".txt", while "README" and
        /// "name." both give "".
        /// </summary>
        private static string getExtension(string name)  {
            int idx = name.LastIndexOf('.');
            if (idx == -1 || idx == name.Length - 1)
                return "";
            return name.Substring(idx);
        }

        /// <summary>
        /// Temp files get the "star" prefix and keep the original's extension, so a checked-out
        /// report.xml lands in a temp file ending in .xml.
        /// </summary>
        private static java.io.File  createTempFileFor(string name)  {
            return new java.io.File(com.elrevia.starteam.gui.util.RuntimeEnvironment.createTempFile(FILE_PREFIX, getExtension(name)));
        }

        
        public FileDiffUtils()  {
        }

        public static void diffLocalRemote(object parent, ErrorHandler handler, java.io.File source, com.quavavio.starteam.File remote, bool convertEOL)  {
            diffLocalRemote(parent, handler, source, null, remote, null, convertEOL);
        }

        /// <summary>
        /// Checks the remote revision out to a temp file without changing locks, then diffs it as
        /// the source against the local file as the target; only the temp file is flagged for
        /// deletion. Null titles fall back to formatted names, and the remote one includes the
        /// revision's dot notation.
        /// </summary>
        public static void diffLocalRemote(object parent, ErrorHandler handler, java.io.File source, string sourceTitle, com.quavavio.starteam.File remote, string remoteTitle, bool convertEOL)  {
            java.io.File tmp = createTempFileFor(remote.getName());
            remote.checkoutTo(tmp, com.quavavio.starteam.Item.LockType.UNCHANGED, false, convertEOL, false);

            string label1 = sourceTitle;
            string label2 = remoteTitle;
            // remote file
            if (remoteTitle == null)
                label2 = Res.formatKey(ResIDs.FILE_METHOD_DIFF_REMOTE_NAME, new object[]{
                    remote.getName(),
                    remote.getDotNotation()
                });
            if (sourceTitle == null)
                label1 = Res.formatKey(ResIDs.FILE_METHOD_DIFF_LOCAL_NAME, new object[] {
                    source.getName()
                });
            diffLocal(parent, handler, tmp, label2, true, source, label1, false);
        }


        /// <summary>
        /// Both revisions go to separate temp files, both flagged for deletion, with titles showing
        /// each name and dot notation.
        /// </summary>
        public static void diffRemote(object parent, ErrorHandler handler, com.quavavio.starteam.File source, com.quavavio.starteam.File remote, bool convertEOL)  {
            java.io.File tmp1 = createTempFileFor(source.getName());
            java.io.File tmp2 = createTempFileFor(remote.getName());

            source.checkoutTo(tmp1, com.quavavio.starteam.Item.LockType.UNCHANGED, false, convertEOL, false);
            remote.checkoutTo(tmp2, com.quavavio.starteam.Item.LockType.UNCHANGED, false, convertEOL, false);

            diffLocal(parent, handler,
                    tmp1, Res.formatKey(ResIDs.FILE_METHOD_DIFF_LOCAL_FULL_NAME, new object[]{
                        source.getName(),
                        source.getDotNotation()
                    }), true,
                    tmp2, Res.formatKey(ResIDs.FILE_METHOD_DIFF_REMOTE_NAME, new object[]{
                        remote.getName(),
                        remote.getDotNotation()
                    }), true);
        }


        /// <summary>
        /// Options are reloaded first so a changed compare setting takes effect. With no alternate
        /// compare path the internal diff runs, and a true result ends the method. Otherwise a
        /// VisDiff.exe found under STARTEAMAPP is launched with the paths and titles, and the
        /// method returns whether or not it started. With no tool found at all, an error is shown.
        /// </summary>
        public static void diffLocal(object parent, ErrorHandler handler, java.io.File source, string sourceTitle, bool deleteSource, java.io.File target, string targetTitle, bool deleteTarget)  {
            com.quavavio.starteam.StarTeamClientOptions options = com.quavavio.starteam.StarTeamClientOptions.getDefault();
            options.reloadIfNeeded();

            string diffAppPath = null;
            if (options.getFileUseAlternateCompare())
                diffAppPath = options.getFileComparePath();
            // use internal
            if (diffAppPath == null)
                if (EdgeDiff.internalDiff(parent, handler, source, sourceTitle, deleteSource, target, targetTitle, deleteTarget))
                    // we succeed.
                    return;

            string[] cmds;
            if (diffAppPath == null && com.quavavio.util.OSEnvironment.isAvailable())  {
                string starteamAppPath = com.quavavio.util.OSEnvironment.getEnvironmentVariable("STARTEAMAPP");
                if (starteamAppPath != null)  {
                    java.io.File diffAppFile = new java.io.File (starteamAppPath, "VisDiff.exe");
                    if (diffAppFile.exists())  {
                        diffAppPath = diffAppFile.getAbsolutePath();
                        try  {
                            cmds = new string[]{
                                    diffAppPath,
                                    source.getCanonicalPath(),
                                    target.getCanonicalPath(),
                                    sourceTitle,
                                    targetTitle
                            };
                            com.elrevia.starteam.gui.util.RuntimeEnvironment.exec(cmds);
                        }
                        catch (java.io.IOException)  {
                            UserInput.showError(handler, Res.getString(ResIDs.CANT_EXECUTE_DIFF_ERR));
                        }
                        return;
                    }
                }
            }
            if (diffAppPath == null)  {
                UserInput.showError(handler, Res.getString(ResIDs.CANT_EXECUTE_DIFF_ERR));
                return;
            }

            // use external
            string args = options.getFileCompareOptions();
            // The configured option string is split into arguments and each placeholder is
            // replaced, ignoring case. For example, "/a $FILE1 $file2 /t $Title1" becomes "/a",
            // the source path, the target path, "/t" and the source title; unknown arguments pass
            // through unchanged.
            string[] @params = com.elrevia.starteam.gui.util.CommandLineUtils.parseCommandline(args);

            // These getCanonicalPath calls sit outside the try, so an IOException from them
            // reaches the caller rather than the error dialog.
            string sourceName = source.getCanonicalPath();
            string targetName = target.getCanonicalPath();

            for (int i = 0; i < @params.Length; i++)  {
                if (@params[i].ToLower().Equals(FILE1))
                    @params[i] = sourceName;
                else if (@params[i].ToLower().Equals(FILE2))
                    @params[i] = targetName;
                else if (@params[i].ToLower().Equals(TITLE1))
                    @params[i] = sourceTitle;
                else if (@params[i].ToLower().Equals(TITLE2))
                    @params[i] = targetTitle;
            }
            // The tool path becomes the first element of the command, followed by the substituted
            // arguments in order.
            cmds = new string[@params.Length + 1];
            cmds[0] = diffAppPath;
            for(int i = 0; i < @params.Length; i++)
                cmds[i + 1] = @params[i];

            try  {
                com.elrevia.starteam.gui.util.RuntimeEnvironment.exec(cmds);
            }
            catch (java.io.IOException)  {
                UserInput.showError(handler, Res.getString(ResIDs.CANT_EXECUTE_DIFF_ERR));
            }
        }

        private const string EMPTY_STRING = "";
        private const string FILE_PREFIX = "star";
        private const string FILE2 = "$file2";
        private const string FILE1 = "$file1";
        private const string TITLE1 = "$title1";
        private const string TITLE2 = "$title2";
    }
}
