namespace com.quavavio.util
{
    /// <summary>
    /// Compares two objects and returns an integer ordering result.
    /// </summary>
    public interface SortCompare
    {
        int compare(object a, object b);
    }
}
