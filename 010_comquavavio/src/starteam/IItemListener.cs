namespace com.quavavio.starteam
{
    /// <summary>
    /// Common base of ItemListener and ItemIDListener, so a folder, view or item list accepts either.
    /// </summary>
    public interface IItemListener : java.util.EventListener
    {
    }
}
