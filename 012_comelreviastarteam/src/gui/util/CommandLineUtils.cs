/*
 * Edits and splits strings: substitute replaces each match of a pattern with a value, and
 * parseCommandline breaks a command string into argument tokens. The two methods share no state.
 * parseCommandline reads the input once, building the current token in a buffer and adding it to a
 * list at unquoted whitespace and at the end. isWS decides which characters count as whitespace.
 */
namespace com.elrevia.starteam.gui.util
{
    public class CommandLineUtils
    {
        /// <summary>
        /// Replaces each occurrence of patt with value, continuing the search after each
        /// inserted value.
        /// </summary>
        public static string substitute(string source, string patt, string value)
        {
            string str = source;
            // The search restarts after the inserted value, so a value that contains patt is not
            // matched again. For example, substitute("a%b%", "%", "xy") matches at 1 and gives
            // "axyb%", resumes at 3, matches at 4 and gives "axybxy", then stops. A null value
            // counts as length 0 here.
            for (int i = com.ms.vjsharp.lang.StringImpl.indexOf(str, patt); i != -1; i = com.ms.vjsharp.lang.StringImpl.indexOf(str, patt, i + (value == null ? 0 : com.ms.vjsharp.lang.StringImpl.length(value))))
            {
                if (i == 0)
                {
                    // When str is no longer than patt, a match at index 0 means str equals patt,
                    // so value is returned unchanged, even when it is null.
                    if (com.ms.vjsharp.lang.StringImpl.length(str) > com.ms.vjsharp.lang.StringImpl.length(patt))
                        str = value + com.ms.vjsharp.lang.StringImpl.substring(str, com.ms.vjsharp.lang.StringImpl.length(patt));
                    else
                        return value;
                }
                else if (i == com.ms.vjsharp.lang.StringImpl.length(str) - 1)
                {
                    // A match on the last character replaces that character.
                    str = com.ms.vjsharp.lang.StringImpl.substring(str, 0, i) + value;
                }
                else
                {
                    str = com.ms.vjsharp.lang.StringImpl.substring(str, 0, i) + value + com.ms.vjsharp.lang.StringImpl.substring(str, i + com.ms.vjsharp.lang.StringImpl.length(patt));
                }
            }
            return str;
        }
        /// <summary>
        /// Splits on unquoted whitespace. Double quotes toggle quoting and are dropped. A backslash
        /// escapes only a quote or a space; before any other character it is kept. Quoting an empty
        /// string yields no token.
        /// </summary>
        public static string[] parseCommandline(string cl)
        {
            java.util.Vector accum = new java.util.Vector();
            // curstr stays null between tokens and is created on a token's first character, so
            // runs of whitespace add no empty tokens.
            java.lang.StringBuffer curstr = null;
            bool qmode = false;
            int max = com.ms.vjsharp.lang.StringImpl.length(cl);
            for (int i = 0; i < max; i++)
            {
                // For example, the input say "hello world" x\"y yields three tokens: say, hello
                // world and x"y.
                char ch = com.ms.vjsharp.lang.StringImpl.charAt(cl, i);
                if (ch == '\\')
                {
                    // A backslash as the final character has nothing to escape, so it is appended
                    // itself.
                    if (i != max - 1)
                    {
                        ch = com.ms.vjsharp.lang.StringImpl.charAt(cl, i + 1);
                        if (ch == '\"')
                        {
                            // Advancing i skips the escaped character so the loop does not handle
                            // it again. An escaped quote does not toggle quoting, and an escaped
                            // space does not end the token.
                            i++;
                            if (curstr == null)
                                curstr = new java.lang.StringBuffer();
                            curstr.append(ch);
                        }
                        else if (ch == ' ')
                        {
                            i++;
                            if (curstr == null)
                                curstr = new java.lang.StringBuffer();
                            curstr.append(ch);
                        }
                        else
                        {
                            if (curstr == null)
                                curstr = new java.lang.StringBuffer();
                            // The backslash is kept and the next character is handled on the
                            // following pass.
                            curstr.append('\\');
                        }
                    }
                    else
                    {
                        if (curstr == null)
                            curstr = new java.lang.StringBuffer();
                        curstr.append(ch);
                    }
                }
                else if (ch == '\"')
                {
                    // A quote toggles quoting without ending the token, so a"b c"d gives the
                    // single token ab cd.
                    if (qmode)
                        qmode = false;
                    else
                        qmode = true;
                }
                else if (isWS(ch))
                {
                    // Inside quotes, every whitespace character, including tabs and line breaks,
                    // is kept in the token.
                    if (qmode)
                    {
                        if (curstr == null)
                            curstr = new java.lang.StringBuffer();
                        curstr.append(ch);
                    }
                    else if (curstr != null)
                    {
                        accum.addElement(curstr.ToString());
                        curstr = null;
                    }
                }
                else
                {
                    if (curstr == null)
                        curstr = new java.lang.StringBuffer();
                    curstr.append(ch);
                }
            }
            // Adds the last token, since the input need not end with whitespace. With an unclosed
            // quote, the rest of the input stays in this token.
            if (curstr != null)
                accum.addElement(curstr.ToString());
            string[] rc = new string[accum.size()];
            accum.copyInto(rc);
            return rc;
        }
        private static bool isWS(char ch)
        {
            // Only space, carriage return, line feed and tab separate tokens. Any other character,
            // such as a form feed, becomes part of a token.
            return (ch == ' ') || (ch == '\r') || (ch == '\n') || (ch == '\t') ? true : false;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
