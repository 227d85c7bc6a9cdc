namespace Elrevia.Vcl.Units {
    using System;

    public sealed partial class SqlExpr {
        /// <summary>
        /// Scans a statement piece from its second character. Without EndParam it returns the
        /// 0-based position of the next parameter marker (':' followed by a name) outside text
        /// quoted with QuoteChar, or 0 when there is none. With EndParam the piece starts at a
        /// marker, and the result is the 1-based position of the first character after the
        /// marker's name, or 0 when the name runs to the end. InLiteral starts the scan inside a
        /// quoted text.
        /// </summary>
        internal static int NextPiece(string Start, bool InLiteral, char QuoteChar, bool EndParam) {
            string text = Start ?? "";
            if (EndParam) {
                int i = 1;
                while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) {
                    i++;
                }
                return i >= text.Length ? 0 : i + 1;
            }
            bool literal = InLiteral;
            for (int i = 1; i < text.Length; i++) {
                char c = text[i];
                if (c == QuoteChar) {
                    literal = !literal;
                }
                else if (!literal && c == ':' && i + 1 < text.Length && (char.IsLetterOrDigit(text[i + 1]) || text[i + 1] == '_') && text[i - 1] != ':') {
                    return i;
                }
            }
            return 0;
        }
    }
}
