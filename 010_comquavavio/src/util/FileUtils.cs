using System;
using com.ms.vjsharp.lang;

using com.ms.vjsharp.cor;
namespace com.quavavio.util
{
    /// <summary> FileUtils provides useful methods to deal with local files.
    /// </summary>
    public sealed class FileUtils
    {
        /// <summary>
        /// The matcher's flag bits; their values were lost and are those of BSD fnmatch.
        /// </summary>
        private static int FNM_FILE_NAME = 0x02;
        private static int FNM_NOESCAPE = 0x01;
        private static int FNM_PERIOD = 0x04;
        private static int FNM_LEADING_DIR = 0x08;
        private static int FNM_CASEFOLD = 0x10;

        // The constructor is private to prevent anyone from creating instances
        // of this class.
        private FileUtils()
        {
        }

        /// <summary> Compares the contents of two files. If the content of both
        /// files are equal, -1 is returned.
        /// Otherwise the byte position of the first difference is returned.
        /// </summary>
        /// <exception cref="java.io.IOException"> Signals that an I/O exception
        /// of some sort has occurred.
        /// </exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static long cmp(java.io.File f1, java.io.File f2)
        {
            java.io.InputStream b1 = null;
            java.io.InputStream b2 = null;

            try
            {
                b1 = new java.io.BufferedInputStream((java.io.InputStream)new java.io.FileInputStream(f1));
                b2 = new java.io.BufferedInputStream((java.io.InputStream)new java.io.FileInputStream(f2));


                // Each loop step reads one byte from both streams, so pos counts the 1-based
                // position of the pair just read; for files "abc" and "abd" the loop stops with
                // pos 3.
                int ch1 = b1.read();
                int ch2 = b2.read();
                long pos = 1L;

                while ((ch1 != -1) && (ch2 != -1) && ch1 == ch2)
                {
                    ch1 = b1.read();
                    ch2 = b2.read();
                    pos++;
                }

                // Only when both streams end together are the files equal; if one is a prefix of
                // the other, pos is one past the shorter length, e.g. "ab" against "abc" returns
                // 3.
                if (ch1 == -1 && ch2 == -1)
                {
                    return -1L;
                }
                else
                {
                    return pos;
                }
            }
            finally
            {
                // Either stream may still be null when opening the first or second file threw, so
                // each is closed only if it was created.
                if (b1 != (java.io.InputStream)null)
                {
                    b1.close();
                }
                if (b2 != (java.io.InputStream)null)
                {
                    b2.close();
                }
            }
        }

        /// <summary> Checks if the contents of a specified local file represents ASCII
        /// or binary data.
        /// </summary>
        /// <param name="f">  File Handle of the file being checked for binary contents.
        /// </param>
        /// <returns> <b>true</b> if the specified file contains binary content,
        /// <b>false</b> otherwise.
        /// </returns>
        /// <exception cref="java.io.IOException"> If an I/O error occurs.
        /// </exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static bool isBinary(java.io.File f)
        {
            return BaseFileUtils.isBinary(f);
        }

        /// <summary>
        /// Gets the size of a specified file, making sure that it is not larger
        /// than Integer.MAX_VALUE.
        /// </summary>
        /// <param name="f"> File Handle of the file to find the length.
        /// </param>
        /// <returns> the length of the file.
        /// </returns>
        /// <exception cref="java.io.IOException"> If the files length is larger than
        /// Integer.MAX_VALUE.
        /// </exception>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static int getFileLength(java.io.File f)
        {
            return FileUtils.getFileLength(f.length());
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        private static int getFileLength(long filelength)
        {
            // Lengths up to 2147483647 fit the int return; one byte more raises an IOException
            // carrying the actual length.
            long MAX_FILESIZE = 0x7fffffff; // 2147483647 = (2^31)-1 = Integer.MAX_VALUE

            if (filelength > MAX_FILESIZE)
            {
                String errmsg = ResIDs.FILE_TOO_LARGE_FMT;
                Object[] errargs = { new java.lang.Long(filelength) };
                throw new java.io.IOException(Res.formatKey(errmsg, errargs));
            }
            else
                return (int) filelength;
        }

        // searches for the next occurance of any of the characters in
        // oneOf scanning the string str starting with the given start
        // position. If no occurance of any of the tokens in oneOf in the
        // string str is found, -1 is returned, otherwise the offset is
        // returned.
        private static int nextOccurance(int pos, String str, String oneOf)
        {
            // Returns the index of the first character at or after pos that appears anywhere in
            // oneOf, or -1 when pos is already at or past the end.
            for (int len = StringImpl.length(str), i = pos; i < len; i++)
            {
                char c = StringImpl.charAt(str, i);
                if (StringImpl.indexOf(oneOf, (int) c) != -1)
                    return i;
            }
            return -1;
        }

        /// <summary> Checks to see if a file name matches any of the patterns in a list
        /// of file name wildcard matching strings.
        /// </summary>
        /// <returns> <b>true</b> if the name is a match against any
        /// one of the strings in the list, <b>false</b> otherwise.
        /// </returns>
        public static bool matchPatternList(String filename, String patternList, bool caseSensitive)
        {
            String[] patterns = FileUtils.parsePatternList(patternList);

            return matchesAnyPattern(filename, patterns, caseSensitive);
        }

        public static bool matchesAnyPattern(String filename, String[] patterns, bool caseSensitive)
        {
            for (int j = 0; j < patterns.Length; ++j)
                if (FileUtils.match(patterns[j], filename, caseSensitive)) return true;

            return false;
        }

        /// <summary>
        /// Splits on double quote, comma, semicolon and space; empty tokens from runs of delimiters
        /// are dropped, so "a, b;;c" yields "a", "b", "c".
        /// </summary>
        public static String[] parsePatternList(String patternList)
        {

            int lastPos = 0;
            char DOUBLE_QUOTE = '"';
            bool finished = false;
            java.util.Vector patterns = new java.util.Vector();
            string token = null;

            while (!finished)
            {
                // search for a standard delimiter
                int pos = FileUtils.nextOccurance(lastPos, patternList, "\",; ");

                // With no delimiter left, the trimmed rest of the string is the final token; an
                // empty remainder adds nothing.
                if (-1 == pos)
                {
                    // if we can't find any more delimiters, the last token is just the rest of the string
                    token = StringImpl.trim(StringImpl.substring(patternList, lastPos));
                    if (StringImpl.length(token) != 0) patterns.addElement(token);
                    finished = true;
                }
                else if (DOUBLE_QUOTE == StringImpl.charAt(patternList, pos))
                {
                    // if we're starting a quoted string, search for the closing quote
                    int doublePos = pos + 1, closingQuote;
                    // Text inside quotes may contain spaces, commas or semicolons, so "\"my
                    // file.txt\",x" yields "my file.txt" and "x".
                    closingQuote = StringImpl.indexOf(patternList, (int) DOUBLE_QUOTE, doublePos);
                    if (-1 != closingQuote)
                    {
                        token = StringImpl.trim(StringImpl.substring(patternList, doublePos, closingQuote));
                        // only add non-zero-length strings
                        if (StringImpl.length(token) != 0) patterns.addElement(token);
                        // lastPos = one past the closing quote
                        lastPos = closingQuote + 1;
                    }
                    else
                    {
                        // no closing quote: the rest of the string is ignored
                        finished = true;
                    }
                }
                else
                {
                    // and we got here, so it's the break that we have found
                    token = StringImpl.trim(StringImpl.substring(patternList, lastPos, pos));
                    if (StringImpl.length(token) != 0) patterns.addElement(token);
                    // lastPos = one past the break
                    lastPos = pos + 1;
                }
            }

            // load the patterns from the vector into an array that we create here
            int numPatterns = patterns.size();
            java.util.Enumeration it = patterns.elements();
            String[] retVal = new String[numPatterns];
            // The enumeration returns elements in insertion order, so patterns keep the order they
            // had in the list.
            for (int i = 0; it.hasMoreElements(); i++) retVal[i] = (String) it.nextElement();
            return retVal;
        }

        /// <summary> Matches a filename against a pattern.
        ///
        /// <p>The standard UNIX style wildcards are accepted:
        /// <PRE>
        /// *       matches any string, including the null string.
        /// ?       matches any single character.
        /// [...]   matches any one of the enclosed characters or ranges,
        ///             e.g. [ae] for either an a or an e
        ///             e.g. [a-e] for a, b, c, d, or e.
        ///         a leading ! or ^ negates the set.
        /// \       escapes the next character, if FNM_NOESCAPE is not specified.
        /// </PRE>
        ///
        /// <pre>
        ///    flags                     behavior
        ///   ----------      ---------------------
        ///   FNM_NOESCAPE    wildcard backslashes are treated as regular
        ///                    (non-wildcard) characters.
        ///   FNM_CASEFOLD    upper or lowercase are treated as non-distinct
        ///                    characters for the purpose of matching
        ///   FNM_PERIOD      wildcards don't match '.' at the start of a filename
        ///                     or after a '/' if FNM_FILE_NAME is set
        ///   FNM_FILE_NAME   wildcards don't match '/'
        ///   FNM_LEADING_DIR succeed if the filename is a leading directory
        /// </pre>
        ///
        /// This method uses FNM_FILE_NAME, plus FNM_CASEFOLD when the match
        /// is not case sensitive.
        /// </summary>
        /// <param name="pattern">  Wildcard pattern used as reference for matching.
        /// </param>
        /// <param name="file">     Target to be checked for a match.
        /// </param>
        /// <param name="caseSensitive">  Whether upper and lower case are distinct.
        /// </param>
        /// <returns> <b>true</b> if the name is a match,
        /// <b>false</b> otherwise.
        /// </returns>
        public static bool match(String pattern, String file, bool caseSensitive)
        {
            int flags = FNM_FILE_NAME;
            if (!caseSensitive)
                flags |= FNM_CASEFOLD;

            // Copy both strings into zero terminated buffers.
            char[] filebuf = new char[StringImpl.length(file) + 1]; // additional for the terminator
            char[] patternbuf = new char[StringImpl.length(pattern) + 1]; // additional for the terminator
            // The last slot of each buffer stays 0 as a terminator, so the matcher can read
            // file[fNdx] at the end without an index check; a name with an embedded '\0' is cut
            // short there.
            java.lang.System.arraycopy(StringImpl.toCharArray(file), 0, filebuf, 0, StringImpl.length(file));
            java.lang.System.arraycopy(StringImpl.toCharArray(pattern), 0, patternbuf, 0, StringImpl.length(pattern));

            return FileUtils.matchImpl(0, patternbuf, 0, filebuf, flags);
        }

        private static bool matchImpl(int pStart, // Starting point in pattern
                                      char[] pattern,
                                      int fStart, // Starting point in filename
                                      char[] file,
                                      int flags)
        {
            return matchReal(pStart, pattern, fStart, file, flags);
        }

        private static bool matchReal(int pStart, // Starting point in pattern
                                      char[] pattern,
                                      int fStart, // Starting point in filename
                                      char[] file,
                                      int flags)
        {

            int fNdx = fStart, pNdx = pStart;
            char pChar;

            // Walks the pattern until its terminator; fNdx advances by one at the end of each case
            // that consumes a file character.
            for (pChar = pattern[pNdx++]; pChar != 0; pChar = pattern[pNdx++])
            {
                pChar = fixcase(pChar, flags);
                switch (pChar)
                {
                    // any character will do
                    case '?':
                        // '?' needs one real character, so it fails at the end of the file name.
                        if (file[fNdx] == 0)
                        {
                            return false;
                        }
                        if ((flags & FNM_FILE_NAME) != 0 && file[fNdx] == '/')
                        {
                            return false;
                        }
                        if ((flags & FNM_PERIOD) != 0 && file[fNdx] == '.')
                        {
                            if (fNdx == fStart || ((flags & FNM_FILE_NAME) != 0 && file[fNdx - 1] == '/'))
                            {
                                return false;
                            }
                        }
                        break;

                    // just match the next character
                    case '\\':
                        // Without FNM_NOESCAPE a backslash makes the next pattern character
                        // literal; a trailing lone backslash never matches.
                        if ((flags & FNM_NOESCAPE) == 0)
                        {
                            pChar = pattern[pNdx++];
                            if (pChar == 0)
                            {
                                return false;
                            }
                            pChar = fixcase(pChar, flags);
                        }
                        if (fixcase(file[fNdx], flags) != pChar)
                        {
                            return false;
                        }
                        break;

                    // match any string: try to match the rest of the pattern
                    // at every remaining position of the filename.
                    case '*':
                        // Leading wildcards must not swallow a hidden-file dot when FNM_PERIOD is
                        // set.
                        if ((flags & FNM_PERIOD) != 0 && file[fNdx] == '.')
                        {
                            if (fNdx == fStart || ((flags & FNM_FILE_NAME) != 0 && file[fNdx - 1] == '/'))
                            {
                                return false;
                            }
                        }
                        // Collapse following wildcards; each '?' consumes one character.
                        pChar = pattern[pNdx++];
                        // Runs of '*' and '?' after a '*' are folded together: each '?' still
                        // consumes exactly one file character, so "*??" needs at least two.
                        while ((pChar == '?') || (pChar == '*'))
                        {
                            if ((flags & FNM_FILE_NAME) != 0 && file[fNdx] == '/')
                            {
                                return false;
                            }
                            if (pChar == '?')
                            {
                                if (file[fNdx] == 0)
                                {
                                    return false;
                                }
                                fNdx++;
                            }
                            pChar = pattern[pNdx++];
                        }

                        // A pattern ending in '*' matches whatever remains of the file name.
                        if (pChar == 0)
                        {
                            return true; // match rest of the string, even if it has slashes.
                        }

                        char firstchar;
                        // The first literal character after the star is used to skip file
                        // positions that cannot start a match; for an escaped character the
                        // character after the backslash is used.
                        firstchar = (flags & FNM_NOESCAPE) != 0 || pChar != '\\' ? pChar : pattern[pNdx];
                        firstchar = fixcase(firstchar, flags);

                        // Step back so the recursive match starts at the current pattern character.
                        pNdx--;

                        // Check each character in our FILE NAME to see if
                        // we can match the remainder of pattern here.
                        for (; file[fNdx] != 0; fNdx++)
                        {
                            // A bracket set cannot be pre-checked against one character, so every
                            // position is tried recursively for it.
                            if (pChar == '[' || fixcase(file[fNdx], flags) == firstchar)
                            {
                                // The recursive call drops FNM_PERIOD, since a dot in the middle
                                // of the name is no longer at its start.
                                if (matchImpl(pNdx, pattern, fNdx, file, flags & ~FNM_PERIOD) == true)
                                {
                                    return true;
                                }
                            }
                        }
                        return false;

                    // match a range of characters.
                    case '[':
                        if (file[fNdx] == 0)
                        {
                            return false;
                        }
                        if ((flags & FNM_PERIOD) != 0)
                        {
                            if (file[fNdx] == '.')
                            {
                                if (fNdx == fStart || ((flags & FNM_FILE_NAME) != 0 && file[fNdx - 1] == '/'))
                                {
                                    return false;
                                }
                            }
                        }
                        // A leading '!' or '^' inverts the set, so "[!a]" matches any one
                        // character except 'a'.
                        bool negate = (pattern[pNdx] == '!' || pattern[pNdx] == '^') ? true : false;
                        if (negate)
                        {
                            pNdx++;
                        }

                        // Get starting range character, which isn't affected
                        // by an inverse match
                        pChar = pattern[pNdx++];
                        bool ok = false;
                        char l, h;
                        while (ok != true)
                        {
                            l = h = pChar;

                            // quote, if necessary
                            if ((flags & FNM_NOESCAPE) == 0 && pChar == '\\')
                            {
                                if (pattern[pNdx] == 0)
                                {
                                    return false;
                                }
                                l = h = pattern[pNdx++];
                            }
                            l = h = fixcase(l, flags);

                            // Reaching the terminator inside the brackets means the set was never
                            // closed, which counts as no match.
                            if (pChar == 0)
                            {
                                return false;
                            }
                            pChar = pattern[pNdx++];
                            pChar = fixcase(pChar, flags);

                            // skip slashed in host os filenames
                            if ((flags & FNM_FILE_NAME) != 0 && pChar == '/')
                            {
                                return false;
                            }

                            // check range
                            if (pChar == '-' && pattern[pNdx] != ']')
                            {
                                h = pattern[pNdx++];
                                if ((flags & FNM_NOESCAPE) == 0 && h == '\\')
                                {
                                    h = pattern[pNdx++];
                                }
                                if (h == 0)
                                {
                                    return false;
                                }
                                h = fixcase(h, flags);
                                pChar = pattern[pNdx++];
                            }

                            // Ranges compare by char code, so "[a-e]" accepts 'a' through 'e' and
                            // a reversed range like "[e-a]" accepts nothing.
                            if (fixcase(file[fNdx], flags) >= l && fixcase(file[fNdx], flags) <= h)
                            {
                                ok = true;
                            }
                            if (ok != true)
                            {
                                if (pChar == ']')
                                {
                                    break;
                                }
                            }
                        }

                        // An unmatched character fails a plain set but passes a negated one, and
                        // then consumes one file character.
                        if (ok != true)
                        {
                            if (negate != true)
                            {
                                return false; // failed inclusive match
                            }
                        }
                        else
                        {
                            // we succeeded in that match, skip to the end of the bracket
                            while (pChar != ']')
                            {
                                if (pChar == 0)
                                {
                                    return false; // missing end bracket
                                }
                                pChar = pattern[pNdx++];
                                if ((flags & FNM_NOESCAPE) == 0 && pChar == '\\')
                                {
                                    if (pattern[pNdx] == 0)
                                    {
                                        return false; // missing char before end bracket
                                    }
                                    pNdx++;
                                }
                            }
                            if (negate == true)
                            {
                                return false;
                            }
                        }
                        break;

                    // Regular character sequence; match it or fail
                    default:
                        if (pChar != fixcase(file[fNdx], flags))
                        {
                            return false;
                        }
                        break;
                } // switch ( pChar )
                fNdx++;

            }

            // return true if match or leading dir match.
            if (file[fNdx] == 0)
            {
                return true;
            }
            if ((flags & FNM_LEADING_DIR) != 0 && file[fNdx] == '/')
            {
                return true;
            }
            return false;
        }


        [JavaFlags(26)]
        private static char fixcase(char c, int flags)
        {
            if ((flags & FNM_CASEFOLD) != 0)
            {
                return java.lang.Character.toLowerCase(c);
            }
            else
            {
                return c;
            }
        }



        /// <summary> Returns a string representing a fully resolved (absolute) path.
        /// </summary>
        /// <param name="name"> Any path string that needs to be made absolute.
        /// </param>
        /// <param name="pathDelim">  The character used to delimit directory levels in
        /// paths.
        /// </param>
        /// <returns> String representing a fully resolved (absolute) path.
        /// </returns>
        [JavaFlags(25)]
        public static String fullyResolvedPath(String name, String pathDelim)
        {
            return BaseFileUtils.fullyResolvedPath(name, pathDelim);
        }

        /// <summary> Returns a canonical version of the pathname given as argument.
        /// <p>
        /// The pathname may or may not be translated to case sensitive or
        /// case insensitive depending on the boolean passed to the call.
        ///
        /// </summary>
        /// <returns> A canonical version of the pathname of this file.
        /// </returns>
        [JavaFlags(25)]
        public static String getCanonicalPathName(String aPathName, bool bCaseSensitive)
        {
            return BaseFileUtils.getCanonicalPathName(aPathName, bCaseSensitive);
        }


        /// <summary> Returns the parent portion of the path name. This is the string up
        /// to but not including the last separator.
        /// If the only separator is the leading one of an absolute path, the
        /// string up to and including that separator is returned.
        ///
        /// </summary>
        /// <returns> a <code>String</code> denoting the parent file path name, or
        ///   <code>null</code> if the path name does not name a parent.
        /// </returns>
        [JavaFlags(25)]
        public static String getParent(String path, String pathDelim)
        {
            if (path == null) return null;

            // The path is canonicalised first, so the result is derived from the canonical form,
            // not from the text passed in.
            path = BaseFileUtils.getCanonicalPath(path, true, '\0');

            int last = StringImpl.lastIndexOf(path, pathDelim);

            if (last < 0) return null;

            int first = StringImpl.indexOf(path, pathDelim);

            // Normally, there will be no delimiter at the end of the
            // path, therefore it is OK to return the substring from
            // the beginning of the string up to but not including the
            // rightmost delimiter. But if the only delimiter is the
            // root of an absolute path, the root is kept.

            return (first == last && isAbsolute(path)) ?
                (last < StringImpl.length(path) - 1 ? StringImpl.substring(path, 0, last + 1) : null)
                : StringImpl.substring(path, 0, last);
        }


        /**
         * Returns the name of the file or directory denoted by this
         * pathname.  This is just the last name in the pathname's name
         * sequence.  If there is no delimiter, or the delimiter is the last
         * character, the path itself is returned.
         *
         * @return  The name of the file or directory denoted by this pathname
         */
        [JavaFlags(25)]
        public static String getName(String path, String pathDelim)
        {
            if (path == null) return null;

            int length = StringImpl.length(path), last = StringImpl.lastIndexOf(path, pathDelim);

            // A path with no delimiter, or ending in one, is returned whole.
            return ((last >= 0) && (last < length - 1)) ?
                StringImpl.substring(path, last + 1, length) :
                path;
        }


        /// <summary> Determines if the pathname of the specified filename is
        /// 'absolute' or not.
        ///
        /// </summary>
        /// <returns> <b>true</b> if the pathname is absolute,
        /// <b>false</b> if not.
        /// </returns>
        [JavaFlags(25)]
        public static bool isAbsolute(String path)
        {
            return BaseFileUtils.isAbsolute(path);
        }


        /// <summary> Gets the absolute path of the specified file name.
        /// </summary>
        /// <returns> the absolute path pointed to by the specified file.
        /// </returns>
        [JavaFlags(25)]
        public static String getAbsolutePath(String path)
        {
            return BaseFileUtils.getAbsolutePath(path);
        }


        /// <summary>
        /// Returns the path of the child folder relative to the parent folder,
        /// using a backslash as delimiter.
        /// </summary>
        /// <seealso cref="condenseFilePaths">
        /// </seealso>
        [JavaFlags(25)]
        [Obsolete(null, false)]
        public static String condensePath(String parentFolderPath, String childFolderPath, bool caseSensitive)
        {
            return condenseFilePaths(parentFolderPath, childFolderPath, caseSensitive, "\\");
        }


        /// <summary>
        /// Returns the path of the child folder relative to the parent folder.
        /// For each remaining parent element that is not shared with the child
        /// a ".." element is produced, followed by the remaining child elements.
        /// </summary>
        /// <returns> the relative path, an empty string if both paths are the same,
        /// or <code>null</code> if the paths cannot be related to each other.
        /// </returns>
        [JavaFlags(25)]
        public static String condenseFilePaths(String parentFolderPath, String childFolderPath,
            bool caseSensitive, String delimiter)
        {
            // cs is always true, so XOR with it flips the result: needToThrow is true exactly when
            // both or neither path is UNC.
            bool cs = true; // used to improve logical clarity of some expression

            String result = null;

            // Full paths need to be cleaned
            // up to make all paths the same.

            String parentFolder = getCanonicalPathName(parentFolderPath, caseSensitive);
            String childFolder = getCanonicalPathName(childFolderPath, caseSensitive);

            // Split up the folders using the
            // passed in directory part separator.

            java.util.StringTokenizer parentParts = new java.util.StringTokenizer(parentFolder, delimiter);
            java.util.StringTokenizer childParts = new java.util.StringTokenizer(childFolder, delimiter);

            // UNC paths start with \\
            bool parentFolderisUNC = StringImpl.startsWith(parentFolder, "\\\\");
            // A path starting with a single backslash counts as having a drive here, which
            // excludes it from the relative computation below.
            bool parentFolderHasDrive = (!parentFolderisUNC && StringImpl.startsWith(parentFolder, "\\"));

            // A path ending in ':' is a bare drive such as "c:".
            bool parentFolderHasProtocol = !parentFolderisUNC && StringImpl.endsWith(parentFolder, ":");
            if (parentFolderHasProtocol)
            {
                // A bare drive like "c:" as given marks a drive; when only the canonical form ends
                // in ':', a backslash is appended so it reads as the drive root.
                if (StringImpl.endsWith(parentFolderPath, ":"))
                {
                    parentFolderHasDrive = true;
                }
                else
                {
                    parentFolder = parentFolder + "\\";
                }
            }

            // UNC paths start with \\
            bool childFolderisUNC = StringImpl.startsWith(childFolder, "\\\\");
            bool childFolderHasDrive = (!childFolderisUNC && StringImpl.startsWith(childFolder, "\\"));

            // A path ending in ':' is a bare drive such as "c:".
            bool childFolderHasProtocol = !childFolderisUNC && StringImpl.endsWith(childFolder, ":");
            if (childFolderHasProtocol)
            {
                if (StringImpl.endsWith(childFolderPath, ":"))
                {
                    childFolderHasDrive = true;
                }
                else
                {
                    childFolder = childFolder + "\\";
                }
            }


            // true when both paths or neither path are UNC paths.
            bool needToThrow = parentFolderisUNC ^ childFolderisUNC ^ cs;
            bool eitherHasDrive = parentFolderHasDrive || childFolderHasDrive;

            // The first element of each path is its drive.
            String parentDrive = parentParts.hasMoreTokens() ? parentParts.nextToken() : "";
            String childDrive = childParts.hasMoreTokens() ? childParts.nextToken() : "";

            // For UNC paths the server and share tokens are joined into one drive token, so paths
            // on different shares are never related.
            if (parentFolderisUNC)
            {
                // For UNC paths the server and share together form the drive.
                parentDrive += (parentParts.hasMoreTokens() ? parentParts.nextToken() : "");
                childDrive += (childParts.hasMoreTokens() ? childParts.nextToken() : "");
            }

            bool drivesAreEqual = pathsAreEqual(parentDrive, childDrive, caseSensitive);

            // Both paths must be absolute, on the same drive, of the same UNC kind, and without a
            // leading-backslash drive; otherwise null is returned.
            if (new java.io.File(parentFolder).isAbsolute() && new java.io.File(childFolder).isAbsolute())
            {
                if (needToThrow && !eitherHasDrive)
                {
                    if (drivesAreEqual)
                    {
                        java.util.Vector pathAfterSubtraction = new java.util.Vector();

                        result = "";

                        // Skip the elements shared by both paths.
                        while (parentParts.hasMoreTokens())
                        {
                            // When the child runs out first, childToken is null and never equals a
                            // parent token, so each left parent element turns into "..".
                            String parentToken = parentParts.nextToken();
                            String childToken = childParts.hasMoreTokens() ? childParts.nextToken() : null;

                            if (!pathsAreEqual(parentToken, childToken, caseSensitive))
                            {
                                // Add in a "backup directory" element for this
                                // and every remaining parent element.
                                pathAfterSubtraction.addElement("..");

                                while (parentParts.hasMoreTokens())
                                {
                                    pathAfterSubtraction.addElement("..");

                                    parentParts.nextElement();
                                }

                                // Add in the child element that differed.
                                if (childToken != null)
                                {
                                    pathAfterSubtraction.addElement(childToken);
                                }
                                break;
                            }
                        }

                        // Append the remaining parts of the child path.
                        while (childParts.hasMoreTokens())
                        {
                            pathAfterSubtraction.addElement(childParts.nextToken());
                        }

                        // Join the elements into a delimited path string.
                        java.util.Enumeration lastself = pathAfterSubtraction.elements();

                        while (lastself.hasMoreElements())
                        {
                            result = result + (String) lastself.nextElement();
                            // The delimiter goes between elements only, so identical paths give ""
                            // and there is no trailing delimiter.
                            result = result + (lastself.hasMoreElements() ? delimiter : "");
                        }
                    }
                }
            }

            return result;
        }


        /// <summary> This is a method that centralizes the string comparison for path
        /// strings.
        /// </summary>
        [JavaFlags(26)]
        private static bool pathsAreEqual(String path1, String path2, bool caseSensitive)
        {
            bool equal = false;

            // Since path1 and path2 can be null in certain cases, take
            // that into account to avoid violating the contract of
            // equals() which requires a non-null parameter to test.
            if (path1 == null && path2 == null)
            {
                equal = true;
            }
            else if (path1 != null && path2 != null)
            {
                if (caseSensitive)
                {
                    equal = StringImpl.equals(path1, (Object) path2);
                }
                else
                {
                    equal = StringImpl.equalsIgnoreCase(path1, path2);
                }
            }

            return equal;
        }


        /// <summary> Returns a list of files in the directory.
        ///
        /// </summary>
        /// <param name="dirpath">    Path to a folder.
        /// </param>
        /// <returns> a <code>java.lang.String[] </code> representing
        /// the file names in the directory.
        /// </returns>
        private static String[] listAllFiles(String dirpath)
        {
            return listAll(dirpath, true, false);
        }


        /// <summary> Returns a list of directories in the directory.
        ///
        /// </summary>
        /// <param name="dirpath">    Path to a dir.
        /// </param>
        /// <returns> a <code>java.lang.String[] </code> representing
        /// the dir names in the directory.
        /// </returns>
        private static String[] listAllDirs(String dirpath)
        {
            return listAll(dirpath, false, true);
        }


        /// <summary> Returns a list of directories and/or files in the directory.
        ///
        /// </summary>
        /// <param name="dirpath"> Path to a dir.
        /// </param>
        /// <param name="wantFiles"> is a flag that indicates that the returned strings
        /// should include files.
        /// </param>
        /// <param name="wantDirs"> is a flag that indicates that the returned strings
        /// should include directories.
        ///
        /// </param>
        /// <returns> a <code>java.lang.String[] </code> representing
        /// the names filtered according to the wantFiles and wantDirs flags.
        /// </returns>
        private static String[] listAll(String dirpath, bool wantFiles, bool wantDirs)
        {
            java.io.File dir = new java.io.File(dirpath);

            if (dir.isDirectory())
            {
                String[] files = dir.list();

                // list() can return null when the directory cannot be read; that is reported as an
                // empty array.
                if (files == null)
                    return new String[0];
                else
                    return getMatching("*", dirpath, files, wantFiles, wantDirs);
            }
            else
            {
                return new String[0];
            }
        }

        private static bool dosMatch(String pattern, String file)
        {
            char[] pNamePattern = StringImpl.toCharArray(namePart(pattern));
            char[] pExtPattern = StringImpl.toCharArray(extPart(pattern));
            char[] fName = StringImpl.toCharArray(namePart(file));
            char[] fExt = StringImpl.toCharArray(extPart(file));
            bool matched;
            // Name and extension are matched apart, so "*.txt" compares "*" with the part before
            // the last dot and "txt" with the part after it.
            if (!dosmatchImpl(pNamePattern, 0, fName, 0) || !dosmatchImpl(pExtPattern, 0, fExt, 0))
                matched = false;
            else
                matched = true;

            return matched;
        }

        private static bool dosmatchImpl(char[] pattern, int pStart, char[] source, int sStart)
        {
            int pLen = pattern.Length;
            int sLen = source.Length;
            int p = pStart;
            int s = sStart;

            while (p != pLen)
            {
                if (pattern[p] == '*')
                {
                    bool getOutAfterFirstIteration = true;

                    while (getOutAfterFirstIteration)
                    {
                        if (dosmatchImpl(pattern, p + 1, source, s))
                            return true;
                        if (s == sLen)
                            getOutAfterFirstIteration = false;
                        else
                            s++;
                    }
                    return false;
                }
                else
                    if (pattern[p] == '?')
                {
                    // Here '?' matches zero or one character, unlike match, where it needs exactly
                    // one.
                    return dosmatchImpl(pattern, p + 1, source, s) ||
                        (s != sLen && dosmatchImpl(pattern, p + 1, source, s + 1));
                }
                else
                {
                    if (s == sLen)
                        return false;
                    // Characters compare after lowercasing, so this matching ignores case.
                    char pcurr = java.lang.Character.toLowerCase(pattern[p]);
                    char scurr = java.lang.Character.toLowerCase(source[s]);
                    if (pcurr != scurr)
                        return false;
                    p++;
                    s++;
                }
            }
            return (p == pLen && s == sLen);
        }


        private static String namePart(String filename)
        {
            int lastDotIndex = StringImpl.lastIndexOf(filename, (int) '.');
            if (lastDotIndex == -1)
                return filename;
            else
                return StringImpl.substring(filename, 0, lastDotIndex);
        }


        private static String extPart(String filename)
        {
            int flen = StringImpl.length(filename);
            int lastDotIndex = StringImpl.lastIndexOf(filename, (int) '.');
            if (lastDotIndex == -1)
                return "";
            // A name ending in a dot has an empty extension, the same as a name with no dot.
            if (lastDotIndex == (flen - 1))
                return "";
            else
                return StringImpl.substring(filename, lastDotIndex + 1, flen);
        }

        /// <summary> Gets all the file names in the array that have wild card
        /// characters and returns them.
        /// </summary>
        /// <param name="files">   Array of file names.
        /// </param>
        /// <returns> The files which are wildcarded.
        /// </returns>
        [JavaFlags(26)]
        private static String[] getWildCards(String[] files)
        {
            java.util.Vector v = new java.util.Vector();
            for (int i = 0; i < files.Length; ++i)
            {
                if (hasWildCard(files[i]))
                {
                    v.addElement(files[i]);
                }
            }
            String[] wildCards = new String[v.size()];
            for (int i = 0; i < v.size(); ++i)
            {
                wildCards[i] = (String) v.elementAt(i);
            }
            return wildCards;
        }


        /// <summary> Gets all the file names in the array that don't have wild card
        /// characters and returns them.
        /// </summary>
        /// <param name="files">   Array of file names.
        /// </param>
        /// <returns> The files which are not wildcarded.
        /// </returns>
        [JavaFlags(26)]
        private static String[] getNonWildCards(String[] files)
        {
            java.util.Vector v = new java.util.Vector();
            for (int i = 0; i < files.Length; ++i)
            {
                if (!hasWildCard(files[i]))
                {
                    v.addElement(files[i]);
                }
            }
            String[] nonWildCards = new String[v.size()];
            for (int i = 0; i < v.size(); ++i)
            {
                nonWildCards[i] = (String) v.elementAt(i);
            }
            return nonWildCards;
        }


        /// <summary> Checks for an unescaped wild card in the file name.
        /// </summary>
        /// <param name="filename">  Filename.
        /// </param>
        /// <returns> bool
        /// </returns>
        [JavaFlags(26)]
        private static bool hasWildCard(String filename)
        {
            bool has = false;
            int len = StringImpl.length(filename);
            int last = 0;
            int here = 0;
            for (int i = 0; i < len && has == false; ++i)
            {
                here = StringImpl.charAt(filename, i);
                // A character following a backslash is treated as escaped; only the character just
                // before is checked, so in "\\\\*" the star still counts as escaped.
                if (last != '\\')
                {
                    if (here == '*' || here == '?')
                    {
                        has = true;
                    }
                }
                last = here;
            }
            return has;
        }


        /// <summary> Get file names matching a given pattern.
        ///
        /// </summary>
        /// <param name="pattern">  Pattern used to use to find files in folder.
        /// </param>
        /// <param name="path">       Path the folder.
        /// </param>
        /// <param name="files">  Array of file names found.
        /// </param>
        /// <param name="wantFiles">  Want all the file names matching <code>pattern</code>
        /// to be returned.
        /// </param>
        /// <param name="wantDirs">   Want all the folder names matching <code>pattern</code>
        /// to be returned.
        /// </param>
        /// <returns> Files matching the pattern and  directories depending on the
        /// values of the parameters <code>wantFiles</code> and
        /// <code>wantDirs</code>.
        /// </returns>
        private static String[] getMatching(String pattern,
            String path,
            String[] files,
            bool wantFiles,
            bool wantDirs)
        {
            // Only "*" is accepted; all filtering is by the wantFiles and wantDirs flags.
            if (!StringImpl.equals(pattern, (Object) "*"))
            {
                throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.CAN_ONLY_MATCH));
            }
            java.util.Vector v = new java.util.Vector();
            java.io.File dir = new java.io.File(path);
            for (int i = 0; i < files.Length; ++i)
            {
                java.io.File maybe;
                maybe = new java.io.File(dir, files[i]);
                // An entry that is a directory is never added as a file, even when wantDirs is
                // false.
                if (wantDirs && maybe.isDirectory())
                {
                    v.addElement(files[i]);
                }
                else
                    if (wantFiles && maybe.isFile())
                {
                    v.addElement(files[i]);
                }
            }
            String[] matches = new String[v.size()];
            v.copyInto(matches);
            return matches;
        }
    }
}
//+ End of file
