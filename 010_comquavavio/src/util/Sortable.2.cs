namespace com.quavavio.util
{
    /// <summary>
    /// Gives a collection comparison, indexed reads and writes, and its size, as a sort needs.
    /// </summary>
    public interface Sortable
    {
        int compare(object a, object b);
        object @get(int index);
        void @set(int index, object o);
        int size();
    }
}
