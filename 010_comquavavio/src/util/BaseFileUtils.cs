/*
 * Path helpers that work on strings, touching the file system only where a java.io.File is
 * created. isBinary scans a file's bytes for a zero byte. isAbsolute and getAbsolutePath decide
 * whether a path must be resolved against the current directory. getCanonicalPath normalizes a
 * path purely as text in a '\0'-terminated char buffer, in fixed passes: unify separators,
 * collapse slash runs, drop "." segments, fold ".." segments, strip one trailing slash and
 * optionally lowercase. getCanonicalPathName and fullyResolvedPath call it with the backslash
 * delimiter.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.util {
    sealed class BaseFileUtils {
        private BaseFileUtils() { }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public static bool isBinary(java.io.File f) {
            int bufSize = 1024;
            // The stream is opened before the try, so a failure to open propagates directly;
            // closing the buffered wrapper on success also closes this stream.
            java.io.FileInputStream @in = new java.io.FileInputStream(f);
            try {
                java.io.BufferedInputStream b = new java.io.BufferedInputStream(@in, bufSize);
                sbyte[] i = new sbyte[bufSize];
                int n = 0, found = 0;
                // Reads 1024-byte chunks until end of stream (read returns -1) or the first zero
                // byte, so an empty file gives false.
                while (n != -1 && found == 0) {
                    n = b.read(i, 0, i.Length);
                    if (n > 0) {
                        for (var j = 0; j < n; j++) {
                            // Masking to 0..255 undoes sign extension of the sbyte; only a value
                            // of zero marks the file as binary.
                            int tmp = i[j];
                            tmp &= 255;
                            if (tmp == 0) {
                                found = 1;
                                break;
                            }
                        }
                    }
                }
                b.close();
                return found != 0;
            }
            catch (java.io.IOException ex) {
                @in.close();
                throw ex;
            }
        }

        /// <summary>
        /// True for a leading slash or backslash on any platform. When Platform.isWin32() reports
        /// true, a letter followed by a colon also counts, so both "c:\x" and "c:x" pass. Null and
        /// empty give false.
        /// </summary>
        [JavaFlags(25)]
        public static bool isAbsolute(string path) {
            if (path == null)
                return false;

            int len = path.Length;
            if (len <= 0)
                return false;

            if (isSlash(path[0]))
                return true;

            if (Platform.isWin32() && len > 1 && path[1] == ':') {
                char c = java.lang.Character.toUpperCase(path[0]);
                if (c >= 'A' && c <= 'Z')
                    return true;
            }

            return false;
        }


        [JavaFlags(25)]
        public static string getAbsolutePath(string path) {
            // Already-absolute paths come back unchanged; others are resolved by java.io.File
            // against the current directory.
            if (isAbsolute(path))
                return path;

            return new java.io.File(path).getAbsolutePath();
        }


        /// <summary>
        /// The separator passed on is always a backslash, since defaultFileDelim returns nothing
        /// else.
        /// </summary>
        [JavaFlags(25)]
        public static string getCanonicalPathName(string aPathName, bool bCaseSensitive) {
            return getCanonicalPath(aPathName, bCaseSensitive, defaultFileDelim());
        }

        /**
        *  <p>This method is provided so that string canonicalization doesn't
        *  have to depend on java.io.File's getCanonicalPath logic.
        *  The two aren't exactly the same. 
        *  
        *  @param  aPathName           the path to canonicalize.
        *  @param  bCaseSensitive      determines wether or not the string should be converted to lower case afterwards.
        *  @param  chBSlash            a character to use when naming the path delimeter. \ or /.
        */
        [JavaFlags(24)]
        internal static string getCanonicalPath(
                string aPathName, bool bCaseSensitive, char chBSlash) {
            // The extra slot holds a '\0' terminator that every pass below stops on. A path
            // containing '\0' is therefore cut short at that character, and lookahead reads such
            // as c[i + 1] stay in bounds.
            int i = aPathName.Length + 1;
            char[] c = new char[i];

            aPathName.CopyTo(0, c, 0, aPathName.Length);

            char chNull = '\0';

            // Convert the path delimeter to the the system defined path delimeter.
            if (chBSlash != chNull) {
                for (i = 0; c[i] != chNull; i++) {
                    if (isSlash(c[i])) {
                        c[i] = chBSlash;
                    }
                }
            }

            // Remove duplicate slashes
            int n = 0;
            i = 0;
            while (c[i] != chNull) {
                // The n > 1 test lets the first two characters through unchanged, so a leading
                // "//server" survives, "///a" becomes "//a" and "a//b" becomes "a/b".
                if ((n > 1) && isSlash(c[n - 1]) && isSlash(c[i]))
                    i++;
                else
                    c[n++] = c[i++];
            }
            c[n] = chNull;

            // Get rid of dots
            i = 0;
            n = 0;
            while (c[i] != chNull) {
                // A "./" at the start or right after a slash is skipped, e.g. "a/./b" becomes
                // "a/b". Dots inside names, and the dots of "../", stay because the character
                // before them is not a slash.
                if (isDot(c[i]) && isSlash(c[i + 1])) {
                    if ((i == 0) || isSlash(c[i - 1])) {
                        i += 2;
                        continue;
                    }
                }

                c[n++] = c[i++];
            }

            // A lone "." becomes empty and a trailing "/." loses its dot; the slash left behind is
            // removed at the end.
            if ((n == 1) && isDot(c[0]))
                n--;
            else if ((n > 1) && isDot(c[n - 1]) && isSlash(c[n - 2]))
                n--;

            c[n] = chNull;

            // Get rid of double dots
            for (i = 0; ; ) {
                if (c[i] == chNull)
                    break;

                // For a "../" segment, j marks the text after it and i walks back to the start of
                // the previous segment. The tail is copied over that segment, and i is not
                // advanced so the merged text is rescanned. For "a/b/../c": j = 7, i backs up from
                // 2 to the slash at 1 and becomes 2, giving "a/c". A leading "../x" simply becomes
                // "x".
                if (isDot(c[i]) && isDot(c[i + 1]) && isSlash(c[i + 2])) {
                    if ((i == 0) || isSlash(c[i - 1])) {
                        int j;
                        int k;

                        j = i + 3;
                        i -= 2;

                        if (i >= 0) {
                            while ((i >= 0) && !isSlash(c[i]))
                                i--;
                            i += 1;
                        }
                        else
                            i = 0;

                        k = i;
                        while ((c[k++] = c[j++]) != chNull) continue;
                        continue;
                    }
                }

                i += 1;
            }


            // Here i equals the length. A bare ".." becomes empty. A trailing "/.." is removed
            // together with the segment before it, e.g. "a/b/.." is cut to "a/" at index 2, and
            // the slash goes in the next step.
            if ((i == 2) && isDot(c[0]) && isDot(c[1]))
                c[0] = chNull;
            else if ((i > 2) && isDot(c[i - 1]) && isDot(c[i - 2])
                    && isSlash(c[i - 3])) {
                i -= 4;
                if (i >= 0) {
                    while ((i >= 0) && !isSlash(c[i]))
                        i--;
                    i += 1;
                }
                else
                    i = 0;

                c[i] = chNull;
            }

            // Finally, make sure there are no trailing slashes
            for (i = 0; c[i] != chNull; i++) ;
            // Removing a single slash suffices because slash runs were collapsed earlier; a path
            // of just "\" becomes empty.
            if ((i != 0) && (isSlash(c[i - 1]))) {
                i -= 1;
                c[i] = chNull;
            }

            String s = new String(c, 0, i);

            // Convert to lower case if file system is not case sensitive.
            if (!bCaseSensitive) {
                // Lowercasing uses the default locale, so the result can depend on the locale in
                // effect.
                s = StringImpl.toLowerCase(s, java.util.Locale.getDefault());
            }

            return s;
        }



        private static bool isDot(char c) {
            return ((c == '.') ? true : false);
        }

        private static bool isSlash(char c) {
            return (((c == '\\') || (c == '/')) ? true : false);
        }


        private static char defaultFileDelim() {
            return '\\';
        }


        [JavaFlags(25)]
        public static string fullyResolvedPath(string name, string pathDelim) {
            // Canonicalize the name (e.g. dots removed)
            name = getCanonicalPathName(name, true);

            // Replace delimiting characters
            int iSize = name.Length;
            // After canonicalization every separator is a backslash, so each one is replaced by
            // pathDelim, which may be several characters; e.g. "a/./b" with "/" gives "a/b". Case
            // is kept because canonicalization runs case-sensitive.
            char fileDelim = defaultFileDelim();

            java.lang.StringBuffer sb = new java.lang.StringBuffer(iSize);
            for (int i = 0; i < iSize; i++) {
                char c = name[i];
                if (c == fileDelim) {
                    sb.append(pathDelim);
                }
                else {
                    sb.append(c);
                }
            }

            return sb.ToString();
        }
    }
}
