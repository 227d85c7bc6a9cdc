namespace com.quavavio.starteam
{
    /// <summary>
    /// Collection exposing only its element count.
    /// </summary>
    public interface Items
    {
        int size();
    }
}
