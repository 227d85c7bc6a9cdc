/*
 * A named keyword with a value that can find itself in a line, reporting the end through endPos,
 * and expand itself.
 */
namespace com.quavavio.starteam
{
    public interface Keyword
    {
        string getName();
        string getValue();
        bool stopExpanding();
        bool multiLine();
        bool matches(string line, int start, int[] endPos);
        string expand(string linePrefix, string eol, bool expand);
        string toXMLString();
    }
}
