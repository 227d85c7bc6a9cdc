/*
 * Holds a text cell value that compares through an optional collator. Without one it uses plain
 * string equality, on text that was lower-cased when case does not matter. Equals and GetHashCode
 * both work from the stored text, so equal values land in the same hash bucket.
 */
namespace com.elrevia.starteam.gui.model.sort
{
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class TextCellValue : CellValue
    {
        private java.text.Collator m_collator;
        public TextCellValue(string text, java.text.Collator collator, bool caseSens, string display)
            : base(text, display)
        {
            m_collator = null;
            // Lower-casing happens only when no collator is given and the comparison is
            // case-insensitive; with a collator the text is kept as is and the collator decides
            // case handling.
            if (!caseSens && collator == null)
                m_val = com.ms.vjsharp.lang.StringImpl.toLowerCase(text);
            m_collator = collator;
        }
        public override bool Equals(object o)
        {
            if (o == null)
                return false;
            if (o is TextCellValue)
            {
                TextCellValue comp = (TextCellValue)o;
                string foo = (string)comp.m_val;
                string bar = (string)m_val;
                // Equality uses the collator when present, which can treat different strings as
                // equal. The hash code uses the collator's key when present.
                if (m_collator == null)
                    return com.ms.vjsharp.lang.StringImpl.equals(bar, foo);
                else
                    return m_collator.equals(foo, bar);
            }
            return false;
        }
        /// <summary>
        /// Non-string values fall back to their own hash code.
        /// </summary>
        public override int GetHashCode()
        {
            object test = m_val;
            if (m_collator != null && test is string)
                return m_collator.getCollationKey((string)test).GetHashCode();
            return (test is string) ? com.ms.vjsharp.lang.StringImpl.hashCode((string)test) : test.GetHashCode();
        }
    }
}
