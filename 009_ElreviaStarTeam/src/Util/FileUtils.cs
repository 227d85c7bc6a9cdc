namespace Elrevia.StarTeam.Util {
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using com.quavavio.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// Utility methods on File objects.
    /// </summary>
    public class FileUtils: Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Runs once before first use, so the SDK is set up before any file helper runs.
        /// </summary>
        static FileUtils()
        {
            SDKWrapper.Init();
        }

        /// <summary>
        /// Returns the Java object given to the constructor.
        /// </summary>
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
        {
            return m_impl;
        }

        /// <summary>
        /// Returns a string representation of this object.
        ///
        /// </summary>
        /// <returns>
        /// String&nbsp;A string representation of this object.
        /// </returns>
        public override String ToString()
        {
            return m_impl.ToString();
        }

        /// <summary>
        /// Indicates whether the given object is equal to this one or not.
        ///
        /// Returns true if both objects are actually the same object.
        ///
        /// </summary>
        /// <returns>
        /// Boolean&nbsp;true if these two objects are equal; false otherwise.
        /// </returns>
        public override bool Equals(Object obj)
        {
            FileUtils other = obj as FileUtils;
            // Equality is decided by the wrapped Java objects.
            return other != null && m_impl.Equals((com.quavavio.util.FileUtils)other);
        }

        /// <summary>
        /// Returns a suitable hash code for this object.
        ///
        /// </summary>
        /// <returns>
        /// int&nbsp;A suitable hash code for this object.
        /// </returns>
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }

        public static implicit operator com.quavavio.util.FileUtils(FileUtils arg)
        {
            return ((arg == null) ? null : arg.m_impl);
        }

        private com.quavavio.util.FileUtils m_impl = null;

        /// <summary>
        /// Internal because callers only use the static helpers.
        /// </summary>
        internal FileUtils(com.quavavio.util.FileUtils impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Determine if the contents 2 two files are the same.
        ///
        /// <br><br>NOTE: This function will NOT work for text files that contain different
        /// types of end of line's!
        ///
        /// </summary>
        /// <returns>
        /// long &lt;  0 if the file contents are different, 0 if the
        /// contents are the same, &gt; 0 if the file contents are different.
        /// </returns>
        /// <param name="f1">
        /// File whose contents will be compared to File f2.
        /// </param>
        /// <param name="f2">
        /// File whose contents will be compared to File f1.
        /// </param>
        public static long Cmp(System.IO.FileInfo f1, System.IO.FileInfo f2)
        {
            try {
                // Both FileInfo values are adapted to Java file objects; only the sign of the
                // result carries meaning, with 0 meaning equal contents.
                return com.quavavio.util.FileUtils.cmp(new Elrevia.StarTeam.Util.JSharp.FileAdapter(f1), new Elrevia.StarTeam.Util.JSharp.FileAdapter(f2));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns true if we think the given file is binary.
        ///
        /// </summary>
        public static bool IsBinary(System.IO.FileInfo f)
        {
            try {
                // The check runs on the Java side against the file's contents, so the file must be
                // readable.
                return com.quavavio.util.FileUtils.isBinary(new Elrevia.StarTeam.Util.JSharp.FileAdapter(f));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns the length of the given file in bytes.
        ///
        /// </summary>
        /// <returns>
        /// The number of bytes in the given file, if any, or 0 if either
        /// f is null or if the file does not exist.
        /// </returns>
        public static int GetFileLength(System.IO.FileInfo f)
        {
            try {
                // The result is an int, not a long.
                return com.quavavio.util.FileUtils.getFileLength(new Elrevia.StarTeam.Util.JSharp.FileAdapter(f));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns true if the filename matches any one of a specified
        /// set of patterns.
        ///
        /// </summary>
        /// <returns>
        /// true if any of the wildcard patterns match the file name
        /// </returns>
        public static bool MatchPatternList(String filename, String patternList, bool caseSensitive)
        {
            try {
                // The single pattern string is taken apart on the Java side; ParsePatternList
                // shows how it is split.
                return com.quavavio.util.FileUtils.matchPatternList(filename, patternList, caseSensitive);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns true if the filename matches any one of an array
        /// of patterns.
        ///
        /// </summary>
        public static bool MatchesAnyPattern(String filename, String[] patterns, bool caseSensitive)
        {
            try {
                // Matching stops being useful with an empty array; with no patterns there is
                // nothing to match.
                return com.quavavio.util.FileUtils.matchesAnyPattern(filename, patterns, caseSensitive);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Return an array of string patterns that are specified
        /// by a string of wildcard patterns.
        ///
        /// </summary>
        public static String[] ParsePatternList(String patternList)
        {
            try {
                // Use this to see how a pattern string handed to MatchPatternList will be split.
                return com.quavavio.util.FileUtils.parsePatternList(patternList);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns true if the filename matches the wildcard pattern
        /// specifed in the first argument.
        ///
        /// </summary>
        public static bool Match(String pattern, String file, bool caseSensitive)
        {
            try {
                // The pattern comes first and the file name second, the reverse of
                // MatchPatternList and MatchesAnyPattern.
                return com.quavavio.util.FileUtils.match(pattern, @file, caseSensitive);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Resolve all relative path elements from a path.
        ///
        /// <p>If the source string is null, this method returns null.
        ///
        /// <p>If the path is relative, it is resolved relative to the current user
        /// directory, and is returned as an absolute path.
        ///
        /// <p>Certain special characters are resolved:
        /// <ul>
        /// <li>Tilda (~) - the user home directory.
        /// <li>Dot (.) - the current directory.
        /// <li>Dot dot (..) - the parent directory.
        /// </ul>
        ///
        /// </summary>
        /// <param name="name">
        /// String to process
        /// </param>
        /// <param name="pathDelim">
        /// String that represents the path delimiters.
        /// </param>
        public static String FullyResolvedPath(String name, String pathDelim)
        {
            try {
                // A relative name is made absolute against the current user directory, so the
                // result depends on where the process runs.
                return com.quavavio.util.FileUtils.fullyResolvedPath(name, pathDelim);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// This method returns a canonical path to a file. Calling this method
        /// resolves access to that file. The resolution resolves the true name
        /// of the file as stored on the file system. That name may differ than
        /// the name used to access the file.
        /// <p>
        /// It is possible for the canonical path to not just change the name
        /// that is passed in. It is possible for the canonical path to change
        /// the path, if a symbolic link is followed. Thus, this method may
        /// return a path to a file that is in a completely different directory.
        ///
        /// </summary>
        /// <param name="aPathName">
        /// Path to resolve access to.
        /// </param>
        /// <param name="bCaseSensitive">
        /// True if the filesystem is case sensitive; false otherwise.
        /// </param>
        public static String GetCanonicalPathName(String aPathName, bool bCaseSensitive)
        {
            try {
                // The result may point to a different directory when a symbolic link is followed,
                // so do not assume it shares a parent with aPathName.
                return com.quavavio.util.FileUtils.getCanonicalPathName(aPathName, bCaseSensitive);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Extract the higher level path elements from a string.  The forward slash is
        /// not part of the parent path.
        ///
        /// <p>Returns null if the argument is null.
        ///
        /// <p>This method will NEVER return an empty string.  If the input starts with a
        /// path delimeter, and that path delim only occurs once, it will be returned.<br>
        /// For example,  the input "/foo" will produce "/" and "/foo/bar" will produce
        /// "/foo".  To contrast, the path "foo/bar" will produce "foo".
        ///
        /// </summary>
        /// <param name="path">
        /// String to process
        /// </param>
        public static String GetParent(String path, String pathDelim)
        {
            try {
                // Never returns an empty string: "/foo" gives "/", "/foo/bar" gives "/foo",
                // "foo/bar" gives "foo".
                return com.quavavio.util.FileUtils.getParent(path, pathDelim);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns the lowest-level element in a path.  For example, "/foo/bar"
        /// will return "bar";  "/foo/bar/" will return "bar";  "/" will return "";
        /// the empty string "" will return "".
        ///
        /// </summary>
        public static String GetName(String path, String pathDelim)
        {
            try {
                // A trailing delimiter is ignored: "/foo/bar/" gives "bar", while "/" and "" both
                // give "".
                return com.quavavio.util.FileUtils.getName(path, pathDelim);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Determines if the path is completely specified.  Paths that specify the
        /// node of a hard drive will return a 'true' value.
        /// <br>
        /// Works for paths on UNIX system and Windows platforms.
        /// Windows: drive letter followed by colon and path delim.
        ///   or a double backslash or double forward slash followed by a path
        /// UNIX:    path delim at the start
        ///
        /// </summary>
        /// <param name="path">
        /// Path name, or entire file name, to test.
        /// </param>
        /// <returns>
        /// boolean&nbsp;True if the path is or file is absolute.
        /// </returns>
        public static bool IsAbsolute(String path)
        {
            try {
                // Checks both Windows forms and the Unix leading delimiter, whatever platform this
                // runs on.
                return com.quavavio.util.FileUtils.isAbsolute(path);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Convert the supplied path to an absolute path.
        ///
        /// <p>The vagaries of where COS moves you to if you don't specify
        /// an absolute path in a 'File' constructor dictate the use of this
        /// method in several places.
        ///
        /// </summary>
        /// <param name="path">
        /// path to convert
        /// </param>
        public static String GetAbsolutePath(String path)
        {
            try {
                // Turns a relative path into an absolute one so later file objects do not depend
                // on the current directory.
                return com.quavavio.util.FileUtils.getAbsolutePath(path);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Reduce a file path by only keeping the portion of the second that is a
        /// child of the first.  Compare the two file paths element by element to
        /// determine which portions are shared in common and thus redundant, and
        /// then format a new child file path that omits the redundant head elements.
        ///
        /// </summary>
        /// <param name="parentFolderPath">
        /// folder path which is the parent of childFolderPath
        /// </param>
        /// <param name="childFolderPath">
        /// folder path of a parent subfolder which contains redundant elements
        /// </param>
        /// <param name="caseSensitive">
        /// true for case sensitive evaluation of path portions
        /// </param>
        /// <param name="delimiter">
        /// the delimiter to use to seperate folder names in the returned path
        /// </param>
        /// <returns>
        /// non redundant portions of the childFolderPath header,
        /// followed by the seperator then Name(childFolder).
        /// </returns>
        public static String CondenseFilePaths(String parentFolderPath, String childFolderPath, bool caseSensitive, String delimiter)
        {
            try {
                // Elements shared by both paths at the start are dropped; the rest of the child
                // path is joined with delimiter.
                return com.quavavio.util.FileUtils.condenseFilePaths(parentFolderPath, childFolderPath, caseSensitive, delimiter);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }
    }
}
