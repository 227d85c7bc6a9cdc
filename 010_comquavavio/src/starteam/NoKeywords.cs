using StringBuffer = java.lang.StringBuffer;

namespace com.quavavio.starteam
{
    /// <summary>
    /// NoKeywords disables keyword expansion for a file. A text file with NoKeywords set as its keyword expansion mode is never expanded.
    ///
    /// </summary>
    public class NoKeywords : SimpleKeyword
    {
        public NoKeywords()
            : base("NoKeywords", "")
        {
        }

        /// <summary>
        /// Returning true stops any further keyword expansion in the file.
        /// </summary>
        public override bool stopExpanding()
        {
            return true;
        }

        /// <summary>
        /// Expands a keyword.
        /// </summary>
        /// <param name="linePrefix">However many characters in the line that precede the keyword in the current file.</param>
        /// <param name="eol">The line terminator used in the current file.</param>
        /// <param name="expand">Whether the keyword is being expanded or collapsed.</param>
        /// <returns>The keyword name followed by "$".</returns>
        public override string expand(string linePrefix, string eol, bool expand)
        {
            return new StringBuffer()
                .append(getName())
                .append("$")
                .ToString();
        }
    }
}
