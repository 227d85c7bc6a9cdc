namespace com.quavavio.starteam
{
    /// <summary>
    /// Collection exposing its element count and its elements by index.
    /// </summary>
    public interface Items
    {
        int size();
        Item getAt(int index);
    }
}
