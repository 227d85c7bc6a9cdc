namespace com.quavavio.starteam
{
    /// <summary>
    /// Common base of the folder listeners, so a folder or view accepts any of them.
    /// </summary>
    public interface IFolderListener : java.util.EventListener
    {
    }
}
